/*
 * Runs a handheld inventory-count screen as a step machine. The user enters a location, an
 * article, optional lot values, a stock status and a counted quantity, and the result is
 * registered against the in-progress inventory slip. Text changes and editor actions on the five
 * edit boxes, scans, footer taps and F1–F4 all go through ActivityStatusUpdate, which hands the
 * event to one Operation method chosen by the activityStatus field. Each Activation method sets
 * activityStatus, moves focus and calls EnableControls to redraw which boxes, labels and footer
 * buttons show. ActivityInit looks up the slip number on a worker thread, QuantityInputActivation
 * fetches existing stock and HT counts before quantity entry, and a non-zero HT count leads to a
 * confirm step where the user adds or overwrites. After RegistHT the location is kept and
 * everything else is cleared for the next article.
 */
namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Inventory
{

    //* Import

#region Android-AndroidX
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using Android.Views.InputMethods;
    using AndroidX.AppCompat.App;
    using AndroidX.GridLayout.Widget;
#endregion
    using System;
    using System.Threading.Tasks;
    using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
    using MelleLix.ZaikoSuite.Framework.Definition;
    using MelleLix.ZaikoSuite.Xamarin.Common;
    using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
    using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
    using MelleLix.ZaikoSuite.DataModel.Common;
    using MelleLix.ZaikoSuite.DataModel.Slip;
    using MelleLix.ZaikoSuite.DataModel.Stock;
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.SearchCondition;
    using Android.Text;
    using MelleLix.ZaikoSuite.DataModel.Master;
    using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
    using Android.Graphics;

    //* ---------------------------------------------------
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class InventoryActivity : AbstractActivity
    {

        //*------------------------
        //* メンバー変数 / ローカル定数

        private enum ActivityStatus
        {
            /// <summary>
            /// The steps of the entry flow, in the order the forward path visits them. Their
            /// integer values are written to and read from the instance-state bundle, so reordering
            /// members changes how a saved state is restored. QuantityConfirm is only entered from
            /// QuantityInputProcess when a non-zero HT quantity is already recorded.
            /// </summary>
            LocationInput,
            ArticleInput,
            Lot1Input,
            Lot2Input,
            StockStatusInput,
            QuantityInput,
            QuantityConfirm,
        }

        /// <summary>
        /// Slip of the in-progress inventory. ActivityInit's worker replaces it with the first WIP
        /// summary for the login warehouse, and RegistHT, GetInventorySlipDetail and
        /// CheckNonTargetInventory all pass it to the server.
        /// </summary>
        SlipNo slipNo = new SlipNo();

        /// <summary>
        /// Current step; ActivityStatusUpdate dispatches on it, the footer handlers read it to pick
        /// their action, and getScannerTargetItem derives the scanner target from it.
        /// </summary>
        private ActivityStatus activityStatus;


        /// <summary>
        /// Text form of a quantity carried by a label-quantity article barcode. ArticleInputProcess
        /// moves it here and zeroes resultDetail.Quantity, and DispQuantity puts it into
        /// QuantityEdit as the starting value when no lot-scan quantity is held.
        /// </summary>
        string labelPackageQuantityString = "";
        /// <summary>
        /// Same as above but taken from a GS1 lot scan in Lot1InputProcess; DispQuantity prefers it
        /// over labelPackageQuantityString, and Lot1InputActivation and ArticleDispClear reset it
        /// to empty.
        /// </summary>
        string labelPackageQuantityStringLotInput = "";

        /// <summary>
        /// Location code refilled into LocationEdit by LocationInputActivation and by the location
        /// skip when the default-location setting is not None; RegistHT sets it to the location
        /// just registered.
        /// </summary>
        string locationCodeDefault = "";
        /// <summary>
        /// Set by ActivityInit when the WIP slip does not target all zones; while false,
        /// CheckNonTargetInventory returns false without calling the server.
        /// </summary>
        private bool isInventoryTargetLimited;

        /// <summary>
        /// Registrations made on this screen; CounterLabel shows it capped at 999 in three digits,
        /// e.g. 7 shows "007" and 1200 shows "999". It survives recreation through the saved state.
        /// </summary>
        private int count;

        #region Controls

        /// <summary>
        /// Header counter that RegistHT and LoadInstanceState write from count.
        /// </summary>
        TextView CounterLabel;

        // ヘッダー
        private ScrollView HeaderScrollView;

        // 棚番入力
        private TextView LocationTitleLabel;
        private EditText LocationEdit;
        private TextView LocationDispLabel;

        // 品目情報入力
        private TextView ArticleTitleLabel;
        private EditText ArticleEdit;
        private MultilineTextView ArticleDispLabel;
        private TextView ArticleInputModeLabel;
        private TextView ArticleInputModeDammyLabel;
        private MultilineTextView ArticleCodeLabel;
        private MultilineTextView ArticleNameLabel;
        private TextView ArticleUnitLabel;
        private ImageView ArticleImage;

        // ロット情報入力
        TextView Lot1TitleLabel;
        private EditText Lot1Edit;
        private MultilineTextView Lot1DispLabel;
        TextView Lot2TitleLabel;
        private EditText Lot2Edit;
        private MultilineTextView Lot2DispLabel;

        private TextView StockStatusTitleLabel;
        /// <summary>
        /// Although an EditText, a click on it is wired to StockStatus_ShowList, and
        /// StockStatusPicker_Completed writes the chosen status name into it.
        /// </summary>
        private EditText StockStatusSpinner;
        private TextView StockStatusDispLabel;
        private ImageButton StockStatusChangeButton;

        /// <summary>
        /// Holds the stock (logical) and HT quantity rows; EnableControls shows it only in the
        /// QuantityInput and QuantityConfirm steps.
        /// </summary>
        private AndroidX.GridLayout.Widget.GridLayout InventoryQuantityGridLayout;
        private TextView LogicalQuantityLabel;
        private TextView HTQuantityLabel;
        private TextView LogicalQuantityDisplayLabel;
        private TextView HTQuantityDisplayLabel;

        private TextView QuantityTitleLabel;
        private EditText QuantityEdit;
        private TextView QuantityDispLabel;

        private ImageButton LocationScanButton;
        private ImageButton ArticleScanButton;
        private ImageButton Lot1ScanButton;
        private ImageButton Lot2ScanButton;
        private ImageButton QuantityScanButton;
        
        /// <summary>
        /// Footer pairs; each image and its text share one click handler, and OnKeyDown maps F1–F4
        /// to clicks on the images in this order.
        /// </summary>
        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SwitchImageView;
        private TextView SwitchTextView;
        private ImageView RedoImageView;
        private TextView RedoTextView;
        private ImageView SkipImageView;
        private TextView SkipTextView;

        /// <summary>
        /// Shown only when the common attention message is enabled in settings and the article's
        /// message is non-empty; "[CRLF]" markers in the message are replaced by newlines.
        /// </summary>
        private MultilineTextView AttentionMessageCommonTextView;


        #endregion

        //*------------------------
        //* システム イベントハンドラー
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Handles returns from the article selection list and from the quantity helper screen;
            // any failure is shown through ExceptionHandling without closing the page.
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // Every branch below reads SystemSettings, so nothing is done until the settings
                // are loaded.
                if (helper.SystemSettings == null) { return; }

                // Converts the integer request code back to the RequestCode enum used when the
                // child screen was started.
                RequestCode reqCode = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);

                switch (reqCode)
                {
                    case RequestCode.ArticleSelect:
                        // Only an OK result carrying the key code loads the chosen article; a
                        // cancelled selection leaves the current step and fields as they were.
                        if ((resultCode == Result.Ok) && data.HasExtra(Intent_Keycode))
                        {
                            // The returned key code goes to SetArticleSelectFix, and DispArticle
                            // then writes resultDetail.Article into the edit box, code label and
                            // unit label.
                            SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));

                            DispArticle();

                            // 商品注意情報を表示する
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                            {
                                AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }

                            // With pictures enabled and a non-empty image URL, the name label
                            // grows to four lines beside the loaded image; otherwise the image is
                            // hidden and cleared and the name alone is written.
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                string imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);

                                if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                                {
                                    // 四行
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4);

                                    // ArticleImageを表示する
                                    ArticleImage.Visibility = ViewStates.Visible;
                                    SetArticleImage(ArticleImage, imageURL);
                                }
                                else
                                {
                                    // ArticleImageを非表示にする
                                    ArticleImage.Visibility = ViewStates.Gone;
                                    ArticleImage.SetImageDrawable(null);

                                    // SetArticleName
                                    SetArticleName();
                                }
                            }

                            // Picks the next step in the same order as ArticleInputProcess: a QR
                            // or GS1 article already carries its lots, so they are copied and the
                            // lot steps are skipped; otherwise lot 1, then lot 2, when enabled for
                            // the warehouse; otherwise stock status, or quantity when
                            // StockStateEntrySkip is on.
                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                            {
                                Lot1Edit.Text = resultDetail.Lot;
                                Lot2Edit.Text = resultDetail.Lot2;

                                if (helper.SystemSettings.StockStateEntrySkip)
                                {
                                    // 在庫状態入力を飛ばす場合は、数量入力アクティベーション
                                    QuantityInputActivation();
                                }
                                else
                                {
                                    // 在庫状態入力アクティベーション
                                    StockStatusInputActivation();
                                }
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // Lot1入力アクティベーション
                                Lot1InputActivation();
                            }
                            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // Lot2入力アクティベーション
                                Lot2InputActivation();
                            }
                            else if (helper.SystemSettings.StockStateEntrySkip)
                            {
                                // 在庫状態入力を飛ばす場合は、数量入力アクティベーション
                                QuantityInputActivation();
                            }
                            else
                            {
                                // 品目バーコードの情報から変更なくて在庫状態入力を表示する場合
                                StockStatusInputActivation();
                            }

                            // Drops the "Q_List" entry from the shared application data store once
                            // a selection has been applied.
                            Framework.Application.Instance.DataStore["Q_List"] = null;

                            //--テンキーで入力した品目IDは手入力モードに戻す
                            if (articleInputMode == CommonInfo.InputMode.ManualArticleId)
                            {
                                // A manual article ID typed on the keypad lasts for one article
                                // only; the mode returns to ArticleCode when
                                // ArticleCodeInputSearch is on, else to ArticleScan.
                                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ?
                                CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleScan;
                            }
                        }
                        break;

                    // Result of the quantity helper screen started by the EL_ASSIST case of
                    // QuantityInputOperation.
                    case RequestCode.QuantityInput:

                        //①物理キーボードを使用している場合
                        if (DeviceHasHardwareKeyboard)
                        {
                            // With a hardware keyboard, the quantity step is reactivated at once,
                            // which refetches stock data and refills QuantityEdit, and then an OK
                            // result's total replaces that value.
                            QuantityInputActivation();
                            if ((resultCode == Result.Ok) && data.HasExtra(Intent_TotalQuantity))
                            {
                                // 数量テキストボックスに値を代入
                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                // Selecting the whole text lets the next keystroke overwrite the
                                // returned total instead of appending to it.
                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                            }
                            break;
                        }

                        //②物理キーボードを使用していない場合
                        var handler = new Handler();
                        // Without a hardware keyboard the update waits 100 ms on a worker and then
                        // posts to the UI thread through the Handler created here on the UI
                        // thread. Only an OK result with a total changes anything, and it sets
                        // QuantityInput directly instead of calling QuantityInputActivation, so
                        // stock data is not refetched on this path.
                        async Task onResume()
                        {
                            await Task.Delay(100);
                            handler.Post(() =>
                            {
                                if ((resultCode == Result.Ok) && data.HasExtra(Intent_TotalQuantity))
                                {
                                    activityStatus = ActivityStatus.QuantityInput;
                                    QuantitySetFocus(QuantityEdit);
                                    EnableControls(activityStatus);

                                    // 数量テキストボックスに値を代入
                                    QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                    QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                                }

                            });
                        }
                        try
                        {
                            // The task is not awaited; this try only covers starting it, and
                            // exceptions raised inside onResume are not caught here.
                            Task.Run(onResume);
                        }
                        catch (Java.IO.IOException e)
                        {
                            e.PrintStackTrace();
                        }

                        break;

                    // A return from the stock browse screen needs no handling here.
                    case RequestCode.StockBrowse:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported with the page left open.
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Prepares the screen's starting state: article name and unit line limits, the article
        /// input mode, the first step, and a background fetch of the WIP slip number and the stock
        /// status list. slipNo and stockStatusList are filled on the worker, so the steps that read
        /// them depend on that fetch having finished.
        /// </summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();

            // 行数設定
            ArticleNameLabel.Ellipsize = TextUtils.TruncateAt.End;
            // The name label starts at two ellipsized lines; the image display paths widen it to
            // four and ArticleInputActivation puts it back to two.
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            ArticleUnitLabel.Ellipsize = TextUtils.TruncateAt.End;
            ArticleUnitLabel.SetMinLines(1);
            ArticleUnitLabel.SetMaxLines(1);



            // ArticleImageを非表示
            ArticleImage.Visibility = ViewStates.Gone;

            try {
                // The article mode starts as ArticleCode when ArticleCodeInputSearch is on, else
                // ArticleScan; the first step is location entry when the warehouse uses locations,
                // else article entry.
                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ?
                                            CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleScan;

                // 棚番もしくは品目入力アクティベーション
                if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    LocationInputActivation();
                }
                else
                {
                    ArticleInputActivation();
                }

                // Server lookups run off the UI thread so the first step is usable immediately.
                Task.Run(() =>
                {
                    try
                    {
                        var inventorySearchCondition = new InventorySearchCondition();
                        inventorySearchCondition.State = InventoryState.Wip;
                        inventorySearchCondition.Warehouse = helper.LoginStatus.Warehouse;
                        var retInventory = ZSAPIAccess.Inventory_SearchSummary(helper.LoginStatus, inventorySearchCondition);
                        // No WIP inventory for the warehouse throws the EC_520 code string, which
                        // the catch below shows with closePage true so the screen closes after the
                        // message.
                        if (retInventory.ResultCount <= 0)
                        {
                            throw new Exception(ErrInfo.ErrCode.EC_520.ToString());  // エラー：対象データなし。
                        }
                        // When several WIP summaries are returned, only the first one's slip is
                        // used.
                        slipNo = retInventory.Results[0].SlipNo;

                        // The flag stays false when the slip targets all zones, which makes
                        // CheckNonTargetInventory a no-op.
                        if (!retInventory.Results[0].IsTargetZonesAll) { isInventoryTargetLimited = true; }

                        // 在庫状態リスト取得
                        stockStatusList = ZSAPIAccess.StockStatus_GetList(helper.LoginStatus, false);
                    }
                    catch (Exception ex)
                    {
                        // ExceptionHandling shows a dialog, so it is marshalled to the UI thread
                        // and closes the page after the user dismisses it.
                        RunOnUiThread(() => { ExceptionHandling(ex, true); });
                    }
                });

                // resultDetail starts as an empty inventory detail; the worker above does not
                // touch it.
                resultDetail = new InventorySlipDetail();
            }
            catch (Exception ex)
            {
                // A failure during setup closes the page after the message.
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// Inflates the inventory layout, binds every control field, applies the article-code
        /// display setting, wires events and footer colours, and sets titles and location/lot row
        /// visibility through DispLabel.
        /// </summary>
        protected override void SetControls()
        {
            SetContentView(Resource.Layout.InventoryLayout);

            // ヘッダー
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.HeaderScrollView);
            CounterLabel = FindViewById<TextView>(Resource.Id.CounterLabel);

            // 棚番入力
            LocationTitleLabel = FindViewById<TextView>(Resource.Id.LocationTitleLabel);
            LocationEdit = FindViewById<EditText>(Resource.Id.LocationEdit);
            LocationDispLabel = FindViewById<TextView>(Resource.Id.LocationDispLabel);

            // 品目情報入力
            ArticleTitleLabel = FindViewById<TextView>(Resource.Id.ArticleTitleLabel);
            ArticleEdit = FindViewById<EditText>(Resource.Id.ArticleEdit);
            ArticleDispLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleDispLabel);
            ArticleInputModeLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeLabel);
            ArticleInputModeDammyLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeDammyLabel);
            ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabel);
            ArticleNameLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleNameLabel);
            ArticleUnitLabel = FindViewById<TextView>(Resource.Id.ArticleUnitLabel);
            ArticleImage = FindViewById<ImageView>(Resource.Id.ArticleImage);
            
            // ロット情報入力
            Lot1TitleLabel = FindViewById<TextView>(Resource.Id.Lot1TitleLabel);
            Lot1Edit = FindViewById<EditText>(Resource.Id.Lot1Edit);
            Lot1DispLabel = FindViewById<MultilineTextView>(Resource.Id.Lot1DispLabel);
            Lot2TitleLabel = FindViewById<TextView>(Resource.Id.Lot2TitleLabel);
            Lot2Edit = FindViewById<EditText>(Resource.Id.Lot2Edit);
            Lot2DispLabel = FindViewById<MultilineTextView>(Resource.Id.Lot2DispLabel);

            StockStatusTitleLabel = FindViewById<TextView>(Resource.Id.StockStatusTitleLabel);
            StockStatusSpinner = FindViewById<EditText>(Resource.Id.StockStatusSpinner);
            StockStatusDispLabel = FindViewById<TextView>(Resource.Id.StockStatusDispLabel);
            StockStatusChangeButton = FindViewById<ImageButton>(Resource.Id.StockStatusChangeButton);

            InventoryQuantityGridLayout = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.InventoryQuantityGridLayout);
            LogicalQuantityLabel = FindViewById<TextView>(Resource.Id.LogicalQuantityLabel);
            HTQuantityLabel = FindViewById<TextView>(Resource.Id.HTQuantityLabel);
            LogicalQuantityDisplayLabel = FindViewById<TextView>(Resource.Id.LogicalQuantityDisplayLabel);
            HTQuantityDisplayLabel = FindViewById<TextView>(Resource.Id.HTQuantityDisplayLabel);

            QuantityTitleLabel = FindViewById<TextView>(Resource.Id.QuantityTitleLabel);
            QuantityEdit = FindViewById<EditText>(Resource.Id.QuantityEdit);
            QuantityDispLabel = FindViewById<TextView>(Resource.Id.QuantityDispLabel);

            LocationScanButton = FindViewById<ImageButton>(Resource.Id.LocationScanButton);
            ArticleScanButton = FindViewById<ImageButton>(Resource.Id.ArticleScanButton);
            Lot1ScanButton = FindViewById<ImageButton>(Resource.Id.Lot1ScanButton);
            Lot2ScanButton = FindViewById<ImageButton>(Resource.Id.Lot2ScanButton);
            QuantityScanButton = FindViewById<ImageButton>(Resource.Id.QuantityScanButton);

            // フッターボタン
            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.SwitchTextView);
            RedoImageView = FindViewById<ImageView>(Resource.Id.RedoImageView);
            RedoTextView = FindViewById<TextView>(Resource.Id.RedoTextView);
            SkipImageView = FindViewById<ImageView>(Resource.Id.SkipImageView);
            SkipTextView = FindViewById<TextView>(Resource.Id.SkipTextView);

            // 商品注意情報
            AttentionMessageCommonTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageCommonTextView);


            //* 初期設定
            //品目コード表示設定
            if (!helper.SystemSettings.DisplayArticleCode)
            {
                // With article codes off the code label is hidden; with them on the dummy mode
                // label is hidden instead, so only one of the two takes its place.
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            }
            else
            {
                //品目入力切替ラベルを非表示とする
                ArticleInputModeDammyLabel.Visibility = ViewStates.Gone;
            }

            // Lot boxes take plain text; the location box uses plain text with the email-address
            // variation.
            Lot1Edit.InputType = InputTypes.ClassText;
            Lot2Edit.InputType = InputTypes.ClassText;
            LocationEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;

            // イベントハンドラーの設定
            SetEventHandler();
            // Footer positions 1–4 match the F1–F4 keys handled in OnKeyDown.
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(RedoImageView, RedoTextView, 3);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);
            
            DispLabel();
        }

        /// <summary>
        /// Connects every input and footer control to the state machine; it is called once from
        /// SetControls, and calling it again would attach each handler a second time.
        /// </summary>
        private void SetEventHandler()
        {
            // The five edit boxes that share the same text-change and editor-action handling.
            int[] checkTextChange = new int[]
            {
                Resource.Id.LocationEdit, Resource.Id.ArticleEdit,
                Resource.Id.Lot1Edit, Resource.Id.Lot2Edit, Resource.Id.QuantityEdit
            };
            foreach (var id in checkTextChange)
            {
                FindViewById<EditText>(id).TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
                {
                    // Text changes made while ActivityStatusUpdate is running are ignored, so
                    // assignments done inside a step handler do not re-enter the state machine as
                    // EL_TEXT_CHANGE events.
                    if (!isActivityStatusUpdate) { ActivityStatusUpdate(EL_TEXT_CHANGE); }
                };

                FindViewById<EditText>(id).EditorAction += (object sender, TextView.EditorActionEventArgs e) =>
                {
                    // IME Next or Done, or the device ENT key, completes the field; any other
                    // action is marked unhandled so default processing still runs. Each editor
                    // action also resets the auto-logout timer.
                    if (e.ActionId == Android.Views.InputMethods.ImeAction.Next || e.ActionId == Android.Views.InputMethods.ImeAction.Done
                        || Services.BhtKey.IsENTKeyEvent(e.Event))
                    {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }
                    updateAutoLogoutTimer(sender, e);
                };
            }
            // All five scan buttons share ScanButton_Clicked; what the scan fills is chosen later
            // by activityStatus through getScannerTargetItem and AfterScan.
            LocationScanButton.Click += ScanButton_Clicked;
            ArticleScanButton.Click += ScanButton_Clicked;
            Lot1ScanButton.Click += ScanButton_Clicked;
            Lot2ScanButton.Click += ScanButton_Clicked;
            QuantityScanButton.Click += ScanButton_Clicked;

            StockStatusChangeButton.Click += StockStatusChangeButton_Clicked;
            // Tapping the status field opens the same list that the Switch footer opens in the
            // stock status step.
            StockStatusSpinner.Click += StockStatus_ShowList;

            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;
            RedoImageView.Click += RedoButton_Clicked;
            RedoTextView.Click += RedoButton_Clicked;
            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;

            // Touching the header scroll area hides the soft keyboard, using LocationEdit as the
            // view passed to HideKeyboard.
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }

        /// <summary>
        /// Called for each touch event on the header scroll view.
        /// </summary>
        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            // スクロールのタッチイベント（ソフトキーボードを下げる。）
            HideKeyboard(LocationEdit);
        }


        //*------------------------
        //* 汎用処理

        private void LocationInputProcess(string inputData, string bartype)
        {
            // Hands the input to the base LocationInput. Its success callback beeps OK unless the
            // input came from a scan, and writes the code into the display label, the edit box and
            // resultDetail.Location in one chained assignment. On any exception the box is cleared
            // and refocused and the exception is rethrown for LocationInputOperation to report,
            // which also stops the step from advancing.
            try
            {
                LocationInput(inputData, bartype
                    , (location) =>
                    {
                        // 読取成功音を鳴らす
                        if (!scanned) { Services.DeviceService.Instance.BeepOK(); }
                        // The chained assignment reads right to left: the looked-up code is stored
                        // in resultDetail first, then copied to the box and the label.
                        LocationDispLabel.Text = LocationEdit.Text = resultDetail.Location.Code.CodeValue = location.Code.CodeValue;
                    }
                    );
            }
            catch (Exception ex)
            {
                LocationEdit.Text = "";
                LocationEdit.RequestFocus();
                throw ex;
            }
        }

        /// <summary>
        /// Looks up the article and, from the lookup callback, draws it and moves to the next step.
        /// Being async void, it returns to ArticleInputOperation at its first await, so the step
        /// change happens here and not in the caller; exceptions are handled by the local catch,
        /// which clears the article display and refocuses the box.
        /// </summary>
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            try {
                
                // An empty entry is refused with a message, which the catch below shows after
                // clearing the article display.
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力して下さい");
                }

                // 読取成功音を鳴らす
                if (!scanned) { Services.DeviceService.Instance.BeepOK(); }

                // ArticleInputAsync reports success as a bool; false clears the article display,
                // refocuses the box and returns before isEnabledNextEvent(true) runs.
                await ArticleInputAsync(inputData, articleInputMode, bartype, (result) =>
                {
                    if (!result)
                    {
                        ArticleDispClear();
                        ArticleEdit.RequestFocus();
                        return;
                    }

                    // 読取キーコードが読取用キーコードではない場合のみ入力部表示・更新
                    if (TransitionKeyCodeInput() == false)
                    {
                        // Reached only when TransitionKeyCodeInput returned false; when it returns
                        // true nothing is drawn and the step is left as it is.
                        if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                        {
                            string imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);

                            // Picture mode widens the name label to four lines beside the image;
                            // otherwise the image is hidden and cleared.
                            if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                            {
                                // 四行表示
                                ArticleNameLabel.SetMinLines(4);
                                ArticleNameLabel.SetMaxLines(4);

                                // ArticleImageを表示する
                                ArticleImage.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                // ArticleImageを非表示にする
                                ArticleImage.Visibility = ViewStates.Gone;
                                ArticleImage.SetImageDrawable(null);
                            }

                            // ArticleCodeInputSearch decides which value goes where: when on, the
                            // box and display label show the article code and the code label shows
                            // the barcode; when off they are swapped. DispArticle applies the same
                            // rule.
                            if (helper.SystemSettings.ArticleCodeInputSearch)
                            {
                                ArticleDispLabel.Text = ArticleEdit.Text = GetArticleCode();
                                ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
                            }
                            else
                            {
                                ArticleDispLabel.Text = ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                                ArticleCodeLabel.Text = GetArticleCode();
                            }

                            // 商品注意情報を表示する
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                            {
                                AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }

                            // Unit is always written; the image or the name follows depending on
                            // the picture setting.
                            ArticleUnitLabel.Text = resultDetail.Article.Unit;

                            // Same condition as the line-count choice above, so the image is
                            // loaded only when it is also visible.
                            if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                            {
                                SetArticleImage(ArticleImage, imageURL);
                            }
                            else
                            {
                                // SetArticleName
                                SetArticleName();
                            }

                            // ラベル数量バーコードの場合は数量を移しておく(表示しないため)
                            if (CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) && resultDetail.Quantity != 0)
                            {
                                // The label quantity is moved out of resultDetail.Quantity and
                                // kept as text, e.g. a barcode carrying 12 leaves Quantity 0 and
                                // this field holding 12's text form; DispQuantity later offers it
                                // as the starting value in QuantityEdit.
                                labelPackageQuantityString = resultDetail.Quantity.ToStringHT();
                                resultDetail.Quantity = 0;
                            }

                            // A QR or GS1 article already carries its lots, so they are copied
                            // into the lot boxes and the lot steps are skipped.
                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                            {
                                Lot1Edit.Text = resultDetail.Lot;
                                Lot2Edit.Text = resultDetail.Lot2;

                                if (helper.SystemSettings.StockStateEntrySkip)
                                {

                                    // 在庫状態入力を飛ばす場合
                                    if (StockStatusSpinner.Text == "")
                                    {
                                        // When the status step is skipped and no status is shown
                                        // yet, the first list entry's name is shown;
                                        // QuantityInputActivation then sets the status code to
                                        // "00" if it is still empty.
                                        StockStatusSpinner.Text = stockStatusList[0].Name;
                                    }
                                    QuantityInputActivation();
                                }
                                else
                                {
                                    StockStatusInputActivation();
                                }
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // Lot1入力アクティベーション
                                Lot1InputActivation();
                            }
                            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // Lot2入力アクティベーション
                                Lot2InputActivation();
                            }
                            else if (helper.SystemSettings.StockStateEntrySkip)
                            {
                                // 在庫状態入力を飛ばす場合
                                QuantityInputActivation();
                            }
                            else
                            {
                                // 品目バーコードの情報から変更なくて在庫状態入力を表示する場合
                                StockStatusInputActivation();
                            }
                        }
                    }
                    // Runs on every path of the callback except the failed-result return above.
                    isEnabledNextEvent(true);
                }
                );
            }
            catch (Exception ex)
            {
                // Any failure, including the empty-input message, clears the article and returns
                // focus to the article box.
                ArticleDispClear();
                ArticleEdit.RequestFocus();
                ExceptionHandling(ex);
            }
        }
    
        /// <summary>
        /// Shows the article's short or combined name; does nothing when no article is loaded.
        /// </summary>
        protected override void SetArticleName() {
            if (resultDetail.Article != null) { ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName; }
        }
        
        /// <summary>
        /// Hands the input to the base Lot1Input with two callbacks: success, which stores the lot
        /// and then calls afterInput with whether the input was GS1, and cancel, which only clears
        /// the box. Exceptions clear and refocus the box and are rethrown to Lot1InputOperation.
        /// </summary>
        private void Lot1InputProcess(string inputData, string bartype, Action<bool> afterInput)
        {
            try
            {
                Lot1Input(inputData, bartype
                    , (lot1, lot2, isGS1Input) =>
                    {
                        // 読取成功音を鳴らす
                        if (!scanned) { Services.DeviceService.Instance.BeepOK(); }

                        // One chained assignment keeps resultDetail.Lot, the edit box and the
                        // display label identical.
                        Lot1DispLabel.Text = resultDetail.Lot = Lot1Edit.Text = lot1;

                        // A GS1-128 lot input also carries lot 2 and possibly a quantity; the
                        // quantity is moved into labelPackageQuantityStringLotInput, which
                        // DispQuantity prefers, and resultDetail.Quantity is zeroed.
                        if (isGS1Input)
                        {
                            //* GS1-128の場合
                            Lot2DispLabel.Text = resultDetail.Lot2 = Lot2Edit.Text = lot2;

                            // ラベル数量バーコードの場合は数量を移しておく(表示しないため)
                            if (resultDetail.Quantity != 0)
                            {
                                labelPackageQuantityStringLotInput = resultDetail.Quantity.ToStringHT();
                                resultDetail.Quantity = 0;
                            }
                        }

                        afterInput(isGS1Input);
                    }
                    ,
                    () =>
                    {
                        //引数null時:キャンセル時
                        Lot1Edit.Text = "";
                        // The cancel path does not call afterInput, so the step stays Lot1Input
                        // with an empty box.
                        Lot1Edit.RequestFocus();
                    }
                    );
            }
            catch (Exception ex)
            {
                // Clearing before rethrowing leaves the box empty for a retry.
                Lot1Edit.Text = "";
                Lot1Edit.RequestFocus();
                throw ex;
            }
        }

        /// <summary>
        /// Lot2入力処理
        /// </summary>
        /// <param name="inputData"></param>
        /// <returns></returns>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            // Works like Lot1InputProcess for lot 2, but with no cancel callback and no GS1 split;
            // afterInput runs only after the lot is stored in resultDetail, the box and the label.
            try
            {
                Lot2Input(inputData, bartype
                    , (lot) =>
                    {
                        // 読取成功音を鳴らす
                        if (!scanned) { Services.DeviceService.Instance.BeepOK(); }

                        Lot2DispLabel.Text = resultDetail.Lot2 = Lot2Edit.Text = lot;

                        afterInput();
                    }
                    
                    );
            }
            catch (Exception ex)
            {
                Lot2Edit.Text = "";
                Lot2Edit.RequestFocus();
                throw ex;
            }
        }

        /// <summary>
        /// Applies the status at the given list index, showing its name and storing its code, then
        /// raises EL_INPUT_COMP, which in the stock status step moves to quantity entry. An index
        /// outside the list, or a list not yet loaded, ends in ExceptionHandling with the step
        /// unchanged.
        /// </summary>
        protected override void StockStatusPicker_Completed(int stockStatusIndex)
        {
            try
            {
                StockStatusSpinner.Text = stockStatusList[stockStatusIndex].Name;

                resultDetail.StockStatus.Code.CodeValue = stockStatusList[stockStatusIndex].Code.CodeValue;

                ActivityStatusUpdate(EL_INPUT_COMP);
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 数量入力処理
        /// </summary>
        /// <param name="inputData"></param>
        private void QuantityInputProcess(string inputData, string bartype)
        {
            var isInputDataEmpty = false;//入力データが空の場合はフォーカスを戻さない

            try
            {
                // Empty input only beeps NG; the step stays on quantity entry and focus is not
                // moved.
                if (string.IsNullOrEmpty(inputData))
                {
                    Services.DeviceService.Instance.BeepNG();
                    return;
                }

                //*上位APIで商品情報の数量とロジックを判断してもらう
                Quantity inQty = 0;
                // QuantityInput reports the parsed quantity through the callback; if the callback
                // is not invoked, inQty stays 0.
                QuantityInput(inputData, bartype, (qty) => { inQty = qty; });

                //TextBoxの表示はカンマ区切りで表示
                QuantityDispLabel.Text = QuantityEdit.Text = inQty.ToString();

                if (!scanned) { Services.DeviceService.Instance.BeepOK(); }

                // A non-zero HT quantity already recorded for this SKU, as loaded by
                // QuantityInputActivation, leads to the confirm step where the user chooses add or
                // overwrite; zero registers at once with isOverWrite false.
                if ((resultDetail as InventorySlipDetail).InventoryHTQuantity != 0)
                {
                    //強制でキーボードを下げる、下げないとBHTの場合は改行を入力してしまう
                    if (this.CurrentFocus != null)
                    {
                        // Hides the soft keyboard before entering the confirm step, which has no
                        // edit box with focus.
                        var im = (InputMethodManager)GetSystemService(InputMethodService);
                        im.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                    }

                    QuantityConfirmActivation();
                }
                else
                {
                    RegistInventory(false);
                }

            }
            catch (Exception ex)
            {
                // Focus returns to the quantity box and the exception is rethrown for
                // QuantityInputOperation to report.
                if (!isInputDataEmpty) { QuantitySetFocus(QuantityEdit); }
                throw ex;
            }

        }

        /// <summary>
        /// 棚卸しをデータベースへ登録する
        /// </summary>
        /// <param name="isOverWrite"><c>true</c> 上書き登録; otherwise, <c>false</c>.</param>
        private void RegistInventory(bool isOverWrite)
        {
            // Parses QuantityEdit again with an empty barcode type, so the registered value is
            // whatever the box now shows. The isOverWrite flag is sent as the detail's IsExclude
            // value to the server through RegistHT. After a successful registration it beeps and
            // raises EL_REGIST, which moves to article entry; a failure is reported and the step
            // is kept.
            try
            {
                Quantity inQty = 0;
                QuantityInput(QuantityEdit.Text, "", (qty) => { inQty = qty; });

                //①除外チェック・上書き
                resultDetail.Quantity = inQty;
                (resultDetail as InventorySlipDetail).IsExclude = isOverWrite;
                //②棚卸登録
                RegistHT();
                Services.DeviceService.Instance.BeepRegist();
                ActivityStatusUpdate(EL_REGIST);

            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Hides the keyboard, using ArticleEdit as the view passed to HideKeyboard, before the
        /// base class starts the scan.
        /// </summary>
        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            //null参照例外対策
            HideKeyboard(ArticleEdit);
            base.ScanButton_Clicked(sender, e);
        }

        /// <summary>
        /// F2 or the Switch footer: cycles the article input mode in the article step, opens the
        /// status list in the status step, and opens the quantity helper in the quantity step; it
        /// does nothing in the other steps.
        /// </summary>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            else if (activityStatus == ActivityStatus.StockStatusInput)
            {
                StockStatus_ShowList(sender, e);
            }
            else if (activityStatus == ActivityStatus.QuantityInput)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        /// <summary>
        /// F3 or the Redo footer: opens the date helper in the lot steps and asks to overwrite in
        /// the confirm step; it does nothing in the other steps.
        /// </summary>
        private void RedoButton_Clicked(object sender, EventArgs e)
        {
            if (activityStatus == ActivityStatus.Lot1Input || activityStatus == ActivityStatus.Lot2Input)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
            else if (activityStatus == ActivityStatus.QuantityConfirm)
            {
                ActivityStatusUpdate(EL_QUANTITY_OVERWRITE);
            }
        }

        /// <summary>
        /// F1 or the Back footer; each step's Operation method decides where Back leads.
        /// </summary>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }

        /// <summary>
        /// F4 or the Skip footer: in the confirm step it adds to the recorded count, elsewhere it
        /// skips; EnableControls relabels and re-icons the button to match.
        /// </summary>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(activityStatus == ActivityStatus.QuantityConfirm ? EL_QUANTITY_ADD : EL_SKIP);
        }


        /// <summary>
        /// Single entry point for every UI event: it raises isActivityStatusUpdate for the duration
        /// so text-change events caused by the handlers are ignored, dispatches to the current
        /// step's Operation method, and always clears the flag in finally, even when an exception
        /// is thrown.
        /// </summary>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                isActivityStatusUpdate = true;

                switch (activityStatus)
                {

                    #region LocationInput
                    case ActivityStatus.LocationInput:
                        LocationInputOperation(element);
                        break;
                    #endregion LocationInput

                    #region ArticleInput
                    case ActivityStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;
                    #endregion ArticleInput

                    #region Lot1Input
                    case ActivityStatus.Lot1Input:
                        Lot1InputOperation(element);
                        break;
                    #endregion Lot1Input

                    #region Lot2Input
                    case ActivityStatus.Lot2Input:
                        Lot2InputOperation(element);
                        break;
                    #endregion Lot2Input

                    #region StockStatusInput
                    case ActivityStatus.StockStatusInput:
                        StockStatusInputOperation(element);
                        break;
                    #endregion StockStatusInput

                    #region QuantityInput
                    case ActivityStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                    #endregion QuantityInput

                    #region QuantityConfirm
                    case ActivityStatus.QuantityConfirm:
                        QuantityConfirmOperation(element);
                        break;
                        #endregion QuantityConfirm
                }

            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }


        /// <summary>
        /// Location step. Completion and skip are gated by isEnabledNextEvent(false). Scan and
        /// completion look up the location and then move to article entry; skip does the same with
        /// the default location or an empty entry; Back closes the screen.
        /// </summary>
        private void LocationInputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent(false)) { return; }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (DeviceHasScanner) { break; }
                        // Without a built-in scanner, the scan button's visibility is recomputed
                        // from whether the location box is empty on every edit.
                        LocationScanButton.Visibility = getVisibility(LocationEdit.Text == "", false);
                        break;

                    case EL_INPUT_SCAN:
                        LocationInputProcess(scanData, barcordType);

                        // Reached only if LocationInputProcess did not throw, so a rejected
                        // location keeps the user in this step.
                        ArticleInputActivation();
                        break;

                    case EL_INPUT_COMP:
                        LocationInputProcess(LocationEdit.Text, "");

                        ArticleInputActivation();
                        break;

                    case EL_SKIP:
                        // With a default-location setting the skip reuses the last registered
                        // location; otherwise an empty entry is handed to LocationInput.
                        if (helper.SystemSettings.HT_LocationDefault != DataModel.Setting.HT_LocationDefault.None)
                        {
                            LocationEdit.Text = locationCodeDefault;
                        }
                        else
                        {
                            LocationEdit.Text = "";
                        }
                        LocationInputProcess(LocationEdit.Text, "");

                        ArticleInputActivation();
                        break;

                    // Back from the first step closes the screen.
                    case EL_BACK:
                        //終了確認ダイアログ等
                        this.Finish();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }

        }

        /// <summary>
        /// Article step. Completion and skip are gated by isEnabledNextEvent(false); scan and
        /// completion start ArticleInputProcess; input change cycles the article mode; Back either
        /// closes the screen or returns to location entry.
        /// </summary>
        private void ArticleInputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent(false)) { return; }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (DeviceHasScanner) { break; }
                        ArticleScanButton.Visibility = getVisibility(ArticleEdit.Text == "", false);
                        break;

                    case EL_INPUT_SCAN:
                        // ArticleInputProcess is async void and moves to the next step from its
                        // own callback, so nothing follows the call here.
                        ArticleInputProcess(scanData, barcordType);
                        break;

                    case EL_INPUT_COMP:
                        ArticleInputProcess(ArticleEdit.Text, "");
                        break;

                    case EL_INPUT_CHANGE:
                        // 入力に応じて次行品目入力表示切り替え
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, false).ToXamarin();
                        DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
                        ArticleInputActivation();
                        break;

                    case EL_BACK:
                        // Without locations the article step is the first step, so Back closes the
                        // screen; otherwise the article box is cleared, a manual-ID mode is reset,
                        // and location entry is reactivated, which refills the default location if
                        // one is configured.
                        if (!CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            //終了確認ダイアログ等
                            this.Finish();
                        }
                        else
                        {
                            ArticleEdit.Text = "";
                            if (articleInputMode == CommonInfo.InputMode.ManualArticleId)
                            {
                                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ?
                                                    CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleScan;
                            }
                            LocationInputActivation();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                //ユーザ入力エラー時のアクティビティステータス移動抑制
                if (ex.Message != "")
                {
                    // Exceptions with an empty message are dropped without a dialog;
                    // QuantityInputActivation throws such an exception to hide JSON-parse and
                    // connection errors.
                    ExceptionHandling(ex);
                }
            }

        }

        /// <summary>
        /// Lot 1 step. Scan, completion and skip share commonProcess; assist opens a date picker
        /// and then runs commonProcess; Back clears lot 1 and the article and returns to article
        /// entry.
        /// </summary>
        private void Lot1InputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent(false)) { return; }
                }

                // Chooses the input by event: completion and assist read the box, scan reads
                // scanData with its bar type, and skip clears the box and passes an empty entry.
                Action<string> commonProcess = (el) =>
                {
                    string inputData = "";
                    string barType = "";
                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        inputData = Lot1Edit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        inputData = scanData;
                        barType = barcordType;
                    }

                    else if (el == EL_SKIP)
                    {
                        Lot1Edit.Text = "";
                    }

                    Lot1InputProcess(inputData, barType
                        , (isGS1Input) =>
                        {
                            //Lot2Editが表示していてLotの入力がGS1-128の場合はLot2Editには進まない
                            if (!isGS1Input && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // A GS1 lot already filled lot 2, so the lot 2 step is skipped;
                                // otherwise lot 2 comes next when enabled, then stock status, or
                                // quantity when the status step is skipped.
                                Lot2InputActivation();
                            }
                            else if (helper.SystemSettings.StockStateEntrySkip)
                            {
                                //*Lot1入力欄の場合は set resultDetail.Quantity=0という制約より
                                QuantityInputActivation();
                            }
                            else
                            {
                                // 品目バーコードの情報から変更なくて在庫状態入力を表示する場合
                                StockStatusInputActivation();
                            }
                        }
                        );
                };

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (DeviceHasScanner) { break; }
                        Lot1ScanButton.Visibility = getVisibility(Lot1Edit.Text == "", false);
                        break;

                    case EL_INPUT_SCAN:
                    case EL_INPUT_COMP:
                    case EL_SKIP:
                        commonProcess(element);
                        break;

                    case EL_ASSIST:
                        Services.DeviceService.Instance.BeepOK();
                        HideKeyboard(Lot1Edit);
                        // The picker uses the lot 1 date format and then processes the box text as
                        // a completion. Its callback runs outside this method's try, so it catches
                        // and reports its own errors.
                        LotDateSelect(Lot1Edit, helper.SystemSettings.DateFormatingLot1, () => {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex);
                            }
                        });
                        break;

                    // Back discards lot 1 and the whole article and restarts at article entry.
                    case EL_BACK:
                        Lot1Edit.Text = "";
                        ArticleDispClear();
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                //ユーザ入力エラー時のアクティビティステータス移動抑制
                if (ex.Message != "")
                {
                    // Exceptions with an empty message are dropped without a dialog, as in the
                    // other step handlers.
                    ExceptionHandling(ex);
                }
            }

        }

        /// <summary>
        /// Lot 2 step, structured like Lot1InputOperation; after lot 2 is stored the flow goes to
        /// stock status, or to quantity when the status step is skipped.
        /// </summary>
        private void Lot2InputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent(false)) { return; }
                }

                Action<string> commonProcess = (el) =>
                {
                    string inputData = "";
                    string barType = "";
                    // Completion and assist read lot 2 from its box; scan uses scanData and its
                    // bar type; skip clears the box and passes an empty entry.
                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        inputData = Lot2Edit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        inputData = scanData;
                        barType = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {
                        Lot2Edit.Text = "";
                    }

                    Lot2InputProcess(inputData, barType
                       , () =>
                        {
                            if (helper.SystemSettings.StockStateEntrySkip)
                            {
                                // 在庫状態入力を飛ばす場合は、数量入力アクティベーション
                                QuantityInputActivation();
                            }
                            else
                            {
                                // 品目バーコードの情報から変更なくて在庫状態入力を表示する場合
                                StockStatusInputActivation();
                            }
                        }

                       );
                };

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (DeviceHasScanner) { break; }
                        Lot2ScanButton.Visibility = getVisibility(Lot2Edit.Text == "", false);
                        break;

                    case EL_INPUT_SCAN:
                    case EL_INPUT_COMP:
                    case EL_SKIP:
                        commonProcess(element);
                        break;

                    case EL_ASSIST:
                        Services.DeviceService.Instance.BeepOK();
                        HideKeyboard(Lot2Edit);
                        // The picker uses the lot 2 date format and then processes the box as a
                        // completion, reporting its own errors because it runs outside this try.
                        LotDateSelect(Lot2Edit, helper.SystemSettings.DateFormatingLot2, () => {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex);
                            }
                        });
                        break;

                    // Back goes to lot 1, clearing both lots, when lot 1 is in use; otherwise it
                    // clears the article and returns to article entry.
                    case EL_BACK:
                        Lot2Edit.Text = "";
                        if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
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
                //ユーザ入力エラー時のアクティビティステータス移動抑制
                if (ex.Message != "")
                {
                    ExceptionHandling(ex);
                }
            }

        }


        /// <summary>
        /// Stock status step: completion moves to quantity, skip applies the first status in the
        /// list, and Back steps back to the last input that was actually used for this article.
        /// </summary>
        private void StockStatusInputOperation(string element)
        {

            // The skip gate sits outside the try, so an exception from it is reported by
            // ActivityStatusUpdate instead of here.
            if (element == EL_SKIP)
            {
                if (!isEnabledNextEvent(false)) { return; }
            }

            try
            {
                switch (element)
                {
                    case EL_INPUT_COMP:
                        QuantityInputActivation();
                        break;

                    case EL_SKIP:
                        Services.DeviceService.Instance.BeepOK();
                        // Applies index 0, the first list entry, which StockStatusInputActivation
                        // also shows by default; the picker callback then raises EL_INPUT_COMP and
                        // moves to quantity entry.
                        StockStatusPicker_Completed(0); //未解禁を代入
                        break;

                    case EL_BACK:
                        //プロパティなどを変更しているためisLoad必須
                        isLoad = false;
                        StockStatusSpinner.Text = "";
                        resultDetail.StockStatus.Code.CodeValue = "";
                        isLoad = true;

                        // Back target order: a QR or GS1 article returns to article entry with
                        // both lots cleared; lot 2 in use and a lot 1 bar type other than
                        // BARCORD_TYPE_EAN128_LOTNONE returns to lot 2; lot 1 in use returns to
                        // lot 1 with both lots cleared; otherwise the article is cleared.
                        if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2Edit.Text = "";
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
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
                //ユーザ入力エラー時のアクティビティステータス移動抑制
                if (ex.Message != "")
                {
                    ExceptionHandling(ex);
                }
            }
        }

        /// <summary>
        /// Quantity step. Completion, skip and assist are gated by isEnabledNextEvent(false); scan
        /// and completion validate and register; assist opens the helper screen; Back returns to
        /// stock status; EL_REGIST after a registration starts the next article.
        /// </summary>
        private void QuantityInputOperation(string element)
        {
            try
            {
                // Assist is gated too, so the helper screen is not opened a second time while a
                // previous event is still held.
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST)
                {
                    if (!isEnabledNextEvent(false)) { return; }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (DeviceHasScanner) { break; }
                        QuantityScanButton.Visibility = getVisibility(QuantityEdit.Text == "", false);
                        break;

                    case EL_INPUT_SCAN:
                        QuantityInputProcess(scanData, barcordType);
                        break;

                    case EL_INPUT_COMP:
                        QuantityInputProcess(QuantityEdit.Text, "");
                        break;

                    case EL_ASSIST:

                        //*補助入力画面へ
                        {
                            // The helper gets the article's packaged quantity as text, and its
                            // result comes back in OnActivityResult under
                            // RequestCode.QuantityInput; zero transition arguments turn off the
                            // switch animation.
                            Intent intent = new Intent(this, typeof(QuantityInputActivity));

                            intent.PutExtra(Intent_PackagedQuantity, resultDetail.Article.PackagedQuantity.ToString());
                            StartActivityForResult(intent, (int)RequestCode.QuantityInput);
                            OverridePendingTransition(0, 0);
                        }
                        break;

                    // Back discards the quantity and the loaded stock and HT counts, marks the HT
                    // count as absent, resets the status to "00" and the first list name, and
                    // returns to status entry.
                    case EL_BACK:
                        QuantityEdit.Text = "";
                        (resultDetail as InventorySlipDetail).Quantity = 0;
                        (resultDetail as InventorySlipDetail).InventoryHTQuantity = 0;
                        (resultDetail as InventorySlipDetail).InventoryHTQuantityisNull = true;

                        resultDetail.StockStatus.Code.CodeValue = "00";
                        StockStatusSpinner.Text = stockStatusList[0].Name;
                        StockStatusInputActivation();
                        break;

                    // After a registration, location and the registration counter stay and the
                    // next article is entered.
                    case EL_REGIST:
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
        /// Confirm step shown when an HT count already exists. Back returns to quantity entry with
        /// an empty box and no stock refetch; add registers with isOverWrite false; overwrite asks
        /// first; EL_REGIST after registration goes to article entry.
        /// </summary>
        private void QuantityConfirmOperation(string element)
        {

            if (element == EL_QUANTITY_ADD || element == EL_QUANTITY_OVERWRITE)
            {
                if (!isEnabledNextEvent(false)) { return; }
            }

            try
            {
                switch (element)
                {
                    // Sets the quantity step directly instead of calling QuantityInputActivation,
                    // so the loaded counts are kept and not fetched again.
                    case EL_BACK:
                        QuantityEdit.Text = "";
                        activityStatus = ActivityStatus.QuantityInput;
                        SetFocusAndHydeKeyboard(QuantityEdit);
                        EnableControls(activityStatus);
                        QuantityEdit.SetSelection(QuantityEdit.Text.Length);
                        break;

                    case EL_QUANTITY_ADD:
                        RegistInventory(false);
                        break;

                    case EL_QUANTITY_OVERWRITE:
                        // The overwrite dialog cannot be dismissed by tapping outside; Cancel
                        // leaves the confirm step unchanged, and OK registers with isOverWrite
                        // true.
                        Services.DeviceService.Instance.BeepNG();
                        AndroidX.AppCompat.App.AlertDialog.Builder dialog = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.AppCompatAlertDialogStyle);
                        dialog.SetTitle("上書き警告");
                        dialog.SetMessage("入力済みのHT実棚数をクリアし登録します。\r\n上書きしてよろしいですか？");
                        dialog.SetNegativeButton("キャンセル", (s, e) =>
                        {
                            return;
                        });
                        // This callback runs after the dialog is answered, outside this method's
                        // try; RegistInventory reports its own errors.
                        dialog.SetPositiveButton("OK", (s, e) =>
                        {
                            RegistInventory(true);
                            return;
                        });
                        dialog.SetCancelable(false);
                        dialog.Create().Show();

                        break;

                    // After a registration, the next article is entered with the location kept.
                    case EL_REGIST:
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
        /// Makes location entry active with the default location or an empty box, caret at the end,
        /// then redraws the controls for this step.
        /// </summary>
        private void LocationInputActivation()
        {
            // The default location is the one from the last registration, so repeated counts on
            // the same location need only confirmation.
            if (helper.SystemSettings.HT_LocationDefault != DataModel.Setting.HT_LocationDefault.None)
            {
                LocationEdit.Text = locationCodeDefault;
            }
            else
            {
                LocationEdit.Text = "";
            }
            activityStatus = ActivityStatus.LocationInput;
            SetFocusAndHydeKeyboard(LocationEdit);
            LocationEdit.SetSelection(LocationEdit.Text.Length);
            EnableControls(activityStatus);
        }

        /// <summary>
        /// Makes article entry active, puts the name label back to two lines, and redraws the mode
        /// label for the current articleInputMode.
        /// </summary>
        private void ArticleInputActivation()
        {
            activityStatus = ActivityStatus.ArticleInput;
            SetFocusAndHydeKeyboard(ArticleEdit);
            EnableControls(activityStatus);

            // Undoes the four-line layout used when an article image was shown.
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);

            DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
        }


        /// <summary>
        /// Clears any quantity from an earlier GS1 lot scan so DispQuantity does not offer a stale
        /// value for this article.
        /// </summary>
        private void Lot1InputActivation()
        {
            labelPackageQuantityStringLotInput = "";
            
            activityStatus = ActivityStatus.Lot1Input;
            SetFocusAndHydeKeyboard(Lot1Edit);
            EnableControls(activityStatus);
        }

        private void Lot2InputActivation()
        {
            activityStatus = ActivityStatus.Lot2Input;
            SetFocusAndHydeKeyboard(Lot2Edit);
            EnableControls(activityStatus);
        }

        /// <summary>
        /// Makes stock status entry active; whatever status was chosen before is replaced by the
        /// default.
        /// </summary>
        private void StockStatusInputActivation()
        {

            activityStatus = ActivityStatus.StockStatusInput;

            // Always resets to code "00" and the first list entry's name, so stockStatusList must
            // already hold at least one entry.
            resultDetail.StockStatus.Code.CodeValue = "00"; //未解禁を代入
            StockStatusSpinner.Text = stockStatusList[0].Name;

            StockStatusSetFocus();
            EnableControls(activityStatus);
        }

        /// <summary>
        /// Prepares quantity entry. It fills a missing status with the default, fetches the stock
        /// detail on a worker while checking exclusion on the UI thread, and shows a warning and
        /// stops if the SKU is excluded. Otherwise it waits for the fetch, adopts the fetched
        /// detail, fills the quantity labels and box, and activates the step with the box fully
        /// selected.
        /// </summary>
        private void QuantityInputActivation()
        {
            // Steps that bypass the status step, such as StockStateEntrySkip, reach here with no
            // status, so the default is applied before the SKU is built.
            if (resultDetail.StockStatus.Code.CodeValue == "")
            {
                resultDetail.StockStatus.Code.CodeValue = "00";
                StockStatusSpinner.Text = stockStatusList[0].Name;
            }

            // det stays null when the lookup fails; the error is posted to the UI thread after the
            // keyboard is hidden, and this method continues with the current detail.
            InventorySlipDetail det = null;
            //①在庫表参照
            Task t = Task.Run(() =>
                {
                    try
                    {
                        det = GetInventorySlipDetail();
                    }
                    catch (Exception ex)
                    {
                        RunOnUiThread(() =>
                            {
                                //強制でキーボードを下げる。下げないとBHTの場合は改行を入力してしまう
                                if (this.CurrentFocus != null)
                                {
                                    var im = (InputMethodManager)GetSystemService(InputMethodService);
                                    im.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                                }
                                ExceptionHandling(ex);
                            });
                    }
                });

            //②数量切替アクティベーション

            //＊棚卸対象外でエラーを出す場合
            bool isException = false;
            try
            {
                // Any exception from the exclusion check goes to the catch below, which decides
                // whether it reaches the user.
                isException = CheckNonTargetInventory();
            }
            catch (Exception e)
            {
                // A JSON parse error, or the HT message that asks to check the internet
                // connection, is rethrown as an empty-message exception, which the step handlers'
                // catch blocks drop silently; every other error is rethrown unchanged and shown.
                string errMessage = "";
                string errMessageHT = "";

                //棚卸対象外チェック＆在庫参照でエラーが発生した場合、正常コードが発生する。以下の画面上のメッセージに通常のエラーとして表示されていると紛らわしいので
                //特定のエラーの場合はユーザに対して表示されない様にする。
                //①例外＝JSONパースエラー
                if (e.Message.StartsWith("Unexpected character encountered while parsing value") ||
                        (GetErrorMessage(e, ref errMessage, ref errMessageHT) && errMessageHT == "インターネット接続に問題がないか確認してください。"))
                {
                    //正常コードを上位では発行しているが、狭んだこの例外処理では正常コードをそのまま例外として発行することで、OnActivityResultは通常通りの処理で同キャッチ
                    throw new Exception("");
                }
                else
                {
                    //設計でユーザに向けたエラーとして表示させたいエラー
                    throw e;
                }
            }

            // An excluded SKU beeps NG and shows a warning; the method returns without waiting for
            // the stock fetch or changing step, and OK calls ActivityStatusUpdate with no element.
            if (isException)
            {
                //*BHTではDialogでの実装は制限され非モーダルの実装となることより下記の対応
                Services.DeviceService.Instance.BeepNG();

                AndroidX.AppCompat.App.AlertDialog.Builder dialog = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.AppCompatAlertDialogStyle);
                dialog.SetTitle("警告");
                dialog.SetMessage("棚卸対象外です！");
                //メッセージだけのダイアログを返却
                dialog.SetPositiveButton("OK", (s, e) =>
                        {
                            //*品目画面にして終了する
                            ActivityStatusUpdate();
                        });
                dialog.Show();
                return;
            }
            // The stock detail must be complete before det is read below.
            if (!t.IsCompleted)
            {
                t.Wait();
            }
            // 在庫表がない場合はデータはnullだがそのまま続ける
            if (det != null)
            {
                // The fetched detail replaces resultDetail entirely, except the packaged quantity,
                // which the fetched detail has as zero; e.g. a pack of 24 stays 24 for the
                // quantity helper.
                var temp = resultDetail.Article.PackagedQuantity; // 在庫参照した時点でPEの入数が0となるので退避して再設定
                resultDetail = det;
                resultDetail.Article.PackagedQuantity = temp;
            }

            // 在庫・HT実棚数の表示を有効化
            DispQuantity();

            // DispQuantity has already filled the labels and QuantityEdit, so EnableControls
            // copies the current value into the display label.
            activityStatus = ActivityStatus.QuantityInput;
            QuantitySetFocus(QuantityEdit);
            EnableControls(activityStatus);

            //③数量Editに全選択框表示
            QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
        }

        /// <summary>
        /// Enters the confirm step without moving focus; EnableControls shows the quantity grid
        /// with the HT count in red and turns the Redo and Skip footers into overwrite and add.
        /// </summary>
        private void QuantityConfirmActivation()
        {
            activityStatus = ActivityStatus.QuantityConfirm;
            EnableControls(activityStatus);
        }

        /// <summary>
        /// The scanned text and bar type are stored first because the step handlers read scanData
        /// and barcordType when EL_INPUT_SCAN arrives.
        /// </summary>
        protected override void AfterScan(string inputData, string barType = "")
        {
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// Saves the step, the article key code when an article is loaded, the display-label texts
        /// of location, lots, status and quantity, the status code, both label quantities, the
        /// counter and the default location.
        /// </summary>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);

            if (resultDetail.Article != null) { savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue); }
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);

            // The display labels are saved rather than the edit boxes; EnableControls keeps the
            // two in step whenever a step is activated.
            savedInstanceState.PutString(STATE_LocationDispLabel, LocationDispLabel.Text);
            savedInstanceState.PutString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            savedInstanceState.PutString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            savedInstanceState.PutString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);
            savedInstanceState.PutString(STATE_StockStatusCode, resultDetail.StockStatus.Code.CodeValue);
            savedInstanceState.PutString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            savedInstanceState.PutString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
            savedInstanceState.PutString(STATE_Quantity, QuantityDispLabel.Text);
            savedInstanceState.PutInt(STATE_Count, count);
            savedInstanceState.PutString(STATE_LocationCodeDefault, locationCodeDefault);
        }

        /// <summary>
        /// Restores the saved fields, reloads the article for steps past article entry, and then
        /// reruns the saved step's Activation method.
        /// </summary>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);

            // Falls back to the current step when no value was saved.
            var _activityStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            var articleKeycode = savedInstanceState.GetString(STATE_ArticleKeycode, "");

            // Keeps an existing detail and only creates one when none exists yet.
            resultDetail = resultDetail ?? new InventorySlipDetail();

            // Each saved value is written to both the edit box and resultDetail in one chained
            // assignment.
            resultDetail.Location.Code.CodeValue = LocationEdit.Text = savedInstanceState.GetString(STATE_LocationDispLabel, LocationDispLabel.Text);
            resultDetail.Lot = Lot1Edit.Text = savedInstanceState.GetString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            resultDetail.Lot2 = Lot2Edit.Text = savedInstanceState.GetString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            resultDetail.StockStatus.Code.CodeValue = savedInstanceState.GetString(STATE_StockStatusCode, "");
            StockStatusSpinner.Text = savedInstanceState.GetString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);
            labelPackageQuantityString = savedInstanceState.GetString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            labelPackageQuantityStringLotInput = savedInstanceState.GetString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
            count = savedInstanceState.GetInt(STATE_Count, count);
            locationCodeDefault = savedInstanceState.GetString(STATE_LocationCodeDefault, locationCodeDefault);


            // The counter is redrawn with the same 999 cap and three-digit format used by
            // RegistHT.
            var counterStr = Java.Lang.Math.Min(count, 999);
            CounterLabel.Text = counterStr.ToString("000");

            //　Maybe最初以外は回復処理をする（全く行ってない回復と行った回復の両方で回復処理をする）
            if (_activityStatus != ActivityStatus.LocationInput && _activityStatus != ActivityStatus.ArticleInput)
            {
                // For steps past article entry, the article is loaded again from its key code and
                // redrawn with image, name and attention message as in OnActivityResult.
                SetArticleSelectFix(articleKeycode);

                DispArticle();

                if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                {
                    // 画像URL取得
                    string imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);

                    if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                    {
                        // 四行
                        ArticleNameLabel.SetMinLines(4);
                        ArticleNameLabel.SetMaxLines(4);

                        // ArticleImageを表示する
                        ArticleImage.Visibility = ViewStates.Visible;
                        SetArticleImage(ArticleImage, imageURL);
                    }
                    else
                    {
                        // ArticleImageを非表示にする
                        ArticleImage.Visibility = ViewStates.Gone;
                        ArticleImage.SetImageDrawable(null);

                        // SetArticleName
                        SetArticleName();
                    }

                    // 商品注意情報を表示する
                    if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                    {
                        AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                        AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                    }
                }
            }

            // Activation has side effects: StockStatusInputActivation resets the status to the
            // default, and QuantityInputActivation fetches the stock detail again and refills
            // QuantityEdit.
            switch (_activityStatus)
            {
                case ActivityStatus.LocationInput:
                    LocationInputActivation();
                    break;
                case ActivityStatus.ArticleInput:
                    ArticleInputActivation();
                    break;
                case ActivityStatus.Lot1Input:
                    Lot1InputActivation();
                    break;
                case ActivityStatus.Lot2Input:
                    Lot2InputActivation();
                    break;
                case ActivityStatus.StockStatusInput:
                    StockStatusInputActivation();
                    break;
                case ActivityStatus.QuantityInput:
                    QuantityInputActivation();
                    break;
                // For the confirm step, quantity entry is rebuilt first and then the saved
                // quantity replaces the value DispQuantity put into the box before the confirm
                // step is entered.
                case ActivityStatus.QuantityConfirm:
                    QuantityInputActivation();
                    QuantityEdit.Text = savedInstanceState.GetString(STATE_Quantity, QuantityDispLabel.Text);
                    QuantityConfirmActivation();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a title and message from the exception, maps a recognized error code to its
        /// catalog message, and shows it; the dialog callback either sends the user to logout or
        /// closes the page when closePage is true.
        /// </summary>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            string title = "エラー";
            string errMessage = "";
            // When GetErrorMessage finds no message, the inner exception's message is used if
            // there is one, else the exception's own message.
            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            var errInfo = new ErrInfo();

            // エラー情報から
            var code = ErrInfo.Code(errMessage);

            // Only a message that ErrInfo.Code recognizes as a code is replaced by the catalog
            // text for that code.
            if (code != ErrInfo.ErrCode.None)
            {
                errMessage = errInfo.Message(code);
            }

            ShowErrorMessage(title, errMessage, () =>
            {
                // ２重ログイン、他のアプリからログアウトされた場合はアクティビティを閉じる。
                if (errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {

                    // Messages saying that simultaneous logins are not allowed, or that the
                    // session was logged out from another terminal, close this screen and open the
                    // logout screen, regardless of closePage.
                    Finish();
                    Intent intent = new Intent(this, typeof(Login.LogoutActivity));
                    StartActivity(intent);
                    return;
                }

                // Otherwise the page closes only when the caller asked for it, as ActivityInit's
                // failures do.
                if (closePage)
                {
                    Finish();
                }
            });
        }


        //*------------------------
        //* 棚卸固有の処理

        protected override void RegistHT()
        {
            // Builds the SKU from the current detail, adding lots and location only when each is
            // enabled for the warehouse, and registers the counted quantity with the IsExclude
            // flag on the WIP slip. A server failure throws before the counter or any field
            // changes. After success, the counter is bumped, the location is kept as the next
            // default, and the article, lots, status and quantity are cleared.
            var sku = new SKU();
            sku.ArticleBarcode = new ArticleBarcode(resultDetail.Article.Barcode.CodeValue);
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings)) { sku.Lot = resultDetail.Lot; }
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings)) { sku.Lot2 = resultDetail.Lot2; }
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings)) { sku.LocationCode = new LocationCode(resultDetail.Location.Code.CodeValue); }
            sku.WarehouseCode = new WarehouseCode(helper.LoginStatus.Warehouse.Code.CodeValue);
            sku.StockStatusCode = new StockStatusCode(resultDetail.StockStatus.Code.CodeValue);

            // The warehouse code is sent both inside the SKU and as a separate argument.
            ZSAPIAccess.Inventory_RegistDetail_Mobile(helper.LoginStatus,
                            slipNo,
                            sku, helper.LoginStatus.Warehouse.Code.CodeValue, resultDetail.Quantity, (resultDetail as InventorySlipDetail).IsExclude);

            //　必要なデータの差し替え（棚卸ではデータが更に消えるわけではないので、全体差し替えでなく一部差し替えで実装することも可能）
            count++;
            // E.g. the 12th registration shows "012"; anything from 999 upward shows "999".
            var counterStr = Java.Lang.Math.Min(count, 999);
            CounterLabel.Text = counterStr.ToString("000");

            // 記憶のため棚番を残し、残りはクリア
            var location = resultDetail.Location.Clone() as Location;

            // The location is cloned before resultDetail is replaced, so the next article starts
            // on the same location and locationCodeDefault lets the location step refill it.
            resultDetail = new InventorySlipDetail();
            resultDetail.Location = location;
            locationCodeDefault = location.Code.CodeValue;

            ArticleDispClear();

            Lot1Edit.Text = "";
            Lot2Edit.Text = "";
            StockStatusSpinner.Text = "";
            QuantityEdit.Text = "";
            
            // Re-enables the next event once the screen has been reset for the next article.
            isEnabledNextEvent(true);
        }

        /// <summary>
        /// F1–F4 click the matching footer image only when it is visible, but these four keys are
        /// always consumed; every other key goes to the base handler.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible) { BackImageView.PerformClick(); }
                    // Returning true even when the button is hidden keeps the function key from
                    // reaching the base handler.
                    return true;
                case Keycode.F2:
                    if (SwitchImageView.Visibility == ViewStates.Visible) { SwitchImageView.PerformClick(); }
                    return true;
                case Keycode.F3:
                    if (RedoImageView.Visibility == ViewStates.Visible) { RedoImageView.PerformClick(); }
                    return true;
                case Keycode.F4:
                    if (SkipImageView.Visibility == ViewStates.Visible) { SkipImageView.PerformClick(); }
                    return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// Sets the article and lot row titles from ItemName and hides the location, lot 1 or lot 2
        /// rows when the warehouse does not use them.
        /// </summary>
        private void DispLabel()
        {
            ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
            Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
            Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

            // Rows hidden here stay hidden, because EnableControls only touches these controls
            // when the feature is in use.
            if (!CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationTitleLabel.Visibility = ViewStates.Gone;
                LocationDispLabel.Visibility = ViewStates.Gone;
                LocationEdit.Visibility = ViewStates.Gone;
                LocationScanButton.Visibility = ViewStates.Gone;
            }

            if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1TitleLabel.Visibility = ViewStates.Gone;
                Lot1DispLabel.Visibility = ViewStates.Gone;
                Lot1Edit.Visibility = ViewStates.Gone;
                Lot1ScanButton.Visibility = ViewStates.Gone;
            }

            if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2TitleLabel.Visibility = ViewStates.Gone;
                Lot2DispLabel.Visibility = ViewStates.Gone;
                Lot2Edit.Visibility = ViewStates.Gone;
                Lot2ScanButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Writes the loaded article into the box, code label and unit label; resultDetail.Article
        /// must be set before calling it.
        /// </summary>
        private void DispArticle()
        {
            if (helper.SystemSettings.ArticleCodeInputSearch)
            {
                ArticleEdit.Text = GetArticleCode();
                ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = GetArticleCode();
            }

            ArticleUnitLabel.Text = resultDetail.Article.Unit;
        }

        /// <summary>
        /// Drops the loaded article and resets the article box, labels, image, both label
        /// quantities, the bundle code and the attention message, leaving the location and lots
        /// untouched.
        /// </summary>
        private void ArticleDispClear()
        {
            resultDetail.Article = null;

            ArticleEdit.Text = "";
            // The code label gets a single full-width space instead of an empty string.
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleUnitLabel.Text = "";
            
            // ArticleImageを非表示
            ArticleImage.Visibility = ViewStates.Gone;
            ArticleImage.SetImageDrawable(null);

            // ラベル用 入数
            labelPackageQuantityString = "";
            labelPackageQuantityStringLotInput = "";
            // Clearing the bundle code matters because EnableControls shows the code label
            // whenever it is non-empty, even with code display off.
            ArticleInputITFJANbowlData = "";

            // 商品注意情報を非表示にする
            AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Hides the soft keyboard, shows the status field and its change button, and gives the
        /// button focus so the status step has no text box taking key input.
        /// </summary>
        private void StockStatusSetFocus()
        {
            //強制でキーボードを下げる。下げないとBHTの場合は改行を入力してしまう
            if (this.CurrentFocus != null)
            {
                var im = (InputMethodManager)GetSystemService(InputMethodService);
                im.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
            }
            StockStatusSpinner.Visibility = ViewStates.Visible;
            StockStatusChangeButton.Visibility = ViewStates.Visible;

            //フォーカス移動
            if (DeviceHasHardwareKeyboard)
            {
                // With a hardware keyboard, focus is requested from touch mode so the button takes
                // focus while the device is in touch mode.
                StockStatusChangeButton.RequestFocusFromTouch();
            }
            else
            {
                StockStatusChangeButton.RequestFocus();
            }
        }

        /// <summary>
        /// Fills the stock and HT count labels and the starting quantity. A count of zero shows as
        /// a dash, e.g. Quantity 0 shows "－" and 15 shows "15"; an absent HT count also shows a
        /// dash. QuantityEdit gets the GS1 lot quantity if there is one, else the article label
        /// quantity, which may be empty.
        /// </summary>
        private void DispQuantity()
        {
            LogicalQuantityDisplayLabel.Text = (((InventorySlipDetail)resultDetail).Quantity.Value != 0) ? ((InventorySlipDetail)resultDetail).Quantity.ToString() : "－" ;
            if (((InventorySlipDetail)resultDetail).InventoryHTQuantityisNull)
            {
                HTQuantityDisplayLabel.Text = "－";
            }
            else
            {
                // A recorded HT count of zero is drawn the same way as an absent one.
                HTQuantityDisplayLabel.Text = (((InventorySlipDetail)resultDetail).InventoryHTQuantity.Value != 0) ? ((InventorySlipDetail)resultDetail).InventoryHTQuantity.ToString() : "－";
            }

            //コードフリーラベルの時は、数量初期値が上書きされる
            QuantityEdit.Text = !string.IsNullOrEmpty(labelPackageQuantityStringLotInput) ? labelPackageQuantityStringLotInput : labelPackageQuantityString;
        }


        /// <summary>
        /// Redraws the whole screen for a step: copies each edit box into its display label, then
        /// sets scan buttons, the article code, mode and name labels, the footer texts and icons,
        /// the edit-or-label pair for every field, and the quantity grid.
        /// </summary>
        private void EnableControls(ActivityStatus status)
        {
            // Copying here keeps the display labels, which SaveInstanceState saves, equal to the
            // boxes at every step change.
            LocationDispLabel.Text = LocationEdit.Text;
            ArticleDispLabel.Text = ArticleEdit.Text;
            Lot1DispLabel.Text = Lot1Edit.Text;
            Lot2DispLabel.Text = Lot2Edit.Text;
            StockStatusDispLabel.Text = StockStatusSpinner.Text;

            // Non-empty quantity text is parsed and reformatted through Quantity; text that does
            // not parse becomes 0, e.g. "abc" shows as 0's text form, and an empty box is copied
            // unchanged.
            if (QuantityEdit.Text != "" && QuantityEdit.Text != null)
            {
                Decimal resdec;
                Decimal.TryParse(QuantityEdit.Text, out resdec);
                Quantity tmpQty = resdec;
                QuantityDispLabel.Text = tmpQty.ToString();
            }
            else
            {
                QuantityDispLabel.Text = QuantityEdit.Text;
            }

            // Devices with a built-in scanner never show the on-screen scan buttons; otherwise
            // only the current step's scan button can show.
            if (DeviceHasScanner)
            {
                LocationScanButton.Visibility = ViewStates.Gone;
                ArticleScanButton.Visibility = ViewStates.Gone;
                Lot1ScanButton.Visibility = ViewStates.Gone;
                Lot2ScanButton.Visibility = ViewStates.Gone;
                QuantityScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                LocationScanButton.Visibility = getVisibility(status == ActivityStatus.LocationInput, false);
                ArticleScanButton.Visibility = getVisibility(status == ActivityStatus.ArticleInput, false);
                Lot1ScanButton.Visibility = getVisibility(status == ActivityStatus.Lot1Input, false);
                Lot2ScanButton.Visibility = getVisibility(status == ActivityStatus.Lot2Input, false);
                QuantityScanButton.Visibility = getVisibility(status == ActivityStatus.QuantityInput, false);

            }

            // With code display on, the code label shows in every step but article entry.
            if (helper.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput, false);
            }
            else
            {
                //バンドルでのコードを取得している場合
                if (ArticleInputITFJANbowlData != "")
                {
                    // With code display off, a code obtained through bundle data still shows the
                    // code label outside article entry; otherwise it stays hidden.
                    ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput, false);
                }
                else
                {
                    ArticleCodeLabel.Visibility = ViewStates.Gone;
                }

                ArticleInputModeDammyLabel.Visibility = getVisibility(status == ActivityStatus.LocationInput || status == ActivityStatus.ArticleInput, false);
                ArticleNameLabel.Visibility = getVisibility(status != ActivityStatus.LocationInput && status != ActivityStatus.ArticleInput, false);
            }
            ArticleInputModeLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput, false);


            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                // Back reads as going to the menu at the first step, which is location entry when
                // locations are used and article entry otherwise.
                BackTextView.Text = (status == ActivityStatus.LocationInput) ? "メニュー" : "戻る";
            }
            else
            {
                BackTextView.Text = (status == ActivityStatus.ArticleInput) ? "メニュー" : "戻る";
            }

            // Only the confirm step turns Skip into add, matching SkipButton_Clicked's choice
            // between EL_QUANTITY_ADD and EL_SKIP.
            SkipTextView.Text = (status == ActivityStatus.QuantityConfirm ? "加算" : "SKIP");
            SkipImageView.SetImageResource(status == ActivityStatus.QuantityConfirm ? Resource.Drawable.foot_add : Resource.Drawable.foot_skip);

            SwitchTextView.Text = "入力切替";
            SwitchImageView.SetImageResource(Resource.Drawable.foot_change);
            SwitchImageView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
            SwitchTextView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
            if (status == ActivityStatus.StockStatusInput)
            {
                SwitchTextView.Text = "変更";
                SwitchImageView.SetImageResource(Resource.Drawable.foot_changeitem);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            if (status == ActivityStatus.QuantityInput)
            {
                SwitchTextView.Text = "補助";
                SwitchImageView.SetImageResource(Resource.Drawable.foot_help);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }

            // Redo becomes a date helper in a lot step whose date-helper setting is on, overwrite
            // in the confirm step, and is hidden otherwise.
            if ((status == ActivityStatus.Lot1Input && helper.SystemSettings.UseDateInputHelperForLot1)
                || (status == ActivityStatus.Lot2Input && helper.SystemSettings.UseDateInputHelperForLot2))
            {
                RedoTextView.Text = "日付入力";
                RedoImageView.SetImageResource(Resource.Drawable.foot_calendar);
                RedoImageView.Visibility = ViewStates.Visible;
                RedoTextView.Visibility = ViewStates.Visible;
            }
            else if (status == ActivityStatus.QuantityConfirm)
            {
                RedoTextView.Text = "上書";
                RedoImageView.SetImageResource(Resource.Drawable.foot_overwrite);
                RedoImageView.Visibility = ViewStates.Visible;
                RedoTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                // Both Redo views get the same visibility from one call.
                RedoImageView.Visibility = RedoTextView.Visibility = getVisibility(false, true);
            }

            StockStatusChangeButton.Visibility = getVisibility(status == ActivityStatus.StockStatusInput, false);

            // Skip is hidden in article and quantity entry, the two steps whose skip the handlers
            // give no action.
            SkipImageView.Visibility = getVisibility((status != ActivityStatus.ArticleInput && status != ActivityStatus.QuantityInput), true);
            SkipTextView.Visibility = getVisibility((status != ActivityStatus.ArticleInput && status != ActivityStatus.QuantityInput), true);

            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationEdit.Visibility = getVisibility(status == ActivityStatus.LocationInput, false);
                LocationDispLabel.Visibility = getVisibility(status != ActivityStatus.LocationInput, false);
            }

            ArticleEdit.Visibility = getVisibility(status == ActivityStatus.ArticleInput, false);
            ArticleDispLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput, false);

            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1Edit.Visibility = getVisibility(status == ActivityStatus.Lot1Input, false);
                Lot1DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot1Input, false);
            }
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2Edit.Visibility = getVisibility(status == ActivityStatus.Lot2Input, false);
                Lot2DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot2Input, false);
            }

            StockStatusSpinner.Visibility = getVisibility(status == ActivityStatus.StockStatusInput, false);
            StockStatusDispLabel.Visibility = getVisibility(status != ActivityStatus.StockStatusInput, false);

            QuantityEdit.Visibility = getVisibility(status == ActivityStatus.QuantityInput, false);
            QuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.QuantityInput, false);

            // The stock and HT count grid shows during quantity entry and confirm; in confirm the
            // HT row turns red to draw attention to the existing count.
            InventoryQuantityGridLayout.Visibility = getVisibility(status == ActivityStatus.QuantityInput || status == ActivityStatus.QuantityConfirm, false);
            HTQuantityLabel.SetTextColor(status == ActivityStatus.QuantityConfirm ? Color.Red : Color.Black);
            HTQuantityDisplayLabel.SetTextColor(status == ActivityStatus.QuantityConfirm ? Color.Red : Color.Black);
        }

        /// <summary>
        /// Returns the base scanner's target item for the current step; article entry chooses by
        /// input mode, and the stock status and confirm steps return 0.
        /// </summary>
        protected override int getScannerTargetItem()
        {
            int targetItem = 0;
            switch (activityStatus)
            {
                // In article entry the value follows articleInputMode: ManualArticleId,
                // ArticleCode, and otherwise scan.
                case ActivityStatus.ArticleInput:
                    if (articleInputMode == CommonInfo.InputMode.ManualArticleId)
                    {
                        targetItem = 4; //標準TargetItem取得メソッド内在庫状態のtargetItem用途なし
                    }
                    else if (articleInputMode == CommonInfo.InputMode.ArticleCode)
                    {
                        targetItem = 3;
                    }
                    else // ArticleScan
                    {
                        targetItem = 2;
                    }
                    break;
                case ActivityStatus.Lot1Input:
                    targetItem = 5;
                    break;
                case ActivityStatus.Lot2Input:
                    targetItem = 6;
                    break;
                case ActivityStatus.LocationInput:
                    targetItem = 7;
                    break;
                case ActivityStatus.QuantityInput:
                    targetItem = 8;
                    break;
                default:
                    targetItem = 0;
                    break;
            }
            return targetItem;
        }

        /// <summary>
        /// Looks up this slip's detail for the SKU in the current detail, with lots and location
        /// only when enabled. It runs on a worker thread from QuantityInputActivation and returns
        /// the server's result as is.
        /// </summary>
        InventorySlipDetail GetInventorySlipDetail()
        {
            InventorySlipDetail tmpDetail = null;
            var sku = new SKU();
            // Uses the loaded article's barcode object, so an article must be loaded before
            // quantity entry.
            sku.ArticleBarcode = resultDetail.Article.Barcode;
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings)) { sku.Lot = resultDetail.Lot; }
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings)) { sku.Lot2 = resultDetail.Lot2; }
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings)) { sku.LocationCode = resultDetail.Location.Code as LocationCode; }
            sku.WarehouseCode = helper.LoginStatus.Warehouse.Code as WarehouseCode;
            sku.StockStatusCode = resultDetail.StockStatus.Code as StockStatusCode;

            // The returned detail carries the stock and HT counts that DispQuantity shows and that
            // decide whether the confirm step is needed.
            tmpDetail = ZSAPIAccess.Inventory_GetSlipDetail(helper.LoginStatus,
                 slipNo,
                 sku);

            return tmpDetail;
        }

        /// <summary>
        /// Asks the server whether the current SKU is excluded from this slip; true makes
        /// QuantityInputActivation show the warning and stop.
        /// </summary>
        private bool CheckNonTargetInventory()
        {
            // When the slip targets all zones, nothing can be excluded, so no server call is made.
            if (!isInventoryTargetLimited) { return false; }

            var sku = new SKU();
            sku.ArticleBarcode = resultDetail.Article.Barcode;
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings)) { sku.Lot = resultDetail.Lot; }
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings)) { sku.Lot2 = resultDetail.Lot2; }
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings)) { sku.LocationCode = resultDetail.Location.Code as LocationCode; }
            sku.WarehouseCode = helper.LoginStatus.Warehouse.Code as WarehouseCode;
            sku.StockStatusCode = resultDetail.StockStatus.Code as StockStatusCode;

            // Builds the same SKU shape as GetInventorySlipDetail and passes the warehouse code
            // separately as well.
            return ZSAPIAccess.Inventory_ExcludedChk(helper.LoginStatus, slipNo, sku, helper.LoginStatus.Warehouse.Code.CodeValue);
        }
    }
}
