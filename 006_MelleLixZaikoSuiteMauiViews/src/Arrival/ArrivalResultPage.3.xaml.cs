using System;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalResultPage : ContentPage, IBasePage
{
    private void QuantityInputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" ||
                element == "EL_Skip" ||
                element == "EL_Assist")
            {
                // Submit-style events are dropped while the helper reports that the next event is
                // not allowed, which stops repeated or overlapping submissions.
                if (vcHelper.IsEnabledNextEvent(false) == false) return;
            }
            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOffQuantity == false)
                    {
                        // The scan button shows only while the quantity box is empty, unless the
                        // view model turns scanning off for quantity.
                        QuantityScanButton.IsVisible = (QuantityEntry.Text == "");
                    }
                    break;
                case "EL_InputScan":
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    QuantityInputProcess(QuantityEntry.Text, "");
                    break;
                case "EL_Assist":
                    QuantityInputAssist();
                    break;
                case "EL_Back":
                    QuantityEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                    // In edit mode, going back leaves the detail unless the stock status can be
                    // changed. The input-mode chain below walks back through stock status,
                    // location, lot 2, lot 1 and item, skipping steps the warehouse or item does
                    // not use.
                    if (operatingMode == Mode.Edit)
                    {
                        if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            InputSlipListTransition(false);
                        }
                    }
                    else
                    {
                        // In input mode, going back discards the typed quantity and zeroes the
                        // detail quantity so a later step does not carry a stale value. Edit mode
                        // keeps both.
                        QuantityEntry.Text = "";
                        vcHelper.resultDetail.Quantity = (Quantity)0;
                        if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            if (Common.CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else
                            {
                                // A QR or GS1 item scan fills the item and its lots together, so
                                // stepping back clears all of them and restarts at item input
                                // instead of stepping through each lot.
                                if (Common.CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                                {
                                    ArticleDispClear();
                                    Lot1Entry.Text = "";
                                    Lot2Entry.Text = "";
                                    ArticleInputActivation();
                                }
                                else
                                {
                                    // A lot-1 bar type of 16385 skips the lot-2 step and goes back
                                    // to lot 1 (when lot 1 is in use) or to the item otherwise; a
                                    // lot-2 value is not re-entered for that bar type.
                                    if (vcHelper.Lot1BarType != 16385 &&
                                        Common.CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                        Common.CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                    {
                                        Lot2Entry.Text = "";
                                        LotInputActivation(Lot2Entry, Lot2DisplayLabel);
                                    }
                                    else if (Common.CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                        Common.CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                    {
                                        Lot1Entry.Text = "";
                                        Lot2Entry.Text = "";
                                        LotInputActivation(Lot1Entry, Lot1DisplayLabel);
                                    }
                                    else
                                    {
                                        ArticleDispClear();
                                        ArticleInputActivation();
                                    }
                                }
                            }
                        }
                    }
                    break;
                case "EL_Register":
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            // On any failure the quantity is cleared, and after the error dialog quantity input
            // becomes active again, unless ExceptionHandling takes another path.
            QuantityEntry.Text = "";
            ExceptionHandling(ex, afterAction: () =>
            {
                QuantityInputActivation();
            });
        }
    }

    private void ArticleInputActivation()
    {
        operatingMode = Mode.Input;
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        ArticleNameLabel.MaxLines = 2;
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }

    private void LotInputActivation(Entry entry, GrayDisplayEditor display)
    {
        operatingMode = Mode.Input;
        // Activating lot 1 also clears lot 2 and the lot-based package quantity, because a new lot
        // 1 makes them invalid.
        if (entry == Lot1Entry)
        {
            Lot2Entry.Text = "";
            Lot2DisplayLabel.Text = "";
            vcHelper.labelPackageQuantityStringLotInput = "";
            pageStatus = PageStatus.Lot1Input;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(Lot1Entry);
        }
        else
        {
            pageStatus = PageStatus.Lot2Input;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(Lot2Entry);
        }
        entry.Text = "";
        display.Text = "";
    }

    private void LocationInputActivation()
    {
        operatingMode = Mode.Input;
        // The item's standard location is shown as a hint only. The actual text is the default
        // location code only when the setting is Yes.
        if (vcHelper.resultDetail.Article != null &&
            vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue != "")
        {
            LocationEntry.Placeholder = vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue;
        }
        else
        {
            LocationEntry.Placeholder = "";
        }
        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.Yes)
        {
            LocationEntry.Text = locationCodeDefault;
        }
        else
        {
            LocationEntry.Text = "";
        }
        pageStatus = PageStatus.LocationInput;
        // The cursor is placed after any default text so typing appends to it.
        LocationEntry.CursorPosition = LocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
    }

    private void StockStatusInputActivation()
    {
        pageStatus = PageStatus.StockStatusInput;
        if (operatingMode == Mode.Input)
        {
            // Only new input resets the stock status to the configured initial code. Edit mode
            // keeps the current one. FindIndex returns -1 if the initial code is not in the list,
            // and indexing with -1 throws.
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vmodel.SystemSettings.InitialStockStatusCode;
            int ix = vcHelper.stockStatusList.FindIndex(s => s.Code.CodeValue == vmodel.SystemSettings.InitialStockStatusCode);
            StockStatusEntry.Text = vcHelper.stockStatusList[ix].Name;
        }
        EnableControls(pageStatus);
        StockStatusSetFocus();
    }

    private void QuantityInputActivation(bool isWait = false)
    {
        DispQuantity();
        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);
        QuantityEntry.SelectionLength = 0;
        // Cursor, selection and focus are set in a later main-thread dispatch so the whole
        // quantity is selected after the entry becomes enabled. An overwrite then replaces the
        // default instead of being appended to it.
        Task.Run(async () =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
            });
        });
    }

    private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
    {
        string messageTitle = "エラー";
        string errMessage = "";
        if (vcHelper.GetErrorMessage(ex, ref messageTitle, ref errMessage) == false)
        {
            // When the helper has no mapped message, the inner exception's message is preferred,
            // with any text from the helper appended.
            errMessage = ((ex.InnerException == null) ? ex.Message : ex.InnerException.Message) + errMessage;
        }
        var ec = new ErrInfo();
        // An error code found in the message text is replaced by the text defined for that code.
        var ecode = ErrInfo.Code(errMessage);
        if (ecode != ErrInfo.ErrCode.NONE)
        {
            errMessage = ec.Message(ecode);
        }
        // Order of handling after the dialog: a session-conflict message goes to logout first,
        // then a mobile-result error resets the page or closes it. Otherwise a missing temp table
        // returns to the slip list, closePage closes the page, and only then afterAction runs.
        vcHelper.ShowErrorMessage(messageTitle, errMessage, async () =>
        {
            if (errMessage.Contains("複数同時にログインすることはできません。") == true ||
                errMessage.Contains("他の端末からログアウトされた可能性があります。") == true)
            {
                await Navigation.PushAsync(new LogoutPage(), false);
            }
            else 
            {
                // A mobile-result error can arrive directly or wrapped in a RestApiException,
                // matched by the name of the original type.
                if (ex is MobileResultException || 
                    (ex.InnerException is RestApiException a && a.OriginalTypeName == typeof(MobileResultException).Name))
                {
                    // In detail-only mode the page is reset for a new item instead of being
                    // closed.
                    if (onlyDetailInput == true)
                    {
                        AllClear();
                        ArticleInputActivation();
                    }
                    else
                    {
                        PopAsync();
                    }
                }
                else
                {
                    //一時テーブルなし
                    if (errMessage.Contains(ec.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR)))
                    {
                        InputSlipListTransition(false);
                    }
                    else if (closePage == true)
                    {
                        PopAsync();
                    }
                    else
                    {
                        afterAction?.Invoke();
                    }
                }
            }
        });
    }

    private void RegistHT()
    {
        // The server key is the subscription ID, account code and token joined by "&".
        string app = vmodel.LoginStatus.Subscription.ID + "&" +
                     vmodel.LoginStatus.Account.ID.CodeValue + "&" + token;
        ZSAPIAccess.Arrival_ResultAdd_Mobile(vmodel.LoginStatus, app);
        // Next events are enabled again once registration returns.
        vcHelper.IsEnabledNextEventForRegister(true);
    }

    private void SetUIItems()
    {
        TitleLabel.Text = "入荷実績";
        ArticleTitleLabel.Text = ItemName.Instance[Items.入荷実績_Title_品目マスタ];
        Lot1TitleLabel.Text = ItemName.Instance[Items.入荷実績_Title_ロット1];
        Lot2TitleLabel.Text = ItemName.Instance[Items.入荷実績_Title_ロット2];
        Lot1Entry.Placeholder = ItemName.Instance[Items.入荷実績_入力ボックス_ロット1];
        Lot2Entry.Placeholder = ItemName.Instance[Items.入荷実績_入力ボックス_ロット2];
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;
        LocationEntry.Keyboard = Keyboard.Email;   //ロケーションに「-」を入力するため
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false)
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false)
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false)
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }
        if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable == false)
        {
            DetailGrid3.IsVisible = false;
            StockStatusSpaceLabel.IsVisible = false;
            StockStatusTitleLabel.IsVisible = false;
            StockStatusChangeButton.IsVisible = false;
            StockStatusEntry.IsVisible = false;
            StockStatusDisplayLabel.IsVisible = false;
        }
        // The quantity and unit column layout is applied to both detail grids.
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid4);
        ps.SetQuantityKeyboard(QuantityEntry);
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    private void DispArticle()
    {
        if (vmodel.SystemSettings.ArticleCodeInputSearch == true)
        {
            // The entry shows the value used for lookup, and the label shows the other identifier.
            ArticleEntry.Text = vcHelper.GetArticleCode();
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
            ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode();
        }
        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
    }
    private void ArticleDispClear()
    {
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        // A full-width space keeps the code label at one line of height when it is empty.
        ArticleCodeLabel.Text = "\u3000";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.labelPackageQuantityString = "";
        vcHelper.labelPackageQuantityStringLotInput = "";
        stockQuantityString = "";
        vcHelper.ArticleInputITFJANbowlData = "";
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageArrivalLabel.IsVisible = false;
    }

    private void AllClear()
    {
        if (onlyDetailInput == true)
        {
            // In detail-only mode the stored arrival slip is dropped so the reset does not reuse
            // it.
            vmodel.SlipDict["Q_ArrivalSlip"] = null;
        }

        Supplier supplier = new Supplier();
        // A configured initial supplier must exist in the master. A missing one throws, and an
        // empty code leaves a blank supplier.
        if (string.IsNullOrEmpty(initialSupplierCode) == false)
        {
            supplier = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus,
                new SupplierCode(initialSupplierCode));

            if (supplier == null)
            {
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_SUPPLIER.ToString());
            }
        }
        // A new initial slip is fetched from the server on every reset and always set to the stock
        // slip type.
        arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.InputEntry);
        arrivalResultSlip.SlipType = ArrivalResultSlipType.Stock;
        arrivalResultSlip.Supplier = supplier;

        vcHelper.resultDetail = new ResultSlipDetail();
        token = "";
        locationCodeDefault = "";
        count = 0;
        CounterLabel.Text = "";
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";
        ArticleDispClear();
        // The item input mode follows the setting: code search reads codes, and otherwise barcodes
        // are read.
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch
                                      ? InputMode.ReadCode : InputMode.ReadBarCode;
    }

    private void StockStatusSetFocus()
    {
        QuantityEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
        StockStatusEntry.IsVisible = true;
        StockStatusChangeButton.IsVisible = true;
        StockStatusChangeButton.Focus();
    }

    private void DispQuantity()
    {
        // The default quantity is picked in this order: stock quantity, then the package quantity
        // from lot input, then the item's package quantity. An empty string skips to the next.
        QuantityEntry.Text =
            !string.IsNullOrEmpty(stockQuantityString) ? stockQuantityString :
            !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) ? vcHelper.labelPackageQuantityStringLotInput :
            vcHelper.labelPackageQuantityString;
    }
}
