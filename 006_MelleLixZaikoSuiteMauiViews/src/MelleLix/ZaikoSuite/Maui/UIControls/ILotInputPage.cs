/*
 * Contract for pages that turn scanned input into lot data.
 */
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;

namespace MelleLix.ZaikoSuite.Maui.UIControls
{
    public interface ILotInputPage
    {
        /// <summary>
        /// Implementations return the parse result as QrGs1Data.
        /// </summary>
        QrGs1Data getGs1LotData(string inputData, int barcodeType);
    }
}
