using CommunityToolkit.Maui.Core.Extensions;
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
using MelleLix.ZaikoSuite.Maui.ViewModels;

using Microsoft.Maui.ApplicationModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock;

public partial class StockSummarySearchPage : ContentPage, IBasePage
{
    private enum PageStatus
    {
        WarehouseInput          = 0,   // 倉庫入力中
        ArticleInput            = 1,   // 品番入力中
        ArticleNameInput        = 2,   // 品名入力中
        ArticleCategoryInput    = 3,   // カテゴリ入力中
    }

    private async void ArticleEntry_Completed()
    {
        try
        {
            TransitionButtonEnabled(false);
            // A true result means the input check failed, so buttons are re-enabled and nothing is
            // searched.
            if (ArticleSearch())
            {
                // 入力チェック失敗のため処理終了
                TransitionButtonEnabled(true);
                return;
            }

            vmodel.BeepOK();

            // 検索条件をセットしします
            StockSummarySearchCondition condition = new();
            condition.IsSelectMode = true;
            // 倉庫設定（指定しない場合は以降の項目を未入力）
            if (!selectedWarehouse.ToString().Equals(ItemName.Instance[Framework.Definition.Items.NotSpecified]))
            {
                condition.Warehouse.Code.CodeValue = selectedWarehouse.Code.CodeValue;
            }
            // 品番
            if (vcHelper.resultDetail.Article.Barcode.CodeValue != "")
            {
                condition.ArticleBarcodeEqual.CodeValue = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            // 品名
            if (ArticleNameEntry.Text.Trim() != "")
            {
                condition.ArticleName = ArticleNameEntry.Text.Trim();
                condition.ArticleNameWordType = InputWordType.Partial;
            }

            // カテゴリ
            if (selectedCategory.ToString().Equals(ItemName.Instance[Framework.Definition.Items.NotSpecified]))
            {
                // 指定しないが選択された
                condition.ArticleCategory = new ArticleCategory();
            }
            else
            {
                condition.ArticleCategory = selectedCategory;
            }
            // Set independently of ArticleCategory, so the "search not-specified category" choice
            // is passed as its own flag.
            condition.ArticleCategoryNotSpecified = selectedCategory.ToString().Equals(ItemName.Instance[Framework.Definition.Items.ArticleCategoryNotSpecifiedSearch]);

            //条件をセットしたら検索を行い次へ

            stockSummarySearchAsync(condition);
        }
        catch (Exception ex)
        {
            TransitionButtonEnabled(true);
            vcHelper.ExceptionHandling(ex);
        }
        finally
        {
            AutoLogoutManager.UpdateAutoLogoutTimer();
        }
    }

    async Task stockSummarySearchAsync(StockSummarySearchCondition condition)
    {
        // Assigned inside the main-thread lambda below; the null-forgiving initializer only
        // satisfies definite assignment.
        StockSummaryListPage stockSummaryListPage = null!;
        try
        {
            // The limit is one above a round page size, presumably so a full page can be told
            // apart from an overflow; the list page decides what to do with the extra row.
            condition.MaxRecordCount = 301;
            StockSummarySearchResult? result = ZSAPIAccess.Stock_SearchSummary(vmodel.LoginStatus, condition);
            if (result == null || result.ResultCount == 0)
            {
                // No hits, including a null result, are reported through the shared exception
                // handler with the NO_HIT_STOCK code.
                throw (new Exception(ErrInfo.ErrCode.NO_HIT_STOCK.ToString()));
            }
            resultList = result.Results;

            // 表示用在庫一覧ページを作成。非同期で呼び出すため、MainThread上で動かす。
            await MainThread.InvokeOnMainThreadAsync(() => stockSummaryListPage = new StockSummaryListPage()).WaitAsync(CancellationToken.None);

            if (resultList.Count > 0)
            {
                vmodel.StockSummaryList = resultList;
                await Navigation.PushAsync(stockSummaryListPage, false);
                // 次ページから戻ってくるときに、画面表示ではなく初期化する
                stockSummaryListPage.AfterDisappearing = () =>
                {
                    // After an automatic logout the form is left untouched, since the session
                    // state is no longer valid for a reset.
                    if (AutoLogoutManager.IsAutoLogOut)
                    {
                        return;
                    }
                    WarehouseSpinner.Text = vmodel.LoginStatus.Warehouse.ToString();
                    // A clone is stored so later edits to the selection do not alter the login
                    // status warehouse.
                    selectedWarehouse = vmodel.LoginStatus.Warehouse.Clone() as DataModel.Master.Warehouse;
                    ArticleEntry.Text = "";
                    articleKeycode_BAK = "";
                    articleCode_BAK = "";
                    ArticleCodeLabel.Text = "";
                    ArticleNameEntry.Text = "";
                    ArticleCategorySpinner.Text = ItemName.Instance[Framework.Definition.Items.NotSpecified];
                    selectedCategory = new ArticleCategory();
                    // Restores the article input mode from system settings before re-activating
                    // the article field.
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.InputMethod : InputMode.HardwareSW;
                    ArticleInputActivation();
                    vcHelper.resultDetail = new ArrivalResultSlipDetail();
                };
            }
            TransitionButtonEnabled(true);
        }
        catch (Exception ex)
        {
            TransitionButtonEnabled(true);
            vcHelper.ExceptionHandling(ex);
        }
    }

    Task Warehouse_Selected(string selected)
    {
        // Names are captured before switching threads; a selection not in the list gives index -1
        // to the index overload.
        string[] arraylist = [.. (from w in masterVM.Warehouses.AsEnumerable() select w.ToString())];
        return Task.Run(async () =>
        {
            // The index overload touches UI state, so it is dispatched to the main thread.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                int index = Array.IndexOf(arraylist, selected);
                Warehouse_Selected(index);
            });
            return Task.CompletedTask;
        });
    }
    Task ArticleCategory_Selected(string selected)
    {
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
