using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Services;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels.Stock;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

/// <summary>
/// ステータス変更画面
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class StockStatusChangePage : ContentPage, IBasePage
{
    /// <summary>
    /// 画面用部品一覧
    /// </summary>
    private enum PageStatus
    {
        /// <summary>
        /// 商品ロケーション
        /// </summary>
        ArticleInput,
        /// <summary>
        /// 商品LOT1
        /// </summary>
        Lot1Input,
        /// <summary>
        /// 商品LOT2
        /// </summary>
        Lot2Input,
        /// <summary>
        /// 移出元ロケーション
        /// </summary>
        LocationSourceInput,
        /// <summary>
        /// 在庫ステータス
        /// </summary>
        StockStatusInput,
        /// <summary>
        /// 在庫ステータス（転送先）
        /// </summary>
        StockStatusDestinationInput,
        /// <summary>
        /// 数量
        /// </summary>
        QuantityInput,
        /// <summary>
        /// 在庫数チェック
        /// </summary>
        StockQuantityCheck,
    }

    /// <summary>
    /// 画面の処理モード
    /// </summary>
    public enum Mode
    {
        /// <summary>
        /// 新規入力
        /// </summary>
        Input,
        /// <summary>
        /// 編集
        /// </summary>
        Edit,
    }
}
