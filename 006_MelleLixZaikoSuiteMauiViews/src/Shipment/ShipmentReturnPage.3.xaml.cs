using System;
using System.Threading.Tasks;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Define;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Framework.Print;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.Maui.Views.Print;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentReturnPage : ContentPage, IBasePage
{
    private void LocationInputActivation()
    {

        operatingMode = Mode.Input;

        // The article's standard location is only shown as a hint; the entry text is set
        // separately from settings below.
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue != "")
        {
            LocationEntry.Placeholder = vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue;
        }
        else
        {
            LocationEntry.Placeholder = "";
        }

        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.RegisteredLocation)
        {
            LocationEntry.Text = locationCodeDefault;
        }
        else
        {
            LocationEntry.Text = "";
        }

        pageStatus = PageStatus.LocationInput;
        // The caret goes to the end of any default location so scanned or typed text is appended
        // after it.
        LocationEntry.CursorPosition = LocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);

    }

    private void StockStatusInputActivation()
    {

        pageStatus = PageStatus.StockStatusInput;

        // 新規作業モード時は初期在庫状態設定
        if (operatingMode == Mode.New)
        {
            // The first entry of stockStatusList is the default, so the list must not be empty in
            // New mode.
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

        // Posting the caret and selection change back onto the main thread lets it run after
        // EnableControls has applied its state, so the selection is not lost.
        Task.Run(async () =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // 最初にキャレットを先頭に移動することで、「数量」内容選択後の色反転表示をリセット
                QuantityEntry.CursorPosition = 0;
                // Selecting the whole text lets the next typed digit replace the shown quantity
                // instead of appending to it; the caret reset just above must come first.
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
            });
        });
    }

    private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
    {

        string title = "エラー";    // default
        string errMessage = "";

        // サーバーエラーメッセージを取得
        if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
        {
            // When no server message is found, the inner exception's text is preferred, since a
            // wrapped API failure carries its real cause there.
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        // アプリのメッセージFileから取得
        var errInfo = new ErrInfo();
        // A message that maps to a known error code is swapped for the app's own wording, so the
        // checks below compare against that wording.
        var errCode = ErrInfo.Code(errMessage);
        if (errCode != ErrInfo.ErrCode.NONE)
        {
            errMessage = errInfo.Message(errCode);
        }

        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {
            // A duplicate login or a forced logout elsewhere always ends in the logout page, ahead
            // of every other branch.
            if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                await Navigation.PushAsync(new LogoutPage(), false);
            }
            else if (ex is MobileResultException || (ex.InnerException as RestApiException)?.OriginalTypeName == typeof(MobileResultException).Name)
            {
                // ログインユーザのエリア変更※エリア無しのユーザがマルチエリア設定ユーザになる等で出荷入力モード変更
                if (onlyDetailInput)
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

                // A temp-table error leaves for the input slip list even when closePage or
                // afterAction was given.
                if (errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR)))
                {
                    InputSlipListTransition(false);
                }
                else if (closePage)
                {
                    PopAsync();
                }
                else if (afterAction != null)
                {
                    afterAction();
                }
            }
        });
    }

    private void RegistHT()
    {

        // The value is the subscription ID, account code and token joined by "&", not a date; for
        // example subscription 12, account "A01" and token "x" give "12&A01&x".
        string posDateTime = vmodel.LoginStatus.Subscription.ID.ToString() + "&"
                           + vmodel.LoginStatus.Account.ID.CodeValue + "&"
                           + token;

        ZSAPIAccess.Shipment_ResultAdd_Mobile(vmodel.LoginStatus, posDateTime);
        // Next-event handling is enabled again only after the add call returns; if the call
        // throws, it is not enabled here.
        vcHelper.IsEnabledNextEventForRegister(true);
    }

    private void SetUIItems()
    {

        // ページタイトル
        TitleLabel.Text = "出荷返品";

        // 項目名
        ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot1];
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

        Lot1Entry.Placeholder = ItemName.Instance[Items.Lot1Name];
        Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2Name];

        // 品名は末尾を省略
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;

        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        // 標準ロケーション キーボード設定
        LocationEntry.Keyboard = Keyboard.Email;

        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }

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

        // 在庫状態列の表示設定
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);

        // 单位列の表示設定
        vcHelper.SetQuantityAndUnitColumn(DetailGrid4);

        // 数量キーボード設定
        ps.SetQuantityKeyboard(QuantityEntry);

        // フッターメニュー背景色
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

    // 商品表示クリア
    private void ArticleDispClear()
    {
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        // A full-width space keeps the label's height while it is empty.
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
    }

    private void AllClear()
    {

        if (onlyDetailInput)
        {
            // 新規作業開始時は作業リストをクリアする。
            vmodel.SlipDict["Q_ShipmentSlip"] = null;
        }

        // 顧客 得意先
        var customer = new Customer();

        // With no initial customer code the slip keeps an empty Customer; a code that finds no
        // master aborts the reset with an exception.
        if (!string.IsNullOrEmpty(initialCustomerCode))
        {
            // 初期得意先 取得
            customer = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(initialCustomerCode));
            if (customer is null)
            {
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_CUSTOMER.ToString());
            }
        }

        // 出荷返品伝票 生成
        shipmentResultSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Handy);
        // The initial slip from the server is turned into a return slip before any detail is
        // added.
        shipmentResultSlip.SlipType = ShipmentResultSlipType.Return;
        shipmentResultSlip.Customer = customer;

        // 初期化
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

        // With code search on, the article is entered by Enter key; otherwise it is scanned.
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.Entkey : InputMode.Scan;
    }

    private void StockStatusSetFocus()
    {

        // フォーカス移動で数量キーボードが表示されないように
        QuantityEntry.HideSoftInputAsync(default);

        StockStatusEntry.IsVisible = true;
        StockStatusChangeButton.IsVisible = true;
        // The button takes focus rather than the entry, so no soft keyboard opens for stock
        // status.
        StockStatusChangeButton.Focus();    // 画面内に表示されない場合でも、タブ移動順のセットを行う

    }

    // 数量取得編集
    private void DispQuantity()
    {
        // Order of preference: stock quantity, then the lot-input package quantity, then the plain
        // package quantity; a value that is null or empty falls through to the next.
        QuantityEntry.Text =
            !string.IsNullOrEmpty(this.stockQuantityString) ? this.stockQuantityString :
            !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) ? vcHelper.labelPackageQuantityStringLotInput :
            vcHelper.labelPackageQuantityString;
    }

}
