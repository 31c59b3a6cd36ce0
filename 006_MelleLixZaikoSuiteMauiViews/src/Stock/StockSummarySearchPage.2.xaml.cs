using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Platform;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock
{
    public partial class StockSummarySearchPage : ContentPage, IBasePage
    {
        // クリックイベント

        private void Spinner_Click(object sender, EventArgs e)
        {
            if (pageStatus == PageStatus.WarehouseInput)
            {
                // 倉庫一覧表示
                Warehouse_ShowList();
            }

            if (pageStatus == PageStatus.ArticleCategoryInput)
            {
                // カテゴリ一覧表示
                ArticleCategory_ShowList();
            }
        }

        private void TransitionButtonEnabled(bool isEnabled = true)
        {
            SearchButton.IsEnabled = isEnabled;

            BackButton.IsEnabled = isEnabled;
            BackLabel.IsEnabled = isEnabled;
            SwitchButton.IsEnabled = isEnabled;
            SwitchLabel.IsEnabled = isEnabled;
            SkipButton.IsEnabled = isEnabled;
            SkipLabel.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Handles a typed or scanned article value. The bar-code type is empty for typed input.
        /// Any exception clears the article display and puts the page back on article input, so a
        /// half-applied lookup is never left on screen.
        /// </summary>
        private void ArticleInputProcess(string inputData, string bartype)
        {
            try
            {
                // The OK beep plays only when the value did not come from a scan.
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                // Empty input is not looked up. The display is cleared and the page moves on to
                // the article name field, just as a skip would.
                if (string.IsNullOrEmpty(inputData))
                {
                    //未入力で入力項目からフォーカスが外れたら、表示を元に戻す
                    ArticleDispClear();
                    ArticleNameInputActivation();
                }
                else
                {
                    // The current input mode is saved before the lookup so it can be restored if
                    // no article is found. The lookup may change the mode, for example after a
                    // name search.
                    InputMode articleInputModeBefore = vcHelper.articleInputMode;

                    /*　入力文字列や入力エリアから品目データを取得し、品目情報取得完了後、処理を行う　*/
                    vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
                    {
                        // On failure, the mode goes back to its old value and the page stays on
                        // article input with an empty entry.
                        if (!result)
                        {
                            //品目情報が取得できなかった場合、表示を元に戻す
                            vcHelper.articleInputMode = articleInputModeBefore;
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                        // The display is filled in only when the helper does not switch over to
                        // key-code input. This runs on both the success and the failure path.
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            AfterArticleInputProcess();
                        }
                    });
                }

                // Re-arms the next-event guard that the operation methods test with
                // IsEnabledNextEvent(false). Both the empty and the non-empty branches reach this
                // line. Without it, later completion and skip events would return early.
                vcHelper.IsEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                ArticleDispClear();
                ArticleInputActivation();
                vcHelper.ExceptionHandling(ex);
            }
        }

        private void AfterArticleInputProcess()
        {
            // Runs only when an article is held whose bar code is not empty. After a failed lookup
            // or ArticleDispClear, Article is a new empty instance, and nothing here changes.
            if (vcHelper.resultDetail.Article != null && ((Code)vcHelper.resultDetail.Article.Barcode).CodeValue != "")
            {
                // 指定コード入力検索
                if (vmodel.SystemSettings.ArticleCodeInputSearch)
                {
                    ArticleEntry.Text = vcHelper.GetArticleCode();
                    ArticleCodeLabel.Text = ((Code)vcHelper.resultDetail.Article.Barcode).CodeValue;
                }
                else
                {
                    ArticleEntry.Text = ((Code)vcHelper.resultDetail.Article.Barcode).CodeValue;
                    ArticleCodeLabel.Text = vcHelper.GetArticleCode();
                }

                // Backups of the last article found. A skip keeps the article only while the entry
                // still equals the matching backup.
                articleKeycode_BAK = ((Code)vcHelper.resultDetail.Article.Barcode).CodeValue;
                articleCode_BAK = vcHelper.GetArticleCode();
                ArticleNameInputActivation();

                // A name search counts only for one lookup. Afterwards the mode goes back to code
                // or key-code input, depending on the same setting.
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                }
            }
        }

        // フッターメニュー

        protected override bool OnBackButtonPressed()
        {
            // 上（戻るキー）ならバツ
            return true;
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the existing subscription.
                vmodel.PropertyChanged -= new PropertyChangedEventHandler(Vmodel_PropertyChanged);

                PopAsync();
            }
            catch (System.Reflection.TargetInvocationException)
            {
            }
        }

        private void InputSwitchButton_Clicked(object sender, EventArgs e)
        {
            if (pageStatus == PageStatus.ArticleInput)
            {
                // 入力切り替え
                PageStatusUpdate("EL_InputChange");
            }
        }

        private void SpaceButton_Clicked(object sender, EventArgs e) { }

        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            PageStatusUpdate("EL_Skip");
        }

        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            // Hides the keyboard before the scanner page opens.
            InputView currentEntry = GetCurrentEntry();
            if (currentEntry != null)
            {
                currentEntry.HideSoftInputAsync(CancellationToken.None);
            }
            // スキャン実行
            vcHelper.ShowScannerPage();
        }

        /// <summary>
        /// Central dispatcher for footer, entry and scanner events, routed by the current page
        /// status. With an empty element, no case in the operation methods matches. The call then
        /// only sets and clears the flag and resets the logout timer.
        /// </summary>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                // Stays set while the handlers run. The finally block clears it even if a handler
                // throws.
                vcHelper.isPageStatusUpdate = true;

                switch (pageStatus)
                {
                    case PageStatus.WarehouseInput:
                        WarehouseInputOperation(element);
                        break;

                    case PageStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;

                    case PageStatus.ArticleNameInput:
                        ArticleNameInputOperation(element);
                        break;

                    case PageStatus.ArticleCategoryInput:
                        ArticleCategoryInputOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
            finally
            {
                // Every status update, handled or not, counts as user activity for auto-logout.
                AutoLogoutManager.UpdateAutoLogoutTimer();
                vcHelper.isPageStatusUpdate = false;
            }
        }

        void WarehouseInputActivation()
        {
            pageStatus = PageStatus.WarehouseInput;

            EnableControls(pageStatus);
            WarehouseSetFocus();
        }

        /// <summary>
        /// Also the fallback state after a failed lookup.
        /// </summary>
        void ArticleInputActivation()
        {
            // ●未定義だが入力モードが品目名称の場合、品目コードへ戻す
            if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
            }

            pageStatus = PageStatus.ArticleInput;
            EnableControls(pageStatus);
            // The keyboard stays hidden. Selecting the whole text makes the next typed or scanned
            // value replace the old one.
            ps.SetFocusAndHydeKeyboard(ArticleEntry);
            ArticleEntry.SelectionLength = ArticleEntry.Text.Length;

            vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
        }

        void ArticleNameInputActivation()
        {
            pageStatus = PageStatus.ArticleNameInput;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(ArticleNameEntry);
            ArticleNameEntry.SelectionLength = ArticleNameEntry.Text.Length;
        }

        void ArticleCategoryInputActivation()
        {
            pageStatus = PageStatus.ArticleCategoryInput;
            EnableControls(pageStatus);
            ArticleCategorySetFocus();
        }

        void WarehouseInputOperation(string element)
        {
            try
            {
                // The guard covers completion and skip only. If it is not armed, the event is
                // dropped. Text change, scan, switch and back events are never blocked here.
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_Skip":
                        vmodel.BeepOK();
                        ArticleInputActivation();
                        break;

                    case "EL_Back":
                        PopAsync();
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        void ArticleInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff)
                        {
                            return;
                        }

                        // The scan button shows only while the entry is empty.
                        ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                        break;

                    case "EL_InputScan":
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    case "EL_InputCompleted":
                        // 入力完了
                        ArticleInputProcess(ArticleEntry.Text, "");
                        break;

                    case "EL_Article_Select":
                        AfterArticleInputProcess();
                        break;

                    case "EL_InputChange":
                        // 入力切り替え
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(
                            vcHelper.articleInputMode,
                            vmodel.SystemSettings.DisplayArticleCode
                        );
                        vcHelper.DisplayInputMode(
                            vcHelper.articleInputMode,
                            ArticleInputModeLabel,
                            ArticleEntry
                        );
                        break;

                    case "EL_Skip":
                        ArticleEntry.HideSoftInputAsync(CancellationToken.None);
                        vmodel.BeepOK();
                        // The article is cleared when the entry is empty or no longer holds the
                        // value last found. Example: with ArticleCodeInputSearch on, the entry
                        // holds the article code, so it is compared with articleCode_BAK. If the
                        // user edited it without confirming, the stale article is dropped.
                        if (
                            ArticleEntry.Text == ""
                            || ArticleEntry.Text
                                != (
                                    vmodel.SystemSettings.ArticleCodeInputSearch
                                        ? articleCode_BAK
                                        : articleKeycode_BAK
                                )
                        )
                        {
                            ArticleDispClear();
                        }
                        ArticleNameInputActivation();
                        break;

                    case "EL_Back":
                        PopAsync();
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        void ArticleNameInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff)
                        {
                            return;
                        }

                        ArticleNameScanButton.IsVisible = ArticleNameEntry.Text == "";
                        break;

                    case "EL_InputScan":
                        //品目名称はバーコード入力では入れないが一応
                        ArticleNameEntry.Text = vcHelper.scanData;
                        ArticleCategoryInputActivation();
                        break;

                    case "EL_InputCompleted":
                        // 入力完了
                        vmodel.BeepOK();
                        ArticleCategoryInputActivation();
                        break;

                    case "EL_Skip":
                        ArticleNameEntry.HideSoftInputAsync(CancellationToken.None);
                        vmodel.BeepOK();
                        ArticleCategoryInputActivation();
                        break;

                    case "EL_Back":
                        PopAsync();
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        void ArticleCategoryInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_Back":
                        PopAsync();
                        break;

                    case "EL_Skip":
                        vmodel.BeepOK();
                        // Skipping from category wraps round. It returns to warehouse only when
                        // there is more than one to choose from, otherwise to article input.
                        if (warehouseList.Count > 1)
                        {
                            WarehouseInputActivation();
                        }
                        else
                        {
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        void SetUIItems()
        {
            TitleLabel.Text = "在庫参照（品目別）";
            WarehouseTitleLabel.Text = ItemName.Instance[Items.Warehouse];
            ArticleTitleLabel.Text = ItemName.Instance[Items.Article_KeyCode];
            ArticleCategoryTitleLabel.Text = ItemName.Instance[Items.ArticleCategory];

            vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
            vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
            vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
        }

        void ArticleDispClear()
        {
            // Replaces the article with an empty instance rather than null, so the checks in
            // AfterArticleInputProcess can read it.
            vcHelper.resultDetail.Article = new DataModel.Master.Article();
            ArticleEntry.Text = "";
            vcHelper.ArticleInputITFJANbowlData = "";
            ArticleCodeLabel.Text = "　";
            articleKeycode_BAK = "";
            articleCode_BAK = "";
        }

        void EnableControls(PageStatus status)
        {
            FooterMenuType leftButtonFM = FooterMenuType.Space;
            FooterMenuType centerButtonFM = FooterMenuType.Space;
            FooterMenuType rightButtonFM = FooterMenuType.Space;
            FooterMenuType enterButtonFM = FooterMenuType.Space;

            // Copies the current entry and spinner text into the read-only labels before
            // visibility changes, so rows that are not active show the latest value.
            WarehouseDisplayLabel.Text = WarehouseSpinner.Text;
            ArticleDisplayLabel.Text = ArticleEntry.Text;
            ArticleNameDisplayLabel.Text = ArticleNameEntry.Text;
            ArticleCategoryDisplayLabel.Text = ArticleCategorySpinner.Text;

            //入力モード
            ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput);
            //コードラベル
            if (vmodel.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.IsVisible = !(status == PageStatus.ArticleInput);
            }
            else
            {
                // With article codes hidden by the setting, the code label appears only when
                // ArticleInputITFJANbowlData holds a value.
                if (vcHelper.ArticleInputITFJANbowlData != "")
                {
                    ArticleCodeLabel.IsVisible = !(status == PageStatus.ArticleInput);
                }
                else
                {
                    ArticleCodeLabel.IsVisible = false;
                }
            }

            //入力切替ボタン
            InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
            //実行ボタン
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
            //スキップボタン
            SkipButton.IsVisible = true;
            SkipLabel.IsVisible = true;
            // Skip is the enter-key action in every status.
            enterButtonFM = FooterMenuType.Skip;

            if (vmodel.ScanButtonOff)
            {
                ArticleScanButton.IsVisible = false;
                ArticleNameScanButton.IsVisible = false;
            }
            else
            {
                //品目コードボタン
                ArticleScanButton.IsVisible = (status == PageStatus.ArticleInput);
                //品目名称ボタン
                ArticleNameScanButton.IsVisible = (status == PageStatus.ArticleNameInput);
            }

            WarehouseChangeButton.IsVisible = (status == PageStatus.WarehouseInput);
            ArticleCategoryChangeButton.IsVisible = (status == PageStatus.ArticleCategoryInput);

            //spinner
            WarehouseSpinner.IsVisible = (status == PageStatus.WarehouseInput);
            WarehouseDisplayLabel.IsVisible = (status != PageStatus.WarehouseInput);

            //品目コードエントリー
            ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
            //品目コード表示ラベル
            ArticleDisplayLabel.IsVisible = !(status == PageStatus.ArticleInput);
            //品目名称エントリー
            ArticleNameEntry.IsVisible = status == PageStatus.ArticleNameInput;
            //品目名称表示ラベル
            ArticleNameDisplayLabel.IsVisible = !(status == PageStatus.ArticleNameInput);
            //カテゴリエントリー
            ArticleCategorySpinner.IsVisible = (status == PageStatus.ArticleCategoryInput);
            //カテゴリ表示ラベル
            ArticleCategoryDisplayLabel.IsVisible = !(status == PageStatus.ArticleCategoryInput);

            BackLabel.Text = "メニュー";

            leftButtonFM = FooterMenuType.Menu;

            // 各エントリーのキーボード下にフッターメニューを出す対応
            InputView currentEntry = GetCurrentEntry();
            if (currentEntry != null)
            {
                // The keyboard footer mirrors the on-screen footer. A hidden button becomes
                // NotDisplay. The right slot is always Space.
                ps.SetFooterManu(
                    currentEntry,
                    BackButton.IsVisible ? leftButtonFM : FooterMenuType.NotDisplay,
                    SwitchButton.IsVisible ? centerButtonFM : FooterMenuType.NotDisplay,
                    rightButtonFM,
                    SkipButton.IsVisible ? enterButtonFM : FooterMenuType.NotDisplay
                );
            }
        }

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
                        DataModel.Master.Article target = dbManager.MasterDataAccess.Article.Get(
                            condition.Barcode,
                            condition.Warehouse.Keycode
                        );
                        if (target != null)
                        {
                            // 在庫参照データ数をセット
                            target.Quantity = stockSummaryList.Sum(s => s.OrderPlanQuantity);
                            vcHelper.resultDetail.Article = target;
                        }
                    }
                    vcHelper.resultDetail.Warehouse = condition.Warehouse;
                    vcHelper.resultDetail.ArticleCategory = condition.ArticleCategory;

                    // 検索画面表示データを新規作成
                    PropertyManager.WriteLog(Constants.LOG_LEVEL_TRACE, $"vcHelper.resultDetail = {System.Text.Json.JsonSerializer.Serialize(vcHelper.resultDetail)}");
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
                        Navigation.PushAsync(stockSummaryListPage, true);
                    }
                },
                innerExceptionHandling: null
            );
        }

        void WarehouseSetFocus()
        {
            InputView currentEntry = GetCurrentEntry();
            if (currentEntry != null)
            {
                currentEntry.HideSoftInputAsync(CancellationToken.None);
            }
            WarehouseChangeButton.Focus();
        }

        void ArticleCategorySetFocus()
        {
            InputView currentEntry = GetCurrentEntry();
            if (currentEntry != null)
            {
                currentEntry.HideSoftInputAsync(CancellationToken.None);
            }
            ArticleCategoryChangeButton.Focus();
        }

        private async void Warehouse_ShowList()
        {
            // 倉庫一覧表示
            List<string> arraylist = new List<string>();
            // Each warehouse is shown by its ToString text. The action sheet returns one of these
            // strings, or the cancel text.
            arraylist.AddRange(warehouseList.Select(w => w.ToString()).ToArray());
            string selected = await DisplayActionSheet(
                "倉庫を選択してください",
                "キャンセル",
                null,
                arraylist.ToArray()
            );
            //選択された場合、選択された項目を表示する
            if (selected != null && selected != "キャンセル")
            {
                string selectedItem = arraylist.FirstOrDefault(item => item == selected);
                WarehouseSpinner.Text = selectedItem.ToString();
                // Pauses the calling thread for 400 ms before the redraw is queued.
                Thread.Sleep(400);
                //ここでArticleCategory並び替え
                Task<Task> task = Task.Run(() =>
                {
                    return this.MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        // A warehouse change resets the category selection to the first entry.
                        selectedCategoryIndex = 0;
                        // No element is given, so this only runs the status-update bookkeeping on
                        // the main thread.
                        this.PageStatusUpdate();
                    });
                });
            }
        }

        /// <summary>
        /// Choosing a warehouse by index also moves the page on to article input. The index must
        /// lie within warehouseList.
        /// </summary>
        private void Warehouse_Selected(int index)
        {
            selectedWarehouse = warehouseList[index];
            selectedWarehouseIndex = index;
            WarehouseSpinner.Text = selectedWarehouse.ToString();

            ArticleInputActivation();
        }

        private async void ArticleCategory_ShowList()
        {
            // カテゴリ一覧表示
            List<string> arraylist = new List<string>();
            arraylist.AddRange(articleCategoryList.Select(w => w.ToString()).ToArray());
            string selected = await DisplayActionSheet(
                ItemName.Instance[Items.ArticleCategory] + "を選択",
                "キャンセル",
                null,
                arraylist.ToArray()
            );
            //選択された場合、選択された項目を表示する
            if (selected != null && selected != "キャンセル")
            {
                string selectedItem = arraylist.FirstOrDefault(item => item == selected);
                ArticleCategorySpinner.Text = selectedItem.ToString();
                Thread.Sleep(400);
                //カテゴリ画面の再描画
                Task<Task> task = Task.Run(() =>
                {
                    return this.MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        this.PageStatusUpdate();
                    });
                });
            }
        }

        /// <summary>
        /// Unlike Warehouse_Selected, this does not change the page status.
        /// </summary>
        private void ArticleCategory_Selected(int index)
        {
            selectedCategory = articleCategoryList[index];
            selectedCategoryIndex = index;
            ArticleCategorySpinner.Text = selectedCategory.ToString();
        }

        /// <summary>
        /// Shared by every back path. It unsubscribes and unloads the helper before popping,
        /// without animation, so no property change reaches the page once it has left the stack.
        /// </summary>
        private void PopAsync()
        {
            vmodel.PropertyChanged -= new PropertyChangedEventHandler(Vmodel_PropertyChanged);
            vcHelper.ViewUnloaded();
            Navigation.PopAsync(false);
        }
    }
}
