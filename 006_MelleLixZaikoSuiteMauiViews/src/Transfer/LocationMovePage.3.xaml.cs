using Android.Net.Wifi;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Controls;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Platform;
using Plugin.Maui.Audio;
using System.Threading;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

public partial class LocationMovePage : ContentPage, IBasePage
{
    //***************************************************************
    //ハードキーからの入力イベント処理
    //***************************************************************
    private void QuantityInputOperation(string element)
    {
        try
        {
            if (element == EL.InputCompleted || element == EL.Skip || element == EL.Assist)
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }
            switch (element)
            {
                case EL.TextChange:
                    // The scan button is shown only while the quantity entry is empty, unless the
                    // settings switch it off for quantity.
                    if (!vmodel.ScanButtonOffQuantity) QuantityScanButton.IsVisible = QuantityEntry.Text == "" ? true : false;
                    break;
                case EL.InputScan:
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case EL.InputCompleted:
                    QuantityInputProcess(QuantityEntry.Text);
                    break;
                case EL.Assist:
                    QuantityInputAssist();
                    break;
                case EL.Back:
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    // In input mode, going back discards the typed quantity and zeroes the detail,
                    // so a stale quantity is never carried into the next attempt.
                    if (operatingMode == Mode.Input) { QuantityEntry.Text = ""; vcHelper.resultDetail.Quantity = 0; }
                    LocationDestinationInputActivation();
                    break;
                case EL.Register:
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            QuantityEntry.Text = "";
            // The entry is cleared before the error is shown, and input resumes at quantity once
            // the message is closed.
            ExceptionHandling(ex, false, () => {  QuantityInputActivation(); });
        }
    }
    private void StockQuantityCheckOperation(string element)
    {
        try
        {
            if (element == EL.InputCompleted)
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }
            switch (element)
            {
                case EL.Back:
                    if (operatingMode == Mode.Input) { QuantityEntry.Text = ""; }
                    QuantityEntry.SelectionLength = 0;
                    pageStatus = PageStatus.QuantityInput;
                    EnableControls(pageStatus);
                    QuantityEntry.CursorPosition = 0;
                    // Selecting the whole text lets the next keystroke or scan replace the
                    // quantity.
                    QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                    vcHelper.QuantitySetFocus(QuantityEntry);
                    break;
                case EL.InputCompleted:
                    AddDetail();
                    break;
                case EL.Register:
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }
    //***************************************************************
    //入力アクティベーション
    //***************************************************************
    private void ArticleInputActivation()
    {
        operatingMode = Mode.Input;
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        ArticleNameLabel.MaxLines = 2;
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }
    private void Lot1InputActivation()
    {
        operatingMode = Mode.Input;
        vcHelper.labelPackageQuantityStringLotInput = "";
        pageStatus = PageStatus.Lot1Input;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot1Entry);
    }
    private void Lot2InputActivation()
    {
        operatingMode = Mode.Input;
        pageStatus = PageStatus.Lot2Input;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot2Entry);
    }
    private void LocationInputActivation()
    {
        // Defaults are applied only in input mode; in other modes the existing location text is
        // kept. With the AfterAssignment setting the last used source location is filled in.
        if (operatingMode == Mode.Input) { 
            if(vmodel.SystemSettings.HT_LocationDefault== HT_LocationDefault.AfterAssignment)
                LocationEntry.Text = locationCodeDefault;
            else LocationEntry.Text = "";
        }
        pageStatus = PageStatus.LocationSourceInput;
        // The cursor goes to the end so a prefilled default can be extended or corrected.
        LocationEntry.CursorPosition = LocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
    }
    private void LocationDestinationInputActivation()
    {
        if (operatingMode == Mode.Input) { 
            if(vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.AfterAssignment)
                DestLocationEntry.Text = destLocationCodeDefault;
            else DestLocationEntry.Text = "";
        }
        pageStatus = PageStatus.LocationDestinationInput;
        DestLocationEntry.CursorPosition = DestLocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(DestLocationEntry);
    }
    private void StockStatusInputActivation()
    {
        pageStatus = PageStatus.StockStatusInput;
        if (operatingMode == Mode.Input)
        {
            // In input mode the first entry of the stock status list is the default, so that list
            // must not be empty here.
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
            StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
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
        // The focus and selection steps are queued onto the main thread from a background task so
        // they run after the events that the activation steps above trigger; run inline, those
        // events would land afterwards and undo the select-all.
        Task.Run(async () =>
        {
            //本処理の前にTaskが挟まるとイベントが上記処理の後に動くので，イベントの前にシグナルを置いて強引にやる
            MainThread.BeginInvokeOnMainThread(() =>
            {
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
            });
        });
    }
    private void StockQuantityCheckActivation()
    {
        pageStatus = PageStatus.StockQuantityCheck;
        EnableControls(pageStatus);
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Scrolls the header to its bottom so the stock quantity check area is visible; the
            // offset is content height minus viewport height.
            double adjust = (HeaderScrollView.Content.Height - HeaderScrollView.Height);
            await HeaderScrollView.ScrollToAsync(xOffset: 0, yOffset: adjust, true);
        });
    }
    //***************************************************************
    //例外処理
    //***************************************************************
    private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
    {
        string title = "エラー";
        string errMessage = "";
        if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
        {
            //APIでエラーはスロー.ユーザーエラーは InnerExceptionに設定されているので念のため取り出す.(スローされているので来ないはず)
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage; //エラー番号(デバッグ用)
        }
        ErrInfo ei = new ErrInfo();
        // A message that maps to a known error code is replaced by the fixed text for that code,
        // and the logout and temp-table checks below match against that replaced text.
        var errCode = ErrInfo.Code(errMessage);
        if (errCode != ErrInfo.ErrCode.None) { errMessage = ei.Message(errCode); }
        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {

            // Both duplicate-login and remote-logout messages end the session, so they go to the
            // logout page ahead of any other handling, including closePage and afterAction.
            if (errMessage.Contains("複数同時にログインすることはできません。")
                    || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                await Navigation.PushAsync(new LogoutPage(), false);
            }
            else if (ex is MobileResultException
                   || (ex.InnerException as RestApiException) is RestApiException mex && mex.OriginalTypeName == typeof(MobileResultException).Name
                   )
            {
                //これは他の場所の画面に遷移しているためページリセット
                AllClear();
                ArticleInputActivation();
            }
            else
            {
                // A message matching TEMP_TABLE_ERROR goes to the slip list, and this check comes
                // before closePage and afterAction, so neither of them runs in that case.
                if (errMessage.Contains(ei.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR))) { InputSlipListTransition(false); }
                else if (closePage) PopAsync();
                else if (afterAction != null) afterAction();
            }
        });
    }
    //***************************************************************
    //登録結果をHTに反映
    //***************************************************************
    private void RegistHT()
    {
        // The slip ID joins subscription ID, account ID and the current token with "&", so the
        // token must still be set here; it is cleared only after the call returns.
        string slipID = $"{vmodel.LoginStatus.Subscription.ID}&{vmodel.LoginStatus.Account.ID.CodeValue}&{token}";
        ZSAPIAccess.Transfer_ResultAdd_Mobile(vmodel.LoginStatus, slipID);
        // If the server call throws, the reset below is skipped and the entered detail, token and
        // defaults stay in place.
        vcHelper.IsEnabledNextEventForRegister();
        vcHelper.resultDetail = new TransferSlipDetail();
        token = "";
        // Both location defaults are cleared after a registration so the next article starts
        // without carried-over locations.
        locationCodeDefault = "";
        destLocationCodeDefault = "";
        count = 0;
        // The counter is shown with three digits, so zero appears as "000".
        CounterLabel.Text = count.ToString("000");
        ArticleDispClear();
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ItemSearch : InputMode.DirectInput;
    }

    private void SetUIItems()
    {
        TitleLabel.Text = "移動";
        ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot1];
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];
        Lot1Entry.Placeholder = ItemName.Instance[Items.Lot1Bar];
        Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2Bar];
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;
        LocationEntry.Keyboard = Keyboard.Email;
        DestLocationEntry.Keyboard = Keyboard.Email;

        if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }
        if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid5);
        ps.SetQuantityKeyboard(QuantityEntry);

        //フッターボタンの背景色を設定
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }
    private void DispArticle()
    {
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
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
        // Clearing the cached article master keeps the next lookup from reusing the previous
        // article.
        vmodel.MasterListOfDict[SlipMaster.Q_Article] = null;
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        ArticleCodeLabel.Text = "　";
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
    }
    private void AllClear()
    {
        // Dropping the cached slip and details forces a fresh initial slip from the server, which
        // is then fixed to the article-to-article type.
        vmodel.SlipDict[SlipMaster.Q_TransferSlip] = null;
        vmodel.SlipDetailListOfDict[SlipMaster.Q_TransferSlip] = null;
        transferSlip = ZSAPIAccess.Transfer_GetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
        transferSlip.SlipType = TransferSlipType.ArticleToArticle;
        vcHelper.resultDetail = new TransferSlipDetail();
        token = "";
        locationCodeDefault = "";
        // Unlike RegistHT, this leaves the counter label empty instead of "000".
        count = 0;
        CounterLabel.Text = "";
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        DestLocationEntry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";
        ArticleDispClear();
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ItemSearch : InputMode.DirectInput;
    }
    private void StockStatusSetFocus()
    {
        QuantityEntry.HideSoftInputAsync(CancellationToken.None);
        StockStatusEntry.IsVisible = true;
        StockStatusChangeButton.IsVisible = true;
        StockStatusChangeButton.Focus();
    }
    private void DispQuantity()
    {
        // Quantity priority: a stock quantity wins, then the package quantity from lot input, then
        // the article's package quantity; an empty string falls through to the next one.
        QuantityEntry.Text = !string.IsNullOrEmpty(stockQuantityString) ? stockQuantityString : !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) ? vcHelper.labelPackageQuantityStringLotInput : vcHelper.labelPackageQuantityString;
    }
}
