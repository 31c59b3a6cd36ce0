using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentReservationInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    /// <summary>
    /// Input steps of the inspection screen, declared in the order the operator is led through
    /// them: pick a reservation line, then location, item, two lots, stock status and quantity.
    /// </summary>
    private enum PageStatus
    {
        /// <summary>
        /// 明細選択
        /// </summary>
        DetailSelect,
        /// <summary>
        /// ロケーション入力
        /// </summary>
        LocationInput,
        /// <summary>
        /// 品目入力
        /// </summary>
        ArticleInput,
        /// <summary>
        /// ロット①入力
        /// </summary>
        Lot1Input,
        /// <summary>
        /// ロット②入力
        /// </summary>
        Lot2Input,
        /// <summary>
        /// 在庫状態入力
        /// </summary>
        StockStatusInput,
        /// <summary>
        /// 入数（数量）入力
        /// </summary>
        QuantityInput
    }
}
