using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Slip;

namespace MelleLix.ZaikoSuite.Maui.UIControls;

/// <summary>
/// ラベル発行の種類
/// </summary>
public enum PrintingCategory
{
    /// <summary>
    /// 出荷伝票
    /// </summary>
    ShipmentSlip,
}

public partial class VCHelper
{
    /// <summary>
    /// 伝票ラベル発行の案内ダイアログを表示します(ワーカースレッドからも呼べます)。
    /// </summary>
    /// <param name="category">ラベル発行の種類</param>
    /// <param name="slip">ラベルを発行する伝票</param>
    /// <param name="status">発行者のログイン状態(省略時は現在のログイン状態)</param>
    public void ShowLabelPrintDialog(PrintingCategory category, Slip slip, LoginStatus status = null)
    {
        MainThread.BeginInvokeOnMainThread(() =>
            ShowMessageNoBeep("ラベル発行", $"伝票番号 {slip.SlipNo} のラベルを発行してください。", () => { }));
    }
}
