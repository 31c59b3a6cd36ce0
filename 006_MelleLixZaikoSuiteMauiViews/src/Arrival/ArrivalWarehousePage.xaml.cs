/*
 * Runs a two-step arrival screen. The user types or scans a shipment result slip number, and the
 * page looks the slip up through ZSAPIAccess and shows its number, date, source warehouse and
 * outline for confirmation. Registering then posts an arrival result built from that shipment
 * slip. Entry completion, text changes, footer taps and function keys or key data from the shared
 * CommonViewModel are all sent to PageStatusUpdate as an element name, which hands them to the
 * operation method for the current PageStatus. The activation methods switch pageStatus and call
 * EnableControls, and the slip found by the lookup stays in shipmentSlip between confirming and
 * registering.
 */
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Maui.Views;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival
{
    public partial class ArrivalWarehousePage : ContentPage, IBasePage
    {
        /// <summary>
        /// Helper built from this page; it supplies the platform service and the shared flags
        /// scanned, scanData, barcodeType and isPageStatusUpdate that the handlers below read.
        /// </summary>
        VCHelper vcHelper;
        Platforms.PartialMethods.PlatformService ps;
        /// <summary>
        /// Shared singleton view model; the page subscribes to its PropertyChanged in the
        /// constructor and unsubscribes only in PopAsync.
        /// </summary>
        CommonViewModel vmodel;
        /// <summary>
        /// Set after the first Loaded pass, so handlers and UI items are wired once even though
        /// Loaded fires again each time the page reappears.
        /// </summary>
        bool isLoaded;
        /// <summary>
        /// Current step; it starts as SlipNoInput (0) and changes only through
        /// TargetSlipNoInputActivation and SlipConfirmActivation.
        /// </summary>
        PageStatus pageStatus;

        /// <summary>
        /// Null until the first successful lookup; SlipConfirm is only entered after getResultSlip
        /// has assigned it, so EnableControls and RegisterSlip can read it in that state.
        /// </summary>
        DataModel.Slip.ShipmentResultSlip shipmentSlip;    //検索された出荷実績
        List<DataModel.Master.Warehouse> warehouseList = [];

        public ArrivalWarehousePage()
        {
            // Builds the whole control tree in code, so every control field exists before the
            // handlers below refer to them.
            InitializeComponent();
            vmodel = CommonViewModel.Instance;
            vmodel.PropertyChanged += Vmodel_PropertyChanged;
            BindingContext = vmodel;
            vcHelper = new(this);
            ps = vcHelper.PService;

            //viewが表示された後
            Loaded += (_, _) =>
            {
                try
                {
                    // Frame styles and unfocusable settings are reapplied on every Loaded, not
                    // only the first.
                    List<Entry> inputEntrys = [TargetSlipNoEntry];
                    foreach (var entry in inputEntrys)
                    {
                        // Pressing the entry's completion key is routed into the same state
                        // machine as the hardware completion key.
                        ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                        ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
                    }
                    ps.SetDrawble(ShipmentSlipNoDisplayLabel, DrawbleType.GrayFrameStyle);
                    ps.SetDrawble(SlipDateDisplayLabel, DrawbleType.GrayFrameStyle);
                    ps.SetDrawble(WarehouseDisplayLabel, DrawbleType.GrayFrameStyle);
                    ps.SetDrawble(OutlineDisplayLabel, DrawbleType.GrayFrameStyle);

                    ps.SetUnfocusableEntry(ShipmentSlipNoDisplayLabel);
                    ps.SetUnfocusableEntry(SlipDateDisplayLabel);
                    ps.SetUnfocusableEntry(WarehouseDisplayLabel);
                    ps.SetUnfocusableEntry(OutlineDisplayLabel);
                    
                    // The first load fetches UI items, wires events and opens the input step;
                    // later loads only restore the controls for whatever step was active, so event
                    // handlers are never attached twice.
                    if (!isLoaded)
                    {
                        SetUIItems();
                        SetEventHandler();
                        vcHelper.ViewLoaded();
                        TargetSlipNoInputActivation();
                        isLoaded = true;
                    }
                    else
                    {
                        EnableControls(pageStatus);
                    }
                }
                catch (Exception ex)
                {
                    // Any setup failure, including the single-warehouse check in SetUIItems, is
                    // reported and then the page is closed through PopAsync.
                    vcHelper.ExceptionHandling(ex, () => PopAsync());
                }
            };
        }

        //バックグラウンド受信イベント
        private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //アクティブページでない場合は除外
            Application? app = Application.Current;
            // The view model is shared by all pages, so events are ignored unless this page is the
            // shell's current page and has finished its first load.
            var cur_app = app?.MainPage as AppShell;
            if (cur_app?.CurrentPage != this || !isLoaded) return;

            //何かのプロパティが変わった
            switch (e.PropertyName)
            {
                case "FunctionKey":
                    //ファンクションキークリック
                    switch (vmodel.FunctionKey)
                    {
                        //戻るボタン
                        case "F1":
                            // F1 and F4 act only when the matching footer button is visible, so F4
                            // does nothing in the input step, where EnableControls hides
                            // FixButton.
                            if (BackButton.IsVisible)
                            {
                                BackButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                            }
                            break;

                        //登録ボタン
                        case "F4":
                            if (FixButton.IsVisible)
                            {
                                FixButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                            }
                            break;
                    }
                    break;

                // Raw key data is passed to the helper, while the completion key below becomes an
                // EL_InputCompleted event for the current step.
                case "ReceivedKeyData":
                    //hidからキーデータ受信
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;

                case "CompletedKeyData":
                    //hidから完了キー受信
                    PageStatusUpdate("EL_InputCompleted");
                    break;
            }
        }

        /// <summary>
        /// 入力を受け付けるコントロールを返す
        /// </summary>
        public InputView? GetCurrentEntry()
        {
            // Only the input step has an editable control; in SlipConfirm this returns null, which
            // also stops EnableControls from reassigning the footer function keys.
            InputView? entry = null;
            switch (pageStatus)
            {
                case PageStatus.SlipNoInput:
                    entry = TargetSlipNoEntry;
                    break;
            }
            return entry;
        }

        /// <summary>
        /// バーコードスキャンしたら入力する編集コントロールの指定
        /// </summary>
        public ScannerTargetItem GetScannerTargetItem()
        {
            // Scans are read as shipment result slip numbers only during input; any other step
            // gets Default.
            ScannerTargetItem target = ScannerTargetItem.Default;
            switch (pageStatus)
            {
                case PageStatus.SlipNoInput:
                    target = ScannerTargetItem.ShipmentResultSlipNo;
                    break;
            }
            return target;
        }
        #region ユーザーアクション
        private void SetUIItems()
        {
            TitleLabel.Text = "倉庫間入荷";
            ps.SetQuantityKeyboard(TargetSlipNoEntry);

            // 倉庫一覧を取得し、倉庫が1つだけの場合はエラー
            List<DataModel.Master.Warehouse> warehouseList = ZSAPIAccess.Warehouse_GetList(vmodel.LoginStatus, false, false);

            if (warehouseList.Count == 1)
            {
                throw new Exception(ErrInfo.ErrCode.SINGLE_WAREHOUSE_N.ToString());
            }
            vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
            vcHelper.SetFooterMenuBackColor(FixButton, FixLabel, 4);

        }

        /// <summary>
        /// イベントハンドラを定義
        /// </summary>
        private void SetEventHandler()
        {
            ps.SetEventHandler(this, HeaderScrollView);
            List<Entry> inputEntrys = [TargetSlipNoEntry];
            foreach (var entry in inputEntrys)
            {
                // Text changed by code inside PageStatusUpdate is skipped through
                // isPageStatusUpdate, so clearing the entry there does not re-enter the state
                // machine.
                entry.TextChanged += (object? sender, TextChangedEventArgs e) =>
                {
                    if (!vcHelper.isPageStatusUpdate)
                    {
                        PageStatusUpdate("EL_TextChange");
                    }
                };
            }

            // スキャンボタン
            TargetSlipNoScanImageButton.Clicked += ScanButton_Clicked;

            // フッターメニューボタン
            BackButton.Clicked += BackButton_Clicked;
            FixButton.Clicked += FixButton_Clicked;

            //フッターメニューラベルにもタップイベントを作成
            TapGestureRecognizer tapGestureRecognizer1 = new();
            tapGestureRecognizer1.Tapped += BackButton_Clicked;
            BackLabel.GestureRecognizers.Add(tapGestureRecognizer1);
            TapGestureRecognizer tapGestureRecognizer2 = new();
            tapGestureRecognizer2.Tapped += FixButton_Clicked;
            FixLabel.GestureRecognizers.Add(tapGestureRecognizer2);

            //backgroundタッチ
            var tapGestureRecognizer3 = new TapGestureRecognizer();
            tapGestureRecognizer3.Tapped += background_Tapped;
            // The same recognizer is shared by both stacks, so taps anywhere in the header or
            // detail area arrive here.
            HeaderStack.GestureRecognizers.Add(tapGestureRecognizer3);
            DetailStack.GestureRecognizers.Add(tapGestureRecognizer3);
        }
        /// <summary>
        /// Turns a tap near the scan button into a scan, even when it misses the button itself.
        /// </summary>
        private void background_Tapped(object sender, TappedEventArgs e)
        {
            Grid? grid = null;
            Border? scanButton = null;

            switch (pageStatus)
            {
                case PageStatus.SlipNoInput:
                    grid = DetailGrid1;
                    scanButton = TargetSlipNoScanButton;
                    break;

                case PageStatus.SlipConfirm:
                    break;
            }
            if (grid != null && scanButton != null)
            {
                double margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
                var position = e.GetPosition(grid);
                // The hit box is the button's bounds grown by the margin on every side; with
                // margin 8 and a 48x48 button at (300,40) it is 64x64 at (292,32). A hidden button
                // gives null, so no scan fires.
                Rect? scanButtonRect = scanButton.IsVisible == false ? null : new Rect(scanButton.Bounds.X - margin, scanButton.Bounds.Y - margin, scanButton.Width + margin * 2, scanButton.Height + margin * 2);
                if (position.HasValue && scanButtonRect.HasValue && scanButtonRect.Value.Contains(position.Value.X, position.Value.Y))
                {
                    ScanButton_Clicked(sender, e);
                }
            }
        }

        /// <summary>
        /// フッターメニュー状態
        /// <param name="isEnabled">trueは有効 / falseは無効 </param>
        /// </summary>
        private void FixButtonEnabled(bool isEnabled = true)
        {
            FixButton.IsEnabled = isEnabled;
            FixLabel.IsEnabled = isEnabled;
        }
        #endregion

        #region 入力値の処理
        /// <summary>
        /// 出荷伝票番号入力
        /// </summary>
        private void TargetSlipNoInputProcess(string inputData, string barType)
        {
            try
            {
                // Empty input and a barcode type rejected by CheckBarcodeType both throw and end
                // in the catch below, never reaching the lookup.
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("出荷伝票番号を入力してください");
                }
                if (!vcHelper.CheckBarcodeType(inputData, barType, out var errCode))
                {
                    throw new Exception(errCode.ToString());
                }

                //出荷伝票検索
                getResultSlip(inputData);

                // The OK beep plays only for typed input, when vcHelper.scanned is not set.
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                //確認画面へ
                SlipConfirmActivation();
            }
            catch (Exception ex)
            {
                // Any failure clears the entry and re-enters the input step before the error is
                // shown, so the user retypes from a blank field.
                TargetSlipNoEntry.Text = "";
                TargetSlipNoInputActivation();
                vcHelper.ExceptionHandling(ex, null);
            }
        }

        /// <summary>
        /// 出荷実績伝票の取得
        /// </summary>
        private void getResultSlip(string inputdata)
        {
            // Both lookups must return a slip with at least one detail; either failing raises the
            // same error code. shipmentSlip is assigned only after both pass, so a failed lookup
            // leaves the previous value in place.
            var slipNo = new DataModel.Code.SlipNo(inputdata);
            
            DataModel.Slip.ArrivalResultSlip arrivalResultSlip = ZSAPIAccess.Arrival_CopyFromShipmentResult(vmodel.LoginStatus, slipNo);
            if (arrivalResultSlip == null || arrivalResultSlip.Details.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESULT_SLIP.ToString());
            }

            DataModel.Slip.ShipmentResultSlip resultSlip = ZSAPIAccess.Shipment_ResultSelect(vmodel.LoginStatus, slipNo);
            if (resultSlip == null || resultSlip.Details.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESULT_SLIP.ToString());
            }

            shipmentSlip = resultSlip;
        }

        /// <summary>
        /// 入荷実績の登録
        /// </summary>
        private void RegisterSlip()
        {
            // The slip date comes from the server's system time with the time of day dropped, not
            // from the device clock.
            shipmentSlip.SlipDate = ZSAPIAccess.Helper_GetSystemDateTime(vmodel.LoginStatus).Date;

            shipmentSlip.InputMethod = DataModel.Slip.ResultInputMethod.Mobile;
            // The login account is cloned so the registered slip does not share the session's
            // account object.
            shipmentSlip.Account = vmodel.LoginStatus.Account.Clone() as DataModel.Master.Account;

            // If registration throws, the exception goes to SlipConfirmOperation's catch and the
            // page stays on the confirm step; the beep and the reset below run only on success.
            ZSAPIAccess.Arrival_ResultAddFromShipment(vmodel.LoginStatus, shipmentSlip);

            vmodel.BeepRegister();
            TargetSlipNoEntry.Text = "";
            TargetSlipNoInputActivation();
        }
        #endregion

        #region フッターメニューイベント
        //システムボタン戻る対応
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        //戻る
        private void BackButton_Clicked(object? sender, EventArgs e)
        {
            PageStatusUpdate("EL_Back");
        }

        //決定
        private void FixButton_Clicked(object? sender, EventArgs e)
        {
            PageStatusUpdate("EL_Register");
        }

        //スキャン
        private void ScanButton_Clicked(object? sender, EventArgs e)
        {
            TargetSlipNoEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
            // Hides the keyboard first, then opens the scanner page; scanned data comes back as an
            // EL_InputScan event.
            vcHelper.ShowScannerPage(false);
        }
        #endregion

        #region ページの状態による動かし方
        /// <summary>
        /// ページ状態更新イベント
        /// </summary>
        /// <param name="element">イベントが発生するUI要素名 省略すると初期化処理</param>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                vcHelper.isPageStatusUpdate = true;

                switch (pageStatus)
                {
                    case PageStatus.SlipNoInput:
                        TargetSlipNoInputOperation(element);
                        break;

                    case PageStatus.SlipConfirm:
                        SlipConfirmOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
            finally
            {
                AutoLogoutManager.UpdateAutoLogoutTimer();
                vcHelper.isPageStatusUpdate = false;
            }
        }

        //出荷伝票番号入力画面にする
        private void TargetSlipNoInputActivation()
        {
            // The state is switched and the controls updated at once, while focusing waits 100 ms
            // and is marshalled back to the main thread, letting the layout change settle before
            // the entry takes focus.
            pageStatus = PageStatus.SlipNoInput;
            EnableControls(pageStatus);
            _ = Task.Run(async () =>
            {
                await Task.Delay(100);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(TargetSlipNoEntry);
                    // Puts the caret after any existing text.
                    TargetSlipNoEntry.CursorPosition = TargetSlipNoEntry.Text.Length;
                });
            });
        }

        //出荷伝票の確認
        private void SlipConfirmActivation()
        {
            pageStatus = PageStatus.SlipConfirm;
            EnableControls(pageStatus);
        }

        /// <summary>
        /// 入力項目操作
        /// </summary>
        /// <param name="element">イベントの発火箇所名 イベントと結び付けてある</param>
        private void TargetSlipNoInputOperation(string element)
        {
            try
            {
                //--Enter処理が必要なelement--
                if (element is "EL_InputCompleted" or "EL_Skip" or "EL_Register")
                {
                    if (!vcHelper.IsEnabledNextEvent(false)) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (!vmodel.ScanButtonOff)
                        {
                            // The scan button shows only while the entry is empty, unless scan
                            // buttons are switched off globally.
                            TargetSlipNoScanButton.IsVisible = TargetSlipNoEntry.Text == "";
                        }
                        break;

                    case "EL_InputScan":
                        // Scanned data and its barcode type come from the helper; typed input
                        // below passes an empty barcode type.
                        TargetSlipNoInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    case "EL_InputCompleted":
                        TargetSlipNoInputProcess(TargetSlipNoEntry.Text, "");
                        break;

                    case "EL_Back":
                        TargetSlipNoEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                        // EL_Back in the input step closes the page, while in the confirm step it
                        // returns to input.
                        PopAsync();
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 確認画面
        /// </summary>
        private void SlipConfirmOperation(string element)
        {
            try
            {
                if (element is "EL_InputCompleted" or "EL_Register")
                {
                    if (!vcHelper.IsEnabledNextEvent(false)) return;
                }

                switch (element)
                {
                    case "EL_Register":
                        RegisterSlip();
                        break;

                    case "EL_Back":
                        // Clearing the text inside PageStatusUpdate does not raise EL_TextChange,
                        // so EnableControls sets the scan button's visibility instead.
                        TargetSlipNoEntry.Text = "";
                        TargetSlipNoInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// コントロールの状態更新
        /// </summary>
        private void EnableControls(PageStatus status)
        {
            // Stays Space for a status outside both cases.
            FooterMenuType footerBack = FooterMenuType.Space;
            switch (status)
            {
                case PageStatus.SlipNoInput:
                    DetailGrid2.IsVisible = false;
                    DetailGrid1.IsVisible = true;

                    BackLabel.Text = "メニュー";
                    footerBack = FooterMenuType.Menu;
                    FixButton.IsVisible = true;
                    FixLabel.IsVisible = true;
                    break;

                case PageStatus.SlipConfirm:
                    // Fills the confirm grid from shipmentSlip, with the date written as
                    // yyyy/MM/dd.
                    ShipmentSlipNoDisplayLabel.Text = shipmentSlip.SlipNo.CodeValue;
                    SlipDateDisplayLabel.Text = shipmentSlip.SlipDate.ToString("yyyy/MM/dd");
                    WarehouseDisplayLabel.Text = shipmentSlip.Warehouse.ToString();
                    OutlineDisplayLabel.Text = shipmentSlip.Outline;

                    BackLabel.Text = "戻る";
                    footerBack = FooterMenuType.Back;
                    FixButton.IsVisible = true;
                    FixLabel.IsVisible = true;

                    DetailGrid1.IsVisible = false;
                    DetailGrid2.IsVisible = true;
                    break;
            }

            // These assignments run after the switch and override it: the scan button shows only
            // in the input step with scanning enabled, and FixButton and FixLabel show only in the
            // confirm step.
            TargetSlipNoScanButton.IsVisible =
                vmodel.ScanButtonOff
                ? false
                : status == PageStatus.SlipNoInput;

            FixButton.IsVisible = FixLabel.IsVisible =
                status == PageStatus.SlipConfirm;

            // The footer is remapped only when there is an input control, that is, in the input
            // step, where FixButton is hidden, so the fourth slot becomes Space.
            InputView? frontlEntry = GetCurrentEntry();
            if (frontlEntry != null)
            {
                //ファンクションキーに表示
                ps.SetFooterManu(
                    frontlEntry,
                    footerBack,
                    FooterMenuType.Space,
                    FooterMenuType.Space,
                    FixButton.IsVisible ?
                        FooterMenuType.Register
                        : FooterMenuType.Space
                );
            }
        }

        /// <summary>
        /// このページを閉じて前のページに戻る
        /// </summary>
        private void PopAsync()
        {
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;
            vcHelper.ViewUnloaded();
            Navigation.PopAsync(false);
        }
        #endregion


        #region メンバー

        private Label TitleLabel;
        private StackLayout HeaderStack;
        private ScrollView HeaderScrollView;
        private StackLayout DetailStack;
        private Grid DetailGrid1;
        private Label TargetTitleLabel;
        private Label TargetSlipNoSpaceLabel;
        private Entry TargetSlipNoEntry;
        private Border TargetSlipNoScanButton;
        private ImageButton TargetSlipNoScanImageButton;
        private Grid DetailGrid2;
        private Label ShipmentSlipNoTitleLabel;
        private GrayDisplayEditor ShipmentSlipNoDisplayLabel;
        private Label SlipDateTitleLabel;
        private GrayDisplayEditor SlipDateDisplayLabel;
        private Label WarehouseTitleLabel;
        private GrayDisplayEditor WarehouseDisplayLabel;
        private Label OutlineTitleLabel;
        private GrayDisplayEditor OutlineDisplayLabel;
        private Grid FooterGrid;
        private BoxView FooterBoxView;
        private ImageButton BackButton;
        private ImageButton FixButton;
        private Label BackLabel;
        private Label FixLabel;

        #endregion


        #region プロパティ

        #endregion


        #region メソッド

        /// <summary>
        /// Looks in page resources first and then application resources, and returns default (0 or
        /// null) when neither holds the key. A stored value of another type makes the cast throw.
        /// </summary>
        private T GetStaticResource<T>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var pageValue))
            {
                return (T)pageValue;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            {
                return (T)appValue;
            }
            return default;
        }

        /// <summary>
        /// Builds the layout: a scroll view holding the input grid and the confirm grid, with a
        /// four-column footer under it whose back control sits in the first column and register
        /// control in the last.
        /// </summary>
        private void InitializeComponent()
        {
            double textSizeMedium = GetStaticResource<double>("TextSize_Medium");
            double controlHeightSmall = GetStaticResource<double>("Header_Control_Height_Small");
            double marginVerticalSmall = GetStaticResource<double>("Control_Margin_Vertical_Small");
            double marginVerticalLarge = GetStaticResource<double>("Control_Margin_Vertical_Large");
            double marginHorizontalSmall = GetStaticResource<double>("Control_Margin_Horizontal_Small");
            double marginHorizontalLarge = GetStaticResource<double>("Control_Margin_Horizontal_Large");

            HideSoftInputOnTapped = true;

            // タイトル
            TitleLabel = new Label
            {
                FontFamily = "OpenSansSemibold",
                FontAttributes = FontAttributes.Bold,
                FontSize = GetStaticResource<double>("TitleTextSize"),
                TextColor = GetStaticResource<Color>("TitleText_Color"),
                FontAutoScalingEnabled = false,
                Margin = new Thickness(GetStaticResource<double>("TitleMarginStart"), 0, 0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
            };
            Shell.SetTitleView(this, TitleLabel);
            Shell.SetBackButtonBehavior(this, new BackButtonBehavior { IsVisible = false });

            HeaderStack = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                BackgroundColor = GetStaticResource<Color>("Activity_BackgroundColor"),
            };

            HeaderScrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            DetailStack = new StackLayout();

            // 対象 出荷伝票番号
            DetailGrid1 = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(0),
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto),
                },
                Margin = new Thickness(marginHorizontalLarge, GetStaticResource<double>("Control_Margin_Vertical_Medium"), marginHorizontalLarge, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
            };

            TargetTitleLabel = new Label
            {
                Text = "対象 ＞ 出荷伝票番号",
                FontSize = textSizeMedium,
                MinimumHeightRequest = controlHeightSmall,
                Margin = new Thickness(0, 0, 0, marginVerticalSmall),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                IsVisible = true,
            };
            Grid.SetRow(TargetTitleLabel, 0);
            Grid.SetColumn(TargetTitleLabel, 0);
            Grid.SetColumnSpan(TargetTitleLabel, 2);
            DetailGrid1.Children.Add(TargetTitleLabel);

            TargetSlipNoSpaceLabel = new Label
            {
                MinimumHeightRequest = GetStaticResource<double>("Header_Control_Height_Medium"),
            };
            Grid.SetRow(TargetSlipNoSpaceLabel, 1);
            Grid.SetColumn(TargetSlipNoSpaceLabel, 0);
            DetailGrid1.Children.Add(TargetSlipNoSpaceLabel);

            TargetSlipNoEntry = new Entry
            {
                Text = "",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = true,
            };
            Grid.SetRow(TargetSlipNoEntry, 1);
            Grid.SetColumn(TargetSlipNoEntry, 0);
            DetailGrid1.Children.Add(TargetSlipNoEntry);

            TargetSlipNoScanImageButton = new ImageButton
            {
                Style = GetStaticResource<Style>("ScanButton"),
                Source = ImageSource.FromFile("scan.png"),
            };

            TargetSlipNoScanButton = new Border
            {
                Style = GetStaticResource<Style>("ScanBorder"),
                Content = TargetSlipNoScanImageButton,
            };
            Grid.SetRow(TargetSlipNoScanButton, 1);
            Grid.SetColumn(TargetSlipNoScanButton, 1);
            DetailGrid1.Children.Add(TargetSlipNoScanButton);

            DetailStack.Children.Add(DetailGrid1);

            // 伝票内容
            double marginVerticalXLarge = GetStaticResource<double>("Control_Margin_Vertical_XLarge");
            DetailGrid2 = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star),
                },
                Padding = new Thickness(marginHorizontalLarge, marginVerticalXLarge, marginHorizontalLarge, marginVerticalXLarge),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                IsVisible = false,
            };

            var displayMargin = new Thickness(marginHorizontalSmall, marginVerticalLarge, marginHorizontalSmall, marginVerticalSmall);

            ShipmentSlipNoTitleLabel = CreateItemTitleLabel("出荷伝票番号", textSizeMedium, controlHeightSmall);
            AddToDetailGrid2(ShipmentSlipNoTitleLabel, 0, 0);

            ShipmentSlipNoDisplayLabel = CreateDisplayEditor(textSizeMedium, displayMargin);
            AddToDetailGrid2(ShipmentSlipNoDisplayLabel, 0, 1);

            SlipDateTitleLabel = CreateItemTitleLabel("伝票日付", textSizeMedium, controlHeightSmall);
            AddToDetailGrid2(SlipDateTitleLabel, 1, 0);

            SlipDateDisplayLabel = CreateDisplayEditor(textSizeMedium, displayMargin);
            AddToDetailGrid2(SlipDateDisplayLabel, 1, 1);

            WarehouseTitleLabel = CreateItemTitleLabel("出荷元倉庫", textSizeMedium, controlHeightSmall);
            AddToDetailGrid2(WarehouseTitleLabel, 2, 0);

            WarehouseDisplayLabel = CreateDisplayEditor(textSizeMedium, displayMargin);
            AddToDetailGrid2(WarehouseDisplayLabel, 2, 1);

            OutlineTitleLabel = CreateItemTitleLabel("摘要", textSizeMedium, controlHeightSmall);
            OutlineTitleLabel.Margin = new Thickness(0, marginVerticalLarge, 0, 0);
            AddToDetailGrid2(OutlineTitleLabel, 3, 0);

            OutlineDisplayLabel = CreateDisplayEditor(textSizeMedium, new Thickness(0, marginVerticalSmall, 0, marginVerticalSmall));
            Grid.SetColumnSpan(OutlineDisplayLabel, 2);
            AddToDetailGrid2(OutlineDisplayLabel, 4, 0);

            DetailStack.Children.Add(DetailGrid2);
            HeaderScrollView.Content = DetailStack;
            HeaderStack.Children.Add(HeaderScrollView);

            // フッター
            FooterGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                },
                Margin = new Thickness(0, marginVerticalLarge, 0, 0),
                VerticalOptions = LayoutOptions.Fill,
            };

            FooterBoxView = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Color = GetStaticResource<Color>("Footer_BackgroundColor"),
            };
            Grid.SetRow(FooterBoxView, 0);
            Grid.SetColumn(FooterBoxView, 0);
            Grid.SetRowSpan(FooterBoxView, 2);
            Grid.SetColumnSpan(FooterBoxView, 4);
            FooterGrid.Children.Add(FooterBoxView);

            double footerImageHeight = GetStaticResource<double>("FooterButtonImageHeight");
            double footerTextHeight = GetStaticResource<double>("FooterButtonTextHeight");

            BackButton = new ImageButton
            {
                HeightRequest = footerImageHeight,
                Source = ImageSource.FromFile("back.png"),
                IsVisible = true,
            };
            Grid.SetRow(BackButton, 0);
            Grid.SetColumn(BackButton, 0);
            FooterGrid.Children.Add(BackButton);

            FixButton = new ImageButton
            {
                HeightRequest = footerImageHeight,
                Source = ImageSource.FromFile("confirm.png"),
                IsVisible = true,
            };
            Grid.SetRow(FixButton, 0);
            Grid.SetColumn(FixButton, 3);
            FooterGrid.Children.Add(FixButton);

            BackLabel = new Label
            {
                HeightRequest = footerTextHeight,
                Text = "メニュー",
                FontAutoScalingEnabled = false,
                HorizontalTextAlignment = TextAlignment.Center,
                IsVisible = true,
            };
            Grid.SetRow(BackLabel, 1);
            Grid.SetColumn(BackLabel, 0);
            FooterGrid.Children.Add(BackLabel);

            FixLabel = new Label
            {
                HeightRequest = footerTextHeight,
                Text = "登録",
                FontAutoScalingEnabled = false,
                HorizontalTextAlignment = TextAlignment.Center,
                IsVisible = true,
            };
            Grid.SetRow(FixLabel, 1);
            Grid.SetColumn(FixLabel, 3);
            FooterGrid.Children.Add(FixLabel);

            HeaderStack.Children.Add(FooterGrid);
            Content = HeaderStack;
        }

        /// <summary>
        /// All four item titles in the confirm grid share this style.
        /// </summary>
        private static Label CreateItemTitleLabel(string text, double fontSize, double minimumHeight)
        {
            return new Label
            {
                Text = text,
                FontSize = fontSize,
                MinimumHeightRequest = minimumHeight,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
        }

        /// <summary>
        /// Read-only display boxes for the confirm grid; values set after the style take precedence
        /// over it.
        /// </summary>
        private GrayDisplayEditor CreateDisplayEditor(double fontSize, Thickness margin)
        {
            var editor = new GrayDisplayEditor
            {
                Style = GetStaticResource<Style>("DisplayEditor"),
            };
            editor.FontSize = fontSize;
            editor.Text = "";
            editor.Margin = margin;
            editor.HorizontalOptions = LayoutOptions.FillAndExpand;
            editor.VerticalOptions = LayoutOptions.Center;
            return editor;
        }

        /// <summary>
        /// Places a view at the given cell of the confirm grid, whose layout is five rows by two
        /// columns.
        /// </summary>
        private void AddToDetailGrid2(View view, int row, int column)
        {
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            DetailGrid2.Children.Add(view);
        }

        #endregion

	/// <summary>
	/// The two steps of the page; PageStatusUpdate, EnableControls and the scanner and entry
	/// lookups all switch on this value.
	/// </summary>
	private enum PageStatus
	{
		/// <summary>
        /// 伝票番号入力中
        /// </summary>
        SlipNoInput = 0,

        /// <summary>
        /// 伝票番号確認中
        /// </summary>
        SlipConfirm = 1,
	}
}
}
