/*
 * Drives a one-screen change of a single stock record that was picked earlier in stock reference.
 * The user can set a destination location, a new stock status and a quantity, then register the
 * change as a two-detail article-to-article transfer slip. The Loaded handler copies the chosen
 * stock from the shared view model's StockDict into both vcHelper.resultDetail and detailBefore,
 * then puts the page in Confirm state. Every button, function key, scan and entry event goes
 * through PageStatusUpdate, which dispatches on pageStatus to one of four *Operation methods. The
 * *Activation methods switch pageStatus and call EnableControls to redraw the inputs and footer.
 * RegistHT builds and sends the slip and closes the page through PopAsync, which also detaches the
 * view-model handler.
 */
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using Microsoft.Maui.Graphics;
using static MelleLix.ZaikoSuite.Maui.Common.ErrInfo;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

/// <summary>
/// 一般変更
/// </summary>
public partial class GeneralChangePage : ContentPage, IBasePage
{
    #region フィールド・コンストラクタ
    /// <summary>
    /// Helper that holds the working detail (resultDetail), the stock status list, scan data and
    /// flags such as isPageStatusUpdate and scanned; input checks and the error and warning dialogs
    /// go through it.
    /// </summary>
    private VCHelper vcHelper;
    /// <summary>
    /// Platform service taken from vcHelper.PService in the constructor; it applies entry frames,
    /// focus and keyboard handling and the input footer menu.
    /// </summary>
    private MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods.PlatformService ps;
    /// <summary>
    /// Singleton view model shared with other pages; it carries login status, settings, the
    /// StockDict and MasterDict hand-offs and the function-key and scan notifications this page
    /// listens to.
    /// </summary>
    private CommonViewModel vmodel;

    /// <summary>
    /// 画面を閉じた後の処理
    /// </summary>
    public Action OnPageResult { get; set; }

    /// <summary>
    /// ロード完了
    /// </summary>
    private bool isLoaded = false;

    /// <summary>
    /// 画面状態
    /// </summary>
    private PageStatus pageStatus = PageStatus.Confirm;

    /// <summary>
    /// ダミー入力欄に入力するか（設定する処理はなく、常に通常の入力欄）
    /// </summary>
    private bool IsDummy = false;

    /// <summary>
    /// 変更前の明細（在庫参照で選んだ在庫）
    /// </summary>
    private TransferSlipDetail detailBefore = new TransferSlipDetail();

    /// <summary>
    /// コンストラクタ（在庫参照で選んだ在庫 vmodel.StockDict["Q_Stock2"] を変更する）
    /// </summary>
    public GeneralChangePage()
    {
        InitializeComponent();
        // Because the singleton is shared, the handler attached next stays subscribed until
        // PopAsync removes it, which is why Vmodel_PropertyChanged first checks that this page is
        // the current one.
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        // ps is read from the helper, so it can only be assigned after vcHelper is built.
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // The handler may run more than once. Styling below is reapplied on every run, but the
        // isLoaded guard limits event wiring and data loading to the first run, and later runs
        // only redraw controls for the current pageStatus.
        Loaded += (_, _) =>
        {
            foreach (var entry in new List<Entry> { InputEntry, InputEntry2, InputDummyEntry })
            {
                // Pressing the completion key in any of the three entries counts as an input
                // completion for the current state.
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            // Display fields get a gray frame and are made unfocusable, so they show values while
            // edits go through the shared input entry.
            foreach (var label in new InputView[] { ArticleDisplayLabel, Lot1DisplayLabel, Lot2DisplayLabel, LocationDisplayLabel, DestLocationDisplayLabel, StockStatusStartDisplayLabel, StockStatusEndDisplayLabel, QuantityDisplayLabel, QuantityDisplayLabel2 })
            {
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                ps.SetUnfocusableEntry(label);
            }
            // On later loads only EnableControls runs, keeping the state the user was in, for
            // example after returning from the stock detail or quantity page.
            if (isLoaded)
            {
                EnableControls(pageStatus);
                return;
            }
            // Order matters: SetUIItems sets titles and hides unused lot rows, SetEventHandler
            // attaches handlers (running it again would add duplicate handlers), then
            // vcHelper.ViewLoaded runs.
            SetUIItems();
            SetEventHandler();
            vcHelper.ViewLoaded();
            try
            {
                // 在庫状態の一覧
                Task.Run(() =>
                {
                    try
                    {
                        // The status list is fetched on a worker thread; StockStatus_ShowList and
                        // StockReference later read vcHelper.stockStatusList and see whatever it
                        // holds until this call returns.
                        vcHelper.stockStatusList = ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);
                    }
                    catch (Exception ex)
                    {
                        // Errors are shown on the main thread with closePage true, so a failed
                        // fetch closes the page after the message.
                        MainThread.BeginInvokeOnMainThread(() => ExceptionHandling(ex, true));
                    }
                });

                // 選んだ在庫を変更前の明細にする
                vcHelper.resultDetail = new TransferSlipDetail();
                // Without a handed-over stock, resultDetail stays a new empty detail, the labels
                // stay blank and the page still enters Confirm state.
                if (vmodel.StockDict.TryGetValue("Q_Stock2", out var stock) && stock != null)
                {
                    // resultDetail and detailBefore receive the same Article instance from one
                    // Clone call.
                    vcHelper.resultDetail.Article = detailBefore.Article = stock.Article.Clone() as Article;
                    // 在庫の品目はキーコード（バーコード）で引く
                    vcHelper.articleInputMode = InputMode.KeyCode;
                    // Looks the article up again by its barcode in key-code mode; the callback
                    // fills the article labels through AfterArticleInputProcess unless
                    // vcHelper.TransitionKeyCodeInput returns true.
                    ArticleInputProcess(stock.Article.Barcode.CodeValue, "");
                    // DispArticle shows the codes and unit from the cloned article right away,
                    // without waiting for the lookup callback.
                    DispArticle();
                    // Lot, location and their labels are copied only when the warehouse and
                    // settings use them; otherwise they keep the values of a new
                    // TransferSlipDetail.
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        vcHelper.resultDetail.Lot = detailBefore.Lot = Lot1DisplayLabel.Text = stock.Lot;
                    }
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        vcHelper.resultDetail.Lot2 = detailBefore.Lot2 = Lot2DisplayLabel.Text = stock.Lot2;
                    }
                    // The start label shows the status name, while only the status code is copied
                    // into the two details.
                    StockStatusStartDisplayLabel.Text = stock.Status.Name;
                    vcHelper.resultDetail.StockStatus.Code.CodeValue = detailBefore.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        // One location code is written to the working detail, the before detail
                        // and the source label.
                        vcHelper.resultDetail.Location.Code.CodeValue = detailBefore.Location.Code.CodeValue = LocationDisplayLabel.Text = stock.Location.Code.CodeValue;
                    }
                    // UnreservedQuantity becomes the starting quantity. QuantityDisplayLabel is
                    // edited later while QuantityDisplayLabel2 keeps the original, and
                    // EnableControls compares the two to decide whether to show the guidance text.
                    vcHelper.resultDetail.Quantity = detailBefore.Quantity = stock.UnreservedQuantity;
                    QuantityDisplayLabel.Text = QuantityDisplayLabel2.Text = stock.UnreservedQuantity.ToString();
                }
                // Starts in Confirm state with the input area hidden.
                DefaultInputActivation();
            }
            catch (Exception ex)
            {
                // A setup failure shows the error and closes the page.
                ExceptionHandling(ex, true);
            }
            // Set even after an exception, so later Loaded runs skip the one-time setup.
            isLoaded = true;
        };
    }

    /// <summary>
    /// 共有 ViewModel のプロパティ変更（機能キー、受信データ、入力確定）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only the visible page reacts, since every page subscribed to the singleton gets the same
        // notifications; notifications before the first load finishes are ignored too.
        var currentPage = (Application.Current?.MainPage as AppShell)?.CurrentPage;
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
                // F1 to F4 mirror the four footer buttons and act only while the matching button
                // is visible, so a key does nothing in states where its button is hidden.
                switch (vmodel.FunctionKey)
                {
                    case "F1":
                        if (BackButton.IsVisible) BackButton_Clicked(null, null);
                        break;
                    case "F2":
                        if (SwitchButton.IsVisible) SwitchButton_Clicked(null, null);
                        break;
                    case "F3":
                        if (StdLocationButton.IsVisible) StdLocationButton_Clicked(null, null);
                        break;
                    case "F4":
                        if (SkipButton.IsVisible) SkipButton_Clicked(null, null);
                        break;
                }
                break;
            case nameof(vmodel.ReceivedKeyData):
                // Raw key input is passed on to the helper.
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            case nameof(vmodel.CompletedKeyData):
                // A completed key-entry notification acts like the completion key in the current
                // state.
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }
    #endregion

    /// <summary>
    /// Runs only on the first Loaded; attaching a second time would make every handler fire twice.
    /// </summary>
    private void SetEventHandler()
    {
        // Entryのイベントハンドラ設定
        List<Entry> entryList = [
            InputEntry,
            InputDummyEntry
        ];
        foreach (Entry entry in entryList)
        {
            // Text changes made while PageStatusUpdate runs (isPageStatusUpdate true) are ignored,
            // so setting InputEntry.Text from inside an operation doesn't re-enter the state
            // machine.
            entry.TextChanged += (sender, e) =>
            {
                if (!vcHelper.isPageStatusUpdate)
                {
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

        // 倉庫ロケーションが使用される場合はラベルタッチ
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            // Location labels get tap handlers only when the warehouse uses locations.
            TapGestureRecognizer LocationLabelTap = new();
            LocationLabelTap.Tapped += LocationDisplayLabel_Touch;
            LocationDisplayLabel.GestureRecognizers.Add(LocationLabelTap);
            TapGestureRecognizer DestLocationLabelTap = new();
            DestLocationLabelTap.Tapped += DestLocationDisplayLabel_Touch;
            DestLocationDisplayLabel.GestureRecognizers.Add(DestLocationLabelTap);
        }
        // Status and quantity labels are always tappable.
        TapGestureRecognizer StockStatusStartLabelTap = new();
        StockStatusStartLabelTap.Tapped += StockStatusStartDisplayLabel_Touch;
        StockStatusStartDisplayLabel.GestureRecognizers.Add(StockStatusStartLabelTap);
        TapGestureRecognizer StockStatusEndLabelTap = new();
        StockStatusEndLabelTap.Tapped += StockStatusEndDisplayLabel_Touch;
        StockStatusEndDisplayLabel.GestureRecognizers.Add(StockStatusEndLabelTap);
        TapGestureRecognizer QuantityLabelTap = new();
        QuantityLabelTap.Tapped += QuantityDisplayLabel_Touch;
        QuantityDisplayLabel.GestureRecognizers.Add(QuantityLabelTap);

        // Tapping the status entry opens the status action sheet rather than the keyboard.
        TapGestureRecognizer StockStatusEntry2Tap = new();
        StockStatusEntry2Tap.Tapped += StockStatus_ShowList;
        InputEntry2.GestureRecognizers.Add(StockStatusEntry2Tap);

        // InputEntry_TouchでForcus奪ったらソフトウェアキーボードが出なくなるのでクリック部分で処理
        InputChangeImageButton.Clicked += InputChangeButton_Clicked;
        InputScanImageButton.Clicked += ScanButton_Clicked;
        // dummy
        if (IsDummy)
        {
            // The dummy scan button gets both a click and a tap handler, only when IsDummy is set.
            InputDummyScanImageButton.Clicked += ScanButton_Clicked;
            TapGestureRecognizer InputDummyScanButtonTap = new();
            InputDummyScanButtonTap.Tapped += ScanButton_Clicked;
            InputDummyScanButton.GestureRecognizers.Add(InputDummyScanButtonTap);
        }

        // 各ボタンを押した時の処理
        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        StdLocationButton.Clicked += StdLocationButton_Clicked;
        SkipButton.Clicked += SkipButton_Clicked;
        // Each footer label is tappable and routes to the same handler as its button.
        TapGestureRecognizer BackButtonLabelTap = new();
        BackButtonLabelTap.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(BackButtonLabelTap);
        TapGestureRecognizer SwitchButtonLabelTap = new();
        SwitchButtonLabelTap.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(SwitchButtonLabelTap);
        TapGestureRecognizer StdLocationButtonLabelTap = new();
        StdLocationButtonLabelTap.Tapped += StdLocationButton_Clicked;
        StdLocationLabel.GestureRecognizers.Add(StdLocationButtonLabelTap);
        TapGestureRecognizer SkipButtonLabelTap = new();
        SkipButtonLabelTap.Tapped += SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(SkipButtonLabelTap);

        // Tapping the entry lets the platform service move focus to the dummy entry in the
        // location and quantity states.
        TapGestureRecognizer InputEntry_Tapped = new();
        InputEntry_Tapped.Tapped += InputEntry_Touch;
        InputEntry.GestureRecognizers.Add(InputEntry_Tapped);

        // One recognizer instance serves both stacks; background_Tapped decides what to do from
        // pageStatus, not from the sender.
        TapGestureRecognizer backgroundTap = new();
        backgroundTap.Tapped += background_Tapped;
        // フォーカスが外される不具合が起きるので戻せる要素のみ
        HeaderStack.GestureRecognizers.Add(backgroundTap);
        DetailStack.GestureRecognizers.Add(backgroundTap);
    }

    /// <summary>
    /// 背景タップ
    /// エントリーのフォーカスクリア
    /// 用途に合わせた処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        // エントリーのフォーカスを解除する
        InputDummyEntry.HideSoftInputAsync(CancellationToken.None);
        // Both entries drop the soft keyboard before the tap is examined.
        InputEntry.HideSoftInputAsync(CancellationToken.None);

        // 条件に合わせたフローティングのGridとボタンを取得
        Grid? targetGrid = null;
        Border? targetButton = null;
        // Picks the floating input grid and the button shown over it in the current state; in
        // Confirm there is no input area, so only the keyboards are hidden.
        switch (pageStatus)
        {
            // 保管場所入力
            case PageStatus.DescLocationSourceInput:
            case PageStatus.QuantityInput:
                targetGrid = InputGrid;
                targetButton = InputScanButton;
                break;
            // ステータス変更中
            case PageStatus.StockStatusInput:
                targetGrid = InputGrid;
                targetButton = InputChangeButton;
                break;
            // フローティング要素の全体が画面に含まれているので処理の必要がない
            default:
                break;
        }

        // フローティング要素が没状態ならその中のボタンの矩形を取得
        if (targetGrid != null && targetButton != null)
        {
            // The hit rectangle is the button widened by the margin resource on every side; for
            // example, bounds (100, 10, 40, 40) with a margin of 8 give (92, 2, 56, 56).
            double btn_margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            // The tap position is measured relative to targetGrid and compared with the button's
            // Bounds.
            Point? inputGridPoint = e.GetPosition(targetGrid);
            Rect? btnRect = null;
            // A hidden button gives no rectangle, so the hit test fails and nothing is triggered.
            if (targetButton.IsVisible)
            {
                btnRect = new Rect(targetButton.Bounds.X - btn_margin, targetButton.Bounds.Y - btn_margin, targetButton.Width + btn_margin * 2, targetButton.Height + btn_margin * 2);
            }

            // クリックした要素が矩形に含まれているか判定
            if (inputGridPoint.HasValue && btnRect.HasValue && btnRect.Value.Contains(inputGridPoint.Value.X, inputGridPoint.Value.Y))
            {
                //共通コードなのでpageStatusで分岐
                if (pageStatus == PageStatus.StockStatusInput) StockStatus_ShowList(sender, e);
                else ScanButton_Clicked(sender, e);
            }
        }
    }

    /// <summary>
    /// フォーカスをスキャンエントリーから奪われるのを防ぐ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnEntryFocused(object sender, FocusEventArgs e)
    {
        // In destination input, focus is pushed back to the dummy entry.
        if (pageStatus == PageStatus.DescLocationSourceInput)
        {
            InputDummyEntry.Focus();
        }
    }

    /// <summary>
    /// 遷移ボタンのイベントを無効化
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Each button and its label are toggled together so neither can start a second navigation.
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        StdLocationButton.IsEnabled = isEnabled;
        StdLocationLabel.IsEnabled = isEnabled;
        SkipButton.IsEnabled = isEnabled;
        SkipLabel.IsEnabled = isEnabled;
    }

    /// <summary>
    /// エントリータップ処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputEntry_Touch(object? sender, TappedEventArgs e)
    {
        // Taps while the entry already has focus are left to the platform.
        if (!InputEntry.IsFocused)
        {
            // Destination input hands focus to the dummy entry, quantity input uses the layout
            // action with the same two entries, and other states ignore the tap.
            if (pageStatus == PageStatus.DescLocationSourceInput)
            {
                ps.SetInputDummyFocus(InputEntry, InputDummyEntry);

            }
            else if (pageStatus == PageStatus.QuantityInput)
            {
                ps.LayoutSubviewsAction(InputEntry, InputDummyEntry);
            }
        }
    }

    /// <summary>
    /// ロケーションラベルタッチ処理
    /// エントリーなどのフォーカスがある場合、入力ページ表示などの処理が起こるため、フォーカスがないときに処理を行う
    /// 入力前の場合は移動先ロケーション入力へ
    /// 入力後の場合は何もしない
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void LocationDisplayLabel_Touch(object? sender, TappedEventArgs e)
    {
        // The source label opens destination input only while no destination is set; afterwards
        // only the destination label reopens it.
        if (!LocationDisplayLabel.IsFocused)
        {
            if(DestLocationDisplayLabel.Text == "")
            {
                LocationDestinationInputActivation();
            }
        }
    }

    /// <summary>
    /// 移動先ロケーションタッチ処理
    /// エントリーなどのフォーカスがある場合、入力ページ表示などの処理が起こるため、フォーカスがないときに処理を行う
    /// 入力前の場合は移動先ロケーション入力へ
    /// 入力後の場合は移動先ロケーション入力へ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DestLocationDisplayLabel_Touch(object? sender, TappedEventArgs e)
    {
        if (!DestLocationDisplayLabel.IsFocused)
        {
            // Always reopens destination input, so a set destination can be edited.
            LocationDestinationInputActivation();
        }
    }

    /// <summary>
    /// 在庫ステータス開始ラベルタッチ処理
    /// エントリーなどのフォーカスがある場合、入力ページ表示などの処理が起こるため、フォーカスがないときに処理を行う
    /// 入力前の場合は在庫ステータス入力へ
    /// 入力後の場合は何もしない
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StockStatusStartDisplayLabel_Touch(object? sender, TappedEventArgs e)
    {
        if (!StockStatusStartDisplayLabel.IsFocused)
        {
            // 入力前の場合は在庫ステータス入力へ
            if (StockStatusEndDisplayLabel.Text == "")
            {
                StockStatusInputActivation();
            }
        }
    }

    /// <summary>
    /// 在庫ステータス終了ラベルタッチ処理
    /// エントリーなどのフォーカスがある場合、入力ページ表示などの処理が起こるため、フォーカスがないときに処理を行う
    /// 入力前の場合は在庫ステータス入力へ
    /// 入力後の場合は在庫ステータス入力へ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StockStatusEndDisplayLabel_Touch(object? sender, TappedEventArgs e)
    {
        if (!StockStatusEndDisplayLabel.IsFocused)
        {
            {
                // The end label always reopens status input, so a chosen status can be changed
                // again.
                StockStatusInputActivation();
            }

        }
    }

    /// <summary>
    /// 数量ラベルタッチ処理
    /// エントリーなどのフォーカスがある場合、入力ページ表示などの処理が起こるため、フォーカスがないときに処理を行う
    /// 数量入力へ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void QuantityDisplayLabel_Touch(object? sender, TappedEventArgs e)
    {
        if (!QuantityDisplayLabel.IsFocused)
        {
            // isWait false gives the shorter Android focus delay in QuantityInputActivation.
            QuantityInputActivation(false);
        }
    }

    /// <summary>
    /// 商品コード入力処理
    /// 商品コードのチェック、存在すれば商品エントリーエリアに表示
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="bartype">バーコード種別</param>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        // ArticleInputAsync reports through the callback; errors inside the callback are shown
        // without closing the page, and IsEnabledNextEvent is called afterwards whether or not one
        // occurred.
        try
        {
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
            {
                try
                {
                    // When the helper switches to key-code input, the labels are not updated here.
                    if (!vcHelper.TransitionKeyCodeInput())
                    {
                        AfterArticleInputProcess();
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex, false);
                }
                vcHelper.IsEnabledNextEvent();
            });
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex, false);
        }
    }

    /// <summary>
    /// Fills the article area from resultDetail.Article; nothing happens when there is no article
    /// or its barcode is empty.
    /// </summary>
    private void AfterArticleInputProcess()
    {
        //商品読み取り後
        //各ラベル更新
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            // データ取れたので入力に表示
            string imageUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            // The image appears only when the setting allows it and a URL exists; with an image
            // the name may use up to 4 lines instead of the 2 set in SetUIItems.
            if (vmodel.SystemSettings.SearchConditionShowPicture && imageUrl != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = imageUrl;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            // ArticleCodeInputSearch swaps which code is the main display and which goes to the
            // small code label; DispArticle follows the same rule.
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
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
            // 共通注意事項使う場合
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // The [CRLF] marker in the message becomes real line breaks.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

            //ラベル数量バーコードタイプの場合、商品入力で取得した数量に初期化する
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType))
            {
                //数量が0でない場合商品情報を0クリアする
                if (vcHelper.resultDetail.Quantity != 0)
                {
                    // For label-quantity barcode types, a nonzero quantity in resultDetail is
                    // cleared to 0.
                    vcHelper.resultDetail.Quantity = 0;
                }
            }

            return;
        }
    }

    /// <summary>
    /// ロケーション移動先入力処理
    /// ロケーションのチェック、存在すればロケーションエリアに表示
    /// </summary>
    /// <param name="inputData"></param>
    /// <param name="bartype"></param>
    /// <param name="isStockBrowse"></param>
    private void LocationDestinationInputProcess(string inputData, string bartype, bool isStockBrowse = false)
    {
        // The location check runs in vcHelper.LocationInput, and this callback receives the found
        // location; a destination equal to the source is rejected with SAME_LOCATION.
        try
        {
            //移動元と移動先が同じ場合の処理見直し（同じところに移動しない）
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                // 移動元と移動先が同じ場合の処理見直し（同じところに移動しない）
                if (vcHelper.resultDetail.Location.Code.CodeValue == location.Code.CodeValue)
                {
                    // The error code travels as the exception message; the catch below and
                    // ExceptionHandling both read it back from ex.Message.
                    ErrCode errCode = ErrCode.SAME_LOCATION;
                    throw new Exception(errCode.ToString());
                }
                // スキャンされた場合は既にOKビープを鳴らしている
                if (!vcHelper.scanned && !isStockBrowse)
                {
                    // StockReference already beeped when it opened the stock page, so values
                    // coming back from it (isStockBrowse true) don't beep again.
                    vmodel.BeepOK();
                }
                // An empty code is stored and shown as a single space, so the destination label is
                // non-empty and EnableControls treats a destination as set.
                if (location.Code.CodeValue != "")
                {
                    // データ取れたので入力に表示
                    (vcHelper.resultDetail as TransferSlipDetail).ChangedLocation.Code.CodeValue = DestLocationDisplayLabel.Text = location.Code.CodeValue;
                }
                else
                {
                    (vcHelper.resultDetail as TransferSlipDetail).ChangedLocation.Code.CodeValue = DestLocationDisplayLabel.Text = " ";
                }
                // An accepted destination returns the page to Confirm.
                DefaultInputActivation();
            });
        }
        catch (Exception ex)
        {
            // Any failure clears the typed text; a same-location error reopens destination input,
            // while other errors focus the destination label after the message.
            InputEntry.Text = "";
            if (IsDummy) InputDummyEntry.Text = "";
            if (ex.Message == ErrCode.SAME_LOCATION.ToString())
            {
                ExceptionHandling(ex, false, () =>
                {
                    LocationDestinationInputActivation();
                });
            }
            else
            {
                ExceptionHandling(ex, false, () =>
                {
                    DestLocationDisplayLabel.Focus();
                });
            }
        }
    }



    /// <summary>
    /// 在庫参照処理
    /// </summary>
    private void StockReference()
    {
        // Opens the stock detail page in select mode for the current article; the chosen stock
        // comes back through StockDict["Q_Stock"] and is applied to whichever input state was
        // active.
        try
        {
            //on fly start 連打させないようにボタンを無効化
            TransitionButtonEnabled(false);

            //商品切り替えビープ音
            vmodel.BeepOK();

            // The stock page's query is passed through MasterDict, so these keys are set before
            // the page is pushed.
            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

            // The push is queued to the main thread from a worker, so this method returns before
            // the page is shown, and exceptions raised there are not caught by the catch below.
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var stockDetailPage = new StockDetailPage(StockDetailPage.Mode.Select);

                    // Runs after the stock page goes away; an auto logout in progress skips it.
                    stockDetailPage.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        DispArticle();
                        // Only a stock whose article barcode is non-empty is applied.
                        if (vmodel.StockDict.TryGetValue("Q_Stock", out var stockValue) && stockValue != null && stockValue.Article.Barcode.CodeValue != "")
                        {
                            //画面遷移前の設定キープか各回出し分け
                            if (pageStatus == PageStatus.StockStatusInput)
                            {
                                // In status input, the stock's status is found in the list with
                                // IndexOf and applied through StockStatusPicker_Completed, which
                                // rejects a status equal to the original.
                                InputEntry2.Text = stockValue.Status.Code.CodeValue;
                                var indexOfStockStatus = vcHelper.stockStatusList.IndexOf(stockValue.Status);
                                StockStatusPicker_Completed(indexOfStockStatus);
                                StockStatusInputActivation();
                            }
                            else
                            {
                                // In destination input, the stock's location is fed through
                                // LocationDestinationInputProcess with isStockBrowse true, then
                                // destination input is reopened.
                                if (IsDummy)
                                {
                                    InputDummyEntry.Text = stockValue.Location.Code.CodeValue;
                                    LocationDestinationInputProcess(InputDummyEntry.Text, "", true);
                                }
                                else
                                {
                                    InputEntry.Text = stockValue.Location.Code.CodeValue;
                                    LocationDestinationInputProcess(InputEntry.Text, "", true);
                                }
                                LocationDestinationInputActivation();
                            }
                            // The hand-off entry is cleared so a later return doesn't apply the
                            // same stock twice.
                            vmodel.StockDict["Q_Stock"] = null;
                        }
                    };

                    await Navigation.PushAsync(stockDetailPage, false);

                    // Footer buttons come back one second after the push, blocking repeated taps
                    // during the transition.
                    await Task.Delay(1000).ContinueWith((_) =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled(true);
                        });
                    });
                });
            });
            //on fly end
        }
        catch (Exception)
        {
            // Errors before the push is queued re-enable the buttons and are rethrown to the
            // caller.
            TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// 状態一覧情報表示
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void StockStatus_ShowList(object sender, EventArgs e)
    {
        // Builds the sheet from status names in list order, so a name's index in the array matches
        // its index in vcHelper.stockStatusList.
        List<string> list = new List<string>();
        vcHelper.stockStatusList.ForEach(reason => list.Add(reason.Name));
        var arraylist = list.ToArray();
        var selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);
        // A null result or the cancel text leaves the status unchanged; if two statuses share a
        // name, Array.IndexOf picks the first.
        if (selected != null && selected != "キャンセル")
        {
            // Blocks the current thread for 400 ms before the choice is applied.
            System.Threading.Thread.Sleep(400);
            var viewModelTask = MainThread.InvokeOnMainThreadAsync(() =>
            {
                //選択された状態名ラベルのテキストを更新
                StockStatusPicker_Completed(Array.IndexOf(arraylist, selected));
            });
        }
    }

    /// <summary>
    /// 状態一覧情報表示のイベント処理
    /// </summary>
    /// <param name="stockStatusIndex">入力データ</param>
    private void StockStatusPicker_Completed(int stockStatusIndex)
    {
        // The index must be valid for vcHelper.stockStatusList; the status is taken from the list,
        // not from the entry text.
        try
        {
            //状態が変わっていない場合の処理抜け（状態に変更がある場合のみ先に進める）
            if (detailBefore.StockStatus.Code.CodeValue == vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue)
            {
                // The code is raised as the exception message and caught just below.
                Exception ex = new(ErrCode.SAME_STOCKSTATUS.ToString());
                throw ex;
            }
            // The end label gets the name and resultDetail gets the code; RegistHT copies that
            // code into the after detail only while this label is non-empty.
            StockStatusEndDisplayLabel.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;

            // データ取れたので次画面OKなのでアクションさせる
            PageStatusUpdate("EL_InputCompleted");
        }
        catch (Exception ex)
        {
            // On error the status entry is cleared; a same-status error reopens status input,
            // while other errors focus the end label after the message.
            InputEntry2.Text = "";
            if (ex.Message == ErrCode.SAME_STOCKSTATUS.ToString())
            {
                ExceptionHandling(ex, false, () =>
                {
                    StockStatusInputActivation();
                });
            }
            else
            {
                ExceptionHandling(ex, false, () =>
                {
                    StockStatusEndDisplayLabel.Focus();
                });
            }
        }
    }

    /// <summary>
    /// 数量入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="barType">バーコード種別</param>
    private void QuantityInputProcess(string inputData, string barType)
    {
        try
        {
            // Empty input only sounds the NG beep and stays in quantity input.
            if (string.IsNullOrEmpty(inputData))
            {
                vmodel.BeepNG();
                return;
            }
            // vcHelper.QuantityInput parses the input and passes the number to this callback.
            vcHelper.QuantityInput(inputData, barType, (quantity) =>
            {
                // スキャンされた場合は既にOKビープを鳴らしている
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                //マイナス在庫警告処理
                decimal num = quantity;
                // Unless the warehouse approves minus stock, the quantity may not exceed the
                // original unreserved quantity; for example, with 10 on hand, 12 raises
                // STOCK_QUANTITY_MINUS and 10 is accepted.
                if (vmodel.LoginStatus.Warehouse.NoStockMinusWarning != StockMinusWarningType.Approve && num > detailBefore.Quantity)
                {
                    Exception ex = new(ErrCode.STOCK_QUANTITY_MINUS.ToString());
                    throw ex;
                }
                // スキャンされた場合は既にOKビープを鳴らしている
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                // データ取れたので入力に表示
                QuantityDisplayLabel.Text = quantity.ToString();
                // Label and detail are updated before returning to Confirm; a quantity that
                // differs from QuantityDisplayLabel2 then hides the guidance text.
                vcHelper.resultDetail.Quantity = quantity;
                DefaultInputActivation();
            });
        }
        catch (Exception ex)
        {
            // On error the entry is cleared and, unless scan buttons are turned off for quantity,
            // the scan button is shown again.
            InputEntry.Text = "";
            if (IsDummy)
            {
                InputDummyEntry.Text = "";
                ps.SetFocusAndHydeKeyboard(InputEntry);
            }
            // 入力エリアのボタン表示
            if (!vmodel.ScanButtonOffQuantity)
            {
                InputScanButton.IsVisible = true;
                if (IsDummy) InputDummyScanButton.IsVisible = true;
            }
            // After the message, focus returns to the quantity entry following a 500 ms delay.
            ExceptionHandling(ex, false, () =>
            {
                Task.Run(async () =>
                {
                    await Task.Delay(500);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        if (IsDummy)
                        {
                            ps.LayoutSubviewsAction(InputEntry, InputDummyEntry);
                        }
                        else
                        {
                            vcHelper.QuantitySetFocus(InputEntry);
                        }
                    });
                });
            });
        }
    }

    /// <summary>
    /// 数量入力へ遷移する
    /// </summary>
    private void QuantityInputAssist()
    {
        //矢印ボタン
        try
        {
            //on fly start 連打させないようにボタンを無効化
            TransitionButtonEnabled(false);

            // Opens the quantity helper page with the article's packaged quantity and unit, and
            // reads TotalQuantity back when it disappears.
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var quantityInputPage = new Views.InputHelp.QuantityInputPage();

                    //本当はViewmodel内で実行したい。。
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                    await Navigation.PushAsync(quantityInputPage, false);

                    // Attached after PushAsync returns; setting the entry text here fires
                    // TextChanged outside PageStatusUpdate, so EL_TextChange runs in quantity
                    // state.
                    quantityInputPage.Disappearing += (object? sender, System.EventArgs e) =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        DispArticle();
                        //数量入力が空でないか判定
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            // A TotalQuantity of zero or less leaves the entry and state
                            // unchanged.
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                            if (IsDummy)
                            {
                                InputDummyEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            }
                            else
                            {
                                InputEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            }

                        }
                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = 0;
                    };
                    // Restores focus after the helper page closes and selects the whole entry
                    // text, so typing replaces the value.
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        //自動ログアウト中は自動ログアウト処理が入るので、これ以降の処理が不要
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            //300だと遷移処理で下の処理が先に進んでしまうので500で様子見
                            await Task.Delay(500);
                            if (IsDummy)
                            {
                                ps.LayoutSubviewsAction(InputEntry, InputDummyEntry);
                            }
                            else
                            {
                                //数量入力エントリーを全選択
                                InputEntry.SelectionLength = 0;
                                // SelectionLength is reset before the cursor moves, so the new
                                // selection starts at position 0 and covers the full text.
                                InputEntry.CursorPosition = 0;
                                InputEntry.SelectionLength = InputEntry.Text.Length;
                                vcHelper.QuantitySetFocus(InputEntry);
                            }
                        });
                    };

                    await Task.Delay(1000).ContinueWith((_) =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled(true);
                        });
                    });
                });
            });
        }
        catch (Exception)
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// バックキー無効化
    /// </summary>
    /// <returns></returns>
    protected override bool OnBackButtonPressed()
    {
        // ナビゲーションバーが非表示なので、イベント非発生
        return true;
    }

    /// <summary>
    /// 戻るボタン連動
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object? sender, EventArgs e)
    {
        // Back depends on state: in Confirm it may leave the page, in an input state it returns to
        // Confirm.
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// 切替ボタン連動
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object? sender, EventArgs e)
    {
        // Switch opens stock reference in destination or status input and the quantity helper in
        // quantity input; in Confirm it is hidden and does nothing.
        if (pageStatus == PageStatus.DescLocationSourceInput
            || pageStatus == PageStatus.StockStatusInput)
        {
            // 保管場所ソース入力・ステータス入力で在庫参照
            StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            // 数量入力訂正入力
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// デフォルトロケーションボタン連動
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StdLocationButton_Clicked(object? sender, EventArgs e)
    {
        // Only destination input has a standard-location action, and EnableControls shows the
        // button only when the article has a standard location code.
        if (pageStatus == PageStatus.DescLocationSourceInput)
        {
            // 保管場所ソース入力のみ
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// スキップボタン連動
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object? sender, EventArgs e)
    {
        string el = "EL_Skip";
        // In the confirm status (footer 登録) the same button registers the change; in every other
        // status it sends a skip.
        if (pageStatus == PageStatus.Confirm)
        {
            // 確認（登録）
            el = "EL_Register";
        }
        PageStatusUpdate(el);
    }

        /// <summary>
        /// GetCurrentEntry returns InputEntry, so its keyboard is hidden before the scanner page
        /// opens.
        /// </summary>
        private void ScanButton_Clicked(object? sender, EventArgs e)
        {
            if (GetCurrentEntry() is Entry)
            {
                _ = InputEntry.HideSoftInputAsync(CancellationToken.None);
            }
            vcHelper.ShowScannerPage(false);
        }

        /// <summary>
        /// Stores the scanned value and its barcode type in vcHelper, where the destination and
        /// quantity operations read them on EL_InputScan.
        /// </summary>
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

        /// <summary>
        /// Central dispatcher: each event name is handled by the operation for the current
        /// pageStatus, and names a state doesn't handle are ignored.
        /// </summary>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                // The flag suppresses the TextChanged handler while operations rewrite entry text;
                // finally clears it and refreshes the auto-logout timer even after errors.
                vcHelper.isPageStatusUpdate = true;
                switch (pageStatus)
                {
                    case PageStatus.Confirm:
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
                AutoLogoutManager.UpdateAutoLogoutTimer();
                vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>
        /// Confirm state: Register sends the slip and Back leaves the page; other names do nothing
        /// beyond the gate check.
        /// </summary>
        private void DefaultInputOperation(string element)
        {
            try
            {
                // These events first pass vcHelper.IsEnabledNextEvent and are dropped when it
                // returns false.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent()) return;
                }
                if (element == "EL_Register")
                {
                    // Register must also pass the register gate; RegistHT calls it with true after
                    // a successful send.
                    if (!vcHelper.IsEnabledNextEventForRegister(false)) return;
                }

                switch (element)
                {
                    case "EL_Register":
                        RegistHT();
                        break;
                    case "EL_Back":
                        // A pending destination or status change asks for confirmation before it
                        // is discarded; declining returns to Confirm.
                        if (DestLocationDisplayLabel.Text != "" || StockStatusEndDisplayLabel.Text != "")
                        {
                            vcHelper.ShowWarningDispose(() => PopAsync(), DefaultInputActivation);
                        }
                        else
                        {
                            PopAsync();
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
        /// Destination input state: typed, scanned and standard-location values all go through
        /// LocationDestinationInputProcess, Clear empties the destination and Back keeps it.
        /// </summary>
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
                        if (IsDummy)
                        {
                            InputEntry.Text = InputDummyEntry.Text;
                        }

                        // Unless ScanButtonOff is set, the scan button shows only while the entry
                        // is empty.
                        if (!vmodel.ScanButtonOff)
                        {
                            InputScanButton.IsVisible = InputEntry.Text == "";
                            if (IsDummy)
                            {
                                InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                            }
                        }
                        break;
                    case "EL_InputScan":
                        // A scanned location goes through the same check as typed input.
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
                        // Clear empties the destination, so RegistHT keeps the source location in
                        // the after detail.
                        DestLocationDisplayLabel.Text = "";
                        vmodel.BeepOK();
                        DefaultInputActivation();
                        break;
                    case "EL_Assist":
                        // Uses the article's standard location code as the destination.
                        LocationDestinationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        break;
                    case "EL_Back":
                        // Back discards the typed text and leaves the destination label as it was.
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

        /// <summary>
        /// Status input state; the status is chosen from the action sheet, so there is no text or
        /// scan handling here.
        /// </summary>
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
                    // Completion only returns to Confirm, because StockStatusPicker_Completed has
                    // already stored the status.
                    case "EL_InputCompleted":
                        DefaultInputActivation();
                        break;
                    case "EL_Skip":
                        // Clear restores the original status code in resultDetail and empties the
                        // end label, so no status change is registered.
                        StockStatusEndDisplayLabel.Text = "";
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

        /// <summary>
        /// Quantity input state; EL_Assist opens the quantity helper page and also has to pass the
        /// gate.
        /// </summary>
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

                        // Unless ScanButtonOffQuantity is set, the scan button shows only while
                        // the entry is empty.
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
                        // Back discards typed text; QuantityDisplayLabel keeps the last accepted
                        // quantity.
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

        /// <summary>
        /// Each *Activation method sets pageStatus and redraws through EnableControls;
        /// GetScannerTargetItem and the operations read the same field.
        /// </summary>
        private void DefaultInputActivation()
        {
            // Keyboards are hidden because Confirm shows no entry.
            _ = InputDummyEntry.HideSoftInputAsync(CancellationToken.None);
            _ = InputEntry.HideSoftInputAsync(CancellationToken.None);
            pageStatus = PageStatus.Confirm;
            EnableControls(pageStatus);
        }

        /// <summary>
        /// EnableControls copies the destination label into InputEntry, so the cursor is moved to
        /// the end of that text before focusing.
        /// </summary>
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
            // Status input uses the change button and action sheet, so no keyboard is opened.
            pageStatus = PageStatus.StockStatusInput;
            EnableControls(pageStatus);
            StockStatusSetFocus();
        }
        /// <summary>
        /// On Android the entry is focused after 250 ms, or 500 ms when isWait is true; on other
        /// platforms this method does not focus it.
        /// </summary>
        private void QuantityInputActivation(bool isWait = false)
        {
            _ = InputDummyEntry.HideSoftInputAsync(CancellationToken.None);
            _ = InputEntry.HideSoftInputAsync(CancellationToken.None);
            pageStatus = PageStatus.QuantityInput;
            EnableControls(pageStatus);
            if (IsDummy)
            {
                // Clears the selection; EnableControls has already put QuantityDisplayLabel's text
                // into the entry.
                InputDummyEntry.SelectionLength = 0;
            }
            else
            {
                InputEntry.SelectionLength = 0;
            }
            _ = Task.Run(async () =>
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    await Task.Delay(250);
                    if (isWait)
                    {
                        await Task.Delay(250);
                    }
                    _ = MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        ps.SetFocusAndHydeKeyboard(InputEntry);
                    });
                }
            });

        }

        /// <summary>
        /// Shows an error dialog, then picks one follow-up: the logout page for session errors,
        /// closing the page when closePage is set, or else afterAction.
        /// </summary>
        private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
        {
            string errMessageTop = "エラー";
            string errMessage = "";

            // When the helper has no message for the exception, the inner exception's message (or
            // the exception's own) is put in front of errMessage.
            if (!vcHelper.GetErrorMessage(ex, ref errMessageTop, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            // エラーコードはここで取得する
            ErrInfo errInfo = new();
            // A message that is an ErrCode name, like those thrown in this page, is replaced by
            // that code's text from ErrInfo.
            ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
            if (errCode != ErrInfo.ErrCode.OK)
            {
                errMessage = errInfo.Message(errCode);
            }

            vcHelper.ShowErrorMessage(errMessageTop, errMessage, async () =>
            {
                // These two texts mark a session ended elsewhere; they take priority over
                // closePage and afterAction.
                if (errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    await Navigation.PushAsync(new Login.LogoutPage(), false); // ログイン・ログアウト
                }
                else if (closePage)
                {
                    PopAsync();
                }
                else if (afterAction != null)
                {
                    afterAction();
                }
            });
        }
        /// <summary>
        /// Builds and sends the change as a transfer slip with two details: detail 1 is the
        /// original stock and detail 2 the changed copy.
        /// </summary>
        private void RegistHT()
        {
            bool isStockMinus = false;
            try
            {
                DataModel.Slip.TransferSlip slip = ZSAPIAccess.Transfer_GetInitialSlip(vmodel.LoginStatus, DataModel.Slip.ResultInputMethod.Mobile);
                slip.SlipType = DataModel.Slip.TransferSlipType.ArticleToArticle;

                // The after detail starts as a clone of the original, so unchanged fields keep the
                // source values.
                DataModel.Slip.TransferSlipDetail detailAfter = detailBefore.Clone() as DataModel.Slip.TransferSlipDetail;

                // An empty destination label keeps the source location.
                if (DestLocationDisplayLabel.Text != "")
                {
                    detailAfter.Location.Code.CodeValue = DestLocationDisplayLabel.Text;
                }
                // The status changes only while an end status is shown.
                if (StockStatusEndDisplayLabel.Text != "")
                {
                    detailAfter.StockStatus.Code.CodeValue = vcHelper.resultDetail.StockStatus.Code.CodeValue;
                }
                // Both details carry the edited quantity; for example, 10 on hand changed to 4
                // moves 4 from the source detail to the changed one.
                detailBefore.Quantity = vcHelper.resultDetail.Quantity;
                detailAfter.Quantity = vcHelper.resultDetail.Quantity;
                detailBefore.DetailNo = 1;
                detailAfter.DetailNo = 2;

                // The minus-stock check runs on the before detail; when it fails, isStockMinus
                // makes ExceptionHandling close the page after the message.
                if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, detailBefore, vmodel.SystemSettings, decimal.MinValue))
                {
                    isStockMinus = true;
                    throw new Exception(ErrInfo.ErrCode.STOCK_QUANTITY_MINUS.ToString());
                }

                slip.Details.Add(detailBefore);
                slip.Details.Add(detailAfter);

                // Only after this server call succeeds are the details reset, the register beep
                // sounded and the page closed.
                ZSAPIAccess.Transfer_Add(vmodel.LoginStatus, slip);

                slip = new DataModel.Slip.TransferSlip();
                detailBefore = new DataModel.Slip.TransferSlipDetail();
                detailAfter = new DataModel.Slip.TransferSlipDetail();

                vmodel.BeepRegister();
                // Tells the register gate the send succeeded; the return value is discarded.
                _ = vcHelper.IsEnabledNextEventForRegister(true);
                PopAsync();
            }
            catch (Exception ex)
            {
                // Other errors leave the page open with its inputs intact.
                ExceptionHandling(ex, isStockMinus);
            }
        }

        /// <summary>
        /// One-time layout from settings: titles, guidance text, lot rows and footer colors.
        /// </summary>
        private void SetUIItems()
        {
            // The title and guidance mention location only when the warehouse uses locations.
            TitleLabel.Text = (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? "移動＆" : "") + "在庫状態変更";
            ArticleTitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.ArticleCode];
            Lot1TitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.Lot];
            Lot2TitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.Lot2];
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
            // The second detail row is hidden when neither lot is used.
            if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && !CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                DetailGrid2.IsVisible = false;
            }

            ps.SetQuantityKeyboard(InputEntry);
            // Footer slots 1 to 4 hold Back, Switch, standard location and Skip/Register.
            vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1); //戻る
            vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2); //切替
            vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3); //標準ﾛｹ
            vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4); //空白Skip
        }

        /// <summary>
        /// Refreshes codes and unit from resultDetail.Article without the image, name and notice
        /// handling of AfterArticleInputProcess.
        /// </summary>
        private void DispArticle()
        {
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
        /// Swaps the scan button for the change button and focuses it, leaving the keyboard hidden.
        /// </summary>
        private void StockStatusSetFocus()
        {
            _ = InputEntry.HideSoftInputAsync(CancellationToken.None);
            InputScanButton.IsVisible = false;
            InputChangeButton.IsVisible = true;
            InputChangeButton.Focus();
        }

    /// <summary>
    /// ページの状態
    /// </summary>
    public enum PageStatus
    {
        /// <summary>
        /// 確認
        /// </summary>
        Confirm = 0,

        /// <summary>
        /// 移動先入力
        /// </summary>
        DescLocationSourceInput,

        /// <summary>
        /// 状態入力
        /// </summary>
        StockStatusInput,

        /// <summary>
        /// 数入力
        /// </summary>
        QuantityInput
    }

    /// <summary>
    /// Redraws the page for a state: entry visibility, highlighted section title, footer buttons
    /// and their types, the destination and end-status columns, and the input footer menu.
    /// </summary>
    private void EnableControls(GeneralChangePage.PageStatus status)
    {
        // Types start as Space and reach the footer menu only for buttons that end up visible.
        FooterMenuType leftBtnType = FooterMenuType.Space;
        FooterMenuType switchBtnType = FooterMenuType.Space;
        FooterMenuType dstLocBtnType = FooterMenuType.Space;
        FooterMenuType skipBtnType = FooterMenuType.Space;

        //物品コード表示
        if (vmodel.SystemSettings.DisplayArticleCode)
        {
            ArticleCodeLabel.IsVisible = true;
        }
        else
        {
            //バーコードITFまたはJANGでスキャンした場合で物品コードパラメータが非表示状態であった場合。
            if(vcHelper.ArticleInputITFJANbowlData != "")
            {
                // Without DisplayArticleCode, the code label still shows while
                // vcHelper.ArticleInputITFJANbowlData is non-empty.
                ArticleCodeLabel.IsVisible = true;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
            ArticleNameLabel.IsVisible = true;
        }

        // InputEntry serves destination and quantity input; InputEntry2 serves status input.
        InputEntry.IsVisible = status != PageStatus.Confirm && status != PageStatus.StockStatusInput;
        InputEntry2.IsVisible = status != PageStatus.Confirm && status == PageStatus.StockStatusInput;

        // The section being edited gets a white title on the input background color; the others
        // are black on transparent.
        if (status == PageStatus.DescLocationSourceInput)
        {
            LocationTitleLabel.TextColor = Colors.White;
            LocationTitleLabel.Background = (Microsoft.Maui.Controls.Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");
        }
        else
        {
            LocationTitleLabel.TextColor = Colors.Black;
            LocationTitleLabel.Background = (Microsoft.Maui.Controls.Brush)vmodel.GetResourceDictionaryColors("Transparent");
        }

        if (status == PageStatus.StockStatusInput)
        {
            StockStatusTitleLabel.TextColor = Colors.White;
            StockStatusTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");
        }
        else
        {
            StockStatusTitleLabel.TextColor = Colors.Black;
            StockStatusTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
        }

        if (status == PageStatus.QuantityInput)
        {
            QuantityTitleLabel.TextColor = Colors.White;
            QuantityTitleLabel.Background = (Microsoft.Maui.Controls.Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");
        }
        else
        {
            QuantityTitleLabel.TextColor = Colors.Black;
            QuantityTitleLabel.Background = (Microsoft.Maui.Controls.Brush)vmodel.GetResourceDictionaryColors("Transparent");
        }

        BackLabel.Text = "戻る";
        leftBtnType = FooterMenuType.Back;

        // InputChange is only a default: the switch button becomes StockCall in destination and
        // status input, InputAssist in quantity input, and is hidden in Confirm.
        switchBtnType = FooterMenuType.InputChange;
        var custombtnStock = CommonFunc.GetFotterImageAndTitle(switchBtnType);
        if (status == PageStatus.DescLocationSourceInput || status == PageStatus.StockStatusInput)
        {
            switchBtnType = FooterMenuType.StockCall;
            custombtnStock = CommonFunc.GetFotterImageAndTitle(switchBtnType);
            SwitchLabel.Text = custombtnStock.Item2;
            SwitchButton.Source = ImageSource.FromFile(custombtnStock.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            switchBtnType = FooterMenuType.InputAssist;
            custombtnStock = CommonFunc.GetFotterImageAndTitle(switchBtnType);
            SwitchLabel.Text = custombtnStock.Item2;
            SwitchButton.Source = ImageSource.FromFile(custombtnStock.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }
        if (status == PageStatus.DescLocationSourceInput)
        {
            // The standard-location button needs a non-empty standard location code on the
            // article.
            if (vcHelper.resultDetail.Article.StandardLocation != null
                && !string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
                dstLocBtnType = FooterMenuType.StandardLocation;
                var custombtnStd = CommonFunc.GetFotterImageAndTitle(dstLocBtnType);
                StdLocationLabel.Text = custombtnStd.Item2;
                StdLocationButton.Source = ImageSource.FromFile(custombtnStd.Item1);
                StdLocationButton.IsVisible = true;
                StdLocationLabel.IsVisible = true;
            }
            else
            {
                StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
            }
        }
        else
        {
            StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
        }
        // The fourth button is Register in Confirm, Clear in destination and status input, and
        // hidden in quantity input.
        var custombtn = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
        if (status == PageStatus.Confirm)
        {
            skipBtnType = FooterMenuType.Register;
            custombtn = CommonFunc.GetFotterImageAndTitle(skipBtnType);
            SkipButton.Source = ImageSource.FromFile(custombtn.Item1);
            // Register shows only when a destination or end status is set.
            if (DestLocationDisplayLabel.Text != "" || StockStatusEndDisplayLabel.Text != "")
            {
                SkipButton.IsVisible = true;
                SkipLabel.IsVisible = true;
            }
            else
            {
                SkipButton.IsVisible = false;
                SkipLabel.IsVisible = false;
            }
        }
        else if (status == PageStatus.DescLocationSourceInput)
        {
            skipBtnType = FooterMenuType.Clear;
            custombtn = CommonFunc.GetFotterImageAndTitle(skipBtnType);
            if(DestLocationDisplayLabel.Text != "")
            {
                SkipButton.IsVisible = true;
                SkipLabel.IsVisible = true;
            }
            else
            {
                SkipButton.IsVisible = false;
                SkipLabel.IsVisible = false;
            }
            InputTitleLabel.Text = "ﾛｹ\n→";

            // The entry is reloaded from the destination label each time this state opens, so
            // reopening edits the current value.
            InputEntry.Text = DestLocationDisplayLabel.Text;
            // Email keyboard for location codes; quantity state switches back to the quantity
            // keyboard.
            InputEntry.Keyboard = Keyboard.Email;
            InputDummyLabel.IsVisible = false;
        }
        else if (status == PageStatus.StockStatusInput)
        {
            skipBtnType = FooterMenuType.Clear;
            custombtn = CommonFunc.GetFotterImageAndTitle(skipBtnType);
            if (StockStatusEndDisplayLabel.Text != "")
            {
                SkipButton.IsVisible = true;
                SkipLabel.IsVisible = true;
            }
            else
            {
                SkipButton.IsVisible = false;
                SkipLabel.IsVisible = false;
            }
            InputTitleLabel.Text = "状\n→";

            // InputEntry2 shows the chosen end status name.
            InputEntry2.Text = StockStatusEndDisplayLabel.Text;
            InputDummyLabel.IsVisible = false;
        }
        else if (status == PageStatus.QuantityInput)
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
            InputTitleLabel.Text = "数";

            InputEntry.Text = QuantityDisplayLabel.Text;
            ps.SetQuantityKeyboard(InputEntry);

            InputDummyLabel.IsVisible = false;
        }

        // custombtn stays the Skip entry when no branch replaced it, as in quantity input where
        // the button is hidden.
        SkipButton.Source = ImageSource.FromFile(custombtn.Item1);
        SkipLabel.Text = custombtn.Item2;

        // ロット1
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1DisplayLabel.IsVisible = true;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2DisplayLabel.IsVisible = true;
        }

        // With a destination, its column appears and columns 2 and 4 share the width 6:6; without
        // one, the last column shrinks to Auto.
        if (DestLocationDisplayLabel.Text != "")
        {
            DestLocationLabel.IsVisible = true;
            DestLocationDisplayLabel.IsVisible = true;
            DetailGrid3.ColumnDefinitions = new ColumnDefinitionCollection()
        {
            new ColumnDefinition {Width = GridLength.Auto },
            new ColumnDefinition { Width=new GridLength(6, GridUnitType.Star)},

            new ColumnDefinition {Width = GridLength.Auto },
            new ColumnDefinition { Width=new GridLength(6, GridUnitType.Star)}
        };
        }
        else
        {
            DestLocationLabel.IsVisible = false;
            DestLocationDisplayLabel.IsVisible = false;
            DetailGrid3.ColumnDefinitions = new ColumnDefinitionCollection()
        {
            new ColumnDefinition {Width = GridLength.Auto },
            new ColumnDefinition {Width = GridLength.Star },

            new ColumnDefinition {Width = GridLength.Auto },
            new ColumnDefinition {Width = GridLength.Auto }
        };

        }

        // The source location frame turns dark gray once a destination is set and stays blue while
        // tapping it can still start one.
        if (DestLocationDisplayLabel.Text != "")
        {
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }
        else
        {
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.BlueFrameStyle);
        }
        // The end status label and its title show only once a new status is chosen; the start
        // label frame changes color by the same rule.
        StockStatusEndDisplayLabel.IsVisible = StockStatusLabel.IsVisible = StockStatusEndDisplayLabel.Text != "";
        if (StockStatusEndDisplayLabel.Text != "")
        {
            ps.SetDrawble(StockStatusStartDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }
        else
        {
            ps.SetDrawble(StockStatusStartDisplayLabel, DrawbleType.BlueFrameStyle);
        }
        QuantityDisplayLabel.IsVisible = true;
        // Guidance shows only while nothing has changed: no destination, no new status, and the
        // quantity still equal to the original in QuantityDisplayLabel2.
        GuidanceLabel.IsVisible = DestLocationDisplayLabel.Text == "" && StockStatusEndDisplayLabel.Text == "" && QuantityDisplayLabel.Text == QuantityDisplayLabel2.Text;
        InputGrid.IsVisible = status != PageStatus.Confirm;
        InputTitleLabel.IsVisible = status != PageStatus.Confirm;
        // The scan button shows in destination and quantity input and the change button in status
        // input; the off settings below can then hide the scan button.
        InputScanButton.IsVisible = status != PageStatus.Confirm && status != PageStatus.StockStatusInput;
        InputChangeButton.IsVisible = status == PageStatus.StockStatusInput;
        InputScanButton.IsVisible = status != PageStatus.Confirm && status != PageStatus.StockStatusInput;
        //スキャンボタンOFF指定
        if (status == PageStatus.QuantityInput)
        {
            if (vmodel.ScanButtonOffQuantity == true)
            { InputScanButton.IsVisible = false; }
        }
        else
        {
            if (vmodel.ScanButtonOff == true && status != PageStatus.StockStatusInput)
            { InputScanButton.IsVisible = false; }
        }
        // GetCurrentEntry returns InputEntry, so the input footer menu is always built on it, with
        // Space for each hidden button.
        var currEntry = GetCurrentEntry();
        if (currEntry != null)
        {
            var tabIndex = 1;
            ps.SetInputFooterMenu(currEntry, this, InputDummyStack, tabIndex, BackButton.IsVisible ? leftBtnType : FooterMenuType.Space,
                SwitchButton.IsVisible ? switchBtnType : FooterMenuType.Space, StdLocationButton.IsVisible ? dstLocBtnType : FooterMenuType.Space, SkipButton.IsVisible ? skipBtnType : FooterMenuType.Space);
        }
    }

    /// <summary>
    /// 現在の入力エントリーを返す
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
    {
        // Returns InputEntry whatever the state.
        InputView entry = null;
        entry = InputEntry;
        return entry;
    }

    public ScannerTargetItem GetScannerTargetItem()
    {
        // Tells the scanner what a scan is for: a location in destination input, a quantity in
        // quantity input, otherwise Default.
        var item = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.DescLocationSourceInput:
                item = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                item = ScannerTargetItem.Quantity;
                break;
        }
        return item;
    }

    private void PopAsync()
    {
        // Detaching first stops the singleton view model from calling into this page after it
        // leaves; OnPageResult runs once the pop has started, without waiting for it.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        this.OnPageResult?.Invoke();
    }
}
