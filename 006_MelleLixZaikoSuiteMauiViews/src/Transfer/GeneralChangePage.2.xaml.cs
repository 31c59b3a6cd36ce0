using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer
{
    public partial class GeneralChangePage : ContentPage, MelleLix.ZaikoSuite.Maui.UIControls.IBasePage
    {
        private void ScanButton_Clicked(object? sender, EventArgs e)
        {
            if (GetCurrentEntry() is Entry)
            {
                _ = InputEntry.HideSoftInputAsync(CancellationToken.None);
            }
            vcHelper.ShowScannerPage(false);
        }

        private void setData(string data, string bctype)
        {
            vcHelper.scanData = data;
            vcHelper.barcodeType = bctype;
            PageStatusUpdate("EL_InputScan");
        }
        private void InputChangeButton_Clicked(object? sender, EventArgs e)
        {
            StockStatus_ShowList(sender, e);
        }

        public void PageStatusUpdate(string element = "")
        {
            try
            {
                // This flag stays set for the whole dispatch and is cleared in finally, even when
                // an operation throws.
                vcHelper.isPageStatusUpdate = true;
                switch (pageStatus)
                {
                    case PageStatus.Default:
                        DefaultInputOperation(element);
                        break;
                    case PageStatus.DescLocationSourceInput:
                        LocationDestinationInputOperation(element);
                        break;
                    case PageStatus.StockStatusInput:
                        StockStatusInputOperation(element);
                        break;
                    case PageStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                // Every event, including failed ones, restarts the auto-logout timer.
                AutoLogoutManager.UpdateAutoLogoutTimer();
                vcHelper.isPageStatusUpdate = false;
            }
        }

        private void DefaultInputOperation(string element)
        {
            try
            {
                // These events pass through the shared gate first; a false result drops the event
                // without any state change.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent()) return;
                }
                // Register is gated twice: the general check above and then the register-specific
                // one.
                if (element == "EL_Register")
                {
                    if (!vcHelper.IsEnabledNextEventForRegister(false)) return;
                }

                switch (element)
                {
                    case "EL_Register":
                        RegistHT();
                        break;
                    case "EL_Back":
                        // Leaving with a destination or status already entered asks for
                        // confirmation first; cancelling returns to the default state.
                        if (DestLocationDisplayLabel.Text != "" || StockStatusEndDisplayLabel.Text != "")
                        {
                            vcHelper.ShowWarningDispose(() => PopAsync(), DefaultInputActivation);
                        }
                        else
                        {
                            _ = PopAsync();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        private void LocationDestinationInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent()) return;
                }
                switch (element)
                {
                    case "EL_TextChange":
                        // In dummy-entry mode the visible dummy entry mirrors into InputEntry, so
                        // InputEntry always holds the text that is processed.
                        if (IsDummy)
                        {
                            InputEntry.Text = InputDummyEntry.Text;
                        }

                        if (!vmodel.ScanButtonOff)
                        {
                            // The scan button only shows while the entry is empty, so typed text
                            // and the scanner do not compete.
                            InputScanButton.IsVisible = InputEntry.Text == "";
                            if (IsDummy)
                            {
                                InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                            }
                        }
                        break;
                    case "EL_InputScan":
                        LocationDestinationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        if (IsDummy)
                        {
                            LocationDestinationInputProcess(InputDummyEntry.Text, "");
                        }
                        else
                        {
                            LocationDestinationInputProcess(InputEntry.Text, "");
                        }
                        break;
                    case "EL_Skip":
                        DestLocationDisplayLabel.Text = "";
                        vmodel.BeepOK();
                        DefaultInputActivation();
                        break;
                    case "EL_Assist":
                        // Assist fills the destination with the article's standard location and
                        // runs it through the same path as typed input.
                        LocationDestinationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        break;
                    case "EL_Back":
                        InputEntry.Text = "";
                        DefaultInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        private void StockStatusInputOperation(string element)
        {
            try
            {
                if (element == "EL_Skip" || element == "EL_InputCompleted")
                {
                    if (!vcHelper.IsEnabledNextEvent()) return;
                }

                switch (element)
                {
                    case "EL_InputCompleted":
                        DefaultInputActivation();
                        break;
                    case "EL_Skip":
                        StockStatusEndDisplayLabel.Text = "";
                        // Skipping the status restores the result detail's status code to the one
                        // on the before line, so a status picked earlier does not remain in
                        // effect.
                        vcHelper.resultDetail.StockStatus.Code.CodeValue = detailBefore.StockStatus.Code.CodeValue;
                        vmodel.BeepOK();
                        DefaultInputActivation();
                        break;
                    case "EL_Back":
                        InputEntry2.Text = "";
                        DefaultInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        private void QuantityInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                {
                    if (!vcHelper.IsEnabledNextEvent()) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (IsDummy)
                        {
                            InputEntry.Text = InputDummyEntry.Text;
                        }

                        if (!vmodel.ScanButtonOffQuantity)
                        {
                            InputScanButton.IsVisible = InputEntry.Text == "";
                            if (IsDummy)
                            {
                                InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                            }
                        }
                        break;
                    case "EL_InputScan":
                        QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        if (IsDummy)
                        {
                            QuantityInputProcess(InputDummyEntry.Text, "");
                        }
                        else
                        {
                            QuantityInputProcess(InputEntry.Text, "");
                        }
                        break;
                    case "EL_Assist":
                        QuantityInputAssist();
                        break;
                    case "EL_Back":
                        InputEntry.Text = "";
                        DefaultInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        private void DefaultInputActivation()
        {
            _ = InputDummyEntry.HideSoftInputAsync(CancellationToken.None);
            _ = InputEntry.HideSoftInputAsync(CancellationToken.None);
            pageStatus = PageStatus.Default;
            EnableControls(pageStatus);
        }

        private void LocationDestinationInputActivation()
        {
            _ = InputDummyEntry.HideSoftInputAsync(CancellationToken.None);
            _ = InputEntry.HideSoftInputAsync(CancellationToken.None);
            pageStatus = PageStatus.DescLocationSourceInput;
            EnableControls(pageStatus);
            if (IsDummy)
            {
                InputDummyEntry.CursorPosition = InputDummyEntry.Text.Length;
                ps.SetFocusAndHydeKeyboard(InputDummyEntry);
            }
            else
            {
                InputEntry.CursorPosition = InputEntry.Text.Length;
                ps.SetFocusAndHydeKeyboard(InputEntry);
            }
        }
        private void StockStatusInputActivation()
        {
            pageStatus = PageStatus.StockStatusInput;
            EnableControls(pageStatus);
            StockStatusSetFocus();
        }
        private void QuantityInputActivation(bool isWait = false)
        {
            _ = InputDummyEntry.HideSoftInputAsync(CancellationToken.None);
            _ = InputEntry.HideSoftInputAsync(CancellationToken.None);
            pageStatus = PageStatus.QuantityInput;
            EnableControls(pageStatus);
            if (IsDummy)
            {
                InputDummyEntry.SelectionLength = 0;
            }
            else
            {
                InputEntry.SelectionLength = 0;
            }
            // On Android, focus is set after a 250 ms delay, or 500 ms when isWait is set, so the
            // focus change lands after the screen has updated; it is marshalled back to the main
            // thread.
            _ = Task.Run(async () =>
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    await Task.Delay(250);
                    if (isWait)
                    {
                        await Task.Delay(250);
                    }
                    _ = vcHelper.BeginInvokeOnMainThreadAsync(() =>
                    {
                        ps.SetFocusAndHydeKeyboard(InputEntry);
                    });
                }
            });

        }

        private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
        {
            string errMessageTop = "エラー";
            string errMessage = "";

            if (!vcHelper.GetErrorMessage(ex, ref errMessageTop, ref errMessage))
            {
                // When the helper gives no mapped message, the inner exception's message is
                // preferred, with anything the helper returned appended.
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            // エラーコードはここで取得する
            ErrInfo errInfo = new();
            // A message that matches a known error code, such as the negative-stock code thrown in
            // RegistHT, is replaced by that code's display text.
            ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
            if (errCode != ErrInfo.ErrCode.OK)
            {
                errMessage = errInfo.Message(errCode);
            }

            vcHelper.ShowErrorMessage(errMessageTop, errMessage, async () =>
            {
                // These two session messages send the user to the logout page and take priority
                // over closePage and afterAction.
                if (errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    await Navigation.PushAsync(new Login.LogoutPage(), false); // ログイン・ログアウト
                }
                else if (closePage)
                {
                    _ = PopAsync();
                }
                else if (afterAction != null)
                {
                    afterAction();
                }
            });
        }
        private void RegistHT()
        {
            bool isStockMinus = false;
            try
            {
                Slip.TransferSlip slip = ZSAPIAccess.Transfer_GetInitialSlip(vmodel.LoginStatus, Slip.ResultInputMethod.ユーザ指示品番);
                slip.SlipType = Slip.TransferSlipType.移動;

                // The after line starts as a copy of the before line, so any field the user did
                // not change (article, lots, location or status) carries over unchanged.
                Slip.TransferSlipDetail detailAfter = detailBefore.Clone() as Slip.TransferSlipDetail;

                // An empty destination label means the location was skipped, and the after line
                // keeps the source location.
                if (DestLocationDisplayLabel.Text != "")
                {
                    detailAfter.Location.Code.CodeValue = DestLocationDisplayLabel.Text;
                }
                // An empty status label means the status was skipped; the after line keeps the
                // original status copied from the before line.
                if (StockStatusEndDisplayLabel.Text != "")
                {
                    detailAfter.StockStatus.Code.CodeValue = vcHelper.resultDetail.StockStatus.Code.CodeValue;
                }
                // Both lines carry the same quantity, so the slip moves exactly the entered amount
                // out of the before line and into the after line.
                detailBefore.Quantity = vcHelper.resultDetail.Quantity;
                detailAfter.Quantity = vcHelper.resultDetail.Quantity;
                // The before line is always detail 1 and the after line detail 2, in the order
                // they are added to the slip below.
                detailBefore.DetailNo = 1;
                detailAfter.DetailNo = 2;

                // The stock check runs on the before line only, after its quantity is set from the
                // entered amount, so the source location is the one tested for going negative.
                if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, detailBefore, vmodel.SystemSettings, decimal.MinValue))
                {
                    isStockMinus = true;
                    throw new Exception(ErrInfo.ErrCode.STOCK_QUANTITY_MINUS.ToString());
                }

                slip.Details.Add(detailBefore);
                slip.Details.Add(detailAfter);

                ZSAPIAccess.Transfer_Add(vmodel.LoginStatus, slip);

                // The slip and both details are replaced with empty objects only after
                // Transfer_Add returns, so a failed add keeps the entered data for a retry.
                slip = new Slip.TransferSlip();
                detailBefore = new Slip.TransferSlipDetail();
                detailAfter = new Slip.TransferSlipDetail();

                vmodel.BeepRegister();
                // Registration succeeded, so the result is discarded; the call is made again with
                // true after the slip is saved.
                _ = vcHelper.IsEnabledNextEventForRegister(true);
                _ = PopAsync();
            }
            catch (Exception ex)
            {
                // isStockMinus is passed as closePage, so a negative-stock error closes this page
                // after the message; any other error leaves the user on the page.
                ExceptionHandling(ex, isStockMinus);
            }
        }

        private void SetUIItems()
        {
            TitleLabel.Text = (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? "移動＆" : "") + "在庫状態変更";
            ArticleTitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.品番];
            Lot1TitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.ロット名1];
            Lot2TitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.ロット名2];
            ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
            ArticleNameLabel.MaxLines = 2;
            ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
            ArticleUnitLabel.MaxLines = 1;
            GuidanceLabel.Text = "タップして" + (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? "｢ﾛｹ｣" : "") + "｢状｣｢数｣の変更ができます";
            if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot1SpaceLabel.IsVisible = false;
                Lot1TitleLabel.IsVisible = false;
                Lot1DisplayLabel.IsVisible = false;
            }
            if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot2SpaceLabel.IsVisible = false;
                Lot2TitleLabel.IsVisible = false;
                Lot2DisplayLabel.IsVisible = false;
            }
            // The second detail grid is hidden only when neither lot field is in use.
            if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && !CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                DetailGrid2.IsVisible = false;
            }

            ps.SetQuantityKeyboard(InputEntry);
            vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, VCHelper.MenuType.戻る);
            vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, VCHelper.MenuType.切替);
            vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, VCHelper.MenuType.標準ﾛｹ);
            vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, VCHelper.MenuType.空白Skip);
        }

        private void DispArticle()
        {
            // With code-input search, the article code is the main display and the barcode the
            // secondary one; otherwise the two swap places.
            if (vmodel.SystemSettings.ArticleCodeInputSearch)
            {
                ArticleDisplayLabel.Text = vcHelper.GetArticleCode();
                ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleDisplayLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = vcHelper.GetArticleCode();
            }
            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
        }

        /// <summary>
        /// Stock status is chosen from a list rather than typed, so the keyboard and scan button
        /// are hidden and focus goes to the change button.
        /// </summary>
        private void StockStatusSetFocus()
        {
            _ = InputEntry.HideSoftInputAsync(CancellationToken.None);
            InputScanButton.IsVisible = false;
            InputChangeButton.IsVisible = true;
            InputChangeButton.Focus();
        }
    }
}
