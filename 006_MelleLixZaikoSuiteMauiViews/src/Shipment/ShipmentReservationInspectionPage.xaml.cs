/*
 * Drives a handheld inspection of one shipment reservation slip, one detail at a time, through
 * location, article, Lot1, Lot2, stock status and quantity steps, comparing each input with the
 * current detail and registering the pick when the quantity matches. Every input source (return
 * key, text change, scanner, footer buttons, F1 to F4, hardware key data) is turned into an
 * element string and passed to PageStatusUpdate, which picks the handler for the current
 * pageStatus. Handlers fill vcHelper.resultDetail and call NextActivation or BackActivation, whose
 * Activation methods set pageStatus and redraw through EnableControls. The slip must already be in
 * the shared view model under "Q_ShipmentSlip" before the first Loaded event, because ActivityInit
 * reads it from there.
 */
#pragma warning disable CS0168
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using System;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Shapes;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Setting;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

// 出荷指示検品画面
public partial class ShipmentReservationInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    #region フィールド・コンストラクタ
    /// <summary>VCヘルパー</summary>
    private VCHelper vcHelper;
    /// <summary>プラットフォームサービス</summary>
    private MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods.PlatformService ps;
    /// <summary>ビューモデル</summary>
    private CommonViewModel vmodel;
    /// <summary>ロード時にTrue</summary>
    private bool isLoaded = false;
    /// <summary>ページステータス</summary>
    private PageStatus pageStatus = PageStatus.DetailSelect;
    /// <summary>引当伝票</summary>
    private DataModel.Slip.ShipmentReservationSlip reservationSlip;
    /// <summary>当該明細</summary>
    private DataModel.Slip.ReservationSlipDetail targetReservationDetail = new();
    /// <summary>明細backup（指示変更のやり直し用）</summary>
    private DataModel.Slip.ReservationSlipDetail targetReservationDetail_bak = new();
    /// <summary>チェック済件数</summary>
    private int InspectionDoneCount = 0;
    /// <summary>画面を閉じたときに呼ぶ処理</summary>
    public Action OnPageResult { get; set; }
    /// <summary>ダミー入力欄を使うか</summary>
    private bool IsDummy = false;
    /// <summary>ピッキング登録がタイムアウトしたか</summary>
    private bool IsPickReservationTimeOutError = false;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ShipmentReservationInspectionPage()
    {
        // Builds the XAML controls first, because everything later in the constructor and in the
        // Loaded handler refers to named controls such as InputEntry and the display labels.
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        // The view model is the shared CommonViewModel.Instance, so this subscription also sees
        // changes raised while other pages are in front; Vmodel_PropertyChanged filters on the
        // current page, and PopAsync removes the subscription when the page closes.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        // The helper is bound to this page, and the platform service is taken from it, so both
        // work on the same page instance for the rest of its life.
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // The handler can run more than once. Frame styling is applied on every run, while the
        // one-time setup is guarded by isLoaded, and later runs only redraw the controls for the
        // step already in pageStatus.
        Loaded += (_, _) =>
        {
            // All three entries share one completion action: pressing return in any of them
            // becomes an EL_InputCompleted event for whatever step is current.
            foreach (var entry in new List<Entry> { InputEntry, InputEntry2, InputDummyEntry })
            {
                // 終了時イベント
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            // The display labels get a gray frame and cannot take focus, so they only show the
            // expected values of the detail and never capture keyboard or scanner input.
            foreach (var label in new InputView[] { ReservationNoDisplayLabel, LocationDisplayLabel, ArticleDisplayLabel, Lot1DisplayLabel, Lot2DisplayLabel, StockStatusDisplayLabel, QuantityDisplayLabel, IndicationDisplayLabel, IndicationDummyDisplayLabel })
            {
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                ps.SetUnfocusableEntry(label);
            }

            // First-run order matters: titles and row visibility come first, then handlers, then
            // the helper, and the first detail is loaded last. isLoaded is set only after
            // ActivityInit, so key and function-key events that arrive during setup are ignored.
            if (isLoaded == false)
            {
                SetUIItems();
                SetEventHandler();
                vcHelper.ViewLoaded();
                ActivityInit();
                isLoaded = true;
            }
            else
            {
                // On later Loaded events the step is kept, and only the visibility, labels and
                // footer for the current pageStatus are rebuilt.
                EnableControls(pageStatus);
            }
        };
    }

    /// <summary>
    /// ページの初期化（初回のみ）
    /// </summary>
    private void ActivityInit()
    {
        // 伝票は出荷検品ヘッダ画面が共有ViewModelに置く
        if (vmodel.SlipDict.TryGetValue("Q_ShipmentSlip", out var slip))
        {
            // The as cast yields null if the stored object is not a ShipmentReservationSlip.
            // StartInspection and the number label tolerate null, and the SlipNo access inside the
            // try below then ends in ExceptionHandling with closePage set, which closes the page.
            reservationSlip = slip as DataModel.Slip.ShipmentReservationSlip;
        }
        // Sets the done/total counter from the slip before the first detail is shown.
        StartInspection(reservationSlip);
        ReservationNoDisplayLabel.Text = reservationSlip?.SlipNo.ToString();

        // 通常出荷で状態を選べない場合は在庫状態を表示しない
        if (reservationSlip != null && reservationSlip.SlipType == DataModel.Slip.ShipmentReservationSlipType.NormalShipment && !vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
        {
            // The row is hidden in exactly the case where NextActivation skips the stock status
            // step (normal shipment with non-selectable status), so the screen never shows a row
            // that is not asked for.
            StockStatusGrid.IsVisible = false;
        }
        else if (reservationSlip != null && reservationSlip.SlipType == DataModel.Slip.ShipmentReservationSlipType.Logi)
        {
            // 倉庫間自由出荷はタイトルに追記
            TitleLabel.Text += "（倉庫間）";
        }

        // Setup errors and API failures below end in ExceptionHandling with closePage set, so a
        // page that cannot load a detail closes after the error dialog.
        try
        {
            // 入力モードの設定
            vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
            // 結果明細の設定
            vcHelper.resultDetail = new DataModel.Slip.ResultSlipDetail();

            // 引当伝票から表示データ取得
            targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(vmodel.LoginStatus, reservationSlip.SlipNo.ToString(), 0, true);
            // A null detail from the next-detail lookup means no uninspected detail is left, so
            // the page closes at once.
            if (targetReservationDetail == null)
            {
                // すべて検品済だったときは、画面を閉じる。
                PopAsync();
                // Returning here keeps NextActivation from running against a null detail after the
                // page has started to close.
                return;
            }

            // 段階表示変更
            NextActivation(PageStatus.DetailSelect);
        }
        catch (Exception ex)
        {
            // closePage is true, so after the dialog the page is popped, unless the message is one
            // of the login-conflict texts, which open the logout page instead.
            ExceptionHandling(ex, true);
        }
    }

    /// <summary>
    /// ViewModelのプロパティ変更（ファンクションキー・キー入力）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Because every page shares the view model, an event is handled only when this page is the
        // shell's current page and its first load has finished.
        var currentPage = (Application.Current.MainPage as AppShell)?.CurrentPage;
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            // Function keys mirror the four footer slots, F1 Back, F2 Switch, F3 Prev, F4 Skip,
            // and each one fires only while its button is visible, so a key cannot trigger an
            // action the current step hides.
            case "FunctionKey":
                switch (vmodel.FunctionKey)
                {
                    case "F1":
                        if (BackButton.IsVisible) BackButton_Clicked(null, null);
                        break;
                    case "F2":
                        if (SwitchButton.IsVisible) SwitchButton_Clicked(null, null);
                        break;
                    case "F3":
                        if (PrevButton.IsVisible) PrevButton_Clicked(null, null);
                        break;
                    case "F4":
                        if (SkipButton.IsVisible) SkipButton_Clicked(null, null);
                        break;
                }
                break;
            // Raw key data is passed to the helper, which handles hardware key input for the page.
            case "ReceivedKeyData":
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            // Completed key data counts as the return key and goes through the same
            // EL_InputCompleted path as the entries.
            case "CompletedKeyData":
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }

    /// <summary>
    /// 当該明細を返す（VCHelperのロット必須判定で使う）
    /// </summary>
    public DataModel.Slip.ReservationSlipDetail GetTargetReservationDetail()
    {
        // Returns the live field, not a copy, so callers see the detail the page is working on at
        // that moment, including after a switch from the undone list or after registration loads
        // the next detail.
        return targetReservationDetail;
    }

    /// <summary>
    /// 入力した品目が当該明細の品目か調べる
    /// </summary>
    private void CheckInputArticle(DataModel.Master.Article article, Action postProcess)
    {
        // The matching rule itself is in CommonFunc.CheckInputArticle; this wrapper supplies the
        // current detail and the blank-article setting so every article check on the page uses the
        // same expectations.
        CommonFunc.CheckInputArticle(article, targetReservationDetail, vmodel.SystemSettings.EnableBlankEnterArticle, postProcess);
    }

    /// <summary>
    /// 入力したロット1が当該明細のロット1か調べる
    /// </summary>
    private void CheckInputLot1(string lot1)
    {
        // QR・GS1から読んだ品目では空のロットを認めない
        var allowBlankEnter = vmodel.SystemSettings.EnableBlankEnterLot1 && !CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType);
        // The comparison ignores case. For example, with an expected lot "ab12" the input "AB12"
        // passes; "" passes only when blank Lot1 entry is enabled and the article was not read
        // from QR or GS1; any other value throws.
        if (string.Compare(lot1, targetReservationDetail.Lot, true) != 0 && !(lot1 == "" && allowBlankEnter))
        {
            // The exception message is the error code name; ExceptionHandling compares the message
            // with these names to show the mismatch dialog with the "誤 出 荷" caption.
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT1.ToString());
        }
    }

    /// <summary>
    /// 入力したロット2が当該明細のロット2か調べる
    /// </summary>
    private void CheckInputLot2(string lot2)
    {
        // Same rule as Lot1: case is ignored, and an empty value is accepted only when blank Lot2
        // entry is enabled and the article was not read from a QR or GS1 code.
        var allowBlankEnter = vmodel.SystemSettings.EnableBlankEnterLot2 && !CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType);
        if (string.Compare(lot2, targetReservationDetail.Lot2, true) != 0 && !(lot2 == "" && allowBlankEnter))
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT2.ToString());
        }
    }

    /// <summary>
    /// 入力した数量が引当数と等しいか調べる（空は照合しない）
    /// </summary>
    private void CheckInputQuantity(string quantity, string bartype)
    {
        // An empty quantity skips the comparison. QuantityInputProcess only lets an empty value
        // reach this point when blank quantity entry is enabled, so registration can then go ahead
        // without a quantity check.
        if (!string.IsNullOrEmpty(quantity))
        {
            decimal inQty = 0;
            // The parsed amount comes back through the callback; inQty starts at 0 and holds
            // whatever the callback last set.
            vcHelper.QuantityInput(quantity, bartype, qty => inQty = qty);

            // 結果明細の設定
            vcHelper.resultDetail.Quantity = inQty;

            // The amount must equal the reserved quantity exactly. With 10 reserved, 12 throws the
            // bigger-quantity code, 8 throws the smaller one (shown as a shortage), and 10 passes
            // on to registration.
            if (inQty > targetReservationDetail.Quantity)
            {
                throw new Exception(ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString());
            }
            if (inQty < targetReservationDetail.Quantity)
            {
                throw new Exception(ErrInfo.ErrCode.UNMATCH_SMALLER_QUANTITY.ToString());
            }
        }
    }

    /// <summary>
    /// 未検品一覧を開き、選んだ明細に切り替える
    /// </summary>
    private async void TransitionInspectionUndoneList()
    {
        // Buttons are disabled while navigating; if anything fails before the push completes they
        // are re-enabled and the error is rethrown to the caller.
        try
        {
            TransitionButtonEnabled(false);
            vmodel.BeepOK();
            //今回開いているスリップ詳細を保持(やり直し用)
            targetReservationDetail_bak = targetReservationDetail.Clone() as DataModel.Slip.ReservationSlipDetail;

            // The slip is written back under the same key ActivityInit reads, and the list page is
            // given the current detail number.
            vmodel.SlipDict["Q_ShipmentSlip"] = reservationSlip;
            var nextPage = new ShipmentInspectionUndoneListPage(ShipmentInspectionUndoneListPage.Mode.ShipmentReservation, targetReservationDetail.DetailNo, false);
            // The list page reports its choice through vmodel.DetailNo. A null value means nothing
            // was picked, and the page then keeps its current detail and step.
            nextPage.AfterDisappearing = () =>
            {
                if (vmodel.DetailNo != null)
                {
                    int detailNo = (int)vmodel.DetailNo;
                    // The selection is cleared right away so a later return from the list cannot
                    // reuse a stale detail number.
                    vmodel.DetailNo = null;
                    try
                    {
                        // The chosen detail is fetched fresh by slip and detail number; a null
                        // result becomes the no-slip error so it is handled like a missing slip.
                        targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectDetail(vmodel.LoginStatus, reservationSlip.SlipNo.CodeValue, detailNo);
                        if (targetReservationDetail == null)
                        {
                            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
                        }
                        // The previous detail's inputs and labels are discarded so nothing entered
                        // for it is carried into the newly chosen detail.
                        SlipDetailClear();
                    }
                    catch (Exception ex)
                    {
                        // On failure the clone taken before opening the list is restored, so the
                        // page goes on with the detail it had; only the no-slip error closes the
                        // page.
                        targetReservationDetail = targetReservationDetail_bak.Clone() as DataModel.Slip.ReservationSlipDetail;
                        ExceptionHandling(ex, ex.Message == ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
                    }
                    finally
                    {
                        // Whether the switch worked or not, the inspection restarts from the first
                        // step for the detail now in targetReservationDetail.
                        NextActivation(PageStatus.DetailSelect);
                    }
                }
            };
            // Buttons are re-enabled once the push has completed, which is before the list page is
            // closed.
            await Navigation.PushAsync(nextPage, false);
            TransitionButtonEnabled(true);
        }
        catch (Exception)
        {
            // Re-enable before rethrowing so a failed navigation does not leave the footer stuck
            // in the disabled state.
            TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// 画面を閉じる
    /// </summary>
    private void PopAsync()
    {
        // Clearing first removes the shared slip entry and resets the input state. The page then
        // unsubscribes from the shared view model, so it stops reacting to keys after closing. The
        // pop is not awaited, so OnPageResult runs right after the pop has started.
        AllClear();
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }
    #endregion

    #region イベント

    /// <summary>
    /// 【イベントハンドラ】コンテントビュー表示時（遷移後）のイベントハンドラ
    /// </summary>
    private void SetEventHandler()
    {
        // Only the main and dummy entries report text changes. The isPageStatusUpdate check
        // ignores text that is set while PageStatusUpdate is running, such as the clearing done by
        // the Activation methods, so those changes do not loop back as new events.
        List<Entry> inputs = [InputEntry, InputDummyEntry];
        foreach (Entry input in inputs)
        {
            input.TextChanged += (sender, e) =>
            {
                if (vcHelper.isPageStatusUpdate == false)
                {
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

        InputScanImageButton.Clicked += ScanButton_Clicked;

        // The dummy scan button and its tap gesture are wired only in dummy mode, and both go to
        // the same scan handler as the main button.
        if (IsDummy == true)
        {
            InputDummyScanImageButton.Clicked += ScanButton_Clicked;
            TapGestureRecognizer tap2 = new();
            tap2.Tapped += ScanButton_Clicked;
            InputDummyScanButton.GestureRecognizers.Add(tap2);
        }

        // Each footer image button and its caption label call the same handler, so tapping either
        // one has the same effect.
        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        PrevButton.Clicked += PrevButton_Clicked;
        SkipButton.Clicked += SkipButton_Clicked;

        TapGestureRecognizer tap = new();
        tap.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(tap);

        TapGestureRecognizer tap3 = new();
        tap3.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(tap3);

        TapGestureRecognizer tap4 = new();
        tap4.Tapped += PrevButton_Clicked;
        PrevLabel.GestureRecognizers.Add(tap4);

        TapGestureRecognizer tap5 = new();
        tap5.Tapped += SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(tap5);

        // Tapping the main entry shows the input indication area again, for example after a
        // background tap has hidden it.
        TapGestureRecognizer tap6 = new();
        tap6.Tapped += InputEntry_Touch;
        InputEntry.GestureRecognizers.Add(tap6);

        TapGestureRecognizer tap7 = new();
        tap7.Tapped += InputEntry2_Touch;
        InputEntry2.GestureRecognizers.Add(tap7);

        // One recognizer is shared by the list icon and the counter label, so tapping either opens
        // the list of uninspected details.
        TapGestureRecognizer tap8 = new();
        tap8.Tapped += InputListIcon_Clicked;
        InputListImage.GestureRecognizers.Add(tap8);
        CounterLabel.GestureRecognizers.Add(tap8);

        // Taps on the header and detail areas go to background_Tapped, which either starts a scan
        // or hides the keyboard.
        TapGestureRecognizer tap9 = new();
        tap9.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(tap9);
        DetailStack.GestureRecognizers.Add(tap9);
    }

    /// <summary>
    /// 【内部メソッド】pageStatusに応じて表示されているスキャンボタンを引数に指定する
    /// </summary>
    private void background_Tapped(object? sender, TappedEventArgs e)
    {
        // Both stay null for steps that have no tap target, namely DetailSelect and DetailArticle,
        // and the tap is then ignored.
        Grid? grid = null;
        Border? border = null;

        // タッチ範囲は設計図で指定されたスキャンボタン・変更ボタンのみ
        // 設計図で指定されていない画面でスキャンボタン変更
        switch (pageStatus)
        {
            // All text input steps use the scan button as the target; the stock status step uses
            // the change button instead.
            case PageStatus.LocationInput:
            case PageStatus.ArticleInput:
            case PageStatus.Lot1Input:
            case PageStatus.Lot2Input:
            case PageStatus.QuantityInput:
                grid = InputGrid;
                border = InputScanButton;
                break;
            case PageStatus.StockStatusInput:
                grid = InputGrid;
                border = InputChangeButton;
                break;
        }

        if (grid != null && border != null)
        {
            // The margin from resources is used to widen the button's hit area so taps slightly
            // outside the button still count.
            double margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

            // スキャンボタン・変更ボタンをタップせずInputEntryが表示されている状態であれば
            // キーボードを閉じる
            Point? gridTapPoint = e.GetPosition(grid);
            Rect? borderPoint = null;
            if (border.IsVisible == true)
            {
                // The hit rectangle is the button bounds grown by the margin on all sides. For
                // example, bounds at (200, 10) of size 40x40 with margin 8 give a rectangle at
                // (192, 2) of size 56x56. A hidden button gives no rectangle, so every tap falls
                // into the hide-keyboard branch.
                borderPoint = new Rect(border.Bounds.X - margin, border.Bounds.Y - margin, border.Width + margin * 2, border.Height + margin * 2);
            }
            // A tap near the button starts a scan, except in the stock status step where the
            // change button area does nothing; any other tap closes the keyboard and the
            // indication area.
            if (gridTapPoint != null && borderPoint != null && borderPoint.Value.Contains(gridTapPoint.Value.X, gridTapPoint.Value.Y))
            {
                if (pageStatus == PageStatus.StockStatusInput)
                {
                    // do nothing
                }
                else
                {
                    ScanButton_Clicked(sender, e);
                }
            }
            else
            {
                // The work is queued from a background task back onto the main thread because
                // HideSoftInputAsync and visibility changes must run there. The hide call is not
                // awaited.
                Task.Run(async () =>
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        InputEntry.HideSoftInputAsync(CancellationToken.None);
                        if (IsDummy == true)
                        {
                            InputDummyEntry.HideSoftInputAsync(CancellationToken.None);
                        }
                        // 入力ビューの再表示
                        IndicationVisible(false);
                    });
                });
            }
        }
    }

    /// <summary>
    /// 遷移ボタンの有効・無効を切り替える
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Buttons and their caption labels are switched together, since each pair starts the same
        // action.
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        PrevButton.IsEnabled = isEnabled;
        PrevLabel.IsEnabled = isEnabled;
        SkipButton.IsEnabled = isEnabled;
        SkipLabel.IsEnabled = isEnabled;
    }


    /// <summary>
    /// 【Entryテキスト入力】ロケーション入力
    /// </summary>
    /// <param name="inputData">入力text</param>
    private void LocationInputProcess(string inputData, string bartype)
    {
        try
        {

            // The helper resolves the typed or scanned location and then calls back. The check
            // inside the callback throws on a mismatch, so the result is stored and shown only for
            // a matching or accepted blank location.
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                CheckInputLocation(location);

                // The confirmation beep is played here only for keyboard input; it is skipped when
                // vcHelper.scanned is set.
                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }

                // The accepted code is stored in the result detail and shown in the location row.
                vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                LocationDisplayLabel.Text = location.LocationCode.CodeValue;
            });
        }
        catch (Exception e)
        {
            // On any failure the inputs are cleared and the location step is restored, then the
            // exception is rethrown so LocationInputOperation skips NextActivation and shows the
            // error.
            InputEntry.Text = "";
            if (IsDummy == true)
            {
                InputDummyEntry.Text = "";
            }
            LocationInputActivation(false);
            throw e;
        }
    }

    /// <summary>
    /// 【Entryテキスト入力】品目入力
    /// </summary>
    /// <param name="inputData">入力text</param>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {

            // When blank article entry is disabled, an empty input stops here with a message
            // before any lookup is done.
            if (!vmodel.SystemSettings.EnableBlankEnterArticle && string.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            // The beep for keyboard input comes before the lookup, because the rest of the work
            // happens later in the async callback.
            if (vcHelper.scanned == false)
            {
                vmodel.BeepOK();
            }

            // The helper looks up the article in the current input mode and reports success or
            // failure through the callback, so the steps below run after the lookup has finished.
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
            {
                // A failed lookup clears the inputs and returns to the article step; no dialog is
                // shown from this branch.
                if (result == false)
                {
                    InputEntry.Text = "";
                    if (IsDummy == true)
                    {
                        InputDummyEntry.Text = "";
                    }

                    ArticleInputActivation();
                }
                else
                {
                    // When TransitionKeyCodeInputForInspection returns true, the article selection
                    // page has been queued, and the flow continues from that page's Disappearing
                    // handler instead of here.
                    try
                    {
                        // 該当品目が複数の場合は品目選択画面へ遷移する
                        if (TransitionKeyCodeInputForInspection() == false)
                        {
                            // 注意メッセージ表示（共通部分）
                            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                            {
                                // "[CRLF]" markers in the stored message are turned into real line
                                // breaks before the text is shown.
                                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageCommonLabel.IsVisible = true;
                            }
                            // 注意メッセージ表示（出荷用）
                            if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
                            {
                                AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageShipmentLabel.IsVisible = true;
                            }
                            // Moves on to the lot, stock status or quantity step chosen by
                            // NextActivation.
                            AfterArticleInputProcess();
                        }
                    }
                    catch (Exception e)
                    {
                        result = false;
                        // Errors raised while showing messages or moving on are shown without
                        // closing the page, and no recovery action is run after the dialog.
                        ExceptionHandling(e, false);
                    }
                    // Called after both the success path and the handled error.
                    vcHelper.IsEnabledNextEvent();
                }
            });
        }
        catch (Exception e)
        {
            // Errors from the blank check or from starting the lookup clear the inputs and return
            // to the article step after the dialog.
            InputEntry.Text = "";
            if (IsDummy == true)
            {
                InputDummyEntry.Text = "";
            }
            ExceptionHandling(e, false, () =>
            {
                ArticleInputActivation();
            });
        }
    }


    /// <summary>
    /// 検品用の品目キーCode入力遷移処理
    /// </summary>
    /// <returns>true:次ページへ遷移　false:遷移しない</returns>
    public bool TransitionKeyCodeInputForInspection()
    {
        // Returns true only when the selection page has been queued; the caller must then stop,
        // because the rest of the work happens when that page closes.
        var result = false;

        // QRコードかGS1の場合は対象外
        if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType) == false || string.IsNullOrEmpty(vcHelper.resultDetail.Article.Barcode.CodeValue))
        {
            // The selection page opens when the search found more than one article, or found
            // exactly one in ArticleName mode. This branch is entered when the input was not
            // QR/GS1, or when the result detail has no barcode.
            if (vcHelper.ArticleSearchCount > 1 ||
                (vcHelper.articleInputMode == InputMode.ArticleName && vcHelper.ArticleSearchCount == 1))
            {
                // Navigation is posted to the main thread, so this method returns before the
                // selection page is shown.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    InputHelp.ArticleSelectPage articleSelectPage = new();

                    // The Disappearing handler is attached only after the push has completed, and
                    // it runs when the user leaves the selection page.
                    await Navigation.PushAsync(articleSelectPage, false);

                    // ページ戻り時の処理
                    articleSelectPage.Disappearing += (sender, e) =>
                    {
                        // ログアウトページ表示で処理を終了する場合
                        if (AutoLogoutManager.IsAutoLogOut == true)
                        {
                            // If auto logout has started, the result is ignored so no API call
                            // runs during logout.
                            return;
                        }

                        var article = articleSelectPage.SelectedArticle;

                        // キャンセルした場合はページを遷移しない
                        if (article == null)
                        {
                            // With no selection, the page stays in the article step and nothing in
                            // the result detail changes.
                            return;
                        }

                        try
                        {
                            // 品目選択画面から戻ってきた時に、改めて品目取得APIで品目情報を取得する
                            vcHelper.resultDetail.Article = ZSAPIAccess.Article_Select(vmodel.LoginStatus, article.Barcode, vmodel.SystemSettings);
                            // The article is fetched again by the chosen barcode so the checks use
                            // current master data rather than the list entry.
                            CheckInputArticle(vcHelper.resultDetail.Article, () =>
                            {
                                // QRコード入力の場合はロットも考慮
                                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                                {
                                    // For QR or GS1 input the lots already read from the code are
                                    // checked against the detail here, since those steps are
                                    // skipped later.
                                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                        CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                    {
                                        CheckInputLot1(vcHelper.resultDetail.Lot);
                                    }
                                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                        CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                    {
                                        CheckInputLot2(vcHelper.resultDetail.Lot2);
                                    }
                                }

                                // 品目からITF/JAN/Boxに基づく数量を設定する
                                if (vmodel.SystemSettings.DisplayITF == true
                                    && (vcHelper.ArticleBarType == CommonFunc.BARCORD_TYPE_ITF
                                        || vcHelper.ArticleBarType == CommonFunc.BARCORD_TYPE_EAN128
                                        || vcHelper.ArticleBarType == CommonFunc.BARCORD_TYPE_EAN128_LOTNONE))
                                {
                                    // With ITF display enabled and an ITF or EAN128 read, the
                                    // scanned code is matched against ITF codes 1 to 3 to choose
                                    // the package quantity. For example, a read equal to ITFCode2
                                    // sets PackagedQuantity to ITFPackagedQuantity2; with no match
                                    // the value is left unchanged.
                                    if (vcHelper.resultDetail.Article.ITFCode1 == vcHelper.ArticleInputITFJANbowlData)
                                    {
                                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                                    }
                                    else if (vcHelper.resultDetail.Article.ITFCode2 == vcHelper.ArticleInputITFJANbowlData)
                                    {
                                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                                    }
                                    else if (vcHelper.resultDetail.Article.ITFCode3 == vcHelper.ArticleInputITFJANbowlData)
                                    {
                                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                                    }
                                }
                                else if (vmodel.SystemSettings.DisplayJANbowl == true)
                                {
                                    if (vcHelper.ArticleBarType == CommonFunc.BARCORD_TYPE_JAN_EAN13 ||
                                        vcHelper.ArticleBarType == CommonFunc.BARCORD_TYPE_JAN_EAN8 ||
                                        vcHelper.ArticleBarType == CommonFunc.BARCORD_TYPE_UPC_A ||
                                        vcHelper.ArticleBarType == CommonFunc.BARCORD_TYPE_UPC_E)
                                    {
                                        // JAN-bowl codes are matched the same way, but with no
                                        // match the stored JAN-bowl data is cleared, while the ITF
                                        // branch above leaves it as it was.
                                        if (vcHelper.resultDetail.Article.JANbowlCode1 == vcHelper.ArticleInputITFJANbowlData)
                                        {
                                            vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                                        }
                                        else if (vcHelper.resultDetail.Article.JANbowlCode2 == vcHelper.ArticleInputITFJANbowlData)
                                        {
                                            vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                                        }
                                        else if (vcHelper.resultDetail.Article.JANbowlCode3 == vcHelper.ArticleInputITFJANbowlData)
                                        {
                                            vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                                        }
                                        else
                                        {
                                            vcHelper.ArticleInputITFJANbowlData = "";
                                        }
                                    }
                                }
                                // The chosen barcode becomes the scan data, and EL_Article_Select
                                // goes through PageStatusUpdate; since the page is still in the
                                // article step, this reaches AfterArticleInputProcess.
                                vcHelper.scanData = article.Barcode.CodeValue;
                                PageStatusUpdate("EL_Article_Select");
                            });
                        }
                        catch (Exception ex)
                        {
                            // The error is sent back to the main thread, where the inputs are
                            // cleared and the article step is reactivated after the dialog.
                            Task.Run(() =>
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    InputEntry.Text = "";
                                    if (IsDummy == true)
                                    {
                                        InputDummyEntry.Text = "";
                                    }
                                    ExceptionHandling(ex, false, () =>
                                    {
                                        ArticleInputActivation();
                                    });
                                });
                            });
                        }
                        return;
                    };
                });
                // Set as soon as navigation is queued, whatever the user later picks.
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// 【内部メソッド】品目入力後遷移処理
    /// </summary>
    private void AfterArticleInputProcess()
    {
        // 次に進む
        NextActivation(PageStatus.ArticleInput, false);
    }

    /// <summary>
    /// QRまたはGS1データチェック処理
    /// </summary>
    public void SetQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, InputMode inputMode, bool checkLot, Action<bool> afterSetData)
    {
        // Exceptions are rethrown unchanged to the caller, so the QR/GS1 read fails as a whole
        // when the lookup or the article check fails.
        try
        {
            // QR・GS1コードから読み取った品目コードから品目情報を取得する
            var result = CommonFunc.GetArticle(vmodel.LoginStatus, qrGs1Data.barcode, inputMode, vmodel.SystemSettings);
            // The full result list is kept on the helper so later selection steps can use it.
            vcHelper.ArticleSearchList = result;
            // No match clears the result article and raises the article mismatch code, which
            // ExceptionHandling shows as a misshipment.
            if (result.Count == 0)
            {
                vcHelper.resultDetail.Article = new();
                var errCode = ErrInfo.ErrCode.UNMATCH_ARTICLE;
                throw new Exception(errCode.ToString());
            }

            // 品目情報が1件の場合品目入力不要なのでそのままロット・バーコード入力へ遷移可能
            if (result.Count == 1)
            {
                // A single match is checked against the detail at once; the post step is empty
                // because the lot handling below follows directly.
                CheckInputArticle(result[0], () =>
                {
                });

                // QRから取得したロット情報チェック(次のLOT2入力へ遷移する前に存在チェックを行う)
                var chkLot1 = qrGs1Data.lot1 ?? "";
                // Lots missing from the code are treated as empty strings. Required flags fall
                // back to NotRequired when the result detail has no article.
                var chkLot2 = qrGs1Data.lot2 ?? "";
                var chkLot1Required = vcHelper.resultDetail.Article?.Lot1Required ?? RequiredFlag.NotRequired;
                var chkLot2Required = vcHelper.resultDetail.Article?.Lot2Required ?? RequiredFlag.NotRequired;
                // GS1コードから読み取った場合、ロットの項目に未入力のデータなどが存在するためここの分岐を通る場合は単品種ロットのためLot必須フラグもNGにする
                if (inputMode == InputMode.GS1 && qrGs1Data.lot1 == "" && qrGs1Data.lot2 == "")
                {
                    // A GS1 read with both lots empty marks neither lot as required, so the empty
                    // values are not rejected.
                    chkLot2Required = chkLot1Required = RequiredFlag.NotRequired;
                }

                if(checkLot == true)
                {
                    // With lot checking, Lot1 is validated through the helper, and afterSetData
                    // runs only from its callback, that is, after the lot has been accepted.
                    vcHelper.LotInputSub(LotID.Lot1, chkLot1, "", chkLot1Required,
                    (lot) =>
                    {
                        afterSetData.Invoke(true);
                    });
                }
                else
                {
                    // Without lot checking, a GS1 read keeps its barcode as ITF/JAN-bowl data for
                    // the package-quantity lookup, while a QR read clears it.
                    if (inputMode == InputMode.GS1)
                    {
                        vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                    }
                    else
                    {
                        vcHelper.ArticleInputITFJANbowlData = "";
                    }

                    afterSetData.Invoke(true);
                }
            }
            else
            {
                // With several matches, the result article is reset before the rest of the
                // handling.
                vcHelper.resultDetail.Article = new();

                // 品目なしのためそのまま数量入力へ遷移する
                // 品目ありの場合は品目選択画面に留まり、品目選択後数量入力画面に移る
                if (checkLot == true)
                {
                    // 棚卸( キー類 > 品目 > ロット > 数量 )順
                    //      + 残数量( キー類 > QR > 品目 > ロット > 数量 )順
                    // に対応したため品目、ロット入力それぞれスキップ不可なのでロット入力から実施する
                    var chkLot1 = qrGs1Data.lot1 ?? "";
                    // Same defaults as the single-match branch: missing lots become empty and
                    // missing articles mean not required.
                    var chkLot2 = qrGs1Data.lot2 ?? "";
                    var chkLot1Required = vcHelper.resultDetail.Article?.Lot1Required ?? RequiredFlag.NotRequired;
                    var chkLot2Required = vcHelper.resultDetail.Article?.Lot2Required ?? RequiredFlag.NotRequired;
                    // GS1コードから読み取った場合、ロットの項目に未入力のデータなどが存在するためここの分岐を通る場合は単品種ロットのためLot必須フラグもNGにする
                    if (inputMode == InputMode.GS1 && qrGs1Data.lot1 == "" && qrGs1Data.lot2 == "")
                    {
                        chkLot2Required = chkLot1Required = RequiredFlag.NotRequired;
                    }

                    vcHelper.LotInputSub(LotID.Lot1, chkLot1, "", chkLot1Required,
                    (lot) =>
                    {
                        if (vcHelper.scanned == false)
                        {
                            vmodel.BeepOK();
                        }

                        // ロットIDがGS1の場合は2番目もセットする
                        if (inputMode == InputMode.GS1)
                        {
                            vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                        }
                        else
                        {
                            vcHelper.ArticleInputITFJANbowlData = "";
                        }

                        // A quantity already taken from the code is moved to the lot-input
                        // quantity string and reset to zero; DispQuantity prefers that string when
                        // the quantity step fills its entry.
                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }
                        afterSetData.Invoke(true);
                    });
                }
                else
                {
                    // 棚卸( キー類 > ロット > 数量 )順
                    //      + 残数量( キー類 > QR、QR > ロット > 数量 )順
                    // のためロットチェックせず数量入力から実施
                    var quantity = 0m;
                    // A value that does not parse leaves quantity at 0, and the helper's decimal
                    // check runs on it before it is stored.
                    decimal.TryParse(qrGs1Data.quantity, out quantity);
                    vcHelper.DecimalCheck(quantity);
                    vcHelper.resultDetail.Quantity = (Decimal)quantity;
                    if (vcHelper.resultDetail.Quantity != 0)
                    {
                        // A nonzero amount becomes the package-quantity text, which DispQuantity
                        // shows when no lot-input text is set.
                        vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                    }

                    if (inputMode == InputMode.GS1)
                    {
                        vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                    }
                    else
                    {
                        vcHelper.ArticleInputITFJANbowlData = "";
                    }

                    afterSetData.Invoke(true);
                }
            }
        }
        catch (Exception)
        {
            // Rethrown unchanged so the caller's error handling decides what to show.
            throw;
        }
    }

    /// <summary>
    /// 品目キーCode入力検査処理
    /// </summary>
    public void ArticleKeyCodeInputProcessSub(string inputData, InputMode inputMode)
    {
        // The length limit depends on the input mode: 32 by default (key code, ITF and others), 50
        // for article code and both JAN-bowl modes, and the article name limit for name search.
        // For example, a 40-character input fails as a key code but passes as an article code.
        var maxLength = 32;
        if (inputMode == InputMode.ArticleCode)
        {
            maxLength = 50;
        }
        else if (inputMode == InputMode.ArticleName)
        {
            maxLength = Article.MAX_LENGTH_NAME1;
        }
        else if (inputMode == InputMode.JANbowl_KeyCode ||
            inputMode == InputMode.JANbowl_ArticleCode)
        {
            maxLength = 50;
        }

        // Too-long input is rejected before any lookup, with the barcode length error code.
        if (inputData.Length > maxLength)
        {
            throw new Exception(ErrInfo.ErrCode.BARCODE_LENGTH_OVER.ToString());
        }

        // 判定
        var result = CommonFunc.GetArticle(vmodel.LoginStatus, inputData, inputMode, vmodel.SystemSettings);
        // Results are stored on the helper before the empty check, so even a failed search
        // replaces the previous list.
        vcHelper.ArticleSearchList = result;
        if (result.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString());
        }

        // For ITF and JAN-bowl modes the raw input is kept so the package quantity can be matched
        // to it; other modes clear it.
        if (inputMode == InputMode.ITF||
            inputMode == InputMode.JANbowl_KeyCode ||
            inputMode == InputMode.JANbowl_ArticleCode)
        {
            vcHelper.ArticleInputITFJANbowlData = inputData;
        }
        else
        {
            vcHelper.ArticleInputITFJANbowlData = "";
        }

        // 品目バーコード（ITF、JAN）取得していた品目情報を検査品目情報にセットする
        if (result.Count == 1)
        {
            // With exactly one match, the result article is replaced by a clone of the detail's
            // article, and the package quantity is then chosen by which of its codes 1 to 3 equals
            // the input; an unmatched JAN-bowl input clears the stored data.
            CheckInputArticle(result[0], () =>
            {
                // 欠品品目にセットさせないよう一度検査品目データを戻してセットする
                vcHelper.resultDetail.Article = this.targetReservationDetail.Article.Clone() as Article;
                if (inputMode == InputMode.ITF)
                {
                    if (vcHelper.resultDetail.Article.ITFCode1 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode2 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode3 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                    }
                }
                else if (inputMode == InputMode.JANbowl_KeyCode ||
                         inputMode == InputMode.JANbowl_ArticleCode)
                { 
                    if (vcHelper.resultDetail.Article.JANbowlCode1 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                    }
                    else if (vcHelper.resultDetail.Article.JANbowlCode2 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                    }
                    else if (vcHelper.resultDetail.Article.JANbowlCode3 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                    }
                    else
                    {
                        vcHelper.ArticleInputITFJANbowlData = "";
                    }
                }
            });
        }
    }

    /// <summary>
    /// Lot1入力処理
    /// </summary>
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            // The keyboard is closed before validation; the hide call is not awaited.
            InputEntry.HideSoftInputAsync(CancellationToken.None);
            // The helper parses the input and calls back with Lot1, Lot2 and whether the read was
            // GS1; the second callback is empty.
            vcHelper.Lot1Input(inputData, barType, (lot1, lot2, isGS1Input) =>
            {
                try
                {
                    // A GS1 read carries both lots, so Lot2 is checked here too, and a mismatch in
                    // either one rejects the input.
                    CheckInputLot1(lot1);
                    if (isGS1Input == true)
                    {
                        CheckInputLot2(lot2);
                    }

                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }

                    // A lot already in the result detail, for example from an earlier QR read, is
                    // kept; the parsed value fills it only when it is empty.
                    if (vcHelper.resultDetail.Lot == "")
                    {
                        vcHelper.resultDetail.Lot = lot1;
                    }

                    if (isGS1Input == true)
                    {
                        if (vcHelper.resultDetail.Lot2 == "")
                        {
                            vcHelper.resultDetail.Lot2 = lot2;
                        }
                        // A quantity parsed with the GS1 lot is moved into the lot-input quantity
                        // string and reset, so the quantity step shows it as a prefilled value.
                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }
                    }

                    // The GS1 flag is passed on so NextActivation can skip the Lot2 step when Lot2
                    // has already been read and checked.
                    afterInput.Invoke(isGS1Input);
                }
                catch (Exception e)
                {
                    // Mismatch and validation errors clear the inputs and return to the Lot1 step
                    // once the dialog is closed.
                    InputEntry.Text = "";
                    if (IsDummy == true)
                    {
                        InputDummyEntry.Text = "";
                    }
                    ExceptionHandling(e, false, () =>
                    {
                        Lot1InputActivation();
                    });
                }
            }, () =>
            {
            });
        }
        catch (Exception e)
        {
            // This catch handles errors thrown by the helper's own parsing before any callback
            // ran, with the same recovery.
            InputEntry.Text = "";
            if (IsDummy == true)
            {
                InputDummyEntry.Text = "";
            }
            ExceptionHandling(e, false, () =>
            {
                Lot1InputActivation();
            });
        }
    }
    #endregion

        /// <summary>
        /// Lot2入力完了時の処理
        /// </summary>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            // A failure at any point returns the page to the Lot2 step after the error dialog,
            // with the inputs cleared.
            try
            {
                // ソフトキーボードを閉じる
                InputEntry.HideSoftInputAsync(CancellationToken.None);

                // The helper parses the Lot2 input and passes the resolved value to the callback,
                // where it is checked against the detail.
                vcHelper.Lot2Input(inputData, bartype, (lot) =>
                {
                    try
                    {
                        // <<入力チェック>>
                        CheckInputLot2(lot);

                        // 出庫予定に該当しない数量入力の為
                        if (!vcHelper.scanned) vmodel.BeepOK();


                        // 入力エラー後のリトライ時にLot2がクリアされている場合は再設定する
                        // 一度GS1を入力し、続けてエラー入力・リトライとなるとLotが登録されていない状態となる為
                        if (vcHelper.resultDetail.Lot2 == "")
                            vcHelper.resultDetail.Lot2 = lot;

                        // Called only after the check passed, so the next step is never reached
                        // with a mismatched Lot2.
                        afterInput();
                    }
                    catch (Exception ex)
                    {
                        // 入力エラー
                        InputEntry.Text = "";
                        // In dummy mode the dummy entry is cleared as well, so both inputs start
                        // empty on the retry.
                        if (IsDummy) InputDummyEntry.Text = "";
                        ExceptionHandling(ex, false, () => { Lot2InputActivation(); });
                    }
                });
            }
            catch (Exception ex)
            {
                // 入力エラー
                InputEntry.Text = "";
                // This covers errors raised by the helper's parsing itself, before the callback
                // ran.
                if (IsDummy) InputDummyEntry.Text = "";
                ExceptionHandling(ex, false, () => { Lot2InputActivation(); });
                return;
            }
        }

        /// <summary>
        /// 数量入力完了時の処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <param name="barType">読取りバーコード種別</param>
        private void QuantityInputProcess(string inputData, string barType)
        {
            // Errors from the check or from registration both lead back to the quantity step after
            // the dialog.
            try
            {
                // <<入力チェック>>
                if (!vmodel.SystemSettings.EnableBlankEnterQuantity && string.IsNullOrEmpty(inputData))
                {
                    // A blank quantity with blank entry disabled only gets an error beep; the step
                    // stays as it is and no dialog is shown.
                    vmodel.BeepNG();
                    return;
                }
                // Throws the bigger or smaller quantity code on a mismatch, so registration below
                // runs only for an exact match or an accepted blank.
                CheckInputQuantity(inputData, barType);

                // Registers the pick, then either shows completion or moves on to the next detail.
                RegistProcess();
            }
            catch (Exception ex)
            {
                // 入力エラー
                InputEntry.Text = "";
                if (IsDummy) InputDummyEntry.Text = "";
                // The quantity step is rebuilt, which refills the entry from the stored quantity
                // strings through DispQuantity.
                ExceptionHandling(ex, false, () => { QuantityInputActivation(false); });
                return;
            }
        }

        /// <summary>
        /// 数量入力アシストの遷移
        /// </summary>
        private void QuantityInputAssist()
        {
            // Footer buttons are disabled while the quantity helper page opens, and are re-enabled
            // about a second after the push.
            try
            {
                // 遷移ボタン許可処理
                TransitionButtonEnabled(false);

                // The page is created and pushed on the main thread, reached through a background
                // task.
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        InputHelp.QuantityInputPage quantityInputPage = new InputHelp.QuantityInputPage();
                        // The helper page is given the package quantity and unit of the article
                        // found in the article step.
                        quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                        quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                        await Navigation.PushAsync(quantityInputPage, false);

                        // When the helper page closes with a total above zero, the total is
                        // written into the active entry. Without a hardware keyboard the quantity
                        // step is reactivated first, because reactivation clears the entry, so the
                        // text has to be set after it.
                        quantityInputPage.Disappearing += (sender, e) =>
                        {
                            if (AutoLogoutManager.IsAutoLogOut) return;

                            if (quantityInputPage.TotalQuantity > 0)
                            {
                                // ハードウェアキーボードが接続されていない場合
                                if (!vmodel.DeviceHasHardwareKeyboard)
                                {
                                    // ブラインドタッチ用に入力完了時にフォーカスを遷移させた為、ここでフォーカスを元の位置に戻す
                                    QuantityInputActivation(false);
                                    if (IsDummy)
                                        InputDummyEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                    else
                                        InputEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                }
                                else
                                {
                                    if (IsDummy)
                                        InputDummyEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                    else
                                        InputEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                    // With a hardware keyboard, focus was not moved away, so only
                                    // the step and controls are refreshed and the entry text is
                                    // kept.
                                    pageStatus = PageStatus.QuantityInput;
                                    EnableControls(pageStatus);
                                }
                            }
                            // The helper page's values are reset after reading them so nothing is
                            // left over on that instance.
                            quantityInputPage.PackagedQuantity = "";
                            quantityInputPage.TotalQuantity = 0;
                        };

                        // Runs after the helper page has gone, to restore focus and selection on
                        // the quantity entry.
                        quantityInputPage.AfterDisappearing = () =>
                        {
                            if (AutoLogoutManager.IsAutoLogOut) return;

                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                await Task.Delay(500);  // Disappearingと処理が競合してエラーが発生することがある為、遅延処理

                                if (IsDummy)
                                {
                                    ps.LayoutSubviewsAction(InputEntry, InputDummyEntry);
                                }
                                else
                                {
                                    InputEntry.SelectionLength = 0;
                                    InputEntry.CursorPosition = 0;
                                    // The whole text is selected so the next key press replaces
                                    // the total instead of adding to it.
                                    InputEntry.SelectionLength = InputEntry.Text.Length;
                                    // カーソル移動を行う
                                    vcHelper.QuantitySetFocus(InputEntry);
                                }

                                // ブラインドタッチ用に入力完了時にフォーカスを遷移させているため、ここで表示制御処理の状態を戻す
                                if (!vmodel.DeviceHasHardwareKeyboard)
                                    IndicationVisible(true);

                            });
                        };

                        // Buttons are re-enabled one second after the push completes, not when the
                        // helper page is closed.
                        await Task.Delay(1000).ContinueWith((_) =>
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                // 遷移ボタン許可処理
                                TransitionButtonEnabled(true);
                            });
                        });
                    });
                });
            }
            catch (Exception)
            {
                // 遷移ボタン許可処理
                TransitionButtonEnabled(true);
                // Rethrown after re-enabling the buttons so a failure does not leave them
                // disabled.
                throw;
            }
        }

        #region コントロールイベント処理

        /// <summary>
        /// 表示制御処理
        /// </summary>
        private void InputEntry_Touch(object sender, TappedEventArgs e)
        {
            // Shows the indication area that background taps and step changes hide.
            IndicationVisible(true);
        }

        private void InputEntry2_Touch(object sender, TappedEventArgs e)
        {
        }

        /// <summary>
        /// OS戻るボタンのイベント
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // trueを返すようにして無効化する
            return true;
        }

        /// <summary>
        /// 戻るボタン
        /// </summary>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Back always goes through the dispatcher, so each step decides where Back leads.
            PageStatusUpdate("EL_Back");
        }

        /// <summary>
        /// 記入切替ボタン
        /// </summary>
        private void InputSwitchButton_Clicked(object sender, EventArgs e)
        {
            // Only the article step has an input mode to switch; in other steps the click does
            // nothing.
            if (pageStatus != PageStatus.ArticleInput)
            {
                return;
            }
            PageStatusUpdate("EL_InputChange");
        }

        /// <summary>
        /// 切替ボタン
        /// </summary>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // The same footer slot means input mode change in the article step and quantity assist
            // in the quantity step, matching what EnableControls shows there.
            if (pageStatus == PageStatus.ArticleInput)
            {
                PageStatusUpdate("EL_InputChange");
            }
            else if (pageStatus == PageStatus.QuantityInput)
            {
                PageStatusUpdate("EL_Assist");
            }
        }

        /// <summary>
        /// Prevボタン
        /// </summary>
        private void PrevButton_Clicked(object sender, EventArgs e)
        {
            // This slot is the date input helper and is used only in the lot steps; EL_Assist
            // opens the date selection there.
            if (pageStatus != PageStatus.Lot1Input && pageStatus != PageStatus.Lot2Input)
            {
                return;
            }

            PageStatusUpdate("EL_Assist");
        }

        /// <summary>
        /// SKIPボタン
        /// </summary>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // Skip submits an empty value through each step's normal checks, so the blank-entry
            // settings decide whether it is accepted.
            PageStatusUpdate("EL_Skip");
        }

        /// <summary>
        /// バーコードスキャナ起動ボタン
        /// </summary>
        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            // GetCurrentEntry returns InputEntry, so the keyboard is hidden before the scanner
            // page opens.
            if (GetCurrentEntry() is Entry)
            {
                InputEntry.HideSoftInputAsync(CancellationToken.None);
            }

            // Opens the scanner; the scan result comes back later as an EL_InputScan event.
            vcHelper.ShowScannerPage(false);
        }

        /// <summary>
        /// 一覧アイコンタップ
        /// </summary>
        private void InputListIcon_Clicked(object sender, EventArgs e)
        {
            // Opens the list of uninspected details so the user can switch to another detail.
            TransitionInspectionUndoneList();
        }
        #endregion

        #region 画面出力制御
        /// <summary>
        /// 画面のステータス制御
        /// </summary>
        public void PageStatusUpdate(string element = "")
        {
            // isPageStatusUpdate is true while a handler runs, so text set by the handlers does
            // not start nested EL_TextChange events. Steps without a case (DetailSelect,
            // DetailArticle) ignore every element.
            try
            {
                vcHelper.isPageStatusUpdate = true;

                switch (pageStatus)
                {
                    case PageStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;

                    case PageStatus.Lot1Input:
                        Lot1InputOperation(element);
                        break;

                    case PageStatus.Lot2Input:
                        Lot2InputOperation(element);
                        break;

                    case PageStatus.StockStatusInput:
                        StockStatusInputOperation(element);
                        break;

                    case PageStatus.LocationInput:
                        LocationInputOperation(element);
                        break;

                    case PageStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown without closing the page; the finally block still resets the
                // guard flag and refreshes the auto-logout timer.
                ExceptionHandling(ex, false);
            }
            finally
            {
                AutoLogoutManager.UpdateAutoLogoutTimer();
                vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>
        /// 1.ロケーションの画面操作
        /// </summary>
        private void LocationInputOperation(string element)
        {
            try
            {
                // <<共通入力チェック>>
                if (element == "EL_InputCompleted"
                || element == "EL_Skip"
                || element == "EL_Back")
                {
                    // Completion, skip and back first pass the helper's next-event check; when it
                    // returns false the event is dropped.
                    if (!vcHelper.IsEnabledNextEvent(false)) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        // In dummy mode the dummy text is copied into the main entry, so later
                        // steps can read InputEntry either way.
                        if (IsDummy) InputEntry.Text = InputDummyEntry.Text;

                        if (vmodel.ScanButtonOff)
                            break;

                        // 未入力時のみスキャンボタンを表示
                        InputScanButton.IsVisible = InputEntry.Text == "";
                        if (IsDummy)
                            InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                        break;

                    case "EL_InputScan":
                        // NextActivation runs only if LocationInputProcess returns normally; a
                        // mismatch throws before it and is shown by the catch below.
                        LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        NextActivation(PageStatus.LocationInput);
                        break;

                    case "EL_InputCompleted":     // 完了(リターンキー)
                        if (IsDummy)
                        {
                            LocationInputProcess(InputDummyEntry.Text, "");
                        }
                        else
                        {
                            LocationInputProcess(InputEntry.Text, "");
                        }
                        NextActivation(PageStatus.LocationInput);
                        break;
                    // Skip submits an empty location. CheckInputLocation accepts it only when
                    // blank location entry is enabled or the detail's location is itself empty.
                    case "EL_Skip":     // SKIP
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                        LocationInputProcess(InputEntry.Text, "");
                        NextActivation(PageStatus.LocationInput);
                        break;
                    case "EL_Back":     // 戻る
                        // Leaving the location step stops the pick reservation and closes the
                        // page.
                        BackActivation(PageStatus.LocationInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
                return;
            }
        }

        /// <summary>
        /// 2.入力部の画面操作
        /// </summary>
        private void ArticleInputOperation(string element)
        {
            try
            {
                // <<共通入力チェック>>
                if (element == "EL_InputCompleted"
                || element == "EL_Skip"
                || element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent(false)) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (IsDummy) InputEntry.Text = InputDummyEntry.Text;

                        if (vmodel.ScanButtonOff)
                            break;

                        // 未入力時のみスキャンボタンを表示
                        InputScanButton.IsVisible = InputEntry.Text == "";
                        if (IsDummy)
                            InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                        break;

                    case "EL_InputScan":
                        // No NextActivation here: ArticleInputProcess moves on by itself after its
                        // async lookup, or hands the step to the selection page.
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    case "EL_InputCompleted":     // 完了(リターンキー)
                        if (IsDummy)
                        {
                            ArticleInputProcess(InputDummyEntry.Text, "");
                        }
                        else
                        {
                            ArticleInputProcess(InputEntry.Text, "");
                        }
                        break;

                    case "EL_InputChange":     // 記入切替
                        // Moves to the next input mode allowed by the article-code display
                        // setting, then rebuilds the article step so placeholder and keyboard
                        // match the new mode.
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, true);
                        ArticleInputActivation();
                        break;

                    case "EL_Skip":     // SKIP
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                        ArticleInputProcess(InputEntry.Text, "");
                        break;

                    // Sent by the selection page's close handler after the chosen article passed
                    // its checks.
                    case "EL_Article_Select":
                        AfterArticleInputProcess();
                        break;

                    case "EL_Back":     // 戻る
                        // Back goes to the location step when there is one, or else ends the
                        // inspection and closes the page.
                        BackActivation(PageStatus.ArticleInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// 3.Lot1の画面操作
        /// </summary>
        private void Lot1InputOperation(string element)
        {
            try
            {
                // <<共通入力チェック>>
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    // Back is not gated here, unlike the location and article steps; only
                    // completion and skip go through the next-event check.
                    if (!vcHelper.IsEnabledNextEvent(false)) return;
                }

                // 共通処理
                Action<string> commonProcess = (el) =>
                {
                    // 外観判定に使用する値
                    string inputValue = "";
                    string barType = "";

                    // 外観判定(完了はDateSelectから渡される値で外観判定を行うので、判定では何もする必要なし)
                    if (el == "EL_InputCompleted" || el == "EL_Assist")
                    {
                        // Completion and assist read the typed or date-selected text from the
                        // active entry; a scan uses the scanner data and bar type; skip clears the
                        // entries and submits an empty value.
                        inputValue = IsDummy ? InputDummyEntry.Text : InputEntry.Text;
                    }
                    else if (el == "EL_InputScan")
                    {
                        inputValue = vcHelper.scanData;
                        barType = vcHelper.barcodeType;
                    }
                    else if (el == "EL_Skip")
                    {
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                    }

                    // <<入力チェック>>
                    Lot1InputProcess(inputValue, barType, (isGS1Input) =>
                    {
                        // The GS1 flag decides in NextActivation whether the Lot2 step can be
                        // skipped.
                        NextActivation(PageStatus.Lot1Input, isGS1Input);
                    });
                };

                switch (element)
                {
                    case "EL_TextChange":
                        if (IsDummy) InputEntry.Text = InputDummyEntry.Text;
                        if (vmodel.ScanButtonOff)
                            break;

                        // 未入力時のみスキャンボタンを表示
                        InputScanButton.IsVisible = InputEntry.Text == "";
                        if (IsDummy)
                            InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                        break;

                    case "EL_InputScan":
                    case "EL_InputCompleted":
                    case "EL_Skip":
                        commonProcess(element);
                        break;

                    case "EL_Assist":     // アシスト
                        // The date picker writes into the active entry; the callback then
                        // validates through the same common path, with its own try because it runs
                        // after this method has returned.
                        InputEntry.HideSoftInputAsync(CancellationToken.None);
                        vmodel.BeepOK();
                        vcHelper.LotDateSelect(IsDummy ? InputDummyEntry : InputEntry, vmodel.SystemSettings.DateFormatingLot1, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex, false);
                            }
                        });
                        break;

                    case "EL_Back":     // 戻る
                        BackActivation(PageStatus.Lot1Input);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// 4.Lot2の画面操作
        /// </summary>
        private void Lot2InputOperation(string element)
        {
            try
            {
                // <<共通入力チェック>>
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent(false))
                        return;
                }

                // 共通処理
                Action<string> commonProcess = (el) =>
                {
                    // 外観判定に使用する値
                    string inputValue = "";
                    string barType = "";

                    // 外観判定(完了はDateSelectから渡される値で外観判定を行うので、判定では何もする必要なし)
                    if (el == "EL_InputCompleted" || el == "EL_Assist")
                    {
                        // Same input sources as the Lot1 step: entry text for completion and
                        // assist, scanner data for scans, and an empty value for skip.
                        inputValue = IsDummy ? InputDummyEntry.Text : InputEntry.Text;
                    }
                    else if (el == "EL_InputScan")
                    {
                        inputValue = vcHelper.scanData;
                        barType = vcHelper.barcodeType;
                    }
                    else if (el == "EL_Skip")
                    {
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                    }

                    // <<入力チェック>>
                    Lot2InputProcess(inputValue, barType, () =>
                    {
                        // After a valid Lot2 the flow goes to stock status or quantity.
                        NextActivation(PageStatus.Lot2Input);
                    });
                };

                switch (element)
                {
                    case "EL_TextChange":
                        if (IsDummy) InputEntry.Text = InputDummyEntry.Text;
                        if (vmodel.ScanButtonOff)
                            break;

                        // 未入力時のみスキャンボタンを表示
                        InputScanButton.IsVisible = InputEntry.Text == "";
                        if (IsDummy)
                            InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                        break;

                    case "EL_InputScan":
                    case "EL_InputCompleted":
                    case "EL_Skip":
                        commonProcess(element);
                        break;

                    case "EL_Assist":     // アシスト
                        InputEntry.HideSoftInputAsync(CancellationToken.None);
                        vmodel.BeepOK();
                        // Uses the Lot2 date format setting; the selected value is validated
                        // through the same common path as typed input.
                        vcHelper.LotDateSelect(IsDummy ? InputDummyEntry : InputEntry, vmodel.SystemSettings.DateFormatingLot2, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex, false);
                            }
                        });
                        break;

                    case "EL_Back":     // 戻る
                        // Back goes to Lot1 when that lot is used and expected, otherwise to the
                        // article step.
                        BackActivation(PageStatus.Lot2Input);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// 5.ステータスの画面操作
        /// </summary>
        private void StockStatusInputOperation(string element)
        {
            try
            {
                // <<共通入力チェック>>
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    // Completion and skip are gated by the helper's next-event check before the
                    // stock status is taken.
                    if (!vcHelper.IsEnabledNextEvent(false)) return;
                }

                switch (element)
                {
                    case "EL_InputCompleted": // 完了
                    case "EL_Skip": // Skip
                        // The stock status always comes from the reservation detail; both complete
                        // and skip take a copy of that value, never user input, so Back can clear it.
                        vcHelper.resultDetail.StockStatus = (targetReservationDetail.Clone() as DataModel.Slip.ReservationSlipDetail).StockStatus;

                        // ビープ音再生
                        vmodel.BeepOK();

                        // The step never asks for user input, so it always moves straight on to
                        // the quantity step.
                        NextActivation(PageStatus.StockStatusInput);
                        break;

                    case "EL_Back":     // 戻る
                        // 選択した情報をクリア
                        vcHelper.resultDetail.StockStatus.Code.CodeValue = "";

                        // The cleared code is set again from the detail if the step is completed
                        // again later.
                        BackActivation(PageStatus.StockStatusInput);
                        break;

                    case "EL_TextChange":
                        // Keeps the stock status entry showing the expected status name whenever a
                        // text change event comes in.
                        InputEntry2.Text = StockStatusDisplayLabel.Text;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// 入力部
        /// PageStatus.QuantityInput
        /// </summary>
        private void QuantityInputOperation(string element)
        {
            try
            {
                // <<共通入力チェック>>
                if (element == "EL_InputCompleted"
                || element == "EL_Skip"
                || element == "EL_Assist"
                )
                {
                    // Assist is gated here too, so the quantity helper page cannot open while the
                    // next-event check refuses input.
                    if (!vcHelper.IsEnabledNextEvent(false)) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (IsDummy) InputEntry.Text = InputDummyEntry.Text;

                        // The quantity step has its own scan-button setting, separate from the one
                        // used by the other steps.
                        if (vmodel.ScanButtonOffQuantity)
                            break;

                        // 未入力時のみスキャンボタンを表示
                        InputScanButton.IsVisible = InputEntry.Text == "";
                        if (IsDummy)
                            InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                        break;

                    case "EL_InputScan":
                        // Scanned data goes through the same check as typed input, including the
                        // exact-match rule.
                        QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    case "EL_InputCompleted":     // 完了(リターンキー)
                        if (IsDummy)
                        {
                            QuantityInputProcess(InputDummyEntry.Text, "");
                        }
                        else
                        {
                            QuantityInputProcess(InputEntry.Text, "");
                        }
                        break;

                    case "EL_Skip":     // SKIP
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                        // An empty value is either refused with an error beep or, with blank entry
                        // allowed, registered without a quantity check.
                        QuantityInputProcess(InputEntry.Text, "");
                        break;

                    case "EL_Assist":   // アシスト
                        QuantityInputAssist();
                        break;

                    case "EL_Back":     // 戻る
                        // The entered quantity is reset so returning to this step later starts
                        // from zero.
                        InputEntry.HideSoftInputAsync(CancellationToken.None);
                        // 入力中の情報をクリア
                        vcHelper.resultDetail.Quantity = 0;
                        BackActivation(PageStatus.QuantityInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }
        #endregion

        #region 各入力完了時の各画面遷移
        // 各画面を遷移させる
        private void NextActivation(PageStatus status, bool isGS1Input = false)
        {
            // Forward transitions. For example, a normal shipment with non-selectable stock
            // status, location management and both lots goes Location, Article, Lot1, Lot2,
            // Quantity, and after registration the next detail starts again at Location.
            switch (status)
            {
                // 明細選択
                case PageStatus.DetailSelect:

                    // Attention messages from a previous article are hidden. The location step is
                    // used only when the warehouse manages locations and the detail has a
                    // location; otherwise the flow starts at the article.
                    AttentionMessageCommonLabel.IsVisible = false;
                    AttentionMessageShipmentLabel.IsVisible = false;

                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        if (targetReservationDetail.Location.Code.CodeValue != "")
                        {
                            LocationInputActivation(false);
                            break;
                        }

                    ArticleInputActivation();
                    break;

                // ロケーション
                case PageStatus.LocationInput:
                    ArticleInputActivation();
                    break;

                // アーティクル
                case PageStatus.ArticleInput:
                    // QR、GS1の場合は、Lot,在庫ステータスをクリアして数量入力に遷移
                    if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        // QR and GS1 reads already gave the lots, which were checked earlier, so
                        // unused lots are cleared and both lot steps are skipped.
                        CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                        if (reservationSlip.SlipType == ShipmentReservationSlipType.NormalShipment && !vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                            QuantityInputActivation(false);
                        else
                            StockStatusInputActivation();
                    }
                    else // バーコードの場合
                    {
                        // A lot step is shown only when three conditions hold: the warehouse uses
                        // that lot, the article uses it, and the detail has a value to compare
                        // against.
                        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            if (CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                if (targetReservationDetail.Lot != "")
                                {
                                    Lot1InputActivation();
                                    break;
                                }

                        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            if (CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                if (targetReservationDetail.Lot2 != "")
                                {
                                    Lot2InputActivation();
                                    break;
                                }

                        // Stock status is skipped for a normal shipment when its status is not
                        // selectable, which is the same rule that hides the stock status row.
                        if (reservationSlip.SlipType == ShipmentReservationSlipType.NormalShipment && !vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                            QuantityInputActivation(false);
                        else
                            StockStatusInputActivation();
                    }

                    break;

                // Lot1
                case PageStatus.Lot1Input:
                    // After a GS1 Lot1 read, Lot2 was already checked, so the Lot2 step is
                    // skipped.
                    if (!isGS1Input && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        if (CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                            if (targetReservationDetail.Lot2 != "")
                            {
                                Lot2InputActivation();
                                break;
                            }

                    if (reservationSlip.SlipType == ShipmentReservationSlipType.NormalShipment && !vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        QuantityInputActivation(false);
                    else
                        StockStatusInputActivation();
                    break;

                // Lot2
                case PageStatus.Lot2Input:

                    if (reservationSlip.SlipType == ShipmentReservationSlipType.NormalShipment && !vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        QuantityInputActivation(false);
                    else
                        StockStatusInputActivation();
                    break;

                // 在庫ステータス
                case PageStatus.StockStatusInput:
                    // Stock status always leads to the quantity step.
                    QuantityInputActivation(false);
                    break;

                // 数量
                case PageStatus.QuantityInput:

                    // Reached after a registration that left details open; like DetailSelect, it
                    // hides attention messages and starts the next detail at the location or
                    // article step.
                    AttentionMessageCommonLabel.IsVisible = false;
                    AttentionMessageShipmentLabel.IsVisible = false;

                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        if (targetReservationDetail.Location.Code.CodeValue != "")
                        {
                            LocationInputActivation(false);
                            break;
                        }

                    ArticleInputActivation();

                    break;
            }
        }
        #endregion


    /// <summary>
    /// The steps of the inspection. pageStatus holds the current one, and PageStatusUpdate,
    /// NextActivation and BackActivation switch on it. DetailArticle appears only in EnableControls
    /// checks that hide the input area.
    /// </summary>
    enum PageStatus
    {
        DetailSelect,
        DetailArticle,
        LocationInput,
        ArticleInput,
        Lot1Input,
        Lot2Input,
        StockStatusInput,
        QuantityInput
    }

    // 前処理へ移る
    private void BackActivation(PageStatus status)
    {
        // Backward transitions, the reverse of NextActivation. Leaving the first step of a detail
        // ends the inspection: the pick reservation is stopped through the API and the page
        // closes.
        switch (status)
        {
            // ロケーション入力を移る
            case PageStatus.LocationInput:
                // 倉庫マスタでロケーション管理するか
                if (!IsPickReservationTimeOutError)
                {
                    // The stop call is skipped when the last registration reported a timeout
                    // through RegistProcess.
                    MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess.Shipment_StopPickReservation(vmodel.LoginStatus, reservationSlip.SlipNo);
                }

                PopAsync();
                break;

            // 商品入力へ移る
            case PageStatus.ArticleInput:
                // 倉庫マスタでロケーション管理するか && 前回ロケーション入力済であるなら
                if (MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && targetReservationDetail.Location.Code.CodeValue != "")
                {
                    // Back from the article step goes to location only when that step is in use
                    // for this detail.
                    LocationInputActivation();
                }
                else
                {
                    if (!IsPickReservationTimeOutError)
                    {
                        MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess.Shipment_StopPickReservation(vmodel.LoginStatus, reservationSlip.SlipNo);
                    }

                    PopAsync();
                }

                break;

            // Lot1入力へ移る
            case PageStatus.Lot1Input:
                // Attention messages belong to the entered article, so they are hidden when going
                // back to re-enter it.
                AttentionMessageCommonLabel.IsVisible = false;
                AttentionMessageShipmentLabel.IsVisible = false;
                ArticleInputActivation();
                break;

            // Lot2入力へ移る
            case PageStatus.Lot2Input:
                // 倉庫・商品マスタでLot1管理するか && Lot1入力済であるなら
                if (MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                    MelleLix.ZaikoSuite.Maui.Common.CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings) &&
                    targetReservationDetail.Lot != "")
                {
                    // Back from Lot2 goes to Lot1 only when Lot1 was part of the forward path for
                    // this article and detail.
                    Lot1InputActivation();
                }
                else
                {
                    AttentionMessageCommonLabel.IsVisible = false;
                    AttentionMessageShipmentLabel.IsVisible = false;
                    ArticleInputActivation();
                }

                break;

            // 在庫状態入力へ移る
            case PageStatus.StockStatusInput:
                // 入力された商品コード・JANコードがQRコビーなら
                if (MelleLix.ZaikoSuite.Maui.Common.CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                {
                    // For QR and GS1 reads the lot steps were skipped going forward, so back goes
                    // straight to the article step.
                    AttentionMessageCommonLabel.IsVisible = false;
                    AttentionMessageShipmentLabel.IsVisible = false;
                    ArticleInputActivation();
                    break;
                }

                // Lot2の入力が必要なら
                if (vcHelper.Lot1BarType != (int)DataModel.Master.CodeType.BarType.LOT_CONTINUED
                    && MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && MelleLix.ZaikoSuite.Maui.Common.CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings)
                    && targetReservationDetail.Lot2 != "")
                {
                    // Lot2 is the previous step only when Lot1 was not read with bar type
                    // LOT_CONTINUED and Lot2 is used by the warehouse, the article and the detail.
                    Lot2InputActivation();
                }
                // Lot1の入力が必要なら
                else if (MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                           && MelleLix.ZaikoSuite.Maui.Common.CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings)
                           && targetReservationDetail.Lot != "")
                {
                    Lot1InputActivation();
                }
                else
                {
                    AttentionMessageCommonLabel.IsVisible = false;
                    AttentionMessageShipmentLabel.IsVisible = false;
                    ArticleInputActivation();
                }

                break;

            // 出荷数入力へ移る
            case PageStatus.QuantityInput:

                // 出荷指示伝票タイプ=通常出荷 && 出荷指示時に在庫状態の入力をしないなら
                if (reservationSlip.SlipType == DataModel.Slip.ShipmentReservationSlipType.NormalShipment &&
                    !vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                {
                    // 在庫状態入力へ移る
                    goto case PageStatus.StockStatusInput;
                }

                // When stock status is shown, back from quantity goes to it; otherwise the goto
                // above reuses the stock status case to find the step before it.
                StockStatusInputActivation();
                break;
        }
    }

    // ロケーション入力へ移る
    private void LocationInputActivation(bool isBack = false)
    {
        // Each Activation clears both entries, hides the indication area, sets pageStatus before
        // EnableControls reads it, and focuses the main entry without opening the keyboard.
        InputEntry.Text = "";
        InputDummyEntry.Text = "";

        IndicationVisible(false);

        pageStatus = PageStatus.LocationInput;
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(InputEntry);
        // The entry was just cleared, so this selects nothing and leaves the cursor in an empty
        // field.
        InputEntry.SelectionLength = InputEntry.Text.Length;
    }

    // 商品入力へ移る
    private void ArticleInputActivation()
    {
        InputEntry.Text = "";
        InputDummyEntry.Text = "";
        // Clears the package quantity text from an earlier article so it cannot prefill the next
        // quantity step.
        vcHelper.labelPackageQuantityString = "";

        IndicationVisible(false);

        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(InputEntry);
        InputEntry.SelectionLength = InputEntry.Text.Length;
    }

    // Lot1入力へ移る
    private void Lot1InputActivation()
    {
        InputEntry.Text = "";
        InputDummyEntry.Text = "";

        IndicationVisible(false);

        // Clears the quantity moved over from an earlier GS1 lot read, so a new Lot1 input decides
        // whether a prefilled quantity exists.
        vcHelper.labelPackageQuantityStringLotInput = "";

        pageStatus = PageStatus.Lot1Input;
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(InputEntry);
        InputEntry.SelectionLength = InputEntry.Text.Length;
    }

    // Lot2入力へ移る
    private void Lot2InputActivation()
    {
        InputEntry.Text = "";
        InputDummyEntry.Text = "";

        IndicationVisible(false);

        pageStatus = PageStatus.Lot2Input;
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(InputEntry);
        InputEntry.SelectionLength = InputEntry.Text.Length;
    }

    // 在庫状態入力へ移る
    private void StockStatusInputActivation()
    {
        InputEntry.Text = "";
        InputDummyEntry.Text = "";

        IndicationVisible(false);

        pageStatus = PageStatus.StockStatusInput;
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(InputEntry);
        InputEntry.SelectionLength = InputEntry.Text.Length;
    }

    // 出荷数入力へ移る
    private void QuantityInputActivation(bool isWait = false)
    {
        // The entry is cleared and then refilled by DispQuantity with a quantity read earlier, if
        // one exists.
        InputEntry.HideSoftInputAsync(CancellationToken.None);
        // 出荷数の入力を隠すのでクリア
        InputEntry.Text = "";
        InputDummyEntry.Text = "";

        // 入力値読み込みの表示のみ出せばよい
        IndicationVisible(false);

        DispQuantity();

        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);

        // The cursor is placed without a selection, so the prefilled number is not selected.
        if (IsDummy)
        {
            InputDummyEntry.SelectionLength = 0;
        }
        else
        {
            InputEntry.SelectionLength = 0;
        }

        // Focus is set on the main thread, after an optional 200 ms wait. Without a hardware
        // keyboard the indication area is shown again.
        Task.Run(async () =>
        {
            if (isWait)
            {
                await Task.Delay(200);
            }
            // 数量欄へフォーカスし、ハードキーボードが無ければ入力値読み込みを表示
            MainThread.BeginInvokeOnMainThread(() =>
            {
                vcHelper.QuantitySetFocus(IsDummy ? InputDummyEntry : InputEntry);
                if (!vmodel.DeviceHasHardwareKeyboard)
                {
                    IndicationVisible(true);
                }
            });
        });
    }

    // エラーメッセージを表示する
    private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
    {
        // The helper may rewrite caption and message; if it does not, the inner exception message
        // (or the exception's own message) is placed in front of any text it returned.
        var caption = "エラー";
        var errMessage = "";

        if (!vcHelper.GetErrorMessage(ex, ref caption, ref errMessage))
        {
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        var errInfo = new MelleLix.ZaikoSuite.Maui.Common.ErrInfo();
        // Messages that are error code names are replaced by their display text. For quantity
        // mismatches "予定数" becomes "引当数", since this page compares against the allocated quantity.
        var code = MelleLix.ZaikoSuite.Maui.Common.ErrInfo.Code(errMessage);

        if (code != MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.NO_ERROR)
        {
            errMessage = errInfo.Message(code);
            if (ex.Message == MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString() ||
                ex.Message == MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNMATCH_SMALLER_QUANTITY.ToString())
            {
                errMessage = errMessage.Replace("予定数", "引当数");
            }
        }

        // Mismatch codes use the inspection dialog: a smaller quantity is captioned as a shortage
        // and every other mismatch as a misshipment. afterAction runs after the dialog, and
        // closePage has no effect on this path.
        if (ex.Message == MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString() ||
            ex.Message == MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString() ||
            ex.Message == MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNMATCH_LOT1.ToString() ||
            ex.Message == MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNMATCH_LOT2.ToString() ||
            ex.Message == MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNMATCH_LOCATION.ToString() ||
            ex.Message == MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString() ||
            ex.Message == MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNMATCH_SMALLER_QUANTITY.ToString())
        {
            IndicationVisible(false);

            if (ex.Message == MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNMATCH_SMALLER_QUANTITY.ToString())
            {
                caption = "欠 品 ！";
            }
            else
            {
                caption = "誤 出 荷";
            }

            vcHelper.ShowInspectionErrorMessage(caption, errMessage, () =>
            {
                if (afterAction != null)
                {
                    afterAction.Invoke();
                }
            });
        }
        else
        {
            vcHelper.ShowErrorMessage(caption, errMessage, async () =>
            {
                // Login-conflict messages open the logout page. Otherwise closePage pops this
                // page, and when it is false afterAction is run.
                if (errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    await Navigation.PushAsync(new Login.LogoutPage(), false);
                }
                else
                if (closePage)
                {
                    PopAsync();
                }
                else
                {
                    if (afterAction != null)
                    {
                        afterAction.Invoke();
                    }
                }
            });
        }
    }

    // 登録処理をする
    private void RegistProcess()
    {
        // Registers the current detail as picked. The timeout flag is written into the field, so a
        // later back from the first step can skip the stop call.
        InputEntry.HideSoftInputAsync(CancellationToken.None);

        var retSlip = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess.Shipment_PickReservation(vmodel.LoginStatus, reservationSlip.SlipNo, targetReservationDetail.DetailNo,
            out IsPickReservationTimeOutError);

        // A result slip means the whole reservation is inspected. For inter-warehouse slips where
        // concurrent registration is enabled, the completion message also mentions the matching
        // receiving slip and passes its number; the page closes after either message.
        if (retSlip is DataModel.Slip.ShipmentResultSlip)
        {
            if (reservationSlip.SlipType == DataModel.Slip.ShipmentReservationSlipType.Logi &&
                DataModel.Slip.ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, reservationSlip.TargetWarehouse))
            {
                vcHelper.ShowCompleteMessage2("検品完了", "全て検品済です\r\n\r\n\r\n対応する倉庫間入荷伝票も\r\n登録します",
                    retSlip.SlipNo, () => PopAsync());
            }
            else
                vcHelper.ShowCompleteMessage("検品完了", "全て検品済です", () => PopAsync());
        }
        else
        {
            // Details remain open, so the slip is reloaded to refresh the counter, the input state
            // is reset, and the next uninspected detail is loaded before the step restarts.
            var targetSlip = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess.ShipmentReservation_Select(vmodel.LoginStatus, reservationSlip.SlipNo);

            if (targetSlip == null)
            {
                // A slip that can no longer be found raises the no-slip code, which
                // QuantityInputProcess's catch shows.
                throw new Exception(MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
            }

            StartInspection(targetSlip);

            vcHelper.resultDetail = new DataModel.Slip.ResultSlipDetail();
            targetReservationDetail = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess.ShipmentReservation_SelectNextDetail(vmodel.LoginStatus, reservationSlip.SlipNo.ToString(), 0, true);

            vmodel.BeepLineEntry();

            // QuantityInput in NextActivation means "start the next detail", so the flow goes back
            // to the location or article step.
            NextActivation(PageStatus.QuantityInput);
        }
    }

    // 指示検品明細クリアする
    private void SlipDetailClear()
    {
        // Resets the input state and every detail row, so a newly selected detail starts with no
        // carried-over values.
        vcHelper.resultDetail = new DataModel.Slip.ResultSlipDetail();

        ArticleDispClear();

        Lot1DisplayLabel.Text = "";
        Lot2DisplayLabel.Text = "";
        StockStatusDisplayLabel.Text = "";
        LocationDisplayLabel.Text = "";
        QuantityDisplayLabel.Text = "";
    }

    // 画面項目を取得する
    private void SetUIItems()
    {
        // Titles come from ItemName, so lot and article captions follow the configured names.
        TitleLabel.Text = "出荷検品";
        ArticleTitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.Article];
        Lot1TitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.Lot];
        Lot2TitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.Lot2];

        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;

        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        // Rows for location, Lot1 and Lot2 are hidden when the warehouse settings do not use them,
        // matching the steps NextActivation skips.
        if (!MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            DetailGrid2.IsVisible = false;
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
        }

        if (!MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
        }

        if (!MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
        }

        vcHelper.SetQuantityAndUnitColumn(StockStatusGrid);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid6);
        // Footer slots 1 to 4 are Back, Switch, Prev and Skip, the same order that F1 to F4 use in
        // Vmodel_PropertyChanged.
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(PrevButton, PrevLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    /// 入力値読み込み表示の表示状態を切り替える
    /// </summary>
    /// <param name="visible">表示するか</param>
    private void IndicationVisible(bool visible)
    {
        // 在庫状態画面の場合は何もしない
        if (pageStatus == PageStatus.StockStatusInput)
        {
            // The stock status step leaves the indication area as it is, and in dummy mode it is
            // never changed.
            return;
        }

        if (!IsDummy)
        {
            InputIndicationGrid.IsVisible = visible;
        }
    }

    // 商品情報のテキストをクリアする
    private void ArticleDispClear()
    {
        // Setting Article to null clears the result article, and the display fields and stored
        // package quantities are cleared with it.
        vcHelper.resultDetail.Article = null;

        ArticleDisplayLabel.Text = "";
        ArticleCodeLabel.Text = "　";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.labelPackageQuantityString = "";
        vcHelper.labelPackageQuantityStringLotInput = "";
        vcHelper.ArticleInputITFJANbowlData = "";
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageShipmentLabel.IsVisible = false;
    }

    // 初期クリアをする
    private void AllClear()
    {
        // Removes the slip from the shared dictionary and resets the input mode to the default
        // from the settings.
        vmodel.SlipDict["Q_ShipmentSlip"] = null;
        vcHelper.resultDetail = new DataModel.Slip.ResultSlipDetail();

        CounterLabel.Text = "";
        Lot1DisplayLabel.Text = "";
        Lot2DisplayLabel.Text = "";
        StockStatusDisplayLabel.Text = "";
        LocationDisplayLabel.Text = "";
        QuantityDisplayLabel.Text = "";
        ArticleDispClear();

        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? MelleLix.ZaikoSuite.Maui.Common.InputMode.ArticleCode : MelleLix.ZaikoSuite.Maui.Common.InputMode.KeyCode;
    }

    // 出荷数を表示する
    private void DispQuantity()
    {
        // A quantity from a lot read wins over one from the package code. For example, lot-input
        // "24" and package "12" show "24"; an empty lot-input string shows "12".
        InputEntry.Text = !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) ?
        vcHelper.labelPackageQuantityStringLotInput : vcHelper.labelPackageQuantityString;
    }


    /// <summary>
    /// Redraws the page for one step: detail rows, scan button, input fields, footer slots and
    /// title highlight, then builds the input footer from the buttons left visible.
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        FooterMenuType befback = FooterMenuType.Space;
        FooterMenuType befchange = FooterMenuType.Space;
        FooterMenuType nextcal = FooterMenuType.Space;
        FooterMenuType nextskip = FooterMenuType.Space;
        // コントロールの表示有効非表示処理

        // 予約No名
        ReservationNoTitleLabel.IsVisible = true;

        // 予約No
        ReservationNoDisplayLabel.IsVisible = true;

        // 明細情報背景色
        ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
        // All detail rows get the same item-info background on each redraw.
        DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
        DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
        DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
        DetailGrid5.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
        DetailGrid6.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
        StockStatusGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

        // ---------------------------------------------
        // 明細情報（検品対象明細の各項目）
        // ---------------------------------------------
        if (targetReservationDetail.Article.Barcode.CodeValue != "")
        {
            // 場所
            LocationDisplayLabel.Text = targetReservationDetail.Location.Code.CodeValue;
            // ロット1
            Lot1DisplayLabel.Text = targetReservationDetail.Lot;
            // ロット2
            Lot2DisplayLabel.Text = targetReservationDetail.Lot2;
            // 状態
            StockStatusDisplayLabel.Text = targetReservationDetail.StockStatus.Name;
            // 実績数
            QuantityDisplayLabel.Text = targetReservationDetail.Quantity.ToString();

            // 品目の画像URL作成
            string articleImageURL = CommonFunc.GetArticleImageURL(targetReservationDetail.Article);
            // The image is shown only when pictures are enabled and a URL exists; the name label
            // then allows four lines instead of the two set in SetUIItems.
            if (vmodel.SystemSettings.SearchConditionShowPicture == true && articleImageURL != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = articleImageURL;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }

            // The main and sub display codes swap depending on whether article code or barcode is
            // the search key.
            if (vmodel.SystemSettings.ArticleCodeInputSearch == true)
            {
                // 品目コードを検索キーにする場合

                // 品目
                ArticleDisplayLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                // 副表示コード
                ArticleCodeLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
            }
            else
            {
                // JANコードを検索キーにする場合

                // 品目
                ArticleDisplayLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                // 副表示コード
                ArticleCodeLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
            }
            // 単位数
            ArticleUnitLabel.Text = targetReservationDetail.Article.Unit;

            if (targetReservationDetail.Article != null)
            {
                ArticleNameLabel.Text = targetReservationDetail.Article.ShortNameOrCombinedName;
            }
        }

        // ---------------------------------------------
        // スキャンボタン（値入力中のQRフッターを表示するかしないか）
        // ---------------------------------------------

        if (status == PageStatus.QuantityInput)
        {
            // The quantity step uses its own scan-button setting; the other steps share
            // ScanButtonOff, and DetailArticle hides the button.
            if (vmodel.ScanButtonOffQuantity == true)
            {
                InputScanButton.IsVisible = false;
            }
            else
            {
                InputScanButton.IsVisible = true;
            }
        }
        else
        {
            if (vmodel.ScanButtonOff == true)
            {
                InputScanButton.IsVisible = false;
            }
            else
            {
                InputScanButton.IsVisible = (status == PageStatus.DetailArticle) ? false : true;
            }
        }

        // ---------------------------------------------
        // 入力欄
        // ---------------------------------------------
        // 常に使う入力欄
        InputGrid.IsVisible = (status == PageStatus.DetailArticle) ? false : true;
        // The main entry is hidden during stock status, and the second entry is shown only in that
        // step.
        InputEntry.IsVisible = (status == PageStatus.DetailArticle || status == PageStatus.StockStatusInput) ? false : true;
        InputEntry2.IsVisible = (status == PageStatus.DetailArticle) ? false : status == PageStatus.StockStatusInput;
        ArticleCodeLabel.IsVisible = vmodel.SystemSettings.DisplayArticleCode;

        // 戻る
        BackLabel.Text = "戻る";
        befback = FooterMenuType.Back;

        // 入力切替（以前は「前回値貼り付け」として使っていた場所）
        befchange = FooterMenuType.InputChange;
        // The switch slot is used only in the article step, and only when article codes are
        // displayed, and in the quantity step as the assist button; it is hidden in all other
        // steps.
        var changeItem = CommonFunc.GetFotterImageAndTitle(befchange);
        if (status == PageStatus.ArticleInput)
        {
            if (vmodel.SystemSettings.DisplayArticleCode)
            {
                SwitchLabel.Text = changeItem.title;
                SwitchButton.Source = ImageSource.FromFile(changeItem.ImageName);
                SwitchButton.IsVisible = status == PageStatus.ArticleInput;
                SwitchLabel.IsVisible = status == PageStatus.ArticleInput;
            }
            else
            {
                SwitchButton.IsVisible = false;
                SwitchLabel.IsVisible = false;
            }
        }
        else if (status == PageStatus.QuantityInput)
        {
            befchange = FooterMenuType.InputAssist;
            changeItem = CommonFunc.GetFotterImageAndTitle(befchange);

            SwitchLabel.Text = changeItem.title;
            SwitchButton.Source = ImageSource.FromFile(changeItem.ImageName);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }

        // 日付入力補助（以前は「子タグ選択」として使っていた場所）
        if ((status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1 == true) || (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2 == true))
        {
            // The calendar slot appears only in lot steps where the date input helper is enabled
            // for that lot.
            nextcal = FooterMenuType.CalendarInput;
            var nextcalItem = CommonFunc.GetFotterImageAndTitle(nextcal);
            PrevLabel.Text = nextcalItem.title;
            PrevButton.Source = ImageSource.FromFile(nextcalItem.ImageName);
            PrevButton.IsVisible = true;
            PrevLabel.IsVisible = true;
        }
        else
        {
            PrevButton.IsVisible = false;
            PrevLabel.IsVisible = false;
        }

        // 完了（以前は「戻る」として使っていた場所）
        nextskip = FooterMenuType.Skip;
        // The Skip caption and image are set every time; each step below decides whether Skip is
        // visible.
        var nextItem = CommonFunc.GetFotterImageAndTitle(nextskip);
        SkipLabel.Text = nextItem.title;
        SkipButton.Source = ImageSource.FromFile(nextItem.ImageName);

        // 各ページ共通で表示されるタイトルラベルを一旦クリアしておく
        LocationTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
        // All title highlights are reset first, so only the current step's title is highlighted
        // afterward.
        ArticleTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
        Lot1TitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
        Lot2TitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
        StockStatusTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
        QuantityTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");

        LocationTitleLabel.TextColor = Colors.Black;
        ArticleTitleLabel.TextColor = Colors.Black;
        Lot1TitleLabel.TextColor = Colors.Black;
        Lot2TitleLabel.TextColor = Colors.Black;
        StockStatusTitleLabel.TextColor = Colors.Black;
        QuantityTitleLabel.TextColor = Colors.Black;

        // 各ページで個別に表示コントロールを設定する
        switch (status)
        {
            case PageStatus.LocationInput:
                // ブランクスキャン
                SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterLocation;
                SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterLocation;

                LocationTitleLabel.TextColor = Colors.White;
                LocationTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");

                IndicationTitleLabel.Text = LocationTitleLabel.Text;
                InputTitleLabel.Text = LocationTitleLabel.Text;
                IndicationDisplayLabel.Text = LocationDisplayLabel.Text;
                InputEntry.Placeholder = " "; // Android版と表記を合わせる為に追加
                if (IsDummy == true)
                {
                    InputDummyTitleLabel.Text = LocationTitleLabel.Text;
                    IndicationDummyTitleLabel.Text = LocationTitleLabel.Text;
                    IndicationDummyDisplayLabel.Text = LocationDisplayLabel.Text;
                    InputDummyEntry.Placeholder = " "; // Android版と表記を合わせる為に追加
                    InputDummyEntry.Keyboard = Keyboard.Email;
                }
                else
                {
                    ps.SetDefaultKeyboard(InputEntry);
                    InputEntry.Keyboard = Keyboard.Email;
                }
                break;

            case PageStatus.ArticleInput:
                // ブランクスキャン
                SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterArticle;
                SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterArticle;

                ArticleTitleLabel.TextColor = Colors.White;
                ArticleTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");

                IndicationTitleLabel.Text = ArticleTitleLabel.Text;
                InputTitleLabel.Text = ArticleTitleLabel.Text;

                // The indication shows the expected article in the current mode: barcode for
                // KeyCode and article code otherwise.
                if (vcHelper.articleInputMode == InputMode.KeyCode)
                {
                    IndicationDisplayLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                }
                else
                {
                    IndicationDisplayLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                }

                // When the search key setting and the current mode disagree, the placeholder names
                // the field being typed.
                if (vmodel.SystemSettings.ArticleCodeInputSearch == true && vcHelper.articleInputMode == InputMode.KeyCode)
                {
                    InputEntry.Placeholder = "(" + ItemName.Instance[Items.ArticleCode] + ")";
                }
                else if (vmodel.SystemSettings.ArticleCodeInputSearch == false && vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    InputEntry.Placeholder = "(" + ItemName.Instance[Items.KeyCode] + ")";
                }
                else
                {
                    InputEntry.Placeholder = " "; // Android版と表記を合わせる為に追加
                }
                if (IsDummy == true)
                {
                    InputDummyTitleLabel.Text = ArticleTitleLabel.Text;
                    IndicationDummyTitleLabel.Text = ArticleTitleLabel.Text;

                    if (vcHelper.articleInputMode == InputMode.KeyCode)
                    {
                        IndicationDummyDisplayLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                    }
                    else
                    {
                        IndicationDummyDisplayLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                    }
                    if (vmodel.SystemSettings.ArticleCodeInputSearch == true && vcHelper.articleInputMode == InputMode.KeyCode)
                    {
                        InputDummyEntry.Placeholder = "(" + ItemName.Instance[Items.ArticleCode] + ")";
                    }
                    else if (vmodel.SystemSettings.ArticleCodeInputSearch == false && vcHelper.articleInputMode == InputMode.ArticleCode)
                    {
                        InputDummyEntry.Placeholder = "(" + ItemName.Instance[Items.KeyCode] + ")";
                    }
                    else
                    {
                        InputDummyEntry.Placeholder = " "; // Android版と表記を合わせる為に追加
                    }
                    InputDummyEntry.Keyboard = Keyboard.Email;
                }
                else
                {
                    // With the half-width article setting the platform's article keyboard is used;
                    // otherwise the email keyboard is used.
                    if (vmodel.SystemSettings.AndroidHalfWidthCharacterArticle == true)
                    {
                        ps.SetArticleKeyboard(InputEntry);
                    }
                    else
                    {
                        InputEntry.Keyboard = Keyboard.Email;
                    }
                }

                break;

            case PageStatus.Lot1Input:
                // ブランクスキャン
                SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterLot1;
                SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterLot1;

                Lot1TitleLabel.TextColor = Colors.White;
                Lot1TitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");

                IndicationTitleLabel.Text = Lot1TitleLabel.Text;
                InputTitleLabel.Text = Lot1TitleLabel.Text;
                IndicationDisplayLabel.Text = Lot1DisplayLabel.Text;
                InputEntry.Placeholder = ItemName.Instance[Items.Lot];
                if (IsDummy == true)
                {
                    InputDummyTitleLabel.Text = Lot1TitleLabel.Text;
                    IndicationDummyTitleLabel.Text = Lot1TitleLabel.Text;
                    IndicationDummyDisplayLabel.Text = Lot1DisplayLabel.Text;
                    InputDummyEntry.Placeholder = ItemName.Instance[Items.Lot];
                    InputDummyEntry.Keyboard = Keyboard.Email;
                }
                else
                {
                    ps.SetDefaultKeyboard(InputEntry);
                    InputEntry.Keyboard = Keyboard.Email;
                }
                break;

            case PageStatus.Lot2Input:
                // ブランクスキャン
                SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterLot2;
                SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterLot2;

                Lot2TitleLabel.TextColor = Colors.White;
                Lot2TitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");

                IndicationTitleLabel.Text = Lot2TitleLabel.Text;
                InputTitleLabel.Text = Lot2TitleLabel.Text;
                IndicationDisplayLabel.Text = Lot2DisplayLabel.Text;
                InputEntry.Placeholder = ItemName.Instance[Items.Lot2];
                if (IsDummy == true)
                {
                    InputDummyTitleLabel.Text = Lot2TitleLabel.Text;
                    IndicationDummyTitleLabel.Text = Lot2TitleLabel.Text;
                    IndicationDummyDisplayLabel.Text = Lot2DisplayLabel.Text;
                    InputDummyEntry.Placeholder = ItemName.Instance[Items.Lot2];
                    InputDummyEntry.Keyboard = Keyboard.Email;
                }
                else
                {
                    ps.SetDefaultKeyboard(InputEntry);
                    InputEntry.Keyboard = Keyboard.Email;
                }
                break;

            case PageStatus.StockStatusInput:
                // ブランクスキャン
                SkipButton.IsVisible = true;
                SkipLabel.IsVisible = true;

                StockStatusTitleLabel.TextColor = Colors.White;
                StockStatusTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");

                IndicationTitleLabel.Text = StockStatusTitleLabel.Text;
                InputTitleLabel.Text = StockStatusTitleLabel.Text;
                IndicationDisplayLabel.Text = StockStatusDisplayLabel.Text;
                // The stock status entry gets a keyboard with no flags.
                KeyboardFlags keyboardFlags = new KeyboardFlags();
                Keyboard keyboard = Keyboard.Create(keyboardFlags);
                InputEntry2.Keyboard = keyboard;
                InputEntry2.Text = StockStatusDisplayLabel.Text;

                InputScanButton.IsVisible = false;

                break;

            case PageStatus.QuantityInput:
                // ブランクスキャン
                SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterQuantity;
                SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterQuantity;

                QuantityTitleLabel.TextColor = Colors.White;
                QuantityTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");

                IndicationTitleLabel.Text = QuantityTitleLabel.Text;
                // The input caption differs from the quantity row title here.
                InputTitleLabel.Text = "実績数";
                IndicationDisplayLabel.Text = QuantityDisplayLabel.Text;
                InputEntry.Placeholder = " "; // Android版と表記を合わせる為に追加
                if (IsDummy == true)
                {
                    InputDummyEntry.Placeholder = " "; // Android版と表記を合わせる為に追加
                    InputDummyTitleLabel.Text = "実績数";
                    IndicationDummyTitleLabel.Text = QuantityTitleLabel.Text;
                    IndicationDummyDisplayLabel.Text = QuantityDisplayLabel.Text;
                    ps.SetQuantityKeyboard(InputDummyEntry);
                }
                else
                {
                    ps.SetQuantityKeyboard(InputEntry);
                }

                break;
        }

        // Footer slots for hidden buttons are passed as Space, so the input footer matches the
        // visible footer.
        var currentEntry = GetCurrentEntry();
        if (currentEntry != null)
        {
            int maxminusCount = 2;
            ps.SetInputFooterMenu(currentEntry, this, InputDummyStack, maxminusCount,
                BackButton.IsVisible ? befback : FooterMenuType.Space,
                SwitchButton.IsVisible ? befchange : FooterMenuType.Space,
                PrevButton.IsVisible ? nextcal : FooterMenuType.Space,
                SkipButton.IsVisible ? nextskip : FooterMenuType.Space);
        }
    }

    /// <summary>
    /// 現在の入力コントロールを取得
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
    {
        // Every step uses the main entry as the current input control.
        InputView result = null;
        result = InputEntry;

        return result;
    }

    /// <summary>
    /// 現在の画面でスキャナー使用した際に表示されている項目の値を入力するか
    /// </summary>
    /// <remarks>アプリケーション制御用。</remarks>
    /// <returns>対象項目</returns>
    public ScannerTargetItem GetScannerTargetItem()
    {
        // Maps the current step to the field that scanned data fills; stock status and steps not
        // listed use Default.
        ScannerTargetItem result = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    result = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    result = ScannerTargetItem.Keycode;
                }
                break;

            case PageStatus.Lot1Input:
                result = ScannerTargetItem.Lot1;
                break;
            case PageStatus.Lot2Input:
                result = ScannerTargetItem.Lot2;
                break;

            case PageStatus.LocationInput:
                result = ScannerTargetItem.Location;
                break;

            case PageStatus.QuantityInput:
                result = ScannerTargetItem.Quantity;
                break;
        }

        return result;
    }

    private void StartInspection(ShipmentReservationSlip slip)
    {
        // Counts details whose Inspection1DoneDate is not DateTime.MinValue. With 7 of 12 done the
        // counter reads "007/012"; counts above 999 are shown with all their digits.
        InspectionDoneCount = 0;

        // 検品済み件数を取得
        if (slip != null)
        {
            foreach (ReservationSlipDetail detail in slip.Details)
            {
                if (detail.Inspection1DoneDate != DateTime.MinValue)
                {
                    InspectionDoneCount++;
                }
            }
        }

        int detailCount = (slip != null) ? slip.Details.Count : 0;
        CounterLabel.Text = InspectionDoneCount.ToString("000") + "/" + detailCount.ToString("000");
    }
    /// <summary>
    /// The comparison ignores case. With an expected "A-01", the input "a-01" passes, "" passes
    /// only when blank location entry is enabled, and "B-02" throws the location mismatch code.
    /// </summary>
    private void CheckInputLocation(Location location)
    {
        try
        {
            // 場所が存在しているか
            if (string.Compare(location.Code.CodeValue, targetReservationDetail.Location.Code.CodeValue, true) != 0)
            {
                // ブランク入力以外でロケーションがマッチしない場合
                if (vmodel.SystemSettings.EnableBlankEnterLocation == false || location.Code.CodeValue != "")
                {
                    throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }
}
