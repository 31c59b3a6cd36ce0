/*
 * Shows one stock record and lets the user change its location, its stock status and the quantity
 * to move, then registers the change as a two-line transfer slip. ActivityInit reads the stock
 * from the shared DataStore and copies the same values into detailBefore, the fixed original, and
 * resultDetail, the working copy. The screen is a small state machine: touching a label, scanning,
 * typing, the footer buttons and the F1 to F4 keys all reach ActivityStatusUpdate, which passes an
 * event string to the operation method for the current ActivityStatus. Each Activation method sets
 * the mode and calls EnableControls to redraw the input row and footer. RegistHT builds the slip
 * from detailBefore and the label texts, and the Save and Load state methods carry the screen
 * through activity recreation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.OS;
using Android.Views.InputMethods;
using AndroidX.GridLayout.Widget;
using Java.IO;
using Android.Content;
using Android.Views;
using Android.Widget;

using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Common;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock;

using DM_Slip = MelleLix.ZaikoSuite.DataModel.Slip;
using DM_Master = MelleLix.ZaikoSuite.DataModel.Master;
using DM_Stock = MelleLix.ZaikoSuite.DataModel.Stock;
using DM_Code = MelleLix.ZaikoSuite.DataModel.Code;
using DM_Common = MelleLix.ZaikoSuite.DataModel.Common;


namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Transfer
{
    /// <summary>
    /// Portrait only. AdjustPan pans the window instead of resizing it when the soft keyboard
    /// opens, so the footer and input row keep their drawn layout.
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class GeneralChangeActivity : AbstractActivity
    {
        /// <summary>
        /// Says which field the shared input row is editing. Default means no input row is shown
        /// and the fourth footer button registers. The value is saved to the bundle as an int, so
        /// reordering the members changes the meaning of saved state.
        /// </summary>
        private enum ActivityStatus
        {
            Default,
            DescLocationSourceInput,
            StockStatusInput,
            QuantityInput
        }

        /// <summary>
        /// Snapshot of the stock as loaded. Same-status checks compare against it, and RegistHT
        /// clones it to build the second slip line before replacing it with a new instance.
        /// </summary>
        private DM_Slip.TransferSlipDetail detailBefore = new DM_Slip.TransferSlipDetail();     // 前明細

        #region コントロール
        /// <summary>
        /// Read by ActivityStatusUpdate, every footer handler, EnableControls and
        /// getScannerTargetItem. Only the four Activation methods assign it.
        /// </summary>
        private ActivityStatus activityStatus;                  // 画面状態
        private ScrollView HeaderScrollView;
        private TextView TitleLabel;                            // タイトル
        private TextView ArticleTitleLabel;                     // 商品タイトル
        private MultilineTextView ArticleDispLabel;             // 商品表示ラベル
        private MultilineTextView ArticleCodeLabel;             // 商品IDラベル
        private MultilineTextView ArticleNameLabel;             // 商品名表示ラベル
        private TextView ArticleUnitLabel;                      // 商品単位表示ラベル
        private ImageView ArticleImage;                         // 商品画像表示
        private TextView Lot1SpaceLabel;                        // Lot1用スペース
        private TextView Lot2SpaceLabel;                        // Lot2用スペース
        private TextView Lot1TitleLabel;                        // Lot1タイトル
        private MultilineTextView Lot1DispLabel;                // Lot1表示ラベル
        private TextView Lot2TitleLabel;                        // Lot2タイトル
        private MultilineTextView Lot2DispLabel;                // Lot2表示ラベル
        private TextView LocationTitleLabel;                    // ロケタイトル
        private TextView LocationTitleLabel2;                   // ロケ→タイトル
        private TextView LocationDispLabel;                     // ロケ表示ラベル
        /// <summary>
        /// Its text is what decides whether a move is requested. An empty string means no move, and
        /// RegistHT, EnableControls and DefaultInputOperation all test it against "".
        /// </summary>
        private TextView DestLocationDispLabel;                 // 変更先表示ラベル
        private TextView StockStatusTitleLabel;                 // 在庫状態タイトル
        private TextView StockStatusTitleLabel2;                // 在庫状態タイトル２
        private TextView StockStatusStartDispLabel;             // 変更前状態表示ラベル
        /// <summary>
        /// An empty text means the stock status is unchanged. RegistHT applies resultDetail's
        /// status code only when this label has text.
        /// </summary>
        private TextView StockStatusEndDispLabel;               // 変更後状態表示ラベル
        private TextView QuantityTitleLabel;                    // 数タイトル
        private TextView QuantityTitleLabel2;                   // 数→タイトル
        private TextView QuantityDispLabel;                     // 変更前数表示ラベル
        /// <summary>
        /// Holds the original unreserved quantity for the whole session. EnableControls compares it
        /// with QuantityDispLabel to decide whether the guidance row is still shown.
        /// </summary>
        private TextView QuantityDispLabel2;                    // 変更後数表示ラベル
        private GridLayout LotGridLayout;                       // Lot表示グリッドレイアウト
        private GridLayout LocationGridLayout;                  // ロケ表示グリッドレイアウト
        private GridLayout InputGridLayout;                     // 入力エリアグリッドレイアウト
        private GridLayout GuidanceGridLayout;                  // ガイダンス表示グリッドレイアウト
        private TextView GuidanceDispLabel;                     // ガイダンス表示ラベル
        private TextView SpaceTextView;                         // スペース表示テキスト
        private TextView InputTextView;                         // 入力対象表示テキスト
        /// <summary>
        /// Shared by destination-location and quantity modes. EnableControls loads it from the
        /// matching label on each mode entry.
        /// </summary>
        private EditText InputEditText;                         // 数入力テキスト
        /// <summary>
        /// Used only in stock-status mode. A click opens the status list instead of accepting typed
        /// text.
        /// </summary>
        private EditText InputEditText2;                        // 在庫状態入力テキスト
        private ImageButton InputScanButton;                    // バーコード読み取りボタン
        private TextView InputDummyTextView;                    // ダミー入力テキスト(フォーカス制御用)
        private ImageView BackImageView;                        // [フッター]戻るイメージビュー
        private TextView BackTextView;                          // [フッター]戻るテキスト
        private ImageView SwitchImageView;                      // [フッター]切替イメージビュー
        private TextView SwitchTextView;                        // [フッター]切替テキスト
        private ImageView StdLocationImageView;                 // [フッター]推奨ロケイメージビュー
        private TextView StdLocationTextView;                   // [フッター]推奨ロケテキスト
        private ImageView SkipImageView;                        // [フッター]飛ばす(登録)イメージビュー
        private TextView SkipTextView;                          // [フッター]飛ばす(登録)テキスト
        private MultilineTextView AttentionMessageCommonTextView;   // [商品注意]
        #endregion

        /// <summary>
        /// Handles the return from the quantity helper and from the stock browser. The article
        /// display is refreshed first, then the request code picks the branch. Any exception,
        /// including one rethrown by LocationDestinationInputProcess, is shown without closing the
        /// screen.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // 画面が終了間際に呼ばれる場合があるためNULLチェック
                if (helper.SystemSettings == null) {
                    return;
                }

                DispArticle();

                // The raw int is mapped onto RequestCode. A code matching neither case gets only
                // the article refresh above.
                var targetrequestCode = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);
                switch (targetrequestCode)
                {
                    case RequestCode.QuantityInput:

                        // With a hardware keyboard, quantity mode is re-entered at once. Otherwise
                        // the same work runs 100 ms later through a Handler created here on the UI
                        // thread, so the view calls run on that thread and not on the pool thread
                        // that waited.
                        if (DeviceHasHardwareKeyboard)
                        {
                            QuantityInputActivation();

                            // resultCode is tested first, so data is read only on an OK result.
                            // The returned total replaces the field and is fully selected, so the
                            // next keystroke overwrites it.
                            if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                            {
                                InputEditText.Text = data.GetStringExtra(Intent_TotalQuantity);
                                InputEditText.SetSelection(0, InputEditText.Text.Length);
                            }
                        }
                        else
                        {
                            var handler = new Handler();
                            Action act = () =>
                            {
                                QuantityInputActivation();

                                if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                                {
                                    InputEditText.Text = data.GetStringExtra(Intent_TotalQuantity);
                                    InputEditText.SetSelection(0, InputEditText.Text.Length);
                                }
                            };

                            try
                            {
                                Task.Run(async () =>
                                {
                                    // HandlerのPostを使わないと｢このスレッド以外から～｣なエラーが出る
                                    await Task.Delay(100);
                                    handler.Post(act);
                                });
                            }
                            catch (IOException e)
                            {
                                e.PrintStackTrace();
                            }
                        }

                        break;
                    case RequestCode.StockBrowse:

                        // The browser's pick is read from the DataStore under Q_Stock. A null
                        // entry or one with an empty article barcode leaves the screen unchanged.
                        var stock = Framework.Application.Instance.DataStore["Q_Stock"] as DM_Stock.Stock;
                        if (stock != null && stock.Article.Barcode.CodeValue != "")
                        {
                            InputEditText.Text = stock.Location.Code.CodeValue;
                            // The picked location goes through the same validation as a typed one.
                            // Passing isStockBrowse true only suppresses the OK beep.
                            LocationDestinationInputProcess(InputEditText.Text, "", true);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Uses the article's short or combined name and does nothing when no article is set.
        /// </summary>
        protected override void SetArticleName()
        {
            if (resultDetail.Article != null)
            {
                ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
            }
        }

        /// <summary>
        /// Loads the screen from the stock stored under Q_Stock2 and ends in Default mode. Every
        /// value is written to both detailBefore and resultDetail through chained assignments, so
        /// the two start identical. They share one cloned Article instance, while their status and
        /// location codes are copied separately.
        /// </summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();

            // The title gets a move prefix only when the warehouse and settings use locations. The
            // guidance text below follows the same test.
            TitleLabel.Text = (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) ? "移動＆" : "") + "在庫状態変更";
            ArticleNameLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            ArticleUnitLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            ArticleUnitLabel.SetMinLines(1);
            ArticleUnitLabel.SetMaxLines(1);
            ArticleImage.Visibility = ViewStates.Gone;
            GuidanceDispLabel.Text = "タップして" + (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings)? "｢ﾛｹ｣":"") + "｢状｣｢数｣の変更ができます";

            try
            {
                // The stock status list loads on a pool thread while the rest of initialisation
                // continues, so stockStatusList can still be unset when this method returns. A
                // failed load is shown on the UI thread and closes the screen.
                Task.Run(() =>
                {
                    try
                    {
                        stockStatusList = ZSAPIAccess.StockStatus_GetList(helper.LoginStatus, false);
                    }
                    catch (Exception ex)
                    {
                        RunOnUiThread(() => { ExceptionHandling(ex, true); });
                    }
                });

                this.resultDetail = new DM_Slip.TransferSlipDetail();
                var stock = Framework.Application.Instance.DataStore["Q_Stock2"] as DM_Stock.Stock;
                if (stock != null)
                {
                    this.resultDetail.Article = this.detailBefore.Article = stock.Article.Clone() as DM_Master.Article;
                    // ArticleInputProcess is async void and is not awaited. DispArticle runs next
                    // with the cloned article already assigned above, and the lookup's callback
                    // may fill the labels again later.
                    ArticleInputProcess(stock.Article.Barcode.CodeValue, "");
                    DispArticle();

                    if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        // The lot is written to the label and both details only when lot 1 is in
                        // use. Lot 2 below follows the same rule.
                        this.resultDetail.Lot = this.detailBefore.Lot = Lot1DispLabel.Text = stock.Lot;
                    }
                    if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        this.resultDetail.Lot2 = this.detailBefore.Lot2 = Lot2DispLabel.Text = stock.Lot2;
                    }
                    StockStatusStartDispLabel.Text = stock.Status.Name;
                    // Only the status code is carried in the details. The status name lives only
                    // in the labels.
                    this.resultDetail.StockStatus.Code.CodeValue = this.detailBefore.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;

                    if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        this.resultDetail.Location.Code.CodeValue = this.detailBefore.Location.Code.CodeValue = LocationDispLabel.Text = stock.Location.Code.CodeValue;
                    }
                    else
                    {
                        // Without location use the whole location section is hidden, and the
                        // location codes in the details stay at their defaults.
                        LocationGridLayout.Visibility = getVisibility(false, false);
                    }

                    // Both details start at the unreserved quantity. For example, 12 unreserved
                    // shows 12 in both quantity labels, and EnableControls keeps the guidance
                    // visible while they match.
                    this.resultDetail.Quantity = this.detailBefore.Quantity = stock.UnreservedQuantity;
                    QuantityDispLabel.Text = QuantityDispLabel2.Text = stock.UnreservedQuantity.ToString();
                }

                // 初期化処理完了後最初の状態に遷移
                DefaultInputActivation();
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }

        }

        /// <summary>
        /// Binds every view field from the layout, hides the article code when the setting is off,
        /// wires handlers, colours the four footer slots and sets the section titles. The other
        /// methods here dereference these fields without null checks.
        /// </summary>
        protected override void SetControls()
        {
            SetContentView(Resource.Layout.activity_generalchange);
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.svHeader);
            TitleLabel = FindViewById<TextView>(Resource.Id.tvTitle);
            ArticleTitleLabel = FindViewById<TextView>(Resource.Id.tvArticleTitle);
            ArticleDispLabel = FindViewById<MultilineTextView>(Resource.Id.tvArticleDisp);
            ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.tvArticleCode);
            ArticleNameLabel = FindViewById<MultilineTextView>(Resource.Id.tvArticleName);
            ArticleUnitLabel = FindViewById<TextView>(Resource.Id.tvArticleUnit);
            ArticleImage = FindViewById<ImageView>(Resource.Id.ivArticleImage);
            LotGridLayout = FindViewById<GridLayout>(Resource.Id.glLot);
            Lot1SpaceLabel = FindViewById<TextView>(Resource.Id.tvLot1Space);
            Lot2SpaceLabel = FindViewById<TextView>(Resource.Id.tvLot2Space);
            Lot1TitleLabel = FindViewById<TextView>(Resource.Id.tvLot1Title);
            Lot1DispLabel = FindViewById<MultilineTextView>(Resource.Id.tvLot1Disp);
            Lot2TitleLabel = FindViewById<TextView>(Resource.Id.tvLot2Title);
            Lot2DispLabel = FindViewById<MultilineTextView>(Resource.Id.tvLot2Disp);
            LocationGridLayout = FindViewById<GridLayout>(Resource.Id.glLocation);
            LocationTitleLabel = FindViewById<TextView>(Resource.Id.tvLocationTitle);
            LocationTitleLabel2 = FindViewById<TextView>(Resource.Id.tvLocationTitle2);
            LocationDispLabel = FindViewById<TextView>(Resource.Id.tvLocationDisp);
            DestLocationDispLabel = FindViewById<TextView>(Resource.Id.tvDestLocationDisp);
            StockStatusTitleLabel = FindViewById<TextView>(Resource.Id.tvStockStatusTitle);
            StockStatusTitleLabel2 = FindViewById<TextView>(Resource.Id.tvStockStatusTitle2);
            StockStatusStartDispLabel = FindViewById<TextView>(Resource.Id.tvStockStatusStartDisp);
            StockStatusEndDispLabel = FindViewById<TextView>(Resource.Id.tvStockStatusEndDisp);
            QuantityTitleLabel = FindViewById<TextView>(Resource.Id.tvQuantityTitle);
            QuantityTitleLabel2 = FindViewById<TextView>(Resource.Id.tvQuantityTitle2);
            QuantityDispLabel = FindViewById<TextView>(Resource.Id.tvQuantityDisp);
            QuantityDispLabel2 = FindViewById<TextView>(Resource.Id.tvQuantityDisp2);
            GuidanceGridLayout = FindViewById<GridLayout>(Resource.Id.glGuidance);
            GuidanceDispLabel = FindViewById<TextView>(Resource.Id.tvGuitanceDisp);
            InputGridLayout = FindViewById<GridLayout>(Resource.Id.glInput);
            SpaceTextView = FindViewById<TextView>(Resource.Id.tvSpace);
            InputTextView = FindViewById<TextView>(Resource.Id.tvInput);
            InputEditText = FindViewById<EditText>(Resource.Id.etInput);
            InputEditText2 = FindViewById<EditText>(Resource.Id.etInput2);
            InputScanButton = FindViewById<ImageButton>(Resource.Id.ibInput);
            InputDummyTextView = FindViewById<TextView>(Resource.Id.ibInputDummy);
            BackImageView = FindViewById<ImageView>(Resource.Id.ivBack);
            BackTextView = FindViewById<TextView>(Resource.Id.tvBack);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.ivChange);
            SwitchTextView = FindViewById<TextView>(Resource.Id.tvChange);
            StdLocationImageView = FindViewById<ImageView>(Resource.Id.ivRefLoc);
            StdLocationTextView = FindViewById<TextView>(Resource.Id.tvRefLoc);
            SkipImageView = FindViewById<ImageView>(Resource.Id.ivFut1);
            SkipTextView = FindViewById<TextView>(Resource.Id.tvFut1);
            AttentionMessageCommonTextView = FindViewById<MultilineTextView>(Resource.Id.tvAttenMsgCom);

            // This is only the initial state. EnableControls can show the label again when
            // ArticleInputITFJANbowlData is non-empty.
            if (!helper.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            }

            SetEventHandler();

            // フッターの背景色
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(StdLocationImageView, StdLocationTextView, 3);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            DispLabel();
        }

        /// <summary>
        /// Subscribes input, touch and button handlers. The two edit texts share the same pair of
        /// lambdas, so typing, Done, Next or Enter behave the same in either field.
        /// </summary>
        private void SetEventHandler()
        {
            // 入力フィールドを監視
            foreach (int id in new[] { Resource.Id.etInput, Resource.Id.etInput2 })
            {
                // 入力の値が変更されたときに自動ルーチンの操作を取り消す
                (FindViewById<EditText>(id)).TextChanged += (sender, e) =>
                {
                    // The flag is true during an ActivityStatusUpdate dispatch. Text set
                    // programmatically inside a dispatch therefore does not start a nested
                    // dispatch.
                    if(!isActivityStatusUpdate)
                        ActivityStatusUpdate(EL_TEXT_CHANGE);
                };

                // キーボードで入力完了したとき
                FindViewById<EditText>(id).EditorAction += (sender, e) =>
                {
                    // Done, Next or a hardware Enter complete the input. Any other action is left
                    // unhandled so the system processes it. Every editor action restarts the
                    // auto-logout timer.
                    if (e.ActionId == Android.Views.InputMethods.ImeAction.Done || e.ActionId == Android.Views.InputMethods.ImeAction.Next
                        || e.Event.IsENTKeyEvent())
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

            // The location labels react to touch only when locations are in use, so destination
            // mode cannot be entered otherwise.
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationDispLabel.Touch += LocationDispLabel_Touch;
                DestLocationDispLabel.Touch += DestLocationDispLabel_Touch;
            }

            StockStatusStartDispLabel.Touch += StockStatusStartDispLabel_Touch;
            StockStatusEndDispLabel.Touch += StockStatusEndDispLabel_Touch;

            QuantityDispLabel.Touch += QuantityDispLabel_Touch;
            InputEditText2.Click += StockStatus_ShowList;
            InputScanButton.Click += ScanButton_Clicked;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;
            StdLocationImageView.Click += StdLocationButton_Clicked;
            StdLocationTextView.Click += StdLocationButton_Clicked;
            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;
            // Touching the header area dismisses the soft keyboard.
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }

        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            HideKeyboard(InputEditText);
        }

        /// <summary>
        /// A touch event fires for each motion of a gesture. This source-label touch opens
        /// destination mode only while no destination is chosen. Once one exists, the destination
        /// label becomes the touch target.
        /// </summary>
        private void LocationDispLabel_Touch(object sender, View.TouchEventArgs e)
        {
            if (!LocationDispLabel.HasFocus && DestLocationDispLabel.Text == "")
            {
                LocationDestinationInputActivation(true);
            }
        }

        private void DestLocationDispLabel_Touch(object sender, View.TouchEventArgs e)
        {
            if (!DestLocationDispLabel.HasFocus)
            {
                LocationDestinationInputActivation(false);
            }
        }

        /// <summary>
        /// Follows the same pattern as the location labels: the original-status label opens status
        /// mode only until a new status is picked.
        /// </summary>
        private void StockStatusStartDispLabel_Touch(object sender, View.TouchEventArgs e)
        {
            if (!StockStatusStartDispLabel.HasFocus && StockStatusEndDispLabel.Text == "")
            {
                StockStatusInputActivation();
            }
        }

        private void StockStatusEndDispLabel_Touch(object sender, View.TouchEventArgs e)
        {
            if (!StockStatusEndDispLabel.HasFocus)
            {
                StockStatusInputActivation();
            }
        }

        /// <summary>
        /// Entering quantity mode is deferred by 100 ms and posted to a Handler created on the UI
        /// thread, as in OnActivityResult, so focus and selection are applied on that thread.
        /// </summary>
        private void QuantityDispLabel_Touch(object sender, View.TouchEventArgs e)
        {
            if (!QuantityDispLabel.HasFocus)
            {
                var handler = new Handler();
                var act = new Java.Lang.Runnable(() => { QuantityInputActivation(); });

                Task.Run(async () =>
                {
                    // HandlerのPostを使わないと｢このスレッド以外から～｣なエラーが出る
                    await Task.Delay(100);
                    handler.Post(act);
                });
            }
        }

        /// <summary>
        /// Looks up an article code through the base ArticleInputAsync. When no page transition
        /// occurs and an article with a barcode is set, the callback fills image, code labels,
        /// attention message, unit and name. The callback ends by calling isEnabledNextEvent(true)
        /// whichever branch ran. Exceptions from the awaited lookup are shown without closing the
        /// screen.
        /// </summary>
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            try
            {
                await this.ArticleInputAsync(
                    inputData,
                    articleInputMode,
                    bartype,
                    result =>
                    {
                        // ページ遷移が発生しなかった場合
                        if (!TransitionKeyCodeInput())
                        {
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                string articleImageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);
                                // With pictures enabled and an image URL present, the name gets
                                // four lines beside the image. Otherwise the image view is removed
                                // and cleared so an earlier article's picture cannot remain.
                                if (helper.SystemSettings.SearchConditionShowPicture && articleImageURL != "")
                                {
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4);
                                    ArticleImage.Visibility = ViewStates.Visible;
                                }
                                else
                                {
                                    ArticleImage.Visibility = ViewStates.Gone;
                                    ArticleImage.SetImageDrawable(null);
                                }

                                // ArticleCodeInputSearch swaps which label shows the article code
                                // and which shows the barcode, the same way DispArticle does.
                                if (helper.SystemSettings.ArticleCodeInputSearch)
                                {
                                    ArticleDispLabel.Text = GetArticleCode();
                                    ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
                                }
                                else
                                {
                                    ArticleDispLabel.Text = resultDetail.Article.Barcode.CodeValue;
                                    ArticleCodeLabel.Text = GetArticleCode();
                                }

                                if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                                {
                                    // "[CRLF]" markers in the stored message are turned into
                                    // platform newlines before display.
                                    AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                    AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                                }

                                ArticleUnitLabel.Text = resultDetail.Article.Unit;

                                if (helper.SystemSettings.SearchConditionShowPicture && articleImageURL != "")
                                {
                                    SetArticleImage2(ArticleImage, articleImageURL);
                                }
                                else
                                {
                                    SetArticleName();
                                }

                                // ラベル数量バーコードは数量をクリアする
                                if (CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) && resultDetail.Quantity != 0)
                                {
                                    resultDetail.Quantity = 0;
                                }
                            }
                        }

                        isEnabledNextEvent(true);
                    });
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Resolves a typed, scanned, suggested or browsed location and stores it as the
        /// destination. On success it fills resultDetail.ChangedLocation and the destination label,
        /// then returns to Default. On failure the input is cleared, the screen recovers, and the
        /// exception is rethrown for the caller's ExceptionHandling.
        /// </summary>
        private void LocationDestinationInputProcess(string inputData, string bartype, bool isStockBrowse = false)
        {
            try
            {
                LocationInput(inputData, bartype, location =>
                {
                    // A destination equal to the current location is rejected with a coded
                    // exception. For example, with source A-01, scanning A-01 throws
                    // ERROR_AddDataCannotSameLocation, and the catch below reopens destination
                    // mode.
                    if (resultDetail.Location.Code.CodeValue == location.Code.CodeValue)
                    {
                        ErrInfo.ErrCode err = ErrInfo.ErrCode.ERROR_AddDataCannotSameLocation;
                        throw new Exception(err.ToString());
                    }

                    // No OK beep for scanner input or for a location returned from the stock
                    // browser.
                    if (!scanned && !isStockBrowse)
                    {
                        DeviceService.Instance.BeepOK();
                    }

                    // An empty location code is stored as a single space. The destination then
                    // counts as chosen in every "" test, and RegistHT copies the space into the
                    // second line's location.
                    if (location.Code.CodeValue != "")
                    {
                        ((resultDetail as DM_Slip.TransferSlipDetail).ChangedLocation).Code.CodeValue = DestLocationDispLabel.Text = location.Code.CodeValue;
                    }
                    else
                    {
                        ((resultDetail as DM_Slip.TransferSlipDetail).ChangedLocation).Code.CodeValue = DestLocationDispLabel.Text = " ";
                    }

                    DefaultInputActivation();

                }, true);
            }
            catch (Exception ex)
            {
                InputEditText.Text = "";
                // A same-location error puts the user straight back into destination mode. Any
                // other error only moves focus to the destination label.
                if (ex.Message == ErrInfo.ErrCode.ERROR_AddDataCannotSameLocation.ToString())      // 同一ロケーションの場合
                {
                    LocationDestinationInputActivation(false);
                }
                else
                {
                    DestLocationDispLabel.RequestFocus();
                }

                throw ex;
            }
        }

        /// <summary>
        /// Called with the index picked from stockStatusList. The pick is compared with
        /// detailBefore, the original, so choosing the status the stock already has is rejected. A
        /// valid pick sets the label and resultDetail's code, then completes the mode through
        /// ActivityStatusUpdate, which returns to Default. Errors clear the status field, reopen or
        /// refocus, and are shown here rather than rethrown.
        /// </summary>
        protected override void StockStatusPicker_Completed(int stockStatusIndex)
        {
            try
            {
                if (detailBefore.StockStatus.Code.CodeValue == stockStatusList[stockStatusIndex].Code.CodeValue)
                {
                    throw new Exception(ErrInfo.ErrCode.ERROR_AddDataCannotSameStockStatus.ToString());
                }

                StockStatusEndDispLabel.Text = stockStatusList[stockStatusIndex].Name;
                resultDetail.StockStatus.Code.CodeValue = stockStatusList[stockStatusIndex].Code.CodeValue;

                ActivityStatusUpdate(EL_INPUT_COMP);
            }
            catch (Exception ex)
            {
                InputEditText2.Text = "";
                if (ex.Message == ErrInfo.ErrCode.ERROR_AddDataCannotSameStockStatus.ToString())         // 同一在庫状態の場合
                {
                    StockStatusInputActivation();
                }
                else
                {
                    StockStatusEndDispLabel.RequestFocus();
                }

                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Parses the quantity through the base QuantityInput callback and checks it against the
        /// original stock. Empty input only sounds the NG beep and stays in quantity mode. Any
        /// exception restores focus to the field and propagates to the operation method's handler.
        /// </summary>
        private void QuantityInputProcess(string inputData, string bartype)
        {
            var lastStatus = false;
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    DeviceService.Instance.BeepNG();
                    return;
                }
                DM_Common.Quantity inQty = 0;
                QuantityInput(inputData, bartype, qty => { inQty = qty; });

                // The label and resultDetail are updated before the limit check. For example, with
                // 10 in stock, entering 15 leaves 15 stored and displayed and then throws
                // ERROR_TransferShipNotAssignQty. Entering 10 passes, beeps OK and returns to
                // Default.
                QuantityDispLabel.Text = inQty.ToString();
                resultDetail.Quantity = inQty;

                // The limit is detailBefore.Quantity, the unreserved quantity loaded at start. The
                // quantity is moved only as part of the same stock record.
                DM_Common.Quantity reserveQty = inQty;              // 出荷引当可能な数量 = 指定した数量
                DM_Common.Quantity exchangeStockQty = detailBefore.Quantity;    // 振替えもとの在庫の数量

                // 移動のみ
                if (reserveQty > exchangeStockQty)                  // 出荷引当可能な数量 > 指定倉庫に振替えもとの在庫が存在しない
                {
                    throw new Exception(ErrInfo.ErrCode.ERROR_TransferShipNotAssignQty.ToString());  // 入力した数量は指定倉庫の在庫よりも多くの数量です
                }

                if (!scanned)
                {
                    DeviceService.Instance.BeepOK();
                }

                DefaultInputActivation();
            }
            catch (Exception ex)
            {
                // Focus returns to the quantity field before the exception propagates.
                if (!lastStatus)
                {
                    QuantitySetFocus(this.InputEditText);
                }

                throw ex;
            }
        }

        /// <summary>
        /// The keyboard is hidden first. Destination and quantity modes use the base scan handling,
        /// which feeds AfterScan. In status mode the same button shows a cloud image and opens the
        /// status list. Default mode does nothing.
        /// </summary>
        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            HideKeyboard(InputEditText);
            if (activityStatus == ActivityStatus.DescLocationSourceInput)
            {
                base.ScanButton_Clicked(sender, e);
            }
            else if (activityStatus == ActivityStatus.StockStatusInput)
            {
                StockStatus_ShowList(sender, e);
            }
            else if (activityStatus == ActivityStatus.QuantityInput)
            {
                // 数入力画面のカメラ
                base.ScanButton_Clicked(sender, e);
            }

        }

        /// <summary>
        /// The second footer button changes role by mode. In destination mode it opens the stock
        /// browser in select mode, passing warehouse and article through the DataStore, and the
        /// choice returns through OnActivityResult's StockBrowse case. In status mode it opens the
        /// list. In quantity mode it opens the quantity helper.
        /// </summary>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            if (activityStatus == ActivityStatus.DescLocationSourceInput)
            {
                // 在庫確認
                DeviceService.Instance.BeepOK();
                Intent intent = new Intent(this, typeof(StockDetailActivity)).PutExtra(Intent_Mode, (int)StockDetailActivity.Mode.Select);
                Framework.Application.Instance.DataStore["Q_Warehouse"] = helper.LoginStatus.Warehouse;
                Framework.Application.Instance.DataStore["Q_Article"] = this.resultDetail.Article;
                StartActivityForResult(intent, (int)RequestCode.StockBrowse);
                this.OverridePendingTransition(0, 0);
            }
            else if (activityStatus == ActivityStatus.StockStatusInput)
            {
                StockStatus_ShowList(sender, e);
            }
            else if (activityStatus == ActivityStatus.QuantityInput)
            {
                // 数量入力補助
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        /// <summary>
        /// The standard-location button acts only in destination mode. EL_ASSIST there submits the
        /// article's standard location code.
        /// </summary>
        private void StdLocationButton_Clicked(object sender, EventArgs e)
        {
            if (activityStatus == ActivityStatus.DescLocationSourceInput)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }

        /// <summary>
        /// The fourth footer button is Register in Default mode and Clear in the input modes.
        /// EnableControls changes its caption to match.
        /// </summary>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            string el = EL_SKIP;
            if (activityStatus == ActivityStatus.Default)
            {
                el = EL_REGIST;
            }
            ActivityStatusUpdate(el);
        }

        /// <summary>
        /// Central dispatcher: routes one event string to the current mode's operation method. The
        /// update flag is reset in finally, even when a handler throws, so later text changes still
        /// reach the dispatcher.
        /// </summary>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                this.isActivityStatusUpdate = true;
                switch (activityStatus)
                {
                    case ActivityStatus.Default:
                        DefaultInputOperation(element);
                        break;
                    case ActivityStatus.DescLocationSourceInput:
                        LocationDestinationInputOperation(element);
                        break;
                    case ActivityStatus.StockStatusInput:
                        StockStatusInputOperation(element);
                        break;
                    case ActivityStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
            finally
            {
                this.isActivityStatusUpdate = false;
            }
        }

        /// <summary>
        /// In Default mode only Register and Back do anything. Completion, skip and register first
        /// pass the isEnabledNextEvent(false) gate, which can drop the event.
        /// </summary>
        private void DefaultInputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_REGIST)
                {
                    if (!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case EL_REGIST:
                        RegistHT();
                        break;
                    case EL_BACK:
                        // Back with a new destination or status pending shows a warning and passes
                        // DefaultInputActivation as its callback. With nothing pending the screen
                        // closes. A changed quantity alone does not count as pending here.
                        if (DestLocationDispLabel.Text != "" || StockStatusEndDispLabel.Text != "")
                        {
                            ShowWarningDispose(() => { DefaultInputActivation(); });
                        }
                        else
                        {
                            this.Finish();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Handles destination-location mode. Completion, Clear and the standard-location assist
        /// pass the event gate first. Any exception from LocationDestinationInputProcess is shown
        /// without closing.
        /// </summary>
        private void LocationDestinationInputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST)
                {
                    if (!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        // Without a hardware scanner, the camera button is visible only while the
                        // field is empty.
                        if (!DeviceHasScanner)
                        {
                            InputScanButton.Visibility = getVisibility((InputEditText.Text == ""), false);
                        }
                        break;
                    case EL_SKIP:
                        // Clear empties only the label. RegistHT reads the label and not
                        // resultDetail.ChangedLocation, so this is enough to drop the move.
                        DestLocationDispLabel.Text = "";
                        DeviceService.Instance.BeepOK();
                        DefaultInputActivation();
                        break;
                    case EL_INPUT_SCAN:
                        LocationDestinationInputProcess(this.scanData, this.barcordType);
                        break;
                    case EL_INPUT_COMP:
                        LocationDestinationInputProcess((InputEditText.Text), "");
                        break;
                    case EL_ASSIST:
                        LocationDestinationInputProcess((resultDetail.Article.StandardLocation.Code.CodeValue), "");
                        break;
                    // Back discards the typed text but keeps any destination already accepted.
                    case EL_BACK:
                        this.InputEditText.Text = "";
                        DefaultInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Handles status mode. The pick itself is stored by StockStatusPicker_Completed, so
        /// completion only returns to Default.
        /// </summary>
        private void StockStatusInputOperation(string element)
        {
            if (element == EL_SKIP || element == EL_INPUT_COMP)
            {
                if (!isEnabledNextEvent(false))
                {
                    return;
                }
            }
            try
            {
                switch (element)
                {
                    case EL_SKIP:
                        // Clear removes the new status and restores resultDetail's code to the
                        // original, so RegistHT sees no status change.
                        StockStatusEndDispLabel.Text = "";
                        resultDetail.StockStatus.Code.CodeValue = detailBefore.StockStatus.Code.CodeValue;
                        DeviceService.Instance.BeepOK();
                        DefaultInputActivation();
                        break;
                    case EL_INPUT_COMP:
                        DefaultInputActivation();
                        break;
                    case EL_BACK:
                        this.InputEditText2.Text = "";
                        DefaultInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Handles quantity mode. There is no Clear case. The footer hides that button in this
        /// mode.
        /// </summary>
        private void QuantityInputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST)
                {
                    if (!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            InputScanButton.Visibility = getVisibility((InputEditText.Text == ""), false);
                        }
                        break;
                    case EL_INPUT_SCAN:
                        QuantityInputProcess(this.scanData, this.barcordType);
                        break;
                    case EL_INPUT_COMP:
                        QuantityInputProcess((InputEditText.Text), "");
                        break;
                    case EL_ASSIST:
                        // Opens the quantity helper with the article's packaged quantity. The
                        // total comes back through OnActivityResult's QuantityInput case.
                        Intent intent = new Intent(this, typeof(QuantityInputActivity));
                        intent.PutExtra(Intent_PackagedQuantity, resultDetail.Article.PackagedQuantity.ToString());
                        StartActivityForResult(intent, (int)RequestCode.QuantityInput);
                        this.OverridePendingTransition(0, 0);
                        break;
                    case EL_BACK:
                        this.InputEditText.Text = "";
                        DefaultInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Sets the mode before redrawing, because EnableControls builds the screen from it. The
        /// keyboard is hidden since Default mode has no input row.
        /// </summary>
        private void DefaultInputActivation()
        {
            activityStatus = ActivityStatus.Default;

            HideKeyboard(InputEditText);

            EnableControls(this.activityStatus);
        }

        /// <summary>
        /// Focuses the shared field without showing the keyboard. EnableControls then copies the
        /// current destination into the field, and the cursor is placed at its end. The selection
        /// must follow the redraw so its index fits the new text. The isFrom argument does not
        /// change anything here.
        /// </summary>
        private void LocationDestinationInputActivation(bool isFrom)
        {
            activityStatus = ActivityStatus.DescLocationSourceInput;

            SetFocusAndHydeKeyboard(InputEditText);     // 重要(｢AlwaysVisible｣対応)

            EnableControls(this.activityStatus);

            InputEditText.SetSelection(InputEditText.Text.Length);
        }

        /// <summary>
        /// Status mode takes no typing. Focus goes to the scan button, which opens the list in this
        /// mode.
        /// </summary>
        private void StockStatusInputActivation()
        {
            activityStatus = ActivityStatus.StockStatusInput;

            EnableControls(this.activityStatus);

            StockStatusSetFocus();
        }

        /// <summary>
        /// EnableControls loads the current quantity into the field before the selection, so the
        /// whole value is selected and is replaced by the next input.
        /// </summary>
        private void QuantityInputActivation()
        {
            activityStatus = ActivityStatus.QuantityInput;

            QuantitySetFocus(this.InputEditText);

            EnableControls(this.activityStatus);

            InputEditText.SetSelection(0, InputEditText.Text.Length);
        }

        /// <summary>
        /// Stores the scan in fields and dispatches EL_INPUT_SCAN. Only destination and quantity
        /// modes handle that event. In other modes a scan is ignored.
        /// </summary>
        protected override void AfterScan(string inputData, string barType = "")
        {
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// Saves the screen to the bundle. The status list is flattened into two parallel string
        /// lists, codes and names at matching indexes, since a bundle holds string array lists.
        /// Otherwise only display texts, the status code, the mode and the article key are written,
        /// and LoadInstanceState rebuilds resultDetail from them.
        /// </summary>
        protected override void SaveInstanceState(Bundle savedInstanceState)  // 画面の状態の保存
        {
            base.SaveInstanceState(savedInstanceState);

            stockStatusCodeList = new List<string>();
            stockStatusNameList = new List<string>();

            foreach (var c in stockStatusList)
            {
                stockStatusCodeList.Add(c.Code.CodeValue);
                stockStatusNameList.Add(c.Name);
            }

            savedInstanceState.PutStringArrayList(STATE_StockStatusCodeList, stockStatusCodeList);
            savedInstanceState.PutStringArrayList(STATE_StockStatusNameList, stockStatusNameList);

            if (resultDetail.Article != null)
            {
                savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
            }
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            savedInstanceState.PutString(STATE_LocationDispLabel, LocationDispLabel.Text);             // ロケ
            savedInstanceState.PutString(STATE_Lot1DispLabel, Lot1DispLabel.Text);                     // ロット
            savedInstanceState.PutString(STATE_Lot2DispLabel, Lot2DispLabel.Text);                     // Lot2
            savedInstanceState.PutString(STATE_StockStatusDispLabel, StockStatusEndDispLabel.Text);    // 在庫状態
            savedInstanceState.PutString(STATE_StockStatusCode, resultDetail.StockStatus.Code.CodeValue);  // 在庫状態コード
            // The quantity is saved as its displayed text and parsed back on load.
            savedInstanceState.PutString(STATE_Quantity, QuantityDispLabel.Text);                      // 数入力
            savedInstanceState.PutString(STATE_DestLocationDispLabel, DestLocationDispLabel.Text);     // 入庫ロケ
        }

        /// <summary>
        /// Restores saved state. It rebuilds the status list from the parallel lists, fills
        /// resultDetail and the labels, and re-fetches the article when a non-default mode was
        /// saved. It then re-enters the saved mode. Each read falls back to the label's current
        /// text when a key is missing.
        /// </summary>
        protected override void LoadInstanceState(Bundle savedInstanceState)  // 画面の状態の復元
        {
            base.LoadInstanceState(savedInstanceState);

            stockStatusList = new List<DM_Master.StockStatus>();
            stockStatusCodeList = savedInstanceState.GetStringArrayList(STATE_StockStatusCodeList).ToList();
            stockStatusNameList = savedInstanceState.GetStringArrayList(STATE_StockStatusNameList).ToList();

            // The saved int is cast back to ActivityStatus, defaulting to the current mode when
            // absent.
            var status = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            var articlKeyCode = savedInstanceState.GetString(STATE_ArticleKeycode, "");

            // Reuses the existing resultDetail when there is one, so only the fields read below
            // are replaced.
            resultDetail = (resultDetail != null) ? resultDetail : new DM_Slip.TransferSlipDetail();
            resultDetail.Lot = savedInstanceState.GetString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            resultDetail.Lot2 = savedInstanceState.GetString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            resultDetail.StockStatus.Code.CodeValue = savedInstanceState.GetString(STATE_StockStatusCode, "");
            StockStatusEndDispLabel.Text = savedInstanceState.GetString(STATE_StockStatusDispLabel, StockStatusEndDispLabel.Text);
            resultDetail.Location.Code.CodeValue = LocationDispLabel.Text = savedInstanceState.GetString(STATE_LocationDispLabel, LocationDispLabel.Text);
            ((resultDetail as DM_Slip.TransferSlipDetail).ChangedLocation).Code.CodeValue = DestLocationDispLabel.Text = savedInstanceState.GetString(STATE_DestLocationDispLabel, DestLocationDispLabel.Text);
            var qty = savedInstanceState.GetString(STATE_Quantity, QuantityDispLabel.Text);
            // Quantity.Parse turns the saved display text back into the quantity, for example "7"
            // back to 7.
            resultDetail.Quantity = DM_Common.Quantity.Parse(qty);
            QuantityDispLabel.Text = qty;

            // CommonFuncでstockStatusListに値が入らないため他で対応
            if (stockStatusCodeList.Count > 0)
            {
                // Code and name at index i are rebuilt into one StockStatus. The two lists were
                // written together in SaveInstanceState, so their counts match.
                for (int i = 0; i < stockStatusCodeList.Count; i++)
                {
                    var detail = new DM_Master.StockStatus();
                    detail.Code.CodeValue = stockStatusCodeList[i];
                    detail.Name = stockStatusNameList[i];
                    stockStatusList.Add(detail);
                }
            }

            // The article is reloaded from its saved key and redisplayed only when the saved mode
            // was not Default. Picture, name and attention message follow the same rules as
            // ArticleInputProcess.
            if (status != ActivityStatus.Default)
            {
                SetArticleSelectFix(articlKeyCode);
                DispArticle();

                // 商品情報取得
                if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                {
                    string articleImageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);
                    if (helper.SystemSettings.SearchConditionShowPicture && articleImageURL != "")
                    {
                        ArticleNameLabel.SetMinLines(4);
                        ArticleNameLabel.SetMaxLines(4);
                        ArticleImage.Visibility = ViewStates.Visible;
                        SetArticleImage2(ArticleImage, articleImageURL);
                    }
                    else
                    {
                        ArticleImage.Visibility = ViewStates.Gone;
                        ArticleImage.SetImageDrawable(null);
                        SetArticleName();
                    }

                    if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                    {
                        AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                        AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                    }
                }
            }

            // Re-enters the saved mode so focus, input row and footer match what the user had.
            // Destination mode is re-entered with false.
            switch (status)
            {
                case ActivityStatus.Default:
                    DefaultInputActivation();
                    break;
                case ActivityStatus.DescLocationSourceInput:
                    LocationDestinationInputActivation(false);
                    break;
                case ActivityStatus.StockStatusInput:
                    StockStatusInputActivation();
                    break;
                case ActivityStatus.QuantityInput:
                    QuantityInputActivation();
                    break;
            }
        }

        /// <summary>
        /// Builds a title and message and shows them in a dialog. GetErrorMessage may fill both.
        /// Otherwise the inner exception's message is preferred and the returned text is appended.
        /// A message that names an ErrInfo code is replaced by that code's text. For example, an
        /// exception thrown with ERROR_AddDataCannotSameStockStatus.ToString() shows the matching
        /// user message.
        /// </summary>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            string title = "エラー";
            string errMessage = "";
            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            ErrInfo err = new ErrInfo();
            ErrInfo.ErrCode code = ErrInfo.Code(errMessage);
            if (code != ErrInfo.ErrCode.None)
            {
                errMessage = err.Message(code);
            }

            ShowErrorMessage(title, errMessage, () =>
            {
                // After the dialog is dismissed, messages about simultaneous logins or a logout
                // from another device close this screen and open LogoutActivity. Otherwise
                // closePage decides whether the screen closes.
                if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    this.Finish();
                    Intent intent = new Intent(this, typeof(LogoutActivity));
                    StartActivity(intent);
                }
                else if (closePage)
                {
                    this.Finish();
                }
            });

        }

        protected override void RegistHT()
        {
            bool lastStatus = false;

            try
            {
                var slip = ZSAPIAccess.Transfer_GetInitialSlip(helper.LoginStatus, DM_Slip.ResultInputMethod.Mobile);
                slip.SlipType = DM_Slip.TransferSlipType.ArticleToArticle;

                // The clone is taken before quantity and detail numbers are set, so both lines get
                // those values explicitly below.
                var detailAfter = (this.detailBefore.Clone() as DM_Slip.TransferSlipDetail);
                if (DestLocationDispLabel.Text != "")
                {
                    // The destination comes from the label text, not from
                    // resultDetail.ChangedLocation.
                    detailAfter.Location.Code.CodeValue = DestLocationDispLabel.Text;
                }
                if (StockStatusEndDispLabel.Text != "")
                {
                    detailAfter.StockStatus.Code.CodeValue = resultDetail.StockStatus.Code.CodeValue;
                }

                // 移動元
                detailBefore.Quantity = resultDetail.Quantity;
                // Both lines carry the entered quantity. The detail numbers 1 and 2 fix the line
                // order in the slip.
                detailAfter.Quantity = resultDetail.Quantity;
                detailBefore.DetailNo = 1;
                detailAfter.DetailNo = 2;

                // V2.0.0登録前チェック =============================
                if (CommonFunc.CheckStockMinus(helper.LoginStatus, detailBefore, helper.SystemSettings, decimal.MinValue))  // マイナスになる場合はFalse
                {
                    // Reached when CheckStockMinus returns true for the source line. Registration
                    // stops with ERROR_TransferShipNotAssignQty, and lastStatus true makes the
                    // error dialog close the screen.
                    lastStatus = true;
                    throw new Exception(ErrInfo.ErrCode.ERROR_TransferShipNotAssignQty.ToString());  // 入力した数量は指定倉庫の在庫よりも多くの数量です
                }
                // ===============================================

                slip.Details.Add(this.detailBefore);
                slip.Details.Add(detailAfter);
                ZSAPIAccess.Transfer_Add(helper.LoginStatus, slip);
                // Drops the references after a successful add. The screen is closed right after.
                slip = new DM_Slip.TransferSlip();
                this.detailBefore = new DM_Slip.TransferSlipDetail();
                detailAfter = new DM_Slip.TransferSlipDetail();
                DeviceService.Instance.BeepRegist();
                this.Finish();
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, lastStatus);
            }
        }

        /// <summary>
        /// F1 to F4 press the four footer buttons from left to right, only when the button is
        /// visible. These keys are consumed even when the button is hidden. Other keys go to the
        /// base handler.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible)
                    {
                        BackImageView.PerformClick();
                    }
                    return true;
                case Keycode.F2:
                    if (SwitchImageView.Visibility == ViewStates.Visible)
                    {
                        SwitchImageView.PerformClick();
                    }
                    return true;
                case Keycode.F3:
                    if (StdLocationImageView.Visibility == ViewStates.Visible)
                    {
                        StdLocationImageView.PerformClick();
                    }
                    return true;
                case Keycode.F4:
                    if (SkipImageView.Visibility == ViewStates.Visible)
                    {
                        SkipImageView.PerformClick();
                    }
                    return true;
                default:
                    break;
            }

            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// Sets section titles from ItemName and hides each lot row whose setting is off. The whole
        /// lot grid is hidden only when neither lot is used.
        /// </summary>
        private void DispLabel()
        {
            ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
            Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
            Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

            // ロットが使わない場合非表示
            if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1SpaceLabel.Visibility = ViewStates.Gone;
                Lot1TitleLabel.Visibility = ViewStates.Gone;
                Lot1DispLabel.Visibility = ViewStates.Gone;
            }

            if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                // Lot2用スペース
                Lot2SpaceLabel.Visibility = ViewStates.Gone;
                Lot2TitleLabel.Visibility = ViewStates.Gone;
                Lot2DispLabel.Visibility = ViewStates.Gone;
            }

            // ロットが使わない場合非表示
            if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && !CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LotGridLayout.Visibility = getVisibility(false, false);
            }
        }

        /// <summary>
        /// Fills the code, barcode and unit labels from resultDetail.Article. It requires that
        /// article to be set. The ArticleCodeInputSearch swap matches ArticleInputProcess.
        /// </summary>
        private void DispArticle()
        {
            // 商品情報表示
            if (helper.SystemSettings.ArticleCodeInputSearch)
            {
                ArticleDispLabel.Text = GetArticleCode();
                ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleDispLabel.Text = resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = GetArticleCode();
            }

            ArticleUnitLabel.Text = resultDetail.Article.Unit;
        }

        #region ユーザー定義
        /// <summary>
        /// Hides any soft keyboard still attached to the focused view, then moves focus to the scan
        /// button. With a hardware keyboard RequestFocusFromTouch is used, so focus also takes
        /// effect in touch mode.
        /// </summary>
        private void StockStatusSetFocus()
        {
            // キーボードが表示されたままになる端末への対応
            if (CurrentFocus != null)
            {
                InputMethodManager inputMethodManager = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
            }

            if (DeviceHasHardwareKeyboard)
            {
                InputScanButton.RequestFocusFromTouch();
            }
            else
            {
                InputScanButton.RequestFocus();
            }
        }

        /// <summary>
        /// Redraws the input row, title highlights and footer for the given mode. Shared parts are
        /// reset first, then the mode's section is highlighted and its label value copied into the
        /// edit field, so entering a mode always shows the current value. The last part sets
        /// visibility from the label texts, so it must run after any label change.
        /// </summary>
        private void EnableControls(ActivityStatus status)
        {
            // 商品IDの表示
            if (helper.SystemSettings.DisplayArticleCode)
            {
                this.ArticleCodeLabel.Visibility = ViewStates.Visible;
            }
            else
            {
                if (ArticleInputITFJANbowlData != "")
                {
                    this.ArticleCodeLabel.Visibility = ViewStates.Visible;
                }
                else
                {
                    this.ArticleCodeLabel.Visibility = ViewStates.Gone;
                }
                this.ArticleNameLabel.Visibility = ViewStates.Visible;
            }

            // 戻るボタン表示
            this.BackTextView.Text = "戻る";

            // 入力欄表示/非表示
            this.InputEditText.Visibility = getVisibility(status != ActivityStatus.Default && status != ActivityStatus.StockStatusInput, false);
            this.InputEditText2.Visibility = getVisibility(status != ActivityStatus.Default && status == ActivityStatus.StockStatusInput, false);

            // 読取りボタンの画像
            this.InputScanButton.SetImageResource((status == ActivityStatus.StockStatusInput) ? Resource.Drawable.download_cloud : Resource.Drawable.camera);

            this.LocationTitleLabel.SetTextColor(Android.Graphics.Color.Black);
            this.StockStatusTitleLabel.SetTextColor(Android.Graphics.Color.Black);
            this.QuantityTitleLabel.SetTextColor(Android.Graphics.Color.Black);
            this.LocationTitleLabel.Background = GetDrawable(Resource.Color.colorPaleYellow_FFFFCC);
            this.StockStatusTitleLabel.Background = GetDrawable(Resource.Color.colorPaleYellow_FFFFCC);
            this.QuantityTitleLabel.Background = GetDrawable(Resource.Color.colorPaleYellow_FFFFCC);

            switch (status)
            {
                case ActivityStatus.DescLocationSourceInput:
                    this.LocationTitleLabel.SetTextColor(Android.Graphics.Color.White);
                    this.LocationTitleLabel.Background = GetDrawable(Resource.Color.colorMellelixManual);

                    this.InputTextView.Text = "ﾛｹ\n→";   // 入力欄の横文字
                    this.InputEditText.Text = this.DestLocationDispLabel.Text;

                    this.SwitchTextView.Text = "在庫";                       // 切替ボタン
                    this.SwitchImageView.SetImageResource(Resource.Drawable.dots_rectangle);
                    this.SwitchImageView.Visibility = this.SwitchTextView.Visibility = getVisibility(true, true);

                    this.StdLocationTextView.Text = "推奨ロケ";              // 推奨ロケボタン
                    this.StdLocationImageView.SetImageResource(Resource.Drawable.puzzle);
                    // The standard-location button appears only when the article has a standard
                    // location code. The ?. avoids a failure when StandardLocation is null.
                    this.StdLocationImageView.Visibility = this.StdLocationTextView.Visibility = getVisibility(!string.IsNullOrEmpty(resultDetail.Article.StandardLocation?.Code.CodeValue), true);

                    this.SkipTextView.Text = "クリア";                        // 飛ばすボタン
                    this.SkipImageView.SetImageResource(Resource.Drawable.x);
                    // Clear appears only once a destination has been chosen.
                    this.SkipImageView.Visibility = this.SkipTextView.Visibility = getVisibility(this.DestLocationDispLabel.Text != "", true);

                    // Location codes are typed as text, while quantity mode below uses a
                    // phone-class keypad with the decimal flag.
                    this.InputEditText.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress;
                    this.InputDummyTextView.Visibility = getVisibility(false, false);

                    break;
                case ActivityStatus.StockStatusInput:
                    this.StockStatusTitleLabel.SetTextColor(Android.Graphics.Color.White);
                    this.StockStatusTitleLabel.Background = GetDrawable(Resource.Color.colorMellelixManual);

                    this.InputTextView.Text = "状\n→";   // 入力欄の横文字
                    this.InputEditText2.Text = this.StockStatusEndDispLabel.Text;

                    this.SwitchTextView.Text = "変更";                       // 切替ボタン
                    this.SwitchImageView.SetImageResource(Resource.Drawable.cog);
                    this.SwitchImageView.Visibility = this.SwitchTextView.Visibility = getVisibility(true, true);

                    this.StdLocationImageView.Visibility = this.StdLocationTextView.Visibility = getVisibility(false, true);

                    this.SkipTextView.Text = "クリア";                        // 飛ばすボタン
                    this.SkipImageView.SetImageResource(Resource.Drawable.x);
                    this.SkipImageView.Visibility = this.SkipTextView.Visibility = getVisibility(this.StockStatusEndDispLabel.Text != "", true);

                    this.InputDummyTextView.Visibility = getVisibility(false, false);

                    break;
                case ActivityStatus.QuantityInput:
                    this.QuantityTitleLabel.SetTextColor(Android.Graphics.Color.White);
                    this.QuantityTitleLabel.Background = GetDrawable(Resource.Color.colorMellelixManual);

                    this.InputTextView.Text = "数";                          // 入力欄の横文字
                    this.InputEditText.Text = this.QuantityDispLabel.Text;

                    this.SwitchTextView.Text = "補助";                       // 切替ボクタン
                    this.SwitchImageView.SetImageResource(Resource.Drawable.init_cloud);
                    this.SwitchImageView.Visibility = this.SwitchTextView.Visibility = getVisibility(true, true);

                    this.StdLocationImageView.Visibility = this.StdLocationTextView.Visibility = getVisibility(false, true);

                    this.SkipImageView.Visibility = this.SkipTextView.Visibility = getVisibility(false, true);

                    this.InputEditText.InputType = Android.Text.InputTypes.ClassPhone | Android.Text.InputTypes.NumberFlagDecimal;
                    this.InputDummyTextView.Visibility = getVisibility(false, true);

                    break;
                case ActivityStatus.Default:
                    this.SwitchImageView.Visibility = this.SwitchTextView.Visibility = this.StdLocationTextView.Visibility = this.StdLocationImageView.Visibility = getVisibility(false, true);
                    this.SkipTextView.Text = "登録";
                    this.SkipImageView.SetImageResource(Resource.Drawable.@checked);

                    // Register appears only when a new destination or status is pending. A changed
                    // quantity alone leaves it hidden.
                    if (DestLocationDispLabel.Text != "" || StockStatusEndDispLabel.Text != "")
                    {
                        this.SkipTextView.Visibility = getVisibility(true, false);
                        this.SkipImageView.Visibility = getVisibility(true, false);
                    }
                    else
                    {
                        this.SkipTextView.Visibility = getVisibility(false, true);
                        this.SkipImageView.Visibility = getVisibility(false, true);
                    }
                    break;
            }

            // ロット表示/非表示(ロットの設定値に依存)
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1DispLabel.Visibility = getVisibility(true, false);
            }
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2DispLabel.Visibility = getVisibility(true, false);
            }

            // 入庫ロケの表示/非表示
            DestLocationDispLabel.Visibility = LocationTitleLabel2.Visibility = getVisibility(DestLocationDispLabel.Text != "", false);
            // The source label turns blue once a destination exists, marking that a move is
            // pending. The status labels below follow the same rule.
            LocationDispLabel.Background = DestLocationDispLabel.Text != "" ? GetDrawable(Resource.Drawable.round_corner_blue_box) : GetDrawable(Resource.Drawable.round_corner_lightgrey_box);

            // 変更後在庫状態の表示/非表示
            StockStatusEndDispLabel.Visibility = StockStatusTitleLabel2.Visibility = getVisibility(StockStatusEndDispLabel.Text != "", false);
            StockStatusStartDispLabel.Background = StockStatusEndDispLabel.Text != "" ? GetDrawable(Resource.Drawable.round_corner_blue_box) : GetDrawable(Resource.Drawable.round_corner_lightgrey_box);

            // 数の表示/非表示(初期表示は必ず表示)
            QuantityDispLabel.Visibility = getVisibility(true, false);

            // ガイダンスの表示/非表示
            this.GuidanceGridLayout.Visibility = getVisibility(this.DestLocationDispLabel.Text == "" && this.StockStatusEndDispLabel.Text == "" && this.QuantityDispLabel.Text == this.QuantityDispLabel2.Text, false);

            // 入力欄表示/非表示初期表示は非表示)
            this.InputGridLayout.Visibility = this.InputTextView.Visibility = InputScanButton.Visibility = getVisibility(status != ActivityStatus.Default, false);

            // On devices with a hardware scanner the camera button is hidden, except in status
            // mode, where the button opens the list.
            if (DeviceHasScanner && status != ActivityStatus.StockStatusInput)
            {
                this.InputScanButton.Visibility = ViewStates.Gone;
            }


        }

        /// <summary>
        /// Tells the base which input the scanner feeds: one fixed value in destination mode,
        /// another in quantity mode, and 0 in Default and status modes.
        /// </summary>
        protected override int getScannerTargetItem()
        {
            int result = 0;
            switch (activityStatus)
            {
                case ActivityStatus.DescLocationSourceInput:
                    result = 7;
                    break;
                case ActivityStatus.QuantityInput:
                    result = 8;
                    break;
            }

            return result;
        }
        #endregion
    }
}
