using CommunityToolkit.Maui.Core;
using FFImageLoading;
using MelleLix.Zai.Slip;
using MelleLix.Zai.Slip.MobileCommandResult;
using MelleLix.Zai.SlipMgr.Mastering;
using MelleLix.Zai.SlipMgr;
using MelleLix.Zai.Slip.MobileCommand.Request;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Article;
using MelleLix.ZaikoSuite.DataModel.Config;
using MelleLix.ZaikoSuite.DataModel.Mobile;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Slip.ReceiveInspection;
using MelleLix.ZaikoSuite.DataModel.System;
using MelleLix.ZaikoSuite.Maui.Services.Print;
using MelleLix.ZaikoSuite.DataModel.SystemConfig;
using MelleLix.ZaikoSuite.Maui.Services;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels;
using MelleLix.ZaikoSuite.WebAPI.Client.ZaikoSuite;
using System.Security.Cryptography;
using System.Text.Json;
using MelleLix.ZaikoSuite.Maui.Resources.Languages;
using ZaikoSuite.Maui.Resources.Languages;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Maui.Layouts;
using MelleLix.ZaikoSuite.Maui.Tools;
using MelleLix.ZaikoSuite.Maui.ViewModels.Common;
using MelleLix.Zai.Article;

namespace MelleLix.ZaikoSuite.Maui.Views.Common;

/// <summary>
/// 入出庫ワークフローにおける伝票明細一覧ページ
/// </summary>
public partial class InputSlipListPage : ContentPage, IBasePage
{
    #region 列挙型

    /// <summary>
    /// 画面起動モード
    /// </summary>
    public enum Mode
    {
        /// <summary>参照</summary>
        Browse,
        /// <summary>入荷検品</summary>
        ArrivalResult,
        /// <summary>入庫返品</summary>
        ArrivalReturn,
        /// <summary>出庫検品</summary>
        ShipmentResult,
        /// <summary>出庫返品</summary>
        ShipmentReturn,
        /// <summary>倉庫出庫</summary>
        ShipmentWarehouse,
        /// <summary>ロケ移動</summary>
        LocationMove,
        /// <summary>状態変更</summary>
        StatusChange,
    }

    /// <summary>
    /// 画面遷移状態
    /// </summary>
    private enum PageStatus
    {
        /// <summary>伝票明細一覧照会状態</summary>
        SlipDetailBrowse
    }

    #endregion

}

/// <summary>
/// 表示対象の伝票明細1項目
/// </summary>
public class SlipDetailItem
{
    /// <summary>
    /// 伝票明細オブジェクト
    /// </summary>
    public SlipDetail? SlipDetail { get; set; }
    /// <summary>
    /// 項目Index番号
    /// </summary>
    public int Index { get; set; } = 0;
    /// <summary>
    /// 数量行数
    /// </summary>
    public int QuantityRowCount { get; set; } = 0;
    /// <summary>
    /// 先頭列の区切行数
    /// </summary>
    public int BorderRowCount { get; set; } = 0;
    /// <summary>
    /// 明細番号
    /// </summary>
    public string? DetailNo { get; set; }
    /// <summary>
    /// 商品画像
    /// </summary>
    public ImageSource? ArticleImage { get; set; }
    /// <summary>
    /// 商品画像 表示制御
    /// </summary>
    public bool ArticleImageVisible { get; set; } = false;
    /// <summary>
    /// キーコード
    /// </summary>
    public string? KeyCode { get; set; }
    /// <summary>
    /// 商品コード
    /// </summary>
    public string? ArticleCode { get; set; }
    /// <summary>
    /// 商品コード 表示制御
    /// </summary>
    public bool ArticleCodeVisible { get; set; } = true;
    /// <summary>
    /// 商品名
    /// </summary>
    public string? ArticleName { get; set; }
    /// <summary>
    /// 商品名 最大表示行数
    /// </summary>
    public int ArticleNameMaxLines { get; set; }
    /// <summary>
    /// ロット情報1
    /// </summary>
    public string? Lot1 { get; set; }
    /// <summary>
    /// ロット情報1 表示制御
    /// </summary>
    public bool Lot1Visible { get; set; } = true;
    /// <summary>
    /// ロット情報2
    /// </summary>
    public string? Lot2 { get; set; }
    /// <summary>
    /// ロット情報2 表示制御
    /// </summary>
    public bool Lot2Visible { get; set; } = true;
    /// <summary>
    /// ロケーション
    /// </summary>
    public string? Location { get; set; }
    /// <summary>
    /// ロケーション 表示制御
    /// </summary>
    public bool LocationVisible { get; set; } = false;
    /// <summary>
    /// 数量
    /// </summary>
    public string? Quantity { get; set; }
    /// <summary>
    /// 数量 表示制御
    /// </summary>
    public bool QuantityVisible { get; set; } = false;
    /// <summary>
    /// 単位名
    /// </summary>
    public string? Unit { get; set; }
    /// <summary>
    /// 単位名 表示制御
    /// </summary>
    public bool UnitVisible { get; set; } = false;
    /// <summary>
    /// 在庫状態(名)
    /// </summary>
    public string? StockStatus { get; set; }
    /// <summary>
    /// 在庫状態 表示制御
    /// </summary>
    public bool StockStatusVisible { get; set; } = false;
    /// <summary>
    /// 在庫状態背景色
    /// </summary>
    public Color? StockStatusBackGround { get; set; }
    /// <summary>
    /// 状態変更後在庫状態(名)
    /// </summary>
    public string? StockStatusChange { get; set; }
    /// <summary>
    /// 状態変更後在庫状態 表示制御
    /// </summary>
    public bool StockStatusChangeVisible { get; set; } = false;
    /// <summary>
    /// 状態変更後在庫状態背景色
    /// </summary>
    public Color? StockStatusChangeBackGround { get; set; }
}
