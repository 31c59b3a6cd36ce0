using System;
using System.Threading;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using System.ComponentModel;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock
{
    public partial class StockDetailSearchPage : ContentPage, IBasePage
    {
        #region 各項目の結果チェック後処理
        /// <summary>品目コードの結果チェック後処理</summary>
        private void AfterArticleInputProcess()
        {
            // Runs only when a lookup has left an article with a non-empty key code in
            // resultDetail; otherwise the displayed article, the backups and the page state are
            // left untouched.
            if ((vcHelper.resultDetail.Article != null)
                && (vcHelper.resultDetail.Article.Barcode.CodeValue != ""))
            {
                // ArticleCodeInputSearch decides which value goes in the editable entry: with it
                // on, the entry holds the display code from GetArticleCode and the small label the
                // key code; with it off the two are swapped. The Skip check in
                // ArticleInputOperation compares the entry with the backup that matches this same
                // setting, so the two must stay in step.
                if (vmodel.SystemSettings.ArticleCodeInputSearch)
                {
                    ArticleEntry.Text = vcHelper.GetArticleCode(); // GS1の場合は加工されているので直接表示文字列を参照する
                    ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                }
                else
                {
                    ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                    ArticleCodeLabel.Text = vcHelper.GetArticleCode(); // GS1の場合は加工されているので直接表示文字列を参照する
                }

                // 戻ってきたときのための退避
                articleKeycode_BAK = vcHelper.resultDetail.Article.Barcode.CodeValue; // GS1の場合は加工されていないキーコードを持っているので問題ないが、表示文字列と統一
                // The key-code backup is what StockSearch sends as ArticleBarcodeEqual; the
                // display-code backup is used only in the Skip comparison against the entry text.
                articleCode_BAK = vcHelper.GetArticleCode(); // 表示文字列を直接参照する
                // A QR or GS1 code may carry lot values, so lots the login warehouse does not use
                // are cleared first and each remaining lot is written to both its start and end
                // entry, giving an exact range; for example Lot "L5" yields a Lot1 range from L5
                // to L5.
                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType)) // QRまたはGS1入力の場合
                {
                    CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
                    Lot1StartEntry.Text = vcHelper.resultDetail.Lot;
                    Lot1EndEntry.Text = vcHelper.resultDetail.Lot;
                    Lot2StartEntry.Text = vcHelper.resultDetail.Lot2;
                    Lot2EndEntry.Text = vcHelper.resultDetail.Lot2;
                }
                // A confirmed article moves the form on to the article name step.
                ArticleNameInputActivation();
                // An article-name input mode is turned back into code or key-code mode, chosen by
                // ArticleCodeInputSearch, so a later return to the article step does not open in
                // name mode.
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = (vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode);
                }
            }
        }

        /// <summary>Lot1の結果チェック後処理</summary>
        /// <param name="inputData">入力文字列</param>
        /// <param name="bartype">バーコード種別</param>
        /// <param name="afterInput">入力処理完了後に実行したいデリゲート</param>
        private void Lot1InputProcess(string inputData, string bartype, Action<bool> afterInput)
        {
            // Checks a Lot1 value through vcHelper.Lot1Input and writes the result into the start
            // field or the end field, chosen by whether pageStatus is Lot1Input or Lot1EndInput,
            // then calls afterInput with the GS1 flag.
            try
            {
                vcHelper.Lot1Input(inputData, bartype,
                    (lot1, lot2, isGS1Input) =>
                    {
                        // The OK beep is given here only when vcHelper does not mark the input as
                        // scanned.
                        if (!vcHelper.scanned) { vmodel.BeepOK(); }
                        if (pageStatus == PageStatus.Lot1Input)
                        {
                            // The chained assignment puts the same value into resultDetail.Lot,
                            // the display label and the entry in one statement.
                            vcHelper.resultDetail.Lot = Lot1StartDisplayLabel.Text = Lot1StartEntry.Text = lot1;
                            // A GS1 code supplies both lots at once, so the other Lot1 field and
                            // both Lot2 fields receive the same values, making exact ranges for
                            // both lots.
                            if (isGS1Input)
                            {
                                Lot1EndEntry.Text = lot1;
                                Lot2StartEntry.Text = lot2;
                                Lot2EndEntry.Text = lot2;
                            }
                        }
                        else
                        {
                            vcHelper.resultDetail.Lot = Lot1EndDisplayLabel.Text = Lot1EndEntry.Text = lot1;
                            if (isGS1Input)
                            {
                                Lot1StartEntry.Text = lot1;
                                Lot2StartEntry.Text = lot2;
                                Lot2EndEntry.Text = lot2;
                            }
                        }
                        // afterInput receives the GS1 flag so the caller can pass over the Lot1
                        // end and Lot2 steps that this branch has already filled.
                        afterInput(isGS1Input);
                    },
                    () =>
                    {
                        // The second delegate given to Lot1Input performs the same reset as the
                        // catch block: the field being edited is emptied and focus returns to it.
                        if (pageStatus == PageStatus.Lot1Input) { Lot1StartEntry.Text = ""; Lot1InputActivation(); }
                        else { Lot1EndEntry.Text = ""; Lot1EndInputActivation(); }
                    });
            }
            catch (Exception)
            {
                // Any exception empties and reactivates the current lot field before being
                // rethrown, so the user is back on the same field when PageStatusUpdate reports
                // the error.
                if (pageStatus == PageStatus.Lot1Input) { Lot1StartEntry.Text = ""; Lot1InputActivation(); }
                else { Lot1EndEntry.Text = ""; Lot1EndInputActivation(); }
                throw;
            }
        }

        /// <summary>Lot2の結果チェック後処理</summary>
        /// <param name="inputData">入力文字列</param>
        /// <param name="bartype">バーコード種別</param>
        /// <param name="afterInput">入力処理完了後に実行したいデリゲート</param>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            try
            {
                // Same pattern as Lot1InputProcess but for Lot2 and without GS1 handling: the
                // single lot value goes to the start or end field according to pageStatus, and
                // afterInput takes no argument.
                vcHelper.Lot2Input(inputData, bartype,
                    lot =>
                    {
                        if (!vcHelper.scanned) { vmodel.BeepOK(); }
                        if (pageStatus == PageStatus.Lot2Input)
                            vcHelper.resultDetail.Lot2 = Lot2StartDisplayLabel.Text = Lot2StartEntry.Text = lot;
                        else
                            vcHelper.resultDetail.Lot2 = Lot2EndDisplayLabel.Text = Lot2EndEntry.Text = lot;
                        afterInput();
                    });
            }
            catch (Exception)
            {
                // The field being edited is emptied and reactivated, then the exception is
                // rethrown for PageStatusUpdate to report.
                if (pageStatus == PageStatus.Lot2Input) { Lot2StartEntry.Text = ""; Lot2InputActivation(); }
                else { Lot2EndEntry.Text = ""; Lot2EndInputActivation(); }
                throw;
            }
        }

        /// <summary>ロケーションの結果チェック後処理</summary>
        /// <param name="inputData">入力文字列</param>
        /// <param name="bartype">バーコード種別</param>
        private void LocationInputProcess(string inputData, string bartype)
        {
            // Checks a location code against the selected warehouse; on success the code is stored
            // in resultDetail, the entry, its label and location_BAK, which StockSearch sends as
            // LocationCodeEqual.
            try
            {
                // A non-empty location cannot be checked while the placeholder warehouse entry is
                // selected, so NOT_SELECTED_WAREHOUSE is raised; empty input passes this test.
                if (selectedWarehouse.ToString().Equals(ItemName.Instance[Items.Warehouse]) && inputData != "")
                {
                    throw new ApplicationException(ErrInfo.ErrCode.NOT_SELECTED_WAREHOUSE.ToString());
                }

                vcHelper.LocationInput(inputData, bartype,
                    location =>
                    {
                        if (!vcHelper.scanned) { vmodel.BeepOK(); }
                        // location_BAK receives the code returned by the lookup, not the raw text
                        // that was typed or scanned.
                        vcHelper.resultDetail.Location.Code.CodeValue =
                            LocationDisplayLabel.Text = LocationEntry.Text = location_BAK = location.Code.CodeValue;
                    }, true, selectedWarehouse.Code as WarehouseCode);
            }
            catch (Exception)
            {
                // The entry is cleared and location input reactivated before rethrowing; callers
                // that would go on to StockStatusInputActivation are skipped by the rethrow, so
                // the page stays on location.
                LocationEntry.Text = "";
                LocationInputActivation();
                throw;
            }
        }
        #endregion

        #region 画面入力時の処理
        /// <summary>
        /// Returning true consumes the hardware back button, so the page is left only through
        /// BackButton_Clicked or PopAsync, both of which remove the view-model subscription.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        /// <summary>戻るボタンをタップしたときの処理</summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The subscription is dropped before leaving; PopAsync removes it as well and also
                // calls ViewUnloaded before popping.
                vmodel.PropertyChanged -= Vmodel_PropertyChanged;
                // Calls the page's own PopAsync, not Navigation.PopAsync, so the unload steps run.
                PopAsync();
            }
            catch (System.Reflection.TargetInvocationException)
            { }
        }

        /// <summary>入力方法切替をタップしたときの処理</summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void InputSwitchButton_Clicked(object sender, EventArgs e)
        {
            // Switching the input mode applies only to the article field; in every other state the
            // button or F2 does nothing.
            if (pageStatus == PageStatus.ArticleInput)
            {
                PageStatusUpdate("EL_InputChange");
            }
        }

        /// <summary>日付入力支援をタップしたときの処理</summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void DateInputButton_Clicked(object sender, EventArgs e)
        {
            // The date helper is offered only while one of the four lot fields is being edited,
            // matching when EnableControls shows the button.
            if ((pageStatus == PageStatus.Lot1Input) || (pageStatus == PageStatus.Lot1EndInput) ||
                (pageStatus == PageStatus.Lot2Input) || (pageStatus == PageStatus.Lot2EndInput))
            {
                PageStatusUpdate("EL_Assist");
            }
        }

        /// <summary>スキップボタンタップ時の処理</summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // Skip is interpreted by the handler of the current state; in the stock status state
            // it runs the search, which is why the footer label reads 検索 there.
            PageStatusUpdate("EL_Skip");
        }

        /// <summary>スキャンを開始するボタンをタップしたときの処理</summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            // Hides the soft keyboard of the current field before the scanner page opens; a
            // current view that is not an ITextInput is passed over by the null-conditional call,
            // and the hide task is not awaited.
            var entry = GetCurrentEntry();
            (entry as ITextInput)?.HideSoftInputAsync(CancellationToken.None);
            vcHelper.ShowScannerPage();
        }
        #endregion

        #region ページステータスの更新と各項目の表示制御
        /// <summary>ページステータスを更新する</summary>
        /// <param name="element">更新キーを示すエレメント</param>
        public void PageStatusUpdate(string element = "")
        {
            // Central dispatcher: the same element string means different things in different
            // states, for example "EL_Skip" advances a step in most states but starts the search
            // in stock status. Handlers change pageStatus only through the *InputActivation
            // methods.
            try
            {
                // isPageStatusUpdate stays raised for the whole dispatch and is lowered in
                // finally, even when a handler throws.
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
                    case PageStatus.Lot1Input:
                        Lot1InputOperation(element);
                        break;
                    case PageStatus.Lot1EndInput:
                        Lot1EndInputOperation(element);
                        break;
                    case PageStatus.Lot2Input:
                        Lot2InputOperation(element);
                        break;
                    case PageStatus.Lot2EndInput:
                        Lot2EndInputOperation(element);
                        break;
                    case PageStatus.LocationInput:
                        LocationInputOperation(element);
                        break;
                    case PageStatus.StockStatusInput:
                        StockStatusInputOperation(element);
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions rethrown by the *InputProcess methods and thrown by StockSearch end
                // here and are reported through vcHelper; the page remains in whatever state the
                // failing method left it.
                vcHelper.ExceptionHandling(e);
            }
            finally
            {
                // Every event routed here, whether or not a handler acts on it, restarts the
                // auto-logout timer.
                AutoLogoutManager.UpdateAutoLogoutTimer();
                vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>倉庫入力有効時の処理</summary>
        private void WarehouseInputActivation()
        {
            // Each activation follows the same order: set pageStatus, call EnableControls, then
            // move focus. EnableControls reads pageStatus through GetCurrentEntry to attach the
            // footer, so setting it later would attach the footer to the previous field.
            pageStatus = PageStatus.WarehouseInput;
            EnableControls(pageStatus);
            WarehouseSetFocus();
        }

        /// <summary>品目入力有効時の処理</summary>
        private void ArticleInputActivation()
        {
            // Name mode is not kept in the article field; entering the article step falls back to
            // code mode when ArticleCodeInputSearch is on, otherwise to key-code mode.
            if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                vcHelper.articleInputMode = (vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode);
            }
            pageStatus = PageStatus.ArticleInput;
            EnableControls(pageStatus);
            // The entry is made visible by EnableControls before focus is set on it.
            ps.SetFocusAndHydeKeyboard(ArticleEntry);
            // SelectionLength covers the full text length, so with the cursor at the start the
            // previous value is selected and new typing replaces it.
            ArticleEntry.SelectionLength = ArticleEntry.Text.Length;
            // Refreshes the mode label and entry so they show the mode after any fallback above.
            vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
        }

        /// <summary>品目名入力有効時の処理</summary>
        private void ArticleNameInputActivation()
        {
            // The name is free text; it is never looked up here and StockSearch reads it straight
            // from ArticleNameEntry.
            pageStatus = PageStatus.ArticleNameInput;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(ArticleNameEntry);
            ArticleNameEntry.SelectionLength = ArticleNameEntry.Text.Length;
        }

        /// <summary>品目分類入力有効時の処理</summary>
        private void ArticleCategoryInputActivation()
        {
            // Category has no text entry; the step is driven by the change button and the action
            // sheet, and focus goes to that button.
            pageStatus = PageStatus.ArticleCategoryInput;
            EnableControls(pageStatus);
            ArticleCategorySetFocus();
        }

        /// <summary>Lot1入力有効時の処理</summary>
        private void Lot1InputActivation()
        {
            pageStatus = PageStatus.Lot1Input;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(Lot1StartEntry);
            Lot1StartEntry.SelectionLength = Lot1StartEntry.Text.Length;
        }

        /// <summary>Lot1(終了)入力有効時の処理</summary>
        private void Lot1EndInputActivation()
        {
            // The end-field activations mirror the start ones; going forward they are reached only
            // from the start step when the date helper setting for that lot is on.
            pageStatus = PageStatus.Lot1EndInput;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(Lot1EndEntry);
            Lot1EndEntry.SelectionLength = Lot1EndEntry.Text.Length;
        }

        /// <summary>Lot2入力有効時の処理</summary>
        private void Lot2InputActivation()
        {
            pageStatus = PageStatus.Lot2Input;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(Lot2StartEntry);
            Lot2StartEntry.SelectionLength = Lot2StartEntry.Text.Length;
        }

        /// <summary>Lot2(終了)入力有効時の処理</summary>
        private void Lot2EndInputActivation()
        {
            pageStatus = PageStatus.Lot2EndInput;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(Lot2EndEntry);
            Lot2EndEntry.SelectionLength = Lot2EndEntry.Text.Length;
        }

        /// <summary>ロケーション入力有効時の処理</summary>
        private void LocationInputActivation()
        {
            pageStatus = PageStatus.LocationInput;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(LocationEntry);
            LocationEntry.SelectionLength = LocationEntry.Text.Length;
        }

        /// <summary>在庫ステータス入力有効時の処理</summary>
        private void StockStatusInputActivation()
        {
            // Stock status is the last step; from here completion or skip runs the search.
            pageStatus = PageStatus.StockStatusInput;
            EnableControls(pageStatus);
            StockStatusSetFocus();
        }

        /// <summary>倉庫入力時の処理</summary>
        /// <param name="element">押下された項目名</param>
        private void WarehouseInputOperation(string element)
        {
            // Only Skip and Back act in the warehouse state; choosing a warehouse is done in
            // Warehouse_ShowList, which moves on by itself. As in every handler of this form,
            // InputCompleted and Skip are dropped first when vcHelper.IsEnabledNextEvent(false)
            // returns false.
            try
            {
                // 次処理へ進めるかチェック
                if ((element == "EL_InputCompleted" ||
                     element == "EL_Skip") &&
                    !vcHelper.IsEnabledNextEvent(false)) return;

                switch (element)
                {
                    case "EL_Skip":
                        vmodel.BeepOK();
                        // Skipping keeps the current warehouse selection and goes to the article
                        // step.
                        ArticleInputActivation();
                        break;
                    case "EL_Back":
                        PopAsync();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                vcHelper.ExceptionHandling(e);
            }
        }

        /// <summary>品目入力時の処理</summary>
        /// <param name="element">押下された項目名</param>
        private void ArticleInputOperation(string element)
        {
            // Routes the article-state events: typed or scanned input goes to ArticleInputProcess
            // for a lookup, a mode change cycles the input mode, and Skip decides whether the
            // shown article is kept before moving to the name step.
            try
            {
                // 次処理へ進めるチェック
                if ((element == "EL_InputCompleted" ||
                     element == "EL_Skip") &&
                    !vcHelper.IsEnabledNextEvent(false)) return;

                switch (element)
                {
                    case "EL_TextChange":
                        // With ScanButtonOff the scan button visibility is left as it is;
                        // otherwise the button shows only while the entry is empty.
                        if (vmodel.ScanButtonOff)
                            break;
                        ArticleScanButton.IsVisible = (ArticleEntry.Text == "");
                        break;
                    case "EL_InputScan":
                        // A scan passes its barcode type on; typed input below passes an empty
                        // type.
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        ArticleInputProcess(ArticleEntry.Text, "");
                        break;
                    case "EL_Article_Select":
                        // Re-runs the display step on the article already held in
                        // vcHelper.resultDetail, without a new lookup.
                        AfterArticleInputProcess();
                        break;
                    case "EL_InputChange":
                        // NextInputMode gets the current mode and DisplayArticleCode and returns
                        // the next mode, which is shown at once.
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode);
                        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                        break;
                    case "EL_Skip":
                        ArticleEntry.HideSoftInputAsync(CancellationToken.None);
                        vmodel.BeepOK();
                        // The article survives Skip only if the entry still shows exactly the
                        // backup for the current setting; for example a confirmed "A100" edited to
                        // "A10" is cleared, so the search cannot use an article the field no
                        // longer shows.
                        if (ArticleEntry.Text == "" ||
                            ArticleEntry.Text != (vmodel.SystemSettings.ArticleCodeInputSearch ? articleCode_BAK : articleKeycode_BAK))
                        {
                            ArticleDispClear();
                        }
                        ArticleNameInputActivation();
                        break;
                    case "EL_Back":
                        PopAsync();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                vcHelper.ExceptionHandling(e);
            }
        }

        /// <summary>品目名入力時の処理</summary>
        /// <param name="element">押下された項目名</param>
        private void ArticleNameInputOperation(string element)
        {
            try
            {
                // 次処理へ進めるチェック
                if ((element == "EL_InputCompleted" ||
                     element == "EL_Skip") &&
                    !vcHelper.IsEnabledNextEvent(false)) return;

                // In the name state a scan copies its data into the name entry as plain text and
                // moves to the category step; completion and skip move on without any check of the
                // name.
                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff)
                            break;
                        ArticleNameScanButton.IsVisible = (ArticleNameEntry.Text == "");
                        break;
                    case "EL_InputScan":
                        ArticleNameEntry.Text = vcHelper.scanData;
                        ArticleCategoryInputActivation();
                        break;
                    case "EL_InputCompleted":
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
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                vcHelper.ExceptionHandling(e);
            }
        }

        /// <summary>品目分類入力時の処理</summary>
        /// <param name="element">押下された項目名</param>
        private void ArticleCategoryInputOperation(string element)
        {
            try
            {
                // 次処理へ進めるチェック
                if ((element == "EL_InputCompleted" ||
                     element == "EL_Skip") &&
                     !vcHelper.IsEnabledNextEvent(false)) return;

                switch (element)
                {
                    // Skip picks the next step by what the effective warehouse uses: Lot1, else
                    // Lot2, else location, else stock status; for example a warehouse without lots
                    // but with locations goes straight to location.
                    case "EL_Skip":
                        vmodel.BeepOK();
                        if (CommonFunc.UseLot1(warehouse, vmodel.SystemSettings))
                            Lot1InputActivation();
                        else if (CommonFunc.UseLot2(warehouse, vmodel.SystemSettings))
                            Lot2InputActivation();
                        else if (CommonFunc.UseLocation(warehouse, vmodel.SystemSettings))
                            LocationInputActivation();
                        else
                            StockStatusInputActivation();
                        break;
                    case "EL_Back":
                        PopAsync();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                vcHelper.ExceptionHandling(e);
            }
        }

        /// <summary>Lot1入力時の処理</summary>
        /// <param name="element">押下された項目名</param>
        private void Lot1InputOperation(string element)
        {
            // 次処理へ進めるチェック
            if ((element == "EL_InputCompleted" ||
                 element == "EL_Skip") &&
                !vcHelper.IsEnabledNextEvent(false)) return;

            // commonProcess takes the value from the entry for typed, assisted or skipped input,
            // or from vcHelper's scan data and barcode type for a scan, and hands it to
            // Lot1InputProcess.
            var commonProcess = new Action<string>((el) =>
            {
                var inputData = "";
                var bartype = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist" || el == "EL_Skip")
                {
                    Lot1StartEntry.HideSoftInputAsync(CancellationToken.None);
                    inputData = Lot1StartEntry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    inputData = vcHelper.scanData;
                    bartype = vcHelper.barcodeType;
                }
                Lot1InputProcess(inputData, bartype,
                    (isGS1Input) =>
                    {
                        // After Lot1 start comes the end field when the Lot1 date helper is on,
                        // else Lot2 if used, else location if used, else stock status. A GS1 input
                        // has already filled the Lot1 end and both Lot2 fields, so it goes
                        // directly to location or stock status.
                        if (!isGS1Input && vmodel.SystemSettings.UseDateInputHelperForLot1)
                            Lot1EndInputActivation();
                        else if (!isGS1Input && CommonFunc.UseLot2(warehouse, vmodel.SystemSettings))
                            Lot2InputActivation();
                        else if (CommonFunc.UseLocation(warehouse, vmodel.SystemSettings))
                            LocationInputActivation();
                        else
                            StockStatusInputActivation();
                    });
            });

            // This handler has no try block, so exceptions rethrown by Lot1InputProcess go up to
            // PageStatusUpdate's catch.
            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff)
                        break;
                    Lot1StartScanButton.IsVisible = (Lot1StartEntry.Text == "");
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    vmodel.BeepOK();
                    Lot1StartEntry.HideSoftInputAsync(CancellationToken.None);
                    // LotDateSelect receives the entry and the Lot1 date format; its callback runs
                    // commonProcess with "EL_Assist", which reads the entry text. The callback
                    // carries its own try/catch so an error is still reported if it is invoked
                    // outside PageStatusUpdate.
                    vcHelper.LotDateSelect(Lot1StartEntry, vmodel.SystemSettings.DateFormatingLot1,
                        () => {
                            try {
                                commonProcess(element);
                            }
                            catch (Exception e)
                            {
                                vcHelper.ExceptionHandling(e);
                            }
                        }); // 自動進行制御
                    break;
                case "EL_Back":
                    PopAsync();
                    break;
                default:
                    break;
            }
        }

        /// <summary>Lot1(終了)入力時の処理</summary>
        /// <param name="element">押下された項目名</param>
        private void Lot1EndInputOperation(string element)
        {
            // 次処理へ進めるチェック
            if ((element == "EL_InputCompleted" ||
                 element == "EL_Skip") &&
                !vcHelper.IsEnabledNextEvent(false)) return;

            // Same structure as the Lot1 start handler, but the value is read from and written to
            // the Lot1 end field.
            var commonProcess = new Action<string>((el) =>
            {
                var inputData = "";
                var bartype = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist" || el == "EL_Skip")
                {
                    Lot1EndEntry.HideSoftInputAsync(CancellationToken.None);
                    inputData = Lot1EndEntry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    inputData = vcHelper.scanData;
                    bartype = vcHelper.barcodeType;
                }
                Lot1InputProcess(inputData, bartype,
                    (isGS1Input) =>
                    {
                        // From the Lot1 end, Lot2 follows only for non-GS1 input, because a GS1
                        // input has already filled both Lot2 fields; otherwise location if used,
                        // else stock status.
                        if (!isGS1Input && CommonFunc.UseLot2(warehouse, vmodel.SystemSettings))
                            Lot2InputActivation();
                        else if (CommonFunc.UseLocation(warehouse, vmodel.SystemSettings))
                            LocationInputActivation();
                        else
                            StockStatusInputActivation();
                    });
            });

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff)
                        break;
                    Lot1EndScanButton.IsVisible = (Lot1EndEntry.Text == "");
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    vmodel.BeepOK();
                    Lot1EndEntry.HideSoftInputAsync(CancellationToken.None);
                    vcHelper.LotDateSelect(Lot1EndEntry, vmodel.SystemSettings.DateFormatingLot1,
                        () => {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception e)
                            {
                                vcHelper.ExceptionHandling(e);
                            }
                        }); // 自動進行制御
                    break;
                case "EL_Back":
                    PopAsync();
                    break;
                default:
                    break;
            }
        }

        /// <summary>Lot2入力時の処理</summary>
        /// <param name="element">押下された項目名</param>
        private void Lot2InputOperation(string element)
        {
            // 次処理へ進めるチェック
            if ((element == "EL_InputCompleted" ||
                 element == "EL_Skip") &&
                !vcHelper.IsEnabledNextEvent(false)) return;

            // Same structure as the Lot1 handlers for the Lot2 start field, using the Lot2 date
            // format in the assist path.
            var commonProcess = new Action<string>((el) =>
            {
                var inputData = "";
                var bartype = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist" || el == "EL_Skip")
                {
                    Lot2StartEntry.HideSoftInputAsync(CancellationToken.None);
                    inputData = Lot2StartEntry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    inputData = vcHelper.scanData;
                    bartype = vcHelper.barcodeType;
                }
                Lot2InputProcess(inputData, bartype,
                    () =>
                    {
                        // With the Lot2 date helper on, the end field follows; otherwise location
                        // if used, else stock status.
                        if (vmodel.SystemSettings.UseDateInputHelperForLot2)
                            Lot2EndInputActivation();
                        else if (CommonFunc.UseLocation(warehouse, vmodel.SystemSettings))
                            LocationInputActivation();
                        else
                            StockStatusInputActivation();
                    });
            });

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff)
                        break;
                    Lot2StartScanButton.IsVisible = (Lot2StartEntry.Text == "");
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    vmodel.BeepOK();
                    Lot2StartEntry.HideSoftInputAsync(CancellationToken.None);
                    vcHelper.LotDateSelect(Lot2StartEntry, vmodel.SystemSettings.DateFormatingLot2,
                        () => {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception e)
                            {
                                vcHelper.ExceptionHandling(e);
                            }
                        }); // 自動進行制御
                    break;
                case "EL_Back":
                    PopAsync();
                    break;
                default:
                    break;
            }
        }

        /// <summary> Lot2(終了)入力時の処理</summary>
        /// <param name="element">押下された項目名</param>
        private void Lot2EndInputOperation(string element)
        {
            // 次処理へ進めるチェック
            if ((element == "EL_InputCompleted" ||
                 element == "EL_Skip") &&
                !vcHelper.IsEnabledNextEvent(false)) return;

            var commonProcess = new Action<string>((el) =>
            {
                var inputData = "";
                var bartype = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist" || el == "EL_Skip")
                {
                    Lot2EndEntry.HideSoftInputAsync(CancellationToken.None);
                    inputData = Lot2EndEntry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    inputData = vcHelper.scanData;
                    bartype = vcHelper.barcodeType;
                }
                Lot2InputProcess(inputData, bartype,
                    () =>
                    {
                        // Lot2 end is the last lot step, so it continues to location if used, else
                        // stock status.
                        if (CommonFunc.UseLocation(warehouse, vmodel.SystemSettings))
                            LocationInputActivation();
                        else
                            StockStatusInputActivation();
                    });
            });

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff)
                        break;
                    Lot2EndScanButton.IsVisible = (Lot2EndEntry.Text == "");
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    vmodel.BeepOK();
                    Lot2EndEntry.HideSoftInputAsync(CancellationToken.None);
                    vcHelper.LotDateSelect(Lot2EndEntry, vmodel.SystemSettings.DateFormatingLot2,
                        () => {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception e)
                            {
                                vcHelper.ExceptionHandling(e);
                            }
                        }); // 自動進行制御
                    break;

                case "EL_Back":
                    PopAsync();
                    break;
                default:
                    break;
            }

        }
        #endregion

        #region 画面の状態と初期化
        /// <summary>画面の状態（入力中の項目）</summary>
        enum PageStatus
        {
            /// <summary>
            /// The members are listed in the order the form steps through them, but every
            /// transition is made explicitly by an activation method, not by enum value.
            /// </summary>
            WarehouseInput,         // 倉庫入力中
            ArticleInput,           // 品目入力中
            ArticleNameInput,       // 品名入力中
            ArticleCategoryInput,   // 品目分類入力中
            Lot1Input,              // Lot1(開始)入力中
            Lot1EndInput,           // Lot1(終了)入力中
            Lot2Input,              // Lot2(開始)入力中
            Lot2EndInput,           // Lot2(終了)入力中
            LocationInput,          // ロケーション入力中
            StockStatusInput,       // 在庫状態入力中
        }

        /// <summary>ViewControllerヘルパ</summary>
        VCHelper vcHelper;
        /// <summary>プラットフォームサービス</summary>
        PlatformService ps;
        /// <summary>ViewModel</summary>
        CommonViewModel vmodel;
        /// <summary>画面ロード済みか</summary>
        bool isLoaded = false;
        /// <summary>画面の状態</summary>
        PageStatus pageStatus = PageStatus.ArticleInput;
        /// <summary>結果を表示する在庫参照（詳細）の使い方（参照のみ／移動＆在庫状態変更）</summary>
        readonly StockDetailPage.Mode detailMode;

        /// <summary>最後に確定した品目（表示コード、キーコード）とロケーションの退避</summary>
        string articleCode_BAK = "";
        /// <summary>
        /// Holds the key code of the last confirmed article; ArticleDispClear empties it, and
        /// StockSearch builds ArticleBarcodeEqual from it.
        /// </summary>
        string articleKeycode_BAK = "";
        /// <summary>
        /// Holds the last confirmed location code for LocationCodeEqual; it is emptied when the
        /// location step is completed or skipped with an empty entry.
        /// </summary>
        string location_BAK = "";

        /// <summary>倉庫の一覧と選択中の倉庫（warehouse はロット・ロケーションの使用判定に使う倉庫）</summary>
        List<Warehouse> warehouseList = new List<Warehouse>();
        /// <summary>
        /// The warehouse shown and sent with the condition; it may be the placeholder entry that
        /// stands for no warehouse.
        /// </summary>
        Warehouse selectedWarehouse = new Warehouse();
        /// <summary>
        /// The warehouse whose settings decide which lot and location rows are used; it equals
        /// selectedWarehouse except for a selection with an empty code, where the login warehouse
        /// is used.
        /// </summary>
        Warehouse warehouse = new Warehouse();

        /// <summary>品目分類の一覧と選択中の分類</summary>
        List<ArticleCategory> articleCategoryList = new List<ArticleCategory>();
        /// <summary>
        /// A fresh ArticleCategory represents no category chosen and is passed into the condition
        /// as is.
        /// </summary>
        ArticleCategory selectedCategory = new ArticleCategory();

        /// <summary>在庫状態の一覧と選択中の在庫状態</summary>
        List<StockStatus> stockStatusList = new List<StockStatus>();
        /// <summary>
        /// null means no stock status condition; StockSearch sets StockStatus only when this is
        /// non-null.
        /// </summary>
        StockStatus selectedStockStatus = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mode">結果の在庫参照（詳細）画面の使い方（既定は参照のみ）</param>
        public StockDetailSearchPage(StockDetailPage.Mode mode = StockDetailPage.Mode.Browse)
        {
            // detailMode is fixed here and used both for the title and for the StockDetailPage
            // opened after a search.
            InitializeComponent();
            detailMode = mode;

            vmodel = CommonViewModel.Instance;
            // The handler stays attached while StockDetailPage is on top; Vmodel_PropertyChanged
            // ignores events unless this page is current, and PopAsync detaches it.
            vmodel.PropertyChanged += Vmodel_PropertyChanged;
            BindingContext = vmodel;

            // VCHelper is given this page; its PService is kept as ps for focus, keyboard and
            // footer calls.
            vcHelper = new VCHelper(this);
            ps = vcHelper.PService;

            Loaded += (_, _) =>
            {
                try
                {
                    // If Loaded fires more than once, isLoaded keeps the wiring and data loading
                    // from running again, so handlers are not attached twice and entered values
                    // are kept.
                    if (isLoaded) return;

                    // Every text entry reports completion as EL_InputCompleted and each text
                    // change as EL_TextChange, so all input is routed through PageStatusUpdate.
                    foreach (var entry in new List<Entry> { ArticleEntry, ArticleNameEntry, Lot1StartEntry, Lot1EndEntry, Lot2StartEntry, Lot2EndEntry, LocationEntry })
                    {
                        // 入力完了時
                        ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                        entry.TextChanged += (s, e) => PageStatusUpdate("EL_TextChange");
                    }
                    // Each change button activates its state before opening the list, so
                    // pageStatus is already set when the chosen item is handled.
                    WarehouseChangeButton.Clicked += (s, e) => { WarehouseInputActivation(); Warehouse_ShowList(); };
                    ArticleCategoryChangeButton.Clicked += (s, e) => { ArticleCategoryInputActivation(); ArticleCategory_ShowList(); };
                    StockStatusChangeButton.Clicked += (s, e) => { StockStatusInputActivation(); StockStatus_ShowList(); };
                    vcHelper.ViewLoaded();

                    // The title follows detailMode; the item labels come from ItemName so they
                    // match the names used elsewhere.
                    TitleLabel.Text = detailMode == StockDetailPage.Mode.SelectGeneralChange ? "移動＆在庫状態変更" : "在庫参照（詳細）";
                    WarehouseTitleLabel.Text = ItemName.Instance[Items.Warehouse];
                    ArticleTitleLabel.Text = ItemName.Instance[Items.KeyCode];
                    ArticleCategoryTitleLabel.Text = ItemName.Instance[Items.ArticleCategory];
                    Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
                    Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];
                    LocationTitleLabel.Text = ItemName.Instance[Items.Location];
                    StockStatusTitleLabel.Text = ItemName.Instance[Items.StockStatus];

                    // 倉庫は「倉庫」（指定なし）と倉庫の一覧から選ぶ（初期値はログイン倉庫）
                    warehouseList = new List<Warehouse> { new Warehouse { Name = ItemName.Instance[Items.Warehouse] } };
                    // The placeholder Warehouse, holding only a Name, is always first; StockSearch
                    // and LocationInputProcess recognise it by comparing ToString with that same
                    // item name.
                    warehouseList.AddRange(ZSAPIAccess.Warehouse_GetList(vmodel.LoginStatus, true, true));
                    // The initial selection is the list entry with the login warehouse's code; if
                    // none matches, a clone of the login warehouse is used, and that clone is not
                    // in warehouseList.
                    WarehouseSelected(warehouseList.FirstOrDefault(w => w.Code.CodeValue == vmodel.LoginStatus.Warehouse.Code.CodeValue) ?? vmodel.LoginStatus.Warehouse.Clone() as Warehouse);

                    // Category and status lists are loaded once; both spinners start at
                    // NotSpecified, matching the initial selectedCategory and the null
                    // selectedStockStatus.
                    articleCategoryList = ZSAPIAccess.Article_GetCategoryList(vmodel.LoginStatus, true);
                    ArticleCategorySpinner.Text = ItemName.Instance[Items.NotSpecified];
                    stockStatusList = ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, true);
                    StockStatusSpinner.Text = ItemName.Instance[Items.NotSpecified];

                    // A fresh resultDetail keeps article, lot and location values held in vcHelper
                    // from carrying into this search.
                    vcHelper.resultDetail = new DataModel.Slip.ResultSlipDetail();
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    ArticleDispClear();
                    // isLoaded is set before ArticleInputActivation so view-model events are
                    // accepted from the moment the article step is active.
                    isLoaded = true;
                    ArticleInputActivation();
                }
                catch (Exception ex)
                {
                    // Any failure while loading is reported and the page is then closed through
                    // PopAsync.
                    vcHelper.ExceptionHandling(ex, () => PopAsync());
                }
            };
        }

        /// <summary>
        /// スキャンキーなどのプロパティーが変更された時の処理（表示中の画面だけが受ける）
        /// </summary>
        private void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The singleton view model notifies every subscriber, so events are handled only when
            // the shell's current page is this page and loading has finished.
            if (Application.Current.MainPage is not AppShell appShell || appShell.CurrentPage != this || !isLoaded)
            {
                return;
            }

            switch (e.PropertyName)
            {
                // Function keys map onto the footer actions; keys other than F1, F2 and F4 are
                // ignored.
                case nameof(vmodel.FunctionKey):
                    switch (vmodel.FunctionKey)
                    {
                        case "F1":
                            BackButton_Clicked(null, null);
                            break;
                        case "F2":
                            InputSwitchButton_Clicked(null, null);
                            break;
                        case "F4":
                            SkipButton_Clicked(null, null);
                            break;
                    }
                    break;
                case nameof(vmodel.ReceivedKeyData):
                    // バーコードのスキャン受信時の処理
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;
                case nameof(vmodel.CompletedKeyData):
                    // A completed key sequence is treated exactly like pressing completion in an
                    // entry.
                    PageStatusUpdate("EL_InputCompleted");
                    break;
            }
        }
        #endregion

        #region 入力項目の処理（品目・ロケーション・在庫状態）
        /// <summary>品目の入力値を確認し、品目を取得する</summary>
        /// <param name="inputData">入力文字列</param>
        /// <param name="bartype">バーコード種別（手入力は空）</param>
        private void ArticleInputProcess(string inputData, string bartype)
        {
            try
            {
                // ArticleInputProcess beeps itself for non-scanned input; empty input drops the
                // article condition and moves to the name step, anything else starts an
                // asynchronous lookup whose callback decides the next step.
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                // 未入力なら品目の条件を外して品名へ
                if (string.IsNullOrEmpty(inputData))
                {
                    ArticleDispClear();
                    ArticleNameInputActivation();
                }
                else
                {
                    // The mode is saved before the lookup so a failed lookup can restore it.
                    InputMode articleInputModeBefore = vcHelper.articleInputMode;
                    vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
                    {
                        // On failure the article display and backups are cleared and the article
                        // step reactivated.
                        if (!result)
                        {
                            // 品目が取得できなかった場合は表示を元に戻す
                            vcHelper.articleInputMode = articleInputModeBefore;
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                        // AfterArticleInputProcess runs unless TransitionKeyCodeInput returns
                        // true; after a failure it still runs but acts only if resultDetail holds
                        // an article with a non-empty key code.
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            AfterArticleInputProcess();
                        }
                    });
                }
                // Called with true after the lookup is started, whereas the guards at the top of
                // the handlers call it with false.
                vcHelper.IsEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                // Any exception clears the article and returns to the article field before it is
                // reported here; it is not rethrown to PageStatusUpdate.
                ArticleDispClear();
                ArticleInputActivation();
                vcHelper.ExceptionHandling(ex);
            }
        }

        /// <summary>品目の表示と退避をクリアする</summary>
        private void ArticleDispClear()
        {
            // Resets the article, the ITF/JAN data and both backups, so a later Skip check and
            // StockSearch see no confirmed article.
            vcHelper.resultDetail.Article = new DataModel.Master.Article();
            ArticleEntry.Text = "";
            vcHelper.ArticleInputITFJANbowlData = "";
            // The code label is given a full-width space rather than empty text.
            ArticleCodeLabel.Text = "　";
            articleKeycode_BAK = "";
            articleCode_BAK = "";
        }

        /// <summary>ロケーション入力時の処理</summary>
        /// <param name="element">押下された項目名</param>
        private void LocationInputOperation(string element)
        {
            // Routes the location-state events; every path that processes a value ends at stock
            // status unless the lookup throws.
            if ((element == "EL_InputCompleted" || element == "EL_Skip") && !vcHelper.IsEnabledNextEvent(false)) return;

            switch (element)
            {
                case "EL_TextChange":
                    break;
                case "EL_InputScan":
                    // If LocationInputProcess throws, the rethrow skips StockStatusInputActivation
                    // and the page stays on location input.
                    LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    StockStatusInputActivation();
                    break;
                case "EL_InputCompleted":
                case "EL_Skip":
                    LocationEntry.HideSoftInputAsync(CancellationToken.None);
                    vmodel.BeepOK();
                    // 空欄ならロケーションの条件なし
                    if (LocationEntry.Text != "")
                    {
                        // Non-empty text is looked up; empty text clears location_BAK below, so
                        // the search carries no location condition.
                        LocationInputProcess(LocationEntry.Text, "");
                    }
                    else
                    {
                        location_BAK = "";
                    }
                    StockStatusInputActivation();
                    break;
                case "EL_Back":
                    PopAsync();
                    break;
            }
        }

        /// <summary>在庫状態入力時の処理（確定・スキップで在庫を検索する）</summary>
        /// <param name="element">押下された項目名</param>
        private void StockStatusInputOperation(string element)
        {
            // In the last state both completion and skip run the search after the usual guard.
            if ((element == "EL_InputCompleted" || element == "EL_Skip") && !vcHelper.IsEnabledNextEvent(false)) return;

            switch (element)
            {
                case "EL_InputCompleted":
                case "EL_Skip":
                    vmodel.BeepOK();
                    StockSearch();
                    break;
                case "EL_Back":
                    PopAsync();
                    break;
            }
        }

        /// <summary>
        /// 入力された条件で在庫を検索し、在庫参照（詳細）画面へ渡して開く
        /// </summary>
        private void StockSearch()
        {
            // StockSearch builds the condition from the confirmed backups, the entries and the
            // list selections, runs the search, and passes condition and result to StockDetailPage
            // through the view model.
            StockSearchCondition condition = new StockSearchCondition();
            condition.Warehouse = selectedWarehouse.Clone() as Warehouse;
            // The placeholder selection becomes an empty Warehouse in the condition, standing for
            // no warehouse condition.
            if (selectedWarehouse.ToString().Equals(ItemName.Instance[Items.Warehouse]))
            {
                condition.Warehouse = new Warehouse();
            }
            // Article and location come from the backups of confirmed values, not from the
            // entries, so text typed but never confirmed is not used.
            condition.ArticleBarcodeEqual = new ArticleBarcode(articleKeycode_BAK);
            condition.LocationCodeEqual = new LocationCode(location_BAK);
            // 品名（部分一致）・品目分類・ロットの範囲・在庫状態（空欄・指定なしは条件にしない）
            if (ArticleNameEntry.Text.Trim() != "")
            {
                condition.ArticleName = ArticleNameEntry.Text.Trim();
                condition.ArticleNameWordType = InputWordType.PartialMatch;
            }
            // The category is always assigned; when none was chosen it is the empty
            // ArticleCategory set by the list or at start.
            condition.ArticleCategory = selectedCategory;
            // Each lot bound is set only when its entry is non-empty; for example Lot1 start "A"
            // with an empty end sets only Lot1Start.
            if (Lot1StartEntry.Text != "") condition.Lot1Start = Lot1StartEntry.Text;
            if (Lot1EndEntry.Text != "") condition.Lot1End = Lot1EndEntry.Text;
            if (Lot2StartEntry.Text != "") condition.Lot2Start = Lot2StartEntry.Text;
            if (Lot2EndEntry.Text != "") condition.Lot2End = Lot2EndEntry.Text;
            if (selectedStockStatus != null) condition.StockStatus = selectedStockStatus;
            // The record cap is passed with the condition to Stock_Search.
            condition.MaxRecordCount = 301;

            // A null result or zero hits throws NO_HIT_STOCK up to PageStatusUpdate, leaving the
            // page on stock status with all values kept.
            StockSearchResult result = ZSAPIAccess.Stock_Search(vmodel.LoginStatus, condition, vmodel.SystemSettings);
            if (result == null || result.ResultCount == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_HIT_STOCK.ToString());
            }

            // 在庫参照（詳細）画面は検索条件と結果をビューモデルから読む
            vmodel.MasterDict["Q_Article"] = null;
            // Each search overwrites the Q_Stock condition and result and sets the Q_Article
            // master entry to null.
            vmodel.SearchConditionDict["Q_Stock"] = condition;
            vmodel.SearchResultDict["Q_Stock"] = result;
            // This page stays on the stack under StockDetailPage, keeping its field values and its
            // subscription.
            Navigation.PushAsync(new StockDetailPage(detailMode), false);
        }
        #endregion

        #region 一覧からの選択（倉庫・品目分類・在庫状態）
        /// <summary>倉庫を選んだときの処理</summary>
        private void WarehouseSelected(Warehouse selected)
        {
            // Stores the choice and derives the effective warehouse used for lot and location
            // decisions; the spinner shows the choice's string form.
            selectedWarehouse = selected;
            // 倉庫の指定がないときはログイン倉庫の設定でロット・ロケーションの使用を判断する
            warehouse = selected.Code.CodeValue == "" ? vmodel.LoginStatus.Warehouse : selected;
            WarehouseSpinner.Text = selected.ToString();
        }

        /// <summary>倉庫の一覧を表示して選ばせる</summary>
        private async void Warehouse_ShowList()
        {
            // DisplayActionSheet returns the chosen label or the cancel text; a label not found in
            // the list, including cancel, gives -1 and leaves the selection and state unchanged,
            // and duplicate labels resolve to the first match.
            string selected = await DisplayActionSheet("倉庫を選択してください", "キャンセル", null, warehouseList.Select(w => w.ToString()).ToArray());
            int index = warehouseList.FindIndex(w => w.ToString() == selected);
            if (index >= 0)
            {
                WarehouseSelected(warehouseList[index]);
                // A new choice moves straight to the article step, which also re-evaluates the lot
                // and location rows in EnableControls.
                ArticleInputActivation();
            }
        }

        /// <summary>品目分類の一覧を表示して選ばせる</summary>
        private async void ArticleCategory_ShowList()
        {
            // NotSpecified sits at index 0, so a row index i maps to articleCategoryList[i - 1];
            // for example the third row, index 2, is articleCategoryList[1].
            var names = new List<string> { ItemName.Instance[Items.NotSpecified] };
            names.AddRange(articleCategoryList.Select(c => c.ToString()));
            string selected = await DisplayActionSheet(ItemName.Instance[Items.ArticleCategory] + "を選択", "キャンセル", null, names.ToArray());
            int index = names.IndexOf(selected);
            if (index >= 0)
            {
                selectedCategory = index == 0 ? new ArticleCategory() : articleCategoryList[index - 1];
                ArticleCategorySpinner.Text = names[index];
                // EL_Skip advances from the category state, which the change button set before
                // opening this list.
                PageStatusUpdate("EL_Skip");
            }
        }

        /// <summary>在庫状態の一覧を表示して選ばせる</summary>
        private async void StockStatus_ShowList()
        {
            var names = new List<string> { ItemName.Instance[Items.NotSpecified] };
            names.AddRange(stockStatusList.Select(s => s.ToString()));
            string selected = await DisplayActionSheet(ItemName.Instance[Items.StockStatus] + "を選択", "キャンセル", null, names.ToArray());
            int index = names.IndexOf(selected);
            if (index >= 0)
            {
                // NotSpecified maps to null; choosing a status does not advance, the search still
                // needs completion or skip.
                selectedStockStatus = index == 0 ? null : stockStatusList[index - 1];
                StockStatusSpinner.Text = names[index];
            }
        }

        /// <summary>倉庫欄にフォーカスを移す</summary>
        private void WarehouseSetFocus()
        {
            // GetCurrentEntry reads the pageStatus already set by the activation, so it targets
            // the spinner of the new state before focus moves to the change button.
            GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
            WarehouseChangeButton.Focus();
        }

        /// <summary>品目分類欄にフォーカスを移す</summary>
        private void ArticleCategorySetFocus()
        {
            GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
            ArticleCategoryChangeButton.Focus();
        }

        /// <summary>在庫状態欄にフォーカスを移す</summary>
        private void StockStatusSetFocus()
        {
            GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
            StockStatusChangeButton.Focus();
        }
        #endregion

        #region 表示制御と共通の問い合わせ
        /// <summary>
        /// ページの状態に応じて入力欄と表示欄、フッターを切り替える
        /// </summary>
        /// <param name="status">ページの状態</param>
        private void EnableControls(PageStatus status)
        {
            // 表示用の欄に入力値を写す
            WarehouseDisplayLabel.Text = WarehouseSpinner.Text;
            // Every entry and spinner value is copied into its label, so fields not being edited
            // show their current values.
            ArticleDisplayLabel.Text = ArticleEntry.Text;
            ArticleNameDisplayLabel.Text = ArticleNameEntry.Text;
            ArticleCategoryDisplayLabel.Text = ArticleCategorySpinner.Text;
            Lot1StartDisplayLabel.Text = Lot1StartEntry.Text;
            Lot1EndDisplayLabel.Text = Lot1EndEntry.Text;
            Lot2StartDisplayLabel.Text = Lot2StartEntry.Text;
            Lot2EndDisplayLabel.Text = Lot2EndEntry.Text;
            LocationDisplayLabel.Text = LocationEntry.Text;
            StockStatusDisplayLabel.Text = StockStatusSpinner.Text;

            // 入力中の項目だけ入力欄を出し、他は表示欄を出す
            WarehouseSpinner.IsVisible = status == PageStatus.WarehouseInput;
            // For each field exactly one of the input control and the display label is visible.
            WarehouseDisplayLabel.IsVisible = !WarehouseSpinner.IsVisible;
            ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
            ArticleDisplayLabel.IsVisible = !ArticleEntry.IsVisible;
            ArticleNameEntry.IsVisible = status == PageStatus.ArticleNameInput;
            ArticleNameDisplayLabel.IsVisible = !ArticleNameEntry.IsVisible;
            ArticleCategorySpinner.IsVisible = status == PageStatus.ArticleCategoryInput;
            ArticleCategoryDisplayLabel.IsVisible = !ArticleCategorySpinner.IsVisible;
            Lot1StartEntry.IsVisible = status == PageStatus.Lot1Input;
            Lot1StartDisplayLabel.IsVisible = !Lot1StartEntry.IsVisible;
            Lot1EndEntry.IsVisible = status == PageStatus.Lot1EndInput;
            Lot1EndDisplayLabel.IsVisible = !Lot1EndEntry.IsVisible;
            Lot2StartEntry.IsVisible = status == PageStatus.Lot2Input;
            Lot2StartDisplayLabel.IsVisible = !Lot2StartEntry.IsVisible;
            Lot2EndEntry.IsVisible = status == PageStatus.Lot2EndInput;
            Lot2EndDisplayLabel.IsVisible = !Lot2EndEntry.IsVisible;
            LocationEntry.IsVisible = status == PageStatus.LocationInput;
            LocationDisplayLabel.IsVisible = !LocationEntry.IsVisible;
            StockStatusSpinner.IsVisible = status == PageStatus.StockStatusInput;
            StockStatusDisplayLabel.IsVisible = !StockStatusSpinner.IsVisible;

            // 使わないロット・ロケーションの行は出さない
            Lot1Grid.IsVisible = CommonFunc.UseLot1(warehouse, vmodel.SystemSettings);
            // The rows are recalculated from the effective warehouse on every activation, so a
            // warehouse change takes effect at the next step.
            Lot2Grid.IsVisible = CommonFunc.UseLot2(warehouse, vmodel.SystemSettings);
            LocationGrid.IsVisible = CommonFunc.UseLocation(warehouse, vmodel.SystemSettings);

            // 入力方法切替は品目入力中だけ、日付入力支援はロット入力中だけ
            InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
            // The button visibility set here also decides the footer slots below.
            DateInputButton.IsVisible = status == PageStatus.Lot1Input || status == PageStatus.Lot1EndInput
                || status == PageStatus.Lot2Input || status == PageStatus.Lot2EndInput;
            // The skip label reads 検索 in the stock status state because skip runs the search
            // there.
            SkipLabel.Text = status == PageStatus.StockStatusInput ? "検索" : "スキップ";

            // The footer is attached to the view chosen by the pageStatus field, not by the status
            // argument; activations set both to the same value first.
            InputView currentEntry = GetCurrentEntry();
            if (currentEntry != null)
            {
                // Footer slots: back, input change or a blank, calendar or a blank, and skip.
                ps.SetFooterManu(currentEntry, FooterMenuType.Back,
                    InputSwitchButton.IsVisible ? FooterMenuType.InputChange : FooterMenuType.Space,
                    DateInputButton.IsVisible ? FooterMenuType.CalendarInput : FooterMenuType.Space,
                    FooterMenuType.Skip);
            }
        }

        /// <summary>現在の入力欄を返す（スキャン目標値指示時に使用）</summary>
        public InputView GetCurrentEntry()
        {
            // Maps each state to the control that takes input in it; activations, focus helpers
            // and the scan button rely on this to find the current field.
            switch (pageStatus)
            {
                case PageStatus.WarehouseInput: return WarehouseSpinner;
                case PageStatus.ArticleInput: return ArticleEntry;
                case PageStatus.ArticleNameInput: return ArticleNameEntry;
                case PageStatus.ArticleCategoryInput: return ArticleCategorySpinner;
                case PageStatus.Lot1Input: return Lot1StartEntry;
                case PageStatus.Lot1EndInput: return Lot1EndEntry;
                case PageStatus.Lot2Input: return Lot2StartEntry;
                case PageStatus.Lot2EndInput: return Lot2EndEntry;
                case PageStatus.LocationInput: return LocationEntry;
                case PageStatus.StockStatusInput: return StockStatusSpinner;
            }
            // Reached only for a pageStatus value outside the enum's members.
            return null;
        }

        /// <summary>スキャナーの文字入力対象項目を返す</summary>
        public ScannerTargetItem GetScannerTargetItem()
        {
            // In the article state the target follows the input mode; warehouse, category and
            // stock status fall through to Default.
            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    if (vcHelper.articleInputMode == InputMode.ArticleName) return ScannerTargetItem.ArticleName;
                    if (vcHelper.articleInputMode == InputMode.ArticleCode) return ScannerTargetItem.ArticleCode;
                    return ScannerTargetItem.Keycode;
                case PageStatus.ArticleNameInput: return ScannerTargetItem.ArticleName;
                case PageStatus.Lot1Input:
                case PageStatus.Lot1EndInput: return ScannerTargetItem.Lot1;
                case PageStatus.Lot2Input:
                case PageStatus.Lot2EndInput: return ScannerTargetItem.Lot2;
                case PageStatus.LocationInput: return ScannerTargetItem.Location;
            }
            return ScannerTargetItem.Default;
        }

        /// <summary>
        /// 画面を閉じる（ビューモデルの通知を外してから戻る）
        /// </summary>
        private void PopAsync()
        {
            // The subscription is removed and vcHelper unloaded before popping without animation.
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;
            vcHelper.ViewUnloaded();
            Navigation.PopAsync(false);
        }
        #endregion
    }
}
