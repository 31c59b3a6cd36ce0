using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Result;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Common;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Common.Result;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using Microsoft.Maui.Controls.Shapes;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentResultPage : ContentPage, IBasePage
{
    /// <summary>
    /// Edit means an existing shipment detail is being corrected. Input means a new detail is being
    /// entered. Back navigation and the stock status default depend on which one is active.
    /// </summary>
    private enum Mode
    {
        Edit = 1,
        Input = 0
    }

    /// <summary>
    /// These are the entry steps in screen order, followed by the confirmation states.
    /// EnableControls switches the visible and enabled controls according to this value.
    /// </summary>
    private enum PageStatus
    {
        ArticleInput,
        Lot1Input,
        Lot2Input,
        LocationInput,
        StockStatusInput,
        QuantityInput,
        StockQuantityCheck,
        RegistedDetailCheck,
        RegistedSlipCheck
    }

    /// <summary>
    /// Handles every event raised while the quantity step is active. The element string names the
    /// event kind.
    /// </summary>
    private void QuantityInputOperation(string element)
    {
        try
        {
            // Only these events that advance or assist are gated, so a repeated scanner or Enter
            // event cannot run the step twice. Text changes and Back are never blocked here.
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                if (!vcHelper.IsEnabledNextEvent())
                    return;

            switch (element)
            {
                case "EL_TextChange":
                    // The scan button is only shown while the entry is empty, unless the setting
                    // hides it for quantity altogether.
                    if (!vmodel.ScanButtonOffQuantity)
                        QuantityScanButton.IsVisible = QuantityEntry.Text == "";
                    break;

                case "EL_InputScan":
                    // Both scan and typed entry end in ConfirmQuantity, so the negative stock
                    // check always runs before a detail is added.
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    ConfirmQuantity();
                    break;

                case "EL_InputCompleted":
                    QuantityInputProcess(QuantityEntry.Text);
                    ConfirmQuantity();
                    break;

                case "EL_Assist":
                    QuantityInputAssist();
                    break;

                case "EL_Back":
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    // In Edit mode the quantity is kept, and Back returns to stock status or to
                    // the slip list without touching the article or lots.
                    if (operatingMode == Mode.Edit)
                    {
                        //出荷明細編集時の数量編集画面の通常在庫状態
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                            StockStatusInputActivation();
                        else
                            InputSlipListTransition(false);
                    }
                    else
                    {
                        // In Input mode the quantity is discarded before stepping back, so a later
                        // return to this step starts from DispQuantity again.
                        QuantityEntry.Text = "";
                        vcHelper.resultDetail.Quantity = 0;

                        //出荷明細入力時の数量編集前の通常在庫状態
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                            StockStatusInputActivation();

                        else if(CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            LocationInputActivation();

                        else if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            // A QR or GS1 article code also supplies the lots. That is why the
                            // article and both lots are cleared and the whole code is entered
                            // again.
                            ArticleDispClear();
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else if(vcHelper.Lot1BarType != 16385 && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            Lot2Entry.Text = "";
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                 CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            // Lot 2 is cleared as well as lot 1, because lot 2 is entered after
                            // lot 1.
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            Lot1InputActivation();
                        }
                        else
                        {
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                    }

                    break;

                case "EL_Register":
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception e)
        {
            // The quantity is cleared before the error is shown, and the retry action reopens the
            // quantity step with an empty entry.
            QuantityEntry.Text = "";
            ExceptionHandling(e, false, () => QuantityInputActivation());
        }
    }

    /// <summary>
    /// Sets the stock status if needed, runs the negative stock check, and adds the detail unless
    /// the operator has to confirm first.
    /// </summary>
    private void ConfirmQuantity()
    {
        //通常在庫状態が無効設定の時は:通常を設定
        if (!vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
            vcHelper.resultDetail.StockStatus.Code.CodeValue = "00";

        //1.0.6.0新機能 在庫マイナスチェック
        if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, vcHelper.resultDetail, vmodel.SystemSettings, (decimal)vcHelper.resultDetail.Quantity))
        {
            // The detail is not added yet. AddDetail runs only after the operator confirms in
            // StockQuantityCheckOperation.
            StockQuantityCheckActivation();
            return;
        }

        AddDetail();
    }

    /// <summary>
    /// Handles the negative stock warning. Enter confirms and adds the detail anyway. Back returns
    /// to quantity editing.
    /// </summary>
    private void StockQuantityCheckOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted")
                if (!vcHelper.IsEnabledNextEvent())
                    return;

            switch (element)
            {
                case "EL_InputCompleted":
                    AddDetail();
                    break;

                case "EL_Back":
                    // In Edit mode the quantity is kept for correction. In Input mode it is
                    // cleared.
                    if (operatingMode == Mode.Input)
                        QuantityEntry.Text = "";
                    // The selection is reset before the controls change and the text is selected
                    // afterwards, so the whole value is replaced by the next keystroke.
                    QuantityEntry.SelectionLength = 0;
                    pageStatus = PageStatus.QuantityInput;
                    EnableControls(pageStatus);
                    QuantityEntry.CursorPosition = 0;
                    QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                    vcHelper.QuantitySetFocus(QuantityEntry);
                    break;

                case "EL_Register":
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception e)
        {
            ExceptionHandling(e);
        }
    }

    private void ArticleInputActivation()
    {
        // Any return to article entry leaves Edit mode, so later Back handling treats the detail
        // as a new entry.
        operatingMode = Mode.Input;
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);

        //InputViewの場合、ファンクションを呼び出し、フォーカスを当てることは可能だが、
        //キーボード表示はしないため、PlatformServiceのパーシャルファンクションで、
        //直接フォーカスを当て、キーボード表示も同時に行っている
        ps.SetFocusAndHydeKeyboard(ArticleEntry);

        //Buggy対応、品番StackView内のLabelのfontsizeを変更した際に折り返し表示が無効になってしまう
        ArticleNameLabel.MaxLines = 2;

        //伝票スキップの場合、伝票番号入力切り替えとなっているため、ArticleEntryは戻さない
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }

    private void Lot1InputActivation()
    {
        operatingMode = Mode.Input;
        // The package quantity taken from the lot is reset, so a stale value cannot prefill the
        // quantity.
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
        operatingMode = Mode.Input;

        //KeepMessageLocationの時：保管場所の前回入力値を画面表示
        //保管場所でバーコード0の時はEntryをクリアしたいため条件は別にした
        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.KeepMessageLocation)
            LocationEntry.Text = locationCodeDefault;
        else
            LocationEntry.Text = "";

        pageStatus = PageStatus.LocationInput;
        // The cursor is placed after any kept default location, so typed characters are appended
        // to it.
        LocationEntry.CursorPosition = LocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
    }

    /// <summary>
    /// In Edit mode the detail's existing stock status is kept. Only Input mode resets it.
    /// </summary>
    private void StockStatusInputActivation()
    {
        pageStatus = PageStatus.StockStatusInput;
        if (operatingMode == Mode.Input)
        {
            //初期化呼びだし時（起動時、伝票提示のEnter時、明細登録後、品番入力後に空文字入力）はマスタの先頭を設定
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
        // Setting the focus and selection is queued to a later main-thread pass, after
        // EnableControls has updated the controls. Otherwise the selection could be lost.
        _ = Task.Run(async () =>
        {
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

        //MainThreadでスクロールすることで、リスト消去後でのスクロールが可能
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // The offset scrolls the header to its bottom, where the warning is shown.
            var offsetY = HeaderScrollView.Content.Height - HeaderScrollView.Height;
            await HeaderScrollView.ScrollToAsync(0, offsetY, true);
        });
    }

    // メッセージ設定
    private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
    {
        var title = "エラー";
        var errMessage = "";

        // When the helper gives no mapped message, the inner exception's message is preferred and
        // any text from the helper is appended.
        if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;

        //エラーコードの文字コードと、文字列を比較し、エラーコードの場合エラーメッセージを変換する
        var errInfo = new ErrInfo();
        // If the message text is itself an error code name, as thrown by AllClear, it is replaced
        // by the readable message for that code.
        var errCode = ErrInfo.Code(errMessage);
        if (errCode != ErrInfo.ErrCode.NONE)
            errMessage = errInfo.Message(errCode);

        // エラーメッセージ表示後のアクション
        // 10秒間操作がなかった場合、ヘルパーの内部でも、ログアウト処理に進む
        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {
            // The branches are checked in order. A duplicate login or a remote logout always leads
            // to logout before any clearing or closing.
            if (errMessage.Contains("複数同時にログインすることはできません。") ||
                errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                await Navigation.PushAsync(new LogoutPage(), false);
            else if (ex is MobileResultException ||
                     (ex.InnerException as RestApiException)?.OriginalTypeName == typeof(MobileResultException).Name)
            {
                //すべてのエラーでクリアしてしまわないように分岐させる
                if (onlyDetailInput)
                {
                    AllClear();
                    ArticleInputActivation();
                }
                else
                    PopAsync();
            }
            else if (errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR))) //テンポラリーテーブルエラー
            {
                //ページを閉じずに、伝票一覧への画面遷移する。
                InputSlipListTransition(false);
            }
            else if (closePage)
                PopAsync(); // 伝票選択画面、伝票一覧画面から遷移した場合は、画面を閉じてOK
            else if (afterAction != null)
                afterAction();
        });
    }

    private void RegistHT()
    {
        // The token is joined with "&", for example subscription "S1", account "A2" and page token
        // "t" give "S1&A2&t".
        var token = vmodel.LoginStatus.Subscription.ID + "&" + vmodel.LoginStatus.Account.ID.CodeValue + "&" + this.token;
        ZSAPIAccess.Shipment_ResultAdd_Mobile(vmodel.LoginStatus, token);
        // Event handling is enabled again only after the registration call has returned without
        // throwing.
        vcHelper.IsEnabledNextEventForRegister(true);
    }

    private void SetUIItems()
    {
        TitleLabel.Text = "出荷実績";

        ArticleTitleLabel.Text = ItemName.Instance[Items.PartNumber];
        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot1];
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

        Lot1Entry.Placeholder = ItemName.Instance[Items.Lot1Name];
        Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2Name];

        //Buggy対応、品番StackView内のLabelのfontsizeを変更した際に折り返し表示が無効になってしまう
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        // The email keyboard is used because its function row sits above the other keyboards.
        LocationEntry.Keyboard = Keyboard.Email; //ファンクション表示行が他のキーボードよりも上に表示されるため

        //保管場所が使われていないならレイアウトを設定
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }

        //ロット１が使われていないならレイアウトを設定
        if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }

        //ロット２が使われていないならレイアウトを設定
        if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }

        //@4.通常在庫状態を使用する設定でない場合
        if (!vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
        {
            DetailGrid3.IsVisible = false;
            StockStatusSpaceLabel.IsVisible = false;
            StockStatusTitleLabel.IsVisible = false;
            StockStatusChangeButton.IsVisible = false;
            StockStatusEntry.IsVisible = false;
            StockStatusDisplayLabel.IsVisible = false;
        }

        //1.0.6.0新機能 在庫数カラム用のラベル設定
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid4);

        //iPad対応修正
        //[パーシャルメソッド iOS]
        //  アラビア数字6行目に★印エントリー設定キーが追加されており、Done押下でキーボードが閉じないため、バーコードスキャン後に前回値+連結するため
        //  事前にkeyboardをセットしておく
        ps.SetQuantityKeyboard(QuantityEntry);

        // The last argument is the footer position, from 1 to 4.
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    private void DispArticle()
    {
        // The setting decides which value goes into the entry and which goes into the code label.
        // The two are swapped between the branches.
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            //0021836:【出荷実績】明細入力_品番EntryがInputMethodTypeの場合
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
        // The article is set to null here, so code that runs after this must not read
        // resultDetail.Article until a new article is entered.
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
        AttentionMessageShipmentLabel.IsVisible = false;
    }

    // 伝票と登録数以外をクリアする
    private void AllClear()
    {
        // The stored slip is only dropped in detail-only entry.
        if (onlyDetailInput)
            vmodel.SlipDict["Q_ShipmentSlip"] = null;

        //初期担当者コードがある場合、TOパターンであるため
        //M_Customer参照し、仮Customerに入れる
        var tempCustomer = new Customer();
        if (!string.IsNullOrEmpty(initialCustomerCode))
        {
            tempCustomer = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(initialCustomerCode));
            if (tempCustomer == null)
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_CUSTOMER.ToString());
        }

        // A new initial slip is fetched from the server on every clear, so the slip type and
        // customer are overwritten afterwards.
        shipmentResultSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Handy);
        shipmentResultSlip.SlipType = ShipmentResultSlipType.NoReference;
        shipmentResultSlip.Customer = tempCustomer;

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

        // The article input mode goes back to the setting's default. Code search maps to Code,
        // otherwise JAN.
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch
            ? InputMode.Code
            : InputMode.JAN;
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
        //在庫や商品カードの数量が含まれている場合は、そちらを入れる
        QuantityEntry.Text = !string.IsNullOrEmpty(stockQuantityString)
            ? stockQuantityString
            : !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput)
                ? vcHelper.labelPackageQuantityStringLotInput
                : vcHelper.labelPackageQuantityString;
    }
}
