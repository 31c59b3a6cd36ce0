using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Linq;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Controllers.Arrival;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels.Arrival;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using System;
using System.Threading.Tasks;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalResultPage2 : ContentPage, IBasePage
{
    private void QuantityInputOperation(string element)
    {
        try
        {
            // Only user-driven confirm, skip and assist events pass through this gate; scans and
            // text changes never do. When the helper refuses the next event the operation is
            // dropped without feedback.
            if (element == CommonValue.EL_InputCompleted || element == CommonValue.EL_Skip || element == CommonValue.EL_Assist)
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                case CommonValue.EL_TextChange:
                    {
                        if (vmodel.ScanButtonOffQuantity)
                        {
                            break;
                        }
                        // The scan button only shows while the quantity entry is empty, so it
                        // disappears as soon as anything is typed.
                        QuantityScanButton.IsVisible = QuantityEntry.Text == "" ? true : false;
                        break;
                    }
                case CommonValue.EL_InputScan:
                    {
                        QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    }
                case CommonValue.EL_InputCompleted:
                    {
                        QuantityInputProcess(QuantityEntry.Text, "");
                        break;
                    }
                case CommonValue.EL_Assist:
                    {
                        QuantityInputAssist(QuantityEntry);
                        break;
                    }
                case CommonValue.EL_QuantityOverWrite:
                    {
                        TotalQuantityInputActivation();
                        break;
                    }
                case CommonValue.EL_Back:
                    {
                        // In edit mode Back leaves for the slip list; in input mode it restores
                        // the saved quantities and returns to article input.
                        if (operatingMode == Mode.Edit)
                        {
                            InputSlipListTransition(false);
                        }
                        else
                        {
                            // A saved quantity of 0 is treated as nothing entered, so the entry is
                            // cleared instead of showing "0".
                            if (InputQuantityBefore != 0)
                            {
                                InputQuantity = InputQuantityBefore;
                                QuantityDisplayLabel.Text = QuantityEntry.Text = InputQuantity.ToString();
                            }
                            else
                            {
                                QuantityDisplayLabel.Text = QuantityEntry.Text = "";
                            }

                            // Unlike the per-entry quantity, a zero saved total leaves the total
                            // display untouched.
                            if (TotalQuantityBefore != 0)
                            {
                                TotalQuantity = TotalQuantityBefore;
                                TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                            }
                            ArticleInputActivation();
                        }
                        break;
                    }
                case CommonValue.EL_Register:
                    {
                        ArticleInputActivation();
                        break;
                    }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    private void LocationInputActivation()
    {
        operatingMode = Mode.Input;
        LocationEntry.Text = "";
        locationCodeDefault = "";
        urlBefore = "";
        pageStatus = PageStatus.LocationInput;
        // The entry was just cleared, so this puts the cursor at position 0.
        LocationEntry.CursorPosition = LocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
    }
    private void ArticleInputActivation()
    {
        operatingMode = Mode.Input;
        ArticleEntry.Text = "";
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        // The article name is limited to two lines again each time article input starts.
        ArticleNameLabel.MaxLines = 2;
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }
    private void TotalQuantityInputActivation(bool isWait = false)
    {
        // The current values are saved so that Back can restore them; QuantityInputOperation only
        // restores a saved value when it is non-zero.
        InputQuantityBefore = InputQuantity;
        TotalQuantityBefore = TotalQuantity;
        QuantityEntry.Text = "";
        QuantityDisplayLabel.Text = "";
        pageStatus = PageStatus.TotalQuantityInput;
        EnableControls(pageStatus);
        TotalQuantityEntry.SelectionLength = 0;
        // The 500 ms delay lets the view finish applying the new page state before the entry is
        // focused; the cursor and selection are set on the main thread so the whole current text
        // is selected and the next keystroke replaces it.
        _ = Task.Run(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                TotalQuantityEntry.CursorPosition = 0;
                TotalQuantityEntry.SelectionLength = TotalQuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(TotalQuantityEntry);

            });
        });
    }
    private void QuantityInputActivation(bool isWait = false)
    {
        InputQuantityBefore = InputQuantity;
        TotalQuantityBefore = TotalQuantity;
        QuantityEntry.Text = "";
        QuantityDisplayLabel.Text = "";
        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);
        QuantityEntry.SelectionLength = 0;
        // Same delayed focus as the total-quantity entry: after 500 ms the cursor and selection
        // are reset on the main thread so typing overwrites the whole quantity text.
        _ = Task.Run(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
            });
        });
    }

    // 例外処理
    private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
    {
        string title = "エラー";
        string errMessage = "";
        if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
        {
            // When the helper supplies no message, the inner exception's message is preferred over
            // the outer one, with any helper text appended.
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        // PCから返却されるQJnnnについてはErrInfoクラスを使わずにメッセージを返しているため
        // errMessageから判断する
        var err = new ErrInfo();
        // Messages returned from the PC side carry their code only inside the text, so the code is
        // read from errMessage and, when not OK, the message is replaced by the one ErrInfo holds
        // for that code.
        var code = ErrInfo.Code(errMessage);
        if (code != ErrInfo.ErrCode.OK)
        {
            errMessage = err.Message(code);
        }

        // The follow-up runs only after the user dismisses the error. A lost session takes
        // priority over closePage and afterAction, so the page is never just closed when the login
        // is gone.
        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {
            // ログアウトされた場合
            if (errMessage.Contains("複数同時にログインすることはできません。") ||
                errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                await Navigation.PushAsync(new Login.LogoutPage(), false);
            }
            else if (closePage)
            {
                PopAsync();
            }
            else if (afterAction != null)
            {
                afterAction.Invoke();
            }
        });
    }
    private void RegistHT()
    {
        try
        {
            // The slip is sent first; if registration throws, nothing below runs and the entered
            // data stays on screen for a retry.
            ZSAPIAccess.Arrival_ResultAdd(vmodel.LoginStatus, arrivalResultSlip);

            ArticleDispClear();
            QuantityClear();
            LocationDisplayLabel.Text = "";
            LocationEntry.Text = "";

            vmodel.SlipDict["Q_ArrivalSlip"] = null;
            vmodel.SlipDetailDict["Q_ArrivalSlip"] = null;
            vmodel.MessageList = null;
            // Both event gates are reopened after a successful registration so the next input is
            // accepted.
            vcHelper.IsEnabledNextEvent(true);
            vcHelper.IsEnabledNextEventForRegister(true);
            vmodel.BeepRegister();
            // In detail-only mode the page starts a fresh slip and returns to the first input
            // step; otherwise it closes after registering.
            if (onlyDetailInput)
            {
                // AllClear may throw when the initial supplier is missing from the master; the
                // catch below then shows that error.
                AllClear();
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    LocationInputActivation();
                }
                else
                {
                    ArticleInputActivation();
                }
            }
            else
            {
                PopAsync();
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }
    private void SetUIItems()
    {
        TitleLabel.Text = "入荷実績";
        ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;

        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        if (!vmodel.SystemSettings.DisplayArticleCode)
        {
            ArticleCodeLabel.IsVisible = false;
        }

        LocationEntry.Keyboard = Keyboard.Email;
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);
        ps.SetQuantityKeyboard(QuantityEntry);
        ps.SetQuantityKeyboard(TotalQuantityEntry);

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }
    private void DispArticle()
    {

        // Which label shows the article code and which the barcode is swapped by the search
        // setting, so the value used for searching is on the main label.
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            ArticleBarcodeLabel.Text = vcHelper.GetArticleCode();
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;

        }
        else
        {
            ArticleBarcodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode();
        }
        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

    }
    private void ArticleDispClear()
    {
        urlBefore = "";
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        // The code labels are set to a single space rather than empty text, unlike the other
        // labels.
        ArticleBarcodeLabel.Text = " ";
        ArticleCodeLabel.Text = " ";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.ArticleInputITFJANbowlData = "";
        // Clearing the working flag also hides the code label during the next article input unless
        // the article-code setting is on.
        isArticleInputWorking = false;
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageArrivalLabel.IsVisible = false;
    }
    private void QuantityClear()
    {
        InputQuantity = 0;
        TotalQuantity = 0;
        InputQuantityBefore = 0;
        TotalQuantityBefore = 0;
        QuantityEntry.Text = "";
        QuantityDisplayLabel.Text = "";
        TotalQuantityEntry.Text = "";
        TotalQuantityDisplayLabel.Text = "";
    }
    private void AllClear()
    {
        if (onlyDetailInput)
        {
            vmodel.SlipDict["Q_ArrivalSlip"] = null;
        }
        // With no initial supplier code the slip keeps an empty Supplier rather than null.
        Supplier sup = new Supplier();
        if (!string.IsNullOrEmpty(initialSupplierCode))
        {
            sup = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus, new SupplierCode(initialSupplierCode));
            if (sup == null)
            {
                // The error code name is used as the message so that ErrInfo.Code can map it back
                // in ExceptionHandling.
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_SUPPLIER.ToString());
            }
        }
        arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.HandyTerminal);
        // The initial slip from the server is overridden as a normal entry with the supplier
        // chosen above.
        arrivalResultSlip.SlipType = ArrivalResultSlipType.NormalEntry;
        arrivalResultSlip.Supplier = sup;
        vcHelper.resultDetail = new ResultSlipDetail();
        locationCodeDefault = "";
        count = 0;
        CounterLabel.Text = "";
        LocationEntry.Text = "";
        QuantityEntry.Text = "";
        ArticleDispClear();
        // The article input mode follows the search setting: code input when searching by code,
        // barcode otherwise.
        vcHelper.articleInputMode = (vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.Code : InputMode.Barcode);
    }
    private void EnableControls(PageStatus status)
    {
        FooterMenuType befType  = FooterMenuType.Space;
        FooterMenuType swiType  = FooterMenuType.Space;
        FooterMenuType stdType  = FooterMenuType.Space;
        FooterMenuType skipType = FooterMenuType.Space;

        // The display labels are copied from the entries on every state change, so they always
        // show what was last entered.
        ArticleDisplayLabel.Text = ArticleEntry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;

        if (!string.IsNullOrEmpty(TotalQuantityEntry.Text))
        {
            decimal decimalValue = 0;
            // A failed parse leaves the value at 0, so unparsable text is shown as the formatted
            // zero quantity.
            decimal.TryParse(TotalQuantityEntry.Text, out decimalValue);
            Quantity quantity = decimalValue;
            TotalQuantityDisplayLabel.Text = quantity.ToString();
        }
        else
            TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text;

        if (!string.IsNullOrEmpty(QuantityEntry.Text))
        {
            decimal decimalValue = 0;
            decimal.TryParse(QuantityEntry.Text, out decimalValue);
            Quantity quantity = decimalValue;
            QuantityDisplayLabel.Text = quantity.ToString();
        }
        else
            QuantityDisplayLabel.Text = QuantityEntry.Text;

        ArticleScanButton.IsVisible = vmodel.ScanButtonOff ? false : status == PageStatus.ArticleInput;
        LocationScanButton.IsVisible = vmodel.ScanButtonOff ? false : status == PageStatus.LocationInput;
        if (vmodel.ScanButtonOffQuantity)
        {
            TotalQuantityScanButton.IsVisible = QuantityScanButton.IsVisible = false;
        }
        else
        {
            TotalQuantityScanButton.IsVisible = status == PageStatus.TotalQuantityInput;
            QuantityScanButton.IsVisible = status == PageStatus.QuantityInput;
        }

        if (
            vmodel.SystemSettings.DisplayArticleCode)
        {
            ArticleCodeLabel.IsVisible = true;
        }
        else if (vcHelper.ArticleInputITFJANbowlData != "")
        {
            // Without the article-code setting, the code label only appears once ITF/JAN data is
            // present, and during article input only while that input is in progress.
            ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput || isArticleInputWorking;
        }
        else
        {
            ArticleCodeLabel.IsVisible = false;
        }

        if (
            status == PageStatus.LocationInput)
        {
            ArticleInputModeLabel.IsVisible = false;
            ArticleInputModeDammyLabel.IsVisible = true;
        }
        else
        {
            ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;
            ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput;
        }

        TitleLabel.Text = operatingMode == Mode.Regist ? "入荷実績" : "入荷実績 - 修正中";
        if (onlyDetailInput)
        {
            // The Back button becomes Menu only on the first step of a detail-only slip: location
            // input when locations are used, article input when they are not.
            if ((CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && status == PageStatus.LocationInput) ||
                (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && status == PageStatus.ArticleInput))
            {
                BackLabel.Text = "メニュー";
                befType = FooterMenuType.Menu;
            }
            else
            {
                BackLabel.Text = "戻る";
                befType = FooterMenuType.Back;
            }
        }
        else
        {
            BackLabel.Text = "戻る";
            befType = FooterMenuType.Back;
        }
        if (status == PageStatus.ArticleInput)
        {
            SkipLabel.Text = "登録";
            skipType = FooterMenuType.Register;
        }
        else
        {
            SkipLabel.Text = "SKIP";
            skipType = FooterMenuType.Skip;
        }
        // The skip image defaults to Skip and switches to Register during article input, matching
        // SkipLabel above.
        var rtn2 = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
        if (status == PageStatus.ArticleInput)
        {
            rtn2 = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);

        }
        SkipButton.Source = ImageSource.FromFile(rtn2.ImageName);
        InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
        swiType = FooterMenuType.InputChange;
        var rtn = CommonFunc.GetFotterImageAndTitle(swiType);
        if (status == PageStatus.TotalQuantityInput || status == PageStatus.QuantityInput)
        {

            swiType = FooterMenuType.InputAssist;
            rtn = CommonFunc.GetFotterImageAndTitle(swiType);
            SwitchLabel.Text = rtn.Title;
            SwitchButton.Source = ImageSource.FromFile(rtn.ImageName);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
            ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid1.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);

        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
            ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("Transparent");
            ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid1.Background = vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("Transparent");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
        }


        // The third footer button only exists once a total quantity is above zero; its role
        // depends on the current input step.
        if (TotalQuantity > 0)
        {
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
            if (status == PageStatus.ArticleInput) // 品目入力
            {
                stdType = FooterMenuType.QuantityInput;
                var res = CommonFunc.GetFotterImageAndTitle(stdType);
                StdLocationLabel.Text = res.Title;
                StdLocationButton.Source = ImageSource.FromFile(res.ImageName);
            }
            else if (status == PageStatus.TotalQuantityInput) // 合計数量入力
            {
                stdType = FooterMenuType.Addition;
                var res = CommonFunc.GetFotterImageAndTitle(stdType);
                StdLocationLabel.Text = res.Title;
                StdLocationButton.Source = ImageSource.FromFile(res.ImageName);
            }
            else if (status == PageStatus.QuantityInput) // 数量上書き
            {
                stdType = FooterMenuType.Overwrite;
                var res = CommonFunc.GetFotterImageAndTitle(stdType);
                StdLocationLabel.Text = res.Title;
                StdLocationButton.Source = ImageSource.FromFile(res.ImageName);
            }
        }
        else
        {
            StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
        }

        // Skip is offered on location input, and on article input only after at least one entry
        // has been counted.
        SkipButton.IsVisible =
        SkipLabel.IsVisible =
            status == PageStatus.ArticleInput && count > 0 || status == PageStatus.LocationInput;

        // When locations are not used, the location controls stay hidden as set in SetUIItems and
        // are never shown here.
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = status == PageStatus.LocationInput;
            LocationDisplayLabel.IsVisible = status != PageStatus.LocationInput;
        }
        ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
        ArticleDisplayLabel.IsVisible = status != PageStatus.ArticleInput;

        TotalQuantityEntry.IsVisible = status == PageStatus.TotalQuantityInput;
        TotalQuantityDisplayLabel.IsVisible = status != PageStatus.TotalQuantityInput;
        QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
        QuantityDisplayLabel.IsVisible = status != PageStatus.QuantityInput;
        InfoLabel.IsVisible = status == PageStatus.QuantityInput;

        // Footer buttons that are hidden are passed as SameAsAbove so their existing settings are
        // left as they are and are not reapplied.
        var currentEntry = GetCurrentEntry();
        if (currentEntry != null)
        {
            // リソース内容が変更になるたびにOnPropertyChangingとOnPropertyChangedが呼ばれるため再設定を実行し続けているため、該当プロパティ以外は再設定しないようにした
            ps.SetFooterManu(currentEntry,
                BackButton.IsVisible ? befType : FooterMenuType.SameAsAbove,
                SwitchButton.IsVisible ? swiType : FooterMenuType.SameAsAbove,
                StdLocationButton.IsVisible ? stdType : FooterMenuType.SameAsAbove,
                SkipButton.IsVisible ? skipType : FooterMenuType.SameAsAbove);
        }
    }
    /// <summary>
    /// カーソルのある項目を返す
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
    {
        // Returns null for any page state other than the four input steps, and EnableControls then
        // skips the footer setup.
        InputView entry = null;
        switch (pageStatus)
        {
            case PageStatus.LocationInput:
                entry = LocationEntry;
                break;
            case PageStatus.ArticleInput:
                entry = ArticleEntry;
                break;
            case PageStatus.TotalQuantityInput:
                entry = TotalQuantityEntry;
                break;
            case PageStatus.QuantityInput:
                entry = QuantityEntry;
                break;
            default:
                break;
        }
        return entry;
    }
}
