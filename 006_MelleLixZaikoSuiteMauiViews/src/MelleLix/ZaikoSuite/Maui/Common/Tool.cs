namespace MelleLix.ZaikoSuite.Maui.Common;

/// <summary>
/// バーコードのチェックデジット計算
/// </summary>
public static class Tool
{
    /// <summary>
    /// CODE39 のキャラクタ（並び順が値）
    /// </summary>
    private const string CODE39_CHARACTERS = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

    /// <summary>
    /// モジュラス43 のチェックデジットを求める（CODE39 のキャラクタ値の合計を 43 で割った余りのキャラクタ）
    /// </summary>
    /// <param name="body">チェックデジットを除いたデータ</param>
    /// <returns>チェックデジット（CODE39 にないキャラクタを含むときは空文字）</returns>
    public static string GetModulus43(string body)
    {
        int sum = 0;
        foreach (char c in body ?? "")
        {
            int value = CODE39_CHARACTERS.IndexOf(c);
            if (value < 0)
            {
                return "";
            }
            sum += value;
        }
        return CODE39_CHARACTERS[sum % 43].ToString();
    }
}
