/*
 * Runs the stock summary search behind a progress popup and opens the result list, and maps picker
 * selections given as text onto index-based handlers. The search work queries stock summaries,
 * turns them into list rows, refreshes the serial keys on vcHelper.resultDetail, fills its
 * article, warehouse and category from the condition, and builds the list page. The finish step
 * pushes that page. The string selection handlers take a snapshot of the master list names, then
 * call the int overloads on the main thread.
 */
using CommunityToolkit.Maui.Alerts;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;

using Microsoft.Maui.ApplicationModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock;

public partial class StockSummarySearchPage : ContentPage, IBasePage
{
    /// <summary>
    /// Stage of input on the search page; the values are set explicitly as 0 to 3.
    /// </summary>
    private enum PageStatus
    {
        WarehouseInput          = 0,   // 倉庫入力中
        ArticleInput            = 1,   // 品番入力中
        ArticleNameInput        = 2,   // 品名入力中
        ArticleCategoryInput    = 3,   // カテゴリ入力中
    }


    /// <summary>
    /// Returns void, so callers get no task to await; the search runs inside the startWork delegate
    /// and navigation runs inside finishedWork.
    /// </summary>
    void stockSummarySearchAsync(DataModel.SearchCondition.StockSummarySearchCondition condition)
    {
        // Stays null unless startWork runs to the end. That way a failed search never
        // navigates.
        StockSummaryListPage stockSummaryListPage = null;

        vcHelper.ShowProgressPopup(
            friendlyMessage: "検索処理中",
            subMessage: "しばらくお待ちください。",
            startWork: () =>
            {
                // 在庫参照データ検索
                List<DataModel.Stock.StockSummary> stockSummaryPlanList = dbManager
                    .RelatedTableAccess
                    .StockSummaryAccess
                    .Search(condition);

                // 在庫参照用リストデータ生成
                List<DataModel.Stock.StockSummaryList> stockSummaryList =
                    ApplicationCommon.CreateStockSummaryListForPlan(stockSummaryPlanList);

                // ベースデータのSerialキー更新（画面Back時の在庫データ保持用）
                vcHelper.resultDetail = UpdateSerialKey(
                    stockSummaryList,
                    vcHelper.resultDetail
                );

                // 3.0.0.0対応
                vcHelper.resultDetail.Article = new DataModel.Master.Article();
                // Without a bar code, Article stays the empty instance set just above.
                if (!string.IsNullOrEmpty(condition.Barcode.CodeValue))
                {
                    // Looked up by the condition's bar code within the chosen warehouse's key
                    // code.
                    DataModel.Master.Article target = dbManager.MasterDataAccess.Article.Get(
                        condition.Barcode,
                        condition.Warehouse.Keycode
                    );
                    // When the article is found, its Quantity is overwritten by the total
                    // OrderPlanQuantity of all list rows; for example, rows of 3 and 5 give 8.
                    // When Get gives null, the empty Article stays in place.
                    if (target != null)
                    {
                        // 在庫参照データ数をセット
                        target.Quantity = stockSummaryList.Sum(s => s.OrderPlanQuantity);
                        vcHelper.resultDetail.Article = target;
                    }
                }
                // Warehouse and category are copied from the condition on every search, whether or
                // not an article was found, so CreateResultDetailForPlan below receives them.
                vcHelper.resultDetail.Warehouse = condition.Warehouse;
                vcHelper.resultDetail.ArticleCategory = condition.ArticleCategory;

                // 検索画面表示データを新規作成
                PropertyManager.WriteLog(Constants.LOG_LEVEL_TRACE, $"vcHelper.resultDetail = {System.Text.Json.JsonSerializer.Serialize(vcHelper.resultDetail)}");
                // The interpolated strings, and so the JSON serialization, are built before
                // WriteLog receives the level.
                PropertyManager.WriteLog(Constants.LOG_LEVEL_TRACE, $"stockSummaryList = {System.Text.Json.JsonSerializer.Serialize(stockSummaryList)}");
                DataModel.Stock.ResultDetail result =
                    ApplicationCommon.CreateResultDetailForPlan(
                        vcHelper.resultDetail,
                        stockSummaryList
                    );

                PropertyManager.WriteLog(Constants.LOG_LEVEL_TRACE, $"result = {System.Text.Json.JsonSerializer.Serialize(result)}");

                // 表示データ作成
                stockSummaryListPage = new StockSummaryListPage(result);
            },
            finishedWork: () =>
            {
                // The page is pushed only if it was built.
                if (stockSummaryListPage != null)
                {
                    // The push is started with animation but not awaited.
                    Navigation.PushAsync(stockSummaryListPage, true);
                }
            },
            innerExceptionHandling: null
        );
    }

    Task Warehouse_Selected(string selected)
    {
        // Names are captured before switching threads; a selection not in the list gives index -1
        // to the index overload.
        string[] arraylist = [.. (from w in masterVM.Warehouses.AsEnumerable() select w.ToString())];
        // The returned task completes once the main-thread call is queued, before the int overload
        // has run, so awaiting it does not wait for the selection to be applied.
        return Task.Run(async () =>
        {
            // The index overload touches UI state, so it is dispatched to the main thread.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // For example, with the names ["A", "B"], selecting "B" passes 1.
                int index = Array.IndexOf(arraylist, selected);
                Warehouse_Selected(index);
            });
            return Task.CompletedTask;
        });
    }
    Task ArticleCategory_Selected(string selected)
    {
        // Follows the same pattern as Warehouse_Selected, over the article category names.
        string[] arraylist = [.. (from c in masterVM.ArticleCategories.AsEnumerable() select c.ToString())];
        return Task.Run(async () =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                int index = Array.IndexOf(arraylist, selected);
                ArticleCategory_Selected(index);
            });
            return Task.CompletedTask;
        });
    }
}
