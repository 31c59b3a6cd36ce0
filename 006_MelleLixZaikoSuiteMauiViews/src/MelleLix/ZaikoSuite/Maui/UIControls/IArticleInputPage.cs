using System;
using System.Windows.Input;
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;

namespace MelleLix.ZaikoSuite.Maui.UIControls
{
    /// <summary>
    /// Implemented by pages that accept article codes, so shared scan handling can hand over parsed
    /// code data.
    /// </summary>
    public interface IArticleInputPage
    {
        /// <summary>
        /// ロット情報を含む2次元コードを解析した場合にロットNo設定を促すための処理
        /// </summary>
        /// <param name="qrGs1Data">ロットNoを含む2次元コード解析結果を受け取る</param>
        /// <param name="inputMode">入力モードを受け取る</param>
        /// <param name="checkLot">ロットをチェックする場合は true</param>
        /// <param name="afterSetData">処理終了時の捕捉処理</param>
        void SetQrGs1Data(QrGs1Data qrGs1Data, MelleLix.ZaikoSuite.Maui.Common.InputMode inputMode, bool checkLot, Action<bool> afterSetData);

        /// <summary>
        /// 部品Keyコード入力モード時：部品Keyコード入力、バーコード入力の共通処理を移譲
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="inputMode">入力モード</param>
        void ArticleKeyCodeInputProcessSub(string inputData, MelleLix.ZaikoSuite.Maui.Common.InputMode inputMode);
    }
}
