using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Session;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels.Shipment;
using MelleLix.ZaikoSuite.Models;
using Microsoft.Maui.Dispatching;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentWarehousePage : ContentPage, IBasePage
{
    /// <summary>
    /// VCキーコードイベント
    /// </summary>
    /// <param name="result"></param>
    private void ddc(bool result)
    {
        // A failed lookup resets the article field and returns focus there for a new read.
        if (result == false)
        {
            ArticleDispClear();
            ArticleInputActivation();
            return;
        }

        try
        {
            // A true result means the helper has already moved to another step, so the
            // post-article step is skipped.
            var transition = this.vcHelper.TransitionKeyCodeInput();
            if (transition == false)
            {
                // 品目入力後処理
                AfterArticleInputProcess();
            }
        }
        catch (Exception ex)
        {
            result = false;
            ArticleDispClear();
            ArticleInputActivation();
            this.ExceptionHandling(ex, false, null);
        }
        // Runs on success and after a caught exception, so the next key-code event is re-enabled
        // either way; the early return for a false result skips this.
        this.vcHelper.IsEnabledNextEvent(true);
    }

    /// <summary>
    /// 編集モード
    /// </summary>
    public enum Mode
    {
        /// <summary>
        /// 新規
        /// </summary>
        Input = 0,
        /// <summary>
        /// 編集
        /// </summary>
        Edit = 1
    };

    /// <summary>
    /// ページステータス
    /// </summary>
    private enum PageStatus
    {
        /// <summary>
        /// 品目
        /// </summary>
        ArticleInput = 0,
        /// <summary>
        /// ロット1
        /// </summary>
        Lot1Input = 1,
        /// <summary>
        /// ロット2
        /// </summary>
        Lot2Input = 2,
        /// <summary>
        /// ロケーション
        /// </summary>
        LocationInput = 3,
        /// <summary>
        /// 在庫状態
        /// </summary>
        StockStatusInput = 4,
        /// <summary>
        /// 数量
        /// </summary>
        QuantityInput = 5,
        /// <summary>
        /// 利用可能数チェック
        /// </summary>
        StockQuantityCheck = 6
    }

    /// <summary>
    /// 品目、ロット、ロケーションの読取
    /// </summary>
    private async void ArticleLotsLocationInput(
        string inputData,
        string bartype)
    {
        try
        {
            // Empty input is routed through the catch below, which clears the field, reactivates
            // it and shows this message.
            if (string.IsNullOrEmpty(inputData) == true) throw new Exception("品目を入力してください");

            // VCハンディターミナルからのデータでなければビープ音を鳴らす
            if (vcHelper.scanned == false)
            {
                // Beeps only for manual or camera input, because a terminal scan has already
                // sounded.
                this.vmodel.BeepOK();
            }

            // 品目入力用メソッド
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, ddc);
        }
        catch (Exception ex)
        {
            // Any failure clears the shown article and puts input back on the article field before
            // reporting.
            ArticleDispClear();
            ArticleInputActivation();
            this.ExceptionHandling(ex, false, null);
        }
    }
}
