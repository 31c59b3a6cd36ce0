using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Log;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Transaction;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Views.Login;

using Plugin.Maui.Audio;
using MelleLix.ZaikoSuite.DataModel.Master;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

/// <summary>
/// 在庫状態変更画面クラス
/// </summary>
public partial class StockStatusChangePage : ContentPage, IBasePage
{
    #region プライベートメソッド

    /// <summary>
    /// 在庫状態変更入力処理
    /// </summary>
    /// <param name="element">入力データ</param>
    private void StockStatusInputOperation(string element)
    {
        try
        {
            // Skip is ignored while the helper reports that the next event is not allowed. Back is
            // never blocked here.
            if (element == "EL_Skip" && !vcHelper.IsEnabledNextEvent(false))
            {
                return;
            }

            switch (element)
            {
                case "EL_InputCompleted": // スキャン・入力
                    StockStatusDestinationInputActivation();
                    break;
                case "EL_Skip": // スキップ
                    vmodel.BeepOK(); // OKのビープ音
                    // In edit mode, skip does not pick a status. It just completes the step with
                    // the values already set.
                    if (operatingMode == Mode.Input) // 通常入力時のみ抜ける
                    {
                        StockStatusPicker_Completed(0, false);
                    }
                    else
                    {
                        PageStatusUpdate("EL_InputCompleted");
                    }
                    break;
                case "EL_Back": // BACKボタン押下処理
                    StockStatusEntry.Text = "";
                    // The code is cleared together with the text so the detail never keeps a
                    // status the screen no longer shows.
                    vcHelper.resultDetail.StockStatus!.Code.CodeValue = "";
                    if (operatingMode == Mode.Edit)
                    {
                        // 訂正入力時は転送先在庫状態の入力も空にして伝票一覧へ遷移
                        (vcHelper.resultDetail as TransferSlipDetail)!.ChangedStockStatus!.Code.CodeValue = "";
                        InputSlipListTransition(false);
                    }
                    else if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        ArticleDispClear();
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                    }
                    else if ((CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))) // ロケーション使用時
                    {
                        LocationEntry.Text = "";
                        LocationInputActivation();
                    }
                    else if (vcHelper.Lot1BarType != BarcodeType.GS1128 &&
                            CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                            CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article!, vmodel.SystemSettings))
                    {
                        Lot2Entry.Text = "";
                        Lot2InputActivation();
                    }
                    else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                            CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article!, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        Lot1InputActivation();
                    }
                    else
                    {
                        ArticleDispClear();
                        ArticleInputActivation();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 転送先在庫状態入力処理
    /// </summary>
    /// <param name="element">入力データ</param>
    private void StockStatusDestinationInputOperation(string element)
    {
        try
        {
            if (element == "EL_Skip" && !vcHelper.IsEnabledNextEvent(false))
            {
                return;
            }

            switch (element)
            {
                case "EL_InputCompleted": // スキャン・入力
                    QuantityInputActivation();
                    break;
                case "EL_Skip": // スキップ
                    vmodel.BeepOK(); // OKのビープ音
                    if (operatingMode == Mode.Input) // 通常入力時のみ抜ける
                    {
                        StockStatusPicker_Completed(0, true);
                    }
                    else
                    {
                        PageStatusUpdate("EL_InputCompleted");
                    }
                    break;
                case "EL_Back": // BACKボタン押下処理
                    // 通常入力時は転送先在庫状態の入力を消す
                    if (operatingMode == Mode.Input)
                    {
                        DestStockStatusEntry.Text = "";
                        (vcHelper.resultDetail as TransferSlipDetail)!.ChangedStockStatus!.Code.CodeValue = "";
                    }

                    StockStatusInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 数量入力処理
    /// </summary>
    /// <param name="element">入力データ</param>
    private void QuantityInputOperation(string element)
    {

        try
        {
            // Only the forward events are gated. Text changes, scans, Back and TOP always run.
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                case "EL_TextChange": // 文字列変更時イベント
                    if (!vmodel.ScanButtonOffQuantity)
                    {
                        // The scan button is shown only while the quantity field is empty.
                        QuantityScanButton.IsVisible = (QuantityEntry.Text == "");
                    }
                    break;
                case "EL_InputScan": // データスキャン
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted": // 入力完了時（実処理）
                    QuantityInputProcess(QuantityEntry.Text, "");
                    break;
                case "EL_Assist":  // Assistボタン押下
                    QuantityInputAssist();
                    break;
                case "EL_Back": // BACKボタン押下処理
                    // HideSoftInputAsync is not awaited, so the keyboard may still be closing when
                    // the next step starts.
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    if (operatingMode == Mode.Input)
                    {
                        QuantityEntry.Text = "";
                        vcHelper.resultDetail.Quantity = 0;
                    }
                    StockStatusDestinationInputActivation();
                    break;
                case "EL_Register": // TOPボタン押下処理
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            // The rejected text is cleared before the message is shown. Afterwards focus returns
            // to quantity entry, unless ExceptionHandling takes one of its other branches first.
            QuantityEntry.Text = "";
            ExceptionHandling(ex, afterAction: () => QuantityInputActivation());
        }
    }

    /// <summary>
    /// 確定入力処理
    /// </summary>
    /// <param name="element">入力データ</param>
    private void StockQuantityCheckOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                case "EL_Back": // BACKボタン押下処理
                    // 通常入力時は数量の入力を消す
                    if (operatingMode == Mode.Input)
                    {
                        QuantityEntry.Text = "";
                    }
                    // The selection is reset before moving the cursor, so that selecting all of
                    // the current text starts from position 0.
                    QuantityEntry.SelectionLength = 0;
                    pageStatus = PageStatus.QuantityInput;
                    EnableControls(pageStatus);
                    QuantityEntry.CursorPosition = 0;
                    QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                    vcHelper.QuantitySetFocus(QuantityEntry);

                    break;
                case "EL_InputCompleted": // 入力完了時（実処理）
                    AddDetail();
                    break;
                case "EL_Register": // TOPボタン押下処理
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 商品コード入力処理の開始
    /// </summary>
    private void ArticleInputActivation()
    {
        // Activating the article step always returns the screen to normal input mode, which ends
        // any correction in progress.
        operatingMode = Mode.Input;
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);

        ArticleNameLabel.MaxLines = 2;

        // 入力モードのGUI表示
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }

    /// <summary>
    /// ロット1のスキャン又は入力の実行
    /// </summary>
    private void Lot1InputActivation()
    {
        operatingMode = Mode.Input;
        // The lot pack quantity is cleared when lot 1 entry starts, so DispQuantity falls back to
        // the article pack quantity until a new lot is read.
        vcHelper.labelPackageQuantityStringLotInput = "";
        pageStatus = PageStatus.Lot1Input;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot1Entry);
    }

    /// <summary>
    /// ロット2のスキャン又は入力の実行
    /// </summary>
    private void Lot2InputActivation()
    {
        operatingMode = Mode.Input;
        pageStatus = PageStatus.Lot2Input;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot2Entry);
    }

    /// <summary>
    /// ロケーションの入力の実行
    /// </summary>
    private void LocationInputActivation()
    {
        // The default location is applied only in input mode. In edit mode the location being
        // corrected is left in place.
        if (operatingMode == Mode.Input)
        {
            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.Use)  // ロケーションデフォルト表示がON
            {
                LocationEntry.Text = locationCodeDefault; // ロケーションデフォルト表示
            }
            else
            {
                LocationEntry.Text = ""; // TEXTをクリア
            }
        }
        pageStatus = PageStatus.LocationSourceInput;
        // The cursor is placed at the end so that scanned or typed text is appended after the
        // prefilled default.
        LocationEntry.CursorPosition = LocationEntry.Text.Length; // カーソルを後ろに持っていく
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
    }

    /// <summary>
    /// 在庫状態の入力の実行
    /// </summary>
    private void StockStatusInputActivation()
    {
        pageStatus = PageStatus.StockStatusInput;

        if (operatingMode == Mode.Input)
        {
            // In input mode the first list entry becomes the default. This assumes stockStatusList
            // is not empty, and index 0 throws otherwise.
            vcHelper.resultDetail.StockStatus!.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
            StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
        }

        EnableControls(pageStatus);
        StockStatusSetFocus(false);
    }

    /// <summary>
    /// 転送先在庫状態の入力の実行
    /// </summary>
    private void StockStatusDestinationInputActivation()
    {
        if (operatingMode == Mode.Input)
        {
            (vcHelper.resultDetail as TransferSlipDetail)!.ChangedStockStatus!.Code.CodeValue = stockStatusAllObjectList[0].Code.CodeValue;
            DestStockStatusEntry.Text = stockStatusAllObjectList[0].Name;
        }

        pageStatus = PageStatus.StockStatusDestinationInput;
        DestStockStatusEntry.CursorPosition = DestStockStatusEntry.Text.Length;
        EnableControls(pageStatus);
        StockStatusSetFocus(true);
    }

    /// <summary>
    /// 数量の入力の実行
    /// </summary>
    private void QuantityInputActivation(bool isWait = false)
    {
        DispQuantity();

        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);

        QuantityEntry.SelectionLength = 0;
        // The focus and select-all step is queued through Task.Run and then onto the main thread,
        // so it runs after EnableControls and the text set by DispQuantity have been applied.
        // Selecting the whole text lets the next keystroke replace the shown quantity.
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

    /// <summary>
    /// 確定入力の実行
    /// </summary>
    private void StockQuantityCheckActivation()
    {
        pageStatus = PageStatus.StockQuantityCheck;

        EnableControls(pageStatus);

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Scroll distance is content height minus viewport height, which puts the bottom of
            // the header in view. Example: content 900 and viewport 600 scroll to y 300. It runs
            // on the main thread because the layout sizes are read there.
            var barHeight = HeaderScrollView.Content.Height - HeaderScrollView.Height;
            await HeaderScrollView.ScrollToAsync(0, barHeight, true);
        });
    }

    /// <summary>
    /// 例外発生時の処理
    /// エラーメッセージを表示する
    /// </summary>
    /// <param name="ex">発生した例外情報</param>
    /// <param name="closePage">例外発生時に画面を閉じるかどうか</param>
    /// <param name="afterAction">エラーメッセージ表示後に行う処理</param>
    private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
    {
        var title = "エラー";
        var errMessage = "";

        // 例外内容の取得
        if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
        {
            // When the helper does not supply a message, the inner exception message is preferred
            // because it carries the cause from a wrapped call. Any text the helper already put in
            // errMessage is appended after it.
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        ErrInfo errInfo = new ErrInfo();
        // エラーコードに対応するメッセージへ置き換え
        var errCode = ErrInfo.Code(errMessage);
        // If the text maps to a known error code, the mapped message replaces it. This has to
        // happen before the checks below, because they compare against the final message text.
        if (errCode != ErrInfo.ErrCode.NONE)
            errMessage = errInfo.Message(errCode);

        // エラーメッセージの表示
        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {
            // 複数ログインの場合
            if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                await Navigation.PushAsync(new LogoutPage(), false);
            }

            // 処理結果例外の場合
            else if (ex is MobileResultException || ex.InnerException is RestApiException inner && inner.OriginalTypeName == nameof(MobileResultException))
            {
                AllClear();
                ArticleInputActivation();
            }
            //二重起動時の一時テーブルエラーの場合
            else if (errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR)))
            {
                InputSlipListTransition(false);
            }
            // 画面を閉じる場合
            else if (closePage)
            {
                PopAsync();
            }
            else if (afterAction != null)
            {
                // afterAction runs only when none of the branches above applied. A closePage
                // request takes precedence over it.
                afterAction();
            }
        });
    }

    /// <summary>
    /// HT単位で登録処理
    /// </summary>
    private void RegistHT()
    {
        // The query string is subscription ID, account ID and token, joined by '&' in that order.
        var querystring = vmodel.LoginStatus.Subscription.ID + "&" + vmodel.LoginStatus.Account.ID.CodeValue + "&" + token;

        ZSAPIAccess.Transfer_ResultAdd_Mobile(vmodel.LoginStatus, querystring);
        // Registration stays enabled only after the add call returns. If it throws, the state
        // below is not reset and the slip stays as it is.
        vcHelper.IsEnabledNextEventForRegister(true);

        vcHelper.resultDetail = new TransferSlipDetail();
        token = "";
        locationCodeDefault = "";
        count = 0;
        // The counter is shown as three digits, for example 0 becomes "000".
        CounterLabel.Text = count.ToString("000");
        ArticleDispClear();

        // After a reset, article input mode goes back to the one set in system settings.
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.Search : InputMode.Code;
    }

    /// <summary>
    /// UIコントロールにラベルなどを表示する
    /// </summary>
    private void SetUIItems()
    {
        TitleLabel.Text = "在庫状態変更";

        //品番ラベルの表示名を変更する
        ArticleTitleLabel.Text = Definition.ItemName.Instance[Items.Item];

        Lot1TitleLabel.Text = Definition.ItemName.Instance[Items.Lot1];
        Lot2TitleLabel.Text = Definition.ItemName.Instance[Items.Lot2];

        //ロットのプレースホルダを変更する
        Lot1Entry.Placeholder = Definition.ItemName.Instance[Items.Lot1Input];
        Lot2Entry.Placeholder = Definition.ItemName.Instance[Items.Lot2Input];

        // 常に商品情報領域は表示状態
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        // The Email keyboard is used to prevent Japanese text input in the location field.
        LocationEntry.Keyboard = Keyboard.Email; // 日本語入力を抑止

        // ワークステーション設定がOFFならば 使用しないを選択
        if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }
        // ワークステーション設定がOFFならば 使用しないを選択
        if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }
        // ワークステーション設定がOFFならば 使用しないを選択
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }

        // Column widths are set so that the unit label font size can be changed.
        vcHelper.SetQuantityAndUnitColumn(DetailGrid4); // 数量/数量単位(数量単位ラベルにてフォントサイズの変更をするため)
        vcHelper.SetQuantityAndUnitColumn(DetailGrid5);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid6);

        ps.SetQuantityKeyboard(QuantityEntry);

        // UI共通フッター
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    /// 商品情報と品番・商品名のラベルにデータを反映する
    /// </summary>
    private void DispArticle()
    {
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            // 商品コード
            ArticleEntry.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
            // 商品バーコード
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article!.Barcode.CodeValue;
        }
        else
        {
            // 商品バーコード
            ArticleEntry.Text = vcHelper.resultDetail.Article!.Barcode.CodeValue;
            // 商品コード
            ArticleCodeLabel.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
        }
        // 商品単位
        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
    }

    /// <summary>
    /// 商品情報のラベルをクリアする
    /// </summary>
    private void ArticleDispClear()
    {
        // Both the cached article query result and the detail article are dropped, so a stale
        // article cannot be reused for the next scan.
        vmodel.MasterListOfDict["Q_Article"] = null;
        vcHelper.resultDetail.Article = null;

        ArticleEntry.Text = "";
        ArticleCodeLabel.Text = "　";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.labelPackageQuantityString = ""; // 入り数クリア(商品スキャンコード時には使用しないため、クラス変数に保管し使用)
        vcHelper.labelPackageQuantityStringLotInput = "";
        stockQuantityString = "";
        vcHelper.ArticleInputITFJANbowlData = ""; // 商品スキャンバーコードクリア
        AttentionMessageCommonLabel.IsVisible = false;
    }

    /// <summary>
    /// 入力内容の全クリア
    /// </summary>
    private void AllClear()
    {
        // The cached slip and its details are discarded before a fresh initial slip is fetched
        // from the server.
        vmodel.SlipDict["Q_TransferSlip"] = null;
        vmodel.SlipDetailListOfDict["Q_TransferSlip"] = null;
        // 初期値取得
        transferSlip = ZSAPIAccess.Transfer_GetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
        // Every slip from this screen is forced to the one-line transfer type.
        transferSlip.SlipType = TransferSlipType.TO; // 在庫移動1件伝票

        vcHelper.resultDetail = new TransferSlipDetail();
        token = "";
        locationCodeDefault = "";
        count = 0;

        // Here the counter is set to empty text, while RegistHT shows "000".
        CounterLabel.Text = "";

        // 入力欄のクリア
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        StockStatusEntry.Text = "";
        DestStockStatusEntry.Text = "";
        QuantityEntry.Text = "";

        ArticleDispClear();

        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.Search : InputMode.Code;
    }

    /// <summary>
    /// 在庫状態フォーカスセット処理とUI表示切り替え処理
    /// </summary>
    /// <param name="isDestination">転送先在庫状態ならtrue</param>
    private void StockStatusSetFocus(bool isDestination)
    {
        // 数量入力のソフトキーボードを閉じる
        QuantityEntry.HideSoftInputAsync(CancellationToken.None);

        if (isDestination) // 転送先在庫状態入力時
        {
            DestStockStatusEntry.IsVisible = true;
            DestStockStatusChangeButton.IsVisible = true;

            DestStockStatusChangeButton.Focus();
        }
        else
        {
            StockStatusEntry.IsVisible = true;
            StockStatusChangeButton.IsVisible = true;

            StockStatusChangeButton.Focus();
        }
    }

    /// <summary>
    /// 数量の表示
    /// </summary>
    private void DispQuantity()
    {
        // The quantity prefill takes the first non-empty value in this order: stockQuantityString,
        // then the pack quantity from lot input, then the pack quantity from the article. If all
        // are empty, the entry shows the article pack quantity string as it is.
        QuantityEntry.Text = !String.IsNullOrEmpty(stockQuantityString) ? stockQuantityString : (!String.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) ? vcHelper.labelPackageQuantityStringLotInput : vcHelper.labelPackageQuantityString);
    }

    #endregion
}
