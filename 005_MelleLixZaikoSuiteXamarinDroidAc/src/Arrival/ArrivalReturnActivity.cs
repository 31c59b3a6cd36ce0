/*
 * Drives a handheld screen that records returned goods one line at a time and sends each line to
 * the server as a detail of a return-type arrival slip. The operator enters an article, then lot
 * 1, lot 2 and location as the warehouse settings require, then a stock status and a quantity.
 * Every input event (scan, completion, skip, back, assist, text change) goes through
 * ActivityStatusUpdate, which hands it to the operation method for the current ActivityStatus. The
 * *Activation methods set that status, move focus and call EnableControls to redraw fields and
 * footer buttons. The line counter, the slip token and the default location are shared across
 * lines, survive recreation through SaveInstanceState and LoadInstanceState, and are used by
 * RegistHT to finalise the slip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using static Android.Views.Keycode;
using static MelleLix.ZaikoSuite.DataModel.Setting.HT_LocationDefault;
using static MelleLix.ZaikoSuite.DataModel.Slip.ArrivalResultSlipType;
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using static MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using static MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo;
using static MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo.BarcodeType;
using static MelleLix.ZaikoSuite.Xamarin.Common.ErrInfo;
using static MelleLix.ZaikoSuite.Xamarin.Common.ErrInfo.ErrCode;
using Button = Android.Widget.Button;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival
{
    /// <summary>
    /// 入荷返品
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme"
        , ScreenOrientation = ScreenOrientation.Portrait
        , WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ArrivalReturnActivity : UIControls.AbstractActivity
    {
        /// <summary>
        /// アクティビティ状態
        /// </summary>
        enum ActivityStatus
        {
            /// <summary>
            /// States are listed in screen order and SaveInstanceState stores the current one as
            /// its int value, so inserting or reordering members changes which step a saved bundle
            /// restores to.
            /// </summary>
            ArticleInput,
            Lot1Input,
            Lot2Input,
            LocationInput,
            StockStatusInput,
            QuantityInput,
            /// <summary>
            /// Not an input field but a confirmation stop, reached only when CheckStockMinus flags
            /// the quantity; EL_INPUT_COMP (continue button or ENT on SkipTextView2) adds the line
            /// anyway, EL_BACK returns to quantity entry.
            /// </summary>
            StockQuantityCheck,
        }

        // 現在のアクティビティ状態
        ActivityStatus activityStatus = ActivityStatus.LocationInput;
        // ラベルや品目入力による数量
        string labelPackageQuantityString = "";
        /// <summary>
        /// Quantity carried by a GS1 lot barcode. Lot1InputActivation empties it every time lot 1
        /// is entered, and DispQuantity prefers it over labelPackageQuantityString but ranks it
        /// below stockQuantityString.
        /// </summary>
        string labelPackageQuantityStringLotInput = "";
        // ロケ数量検索による数量
        string stockQuantityString = "";

        // 詳細入力のみか(伝票発行しない)
        bool onlyDetailInput = false;

        // 初期ロケーションコード
        string locationCodeDefault = "";

        /// <summary>
        /// Every stock status, fetched once on a background task in ActivityInit;
        /// SearchStockTransition offers clones of these when the stock search finds no status for
        /// the entered article, and until the fetch returns the list is empty.
        /// </summary>
        List<StockStatus> stockStatusAllObjectList = new List<StockStatus>();

        // カウンタ
        int count = 0;

        // TOKEN：サーバ処理用(HTを識別するためのKEY)
        string token = "";

        // 画面項目
        TextView CounterLabel;
        /// <summary>
        /// Scrolled to its bottom by StockQuantityCheckActivation, and any touch on it hides the
        /// soft keyboard.
        /// </summary>
        ScrollView HeaderScrollView;
        TextView LocationTitleLabel;
        EditText LocationEdit;
        TextView LocationDispLabel;
        TextView ArticleTitleLabel;
        EditText ArticleEdit;
        MultilineTextView ArticleDispLabel;
        TextView ArticleInputModeLabel;
        /// <summary>
        /// Shown in the code label's place during article input when article codes are not
        /// displayed; SetControls hides it outright when DisplayArticleCode is on.
        /// </summary>
        TextView ArticleInputModeDammyLabel;
        MultilineTextView ArticleCodeLabel;
        MultilineTextView ArticleNameLabel;
        TextView ArticleUnitLabel;
        ImageView ArticleImage;
        TextView Lot1TitleLabel;
        EditText Lot1Edit;
        MultilineTextView Lot1DispLabel;
        TextView Lot2TitleLabel;
        EditText Lot2Edit;
        MultilineTextView Lot2DispLabel;
        TextView StockStatusTitleLabel;
        /// <summary>
        /// An EditText used as a picker: a click opens the status list through
        /// StockStatus_ShowList, its text holds the chosen status name, and
        /// resultDetail.StockStatus holds the matching code.
        /// </summary>
        EditText StockStatusSpinner;
        TextView StockStatusDispLabel;
        ImageButton StockStatusChangeButton;
        TextView QuantityTitleLabel;
        EditText QuantityEdit;
        TextView QuantityDispLabel;
        TextView StockMinusLabel;
        ImageButton LocationScanButton;
        ImageButton ArticleScanButton;
        ImageButton Lot1ScanButton;
        ImageButton Lot2ScanButton;
        ImageButton QuantityScanButton;
        ImageView BackImageView;
        TextView BackTextView;
        ImageView SwitchImageView;
        TextView SwitchTextView;
        ImageView StdLocationImageView;
        TextView StdLocationTextView;
        ImageView SkipImageView;
        TextView SkipTextView;
        /// <summary>
        /// Made focusable only during StockQuantityCheck on hardware-keyboard devices, so that ENT
        /// on it works as the continue key.
        /// </summary>
        TextView SkipTextView2;
        MultilineTextView AttentionMessageCommonTextView;

        /// <summary>
        /// アクティビティの結果を受け取る
        /// </summary>
        /// <param name="requestCode"></param>
        /// <param name="resultCode"></param>
        /// <param name="data"></param>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            // Handles returns from article selection, stock browsing and the quantity helper; each
            // branch leaves the screen in the same next step the in-screen flow would have
            // reached.
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // Every branch below reads helper.SystemSettings, so nothing is applied when it is
                // absent.
                if (helper.SystemSettings == null) return;
                // Enum.ToObject does not check the value, so a request code outside RequestCode
                // just matches no case and is ignored.
                RequestCode intentCode = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);
                switch (intentCode)
                {
                    case RequestCode.ArticleSelect:
                        // Only an OK result carrying the selected key code is applied; any other
                        // result leaves the screen as it was.
                        if (resultCode == Android.App.Result.Ok && data.HasExtra(Intent_Keycode))
                        {
                            // Fixes resultDetail.Article from the returned key code; DispArticle
                            // and everything after it read that article.
                            SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));

                            // 品目の表示
                            DispArticle();

                            // HT警告メッセージ
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled
                                && this.resultDetail.Article.AttentionMessageCommon != "")
                            {
                                // The stored message marks line breaks as [CRLF], which are turned
                                // into real new lines before display.
                                AttentionMessageCommonTextView.Text =
                                    this.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }

                            // 品目画像の表示
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                string imageURL = GetArticleImageURL(resultDetail.Article);
                                if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                                {
                                    // With an image shown the name label is given four lines;
                                    // ArticleInputActivation puts it back to two when the next
                                    // article is entered.
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4);
                                    ArticleImage.Visibility = ViewStates.Visible;
                                    SetArticleImage(ArticleImage, imageURL);
                                }
                                else
                                {
                                    ArticleImage.Visibility = ViewStates.Gone;
                                    ArticleImage.SetImageDrawable(null);
                                    SetArticleName();
                                }
                            }

                            // A QR or GS1 article barcode has already supplied the lots, so both
                            // lot steps are skipped and the decoded lots are only shown; otherwise
                            // the first enabled step of lot 1, lot 2 and location is activated,
                            // else the stock search runs directly.
                            if (IsQRorGS1Input(ArticleBarType))
                            {
                                Lot1Edit.Text = resultDetail.Lot;
                                Lot2Edit.Text = resultDetail.Lot2;

                                if (UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    // ロケーションに移行
                                    LocationInputActivation();
                                }
                                else
                                {
                                    // ロット指定ありなので在庫選択に移行
                                    SearchStockTransition(true);
                                }
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // ロット１に移行
                                Lot1InputActivation();
                            }
                            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // ロット２の移行
                                Lot2InputActivation();
                            }
                            else if (UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // ロケーションに移行
                                LocationInputActivation();
                            }
                            else
                            {
                                // ロット指定無しなので在庫選択に移行
                                SearchStockTransition(true);
                            }

                            // 品目選択画面用に保持しているオブジェクトは保持しない
                            Framework.Application.Instance.DataStore["Q_List"] = null;

                            // Inquiry mode only serves to open the picker, so after a selection
                            // the mode goes back to the default that ArticleCodeInputSearch
                            // chooses (key-in when on, scan when off).
                            if (articleInputMode == InputMode.Inquiry)
                            {
                                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? InputMode.Keyin : InputMode.Scan;
                            }
                        }
                        break;
                    case RequestCode.StockBrowse:
                        // StockDetailActivity hands the chosen stock row back through the shared
                        // DataStore under Q_Stock, not through the intent.
                        MelleLix.ZaikoSuite.DataModel.Stock.Stock stockData = Framework.Application.Instance.DataStore["Q_Stock"] as MelleLix.ZaikoSuite.DataModel.Stock.Stock;
                        // A missing row, or one without an article code, leaves the screen
                        // untouched.
                        if (stockData != null && stockData.Article.Barcode.CodeValue != "")
                        {
                            // Lots and location are copied only for the dimensions this warehouse
                            // uses, the same dimensions SearchStockTransition filters on.
                            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                Lot1Edit.Text = resultDetail.Lot = stockData.Lot;
                            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                Lot2Edit.Text = resultDetail.Lot2 = stockData.Lot2;
                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                LocationEdit.Text = resultDetail.Location.Code.CodeValue = stockData.Location.Code.CodeValue;
                            // SearchStockTransition rebuilds stockStatusList and already activates
                            // quantity or status input; the lines after it then force the chosen
                            // row's status and store its unreserved quantity in
                            // stockQuantityString, which only the second QuantityInputActivation
                            // below puts into the field, because DispQuantity reads it only on
                            // activation.
                            SearchStockTransition(false);
                            StockStatusSpinner.Text = stockData.Status.Name;
                            resultDetail.StockStatus.Code.CodeValue = stockData.Status.Code.CodeValue;
                            stockQuantityString = stockData.UnreservedQuantity.ToStringHT();

                            // With a hardware keyboard no soft keyboard has to close first, so
                            // quantity input is activated at once.
                            if (DeviceHasHardwareKeyboard)
                            {
                                QuantityInputActivation();
                            }
                            else
                            {
                                // Handler() binds to the UI thread's looper here, so Post returns
                                // the delayed activation from the Task.Run worker to the UI
                                // thread.
                                var handler = new Handler();
                                Task.Run(async () =>
                                {
                                    // 閉じた後にキーボードが閉じると、数量入力のキーボードが開かないため遅延させる
                                    await Task.Delay(100);
                                    handler.Post(() =>
                                    {
                                        QuantityInputActivation();

                                    });
                                });
                            }
                        };
                        break;

                    case RequestCode.QuantityInput:
                        if (DeviceHasHardwareKeyboard)
                        {
                            QuantityInputActivation();
                            // With a hardware keyboard, activation runs first and fills the
                            // default quantity; the total returned by QuantityInputActivity then
                            // replaces it and is fully selected so one key press overwrites it.
                            if (resultCode == Android.App.Result.Ok && data.HasExtra(Intent_TotalQuantity))
                            {
                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                            }
                        }
                        else
                        {
                            var handler = new Handler();
                            try
                            {
                                Task.Run(async () =>
                                {
                                    // 閉じた後にキーボードが閉じると、数量入力のキーボードが開かないため遅延させる
                                    await Task.Delay(100);
                                    handler.Post(() =>
                                    {
                                        QuantityInputActivation();
                                        if (resultCode == Android.App.Result.Ok && data.HasExtra(Intent_TotalQuantity))
                                        {
                                            try
                                            {
                                                // QuantityInputActivation has just run; status,
                                                // focus and controls are set once more before the
                                                // returned total is written and selected.
                                                activityStatus = ActivityStatus.QuantityInput;
                                                QuantitySetFocus(QuantityEdit);
                                                EnableControls(activityStatus);
                                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                                            }
                                            catch (Exception ex)
                                            {
                                                ExceptionHandling(ex);
                                            }
                                        }
                                    });
                                });
                            }
                            catch (Java.IO.IOException e)
                            {
                                e.PrintStackTrace();
                            }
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
        /// 画面表示中処理
        /// </summary>
        protected override void ActivityInit()
        {
            // Uses the views bound in SetControls, so it depends on SetControls having run before
            // it.
            base.ActivityInit();

            // Name and unit labels are ellipsized to two lines and one line; an article image
            // later widens the name to four lines.
            ArticleNameLabel.Ellipsize = TextUtils.TruncateAt.End;
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            ArticleUnitLabel.Ellipsize = TextUtils.TruncateAt.End;
            ArticleUnitLabel.SetMinLines(1);
            ArticleUnitLabel.SetMaxLines(1);

            ArticleImage.Visibility = ViewStates.Gone;

            try
            {
                // ArticleCodeInputSearch chooses key-in as the starting mode, otherwise scan; the
                // same rule resets the mode after an inquiry selection and after registration in
                // detail-only mode.
                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? InputMode.Keyin : InputMode.Scan;

                // 品目入力有効化
                ArticleInputActivation();

                // 在庫状態一覧は先に覚えさせておく（起動時間の短縮のため）
                Task.Run(() =>
                {
                    try
                    {
                        // Runs off the UI thread, so a failure is sent back through RunOnUiThread;
                        // the true flag makes ExceptionHandling finish the activity once the
                        // message is closed.
                        stockStatusAllObjectList = ZSAPIAccess.StockStatus_GetList(helper.LoginStatus, false);
                    }
                    catch (Exception ex)
                    {
                        RunOnUiThread(() => ExceptionHandling(ex, true));
                    }
                });

                // The detail being built for the current line; AddDetail replaces it after each
                // line and a detail-only registration replaces it again.
                resultDetail = new ResultSlipDetail();
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// 画面項目設定
        /// </summary>
        protected override void SetControls()
        {
            // Binds every view in the ArrivalReturn layout; all later methods assume these fields
            // are set.
            SetContentView(Resource.Layout.ArrivalReturn);

            // 画面項目
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.header_scrollview);
            CounterLabel = FindViewById<TextView>(Resource.Id.counter_label);
            ArticleTitleLabel = FindViewById<TextView>(Resource.Id.article_titlt_text);
            ArticleEdit = FindViewById<EditText>(Resource.Id.article_edit);
            ArticleDispLabel = FindViewById<MultilineTextView>(Resource.Id.article_display_text);
            ArticleInputModeLabel = FindViewById<TextView>(Resource.Id.article_input_type);
            ArticleInputModeDammyLabel = FindViewById<TextView>(Resource.Id.article_input_type_dammy);
            ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.article_code_text);
            ArticleNameLabel = FindViewById<MultilineTextView>(Resource.Id.article_name_text);
            ArticleUnitLabel = FindViewById<TextView>(Resource.Id.article_unit);
            ArticleImage = FindViewById<ImageView>(Resource.Id.article_image);
            Lot1TitleLabel = FindViewById<TextView>(Resource.Id.lot_no_1_title_text);
            Lot1Edit = FindViewById<EditText>(Resource.Id.lot_no_1_edit);
            Lot1DispLabel = FindViewById<MultilineTextView>(Resource.Id.lot_no_1_display_text);
            Lot2TitleLabel = FindViewById<TextView>(Resource.Id.lot_no_2_title_text);
            Lot2Edit = FindViewById<EditText>(Resource.Id.lot_no_2_edit);
            Lot2DispLabel = FindViewById<MultilineTextView>(Resource.Id.lot_no_2_display_text);
            LocationTitleLabel = FindViewById<TextView>(Resource.Id.location_title_text);
            LocationEdit = FindViewById<EditText>(Resource.Id.location_edit);
            LocationDispLabel = FindViewById<TextView>(Resource.Id.location_display_text);
            StockStatusTitleLabel = FindViewById<TextView>(Resource.Id.stockstatus_title_text);
            StockStatusSpinner = FindViewById<EditText>(Resource.Id.stock_status_spinner);
            StockStatusDispLabel = FindViewById<TextView>(Resource.Id.stock_status_display_text);
            StockStatusChangeButton = FindViewById<ImageButton>(Resource.Id.stock_status_change_button);
            QuantityTitleLabel = FindViewById<TextView>(Resource.Id.quantity_title_text);
            QuantityEdit = FindViewById<EditText>(Resource.Id.quantity_edit);
            QuantityDispLabel = FindViewById<TextView>(Resource.Id.quantity_display_text);
            StockMinusLabel = FindViewById<TextView>(Resource.Id.stock_minus_label);
            ArticleScanButton = FindViewById<ImageButton>(Resource.Id.article_scan_button);
            Lot1ScanButton = FindViewById<ImageButton>(Resource.Id.lot_no_1_scan_button);
            Lot2ScanButton = FindViewById<ImageButton>(Resource.Id.lot_no_2_scan_button);
            LocationScanButton = FindViewById<ImageButton>(Resource.Id.location_scan_button);
            QuantityScanButton = FindViewById<ImageButton>(Resource.Id.quantity_scan_button);
            BackImageView = FindViewById<ImageView>(Resource.Id.back_image_view);
            BackTextView = FindViewById<TextView>(Resource.Id.back_text_view);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.switch_image_view);
            SwitchTextView = FindViewById<TextView>(Resource.Id.switch_text_view);
            StdLocationImageView = FindViewById<ImageView>(Resource.Id.std_location_image_view);
            StdLocationTextView = FindViewById<TextView>(Resource.Id.std_location_text_view);
            SkipImageView = FindViewById<ImageView>(Resource.Id.skip_image_view);
            SkipTextView = FindViewById<TextView>(Resource.Id.skip_text_view);
            SkipTextView2 = FindViewById<TextView>(Resource.Id.skip_text_view2);
            AttentionMessageCommonTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageCommonTextView);

            // コード表示
            if (!helper.SystemSettings.DisplayArticleCode)
            {
                // Exactly one of the code label and the dummy label is hidden here; EnableControls
                // then adjusts their visibility per step.
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            }
            else
            {
                ArticleInputModeDammyLabel.Visibility = ViewStates.Gone;
            }

            // ロット／ロケーションは半角入力
            Lot1Edit.InputType = Android.Text.InputTypes.ClassText;
            Lot2Edit.InputType = Android.Text.InputTypes.ClassText;
            LocationEdit.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress;

            SetEventHandler();

            // フッターボタンの背景色
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(StdLocationImageView, StdLocationTextView, 3);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            if (DeviceHasHardwareKeyboard)
            {
                // Only on hardware-keyboard devices: SkipTextView2 gets focus in
                // StockQuantityCheck, and ENT on it acts like the continue button; other key
                // events are marked unhandled so normal processing continues.
                SkipTextView2.EditorAction += (s, e) =>
                {
                    if (BhtKey.IsENTKeyEvent(e.Event))
                    {
                        if (activityStatus == ActivityStatus.StockQuantityCheck)
                        {
                            SkipButton_Clicked(s, e);
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }
                };
            }

            // ラベル名称の表示設定
            DispLabel();

            // モード、詳細入力のみか(伝票発行しない)
            switch (Intent.GetIntExtra(Intent_OnlyDetailInput, 0))
            {
                // An Intent_OnlyDetailInput extra of 1 turns on detail-only mode, where
                // registration resets the screen for another slip instead of finishing; any other
                // value or a missing extra (read as 0) keeps normal mode.
                case 1:
                    onlyDetailInput = true;
                    break;
                default:
                    onlyDetailInput = false;
                    break;
            }
        }

        /// <summary>
        /// 画面表示をクリックした時のイベント設定
        /// </summary>
        private void SetEventHandler()
        {
            // 画面総クリック
            HeaderScrollView.Touch += HeaderScrollView_Touch;

            // テキストボックスののフォーカス変更イベント
            int[] editBoxId = {
                Resource.Id.article_edit
                , Resource.Id.lot_no_1_edit
                , Resource.Id.lot_no_2_edit
                , Resource.Id.location_edit
                , Resource.Id.quantity_edit
            };
            // The same handlers are attached to all five edit boxes; the current ActivityStatus,
            // not which box fired, decides what the event means.
            foreach (int boxId in editBoxId)
            {
                EditText editBox = FindViewById<EditText>(boxId);

                //イベント
                editBox.TextChanged += (sender, e) =>
                {
                    // TextChanged also fires when code assigns Text during a transition; the
                    // isActivityStatusUpdate flag keeps those programmatic changes from
                    // re-entering ActivityStatusUpdate.
                    if (!isActivityStatusUpdate) ActivityStatusUpdate(EL_TEXT_CHANGE);
                };
                editBox.EditorAction += (sender, e) =>
                {
                    // Done, Next or the device's ENT key completes the current field; other
                    // actions are marked unhandled so the system processes them.
                    if (e.ActionId == Android.Views.InputMethods.ImeAction.Done ||
                        e.ActionId == Android.Views.InputMethods.ImeAction.Next || BhtKey.IsENTKeyEvent(e.Event))
                    {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    } else { e.Handled = false; }
                    // Every editor action, handled or not, is passed on to updateAutoLogoutTimer.
                    updateAutoLogoutTimer(sender, e);
                };
            }

            // サブメニュー、フッターメニューのクリックイベント設定
            ArticleScanButton.Click += ScanButton_Clicked;
            Lot1ScanButton.Click += ScanButton_Clicked;
            Lot2ScanButton.Click += ScanButton_Clicked;
            LocationScanButton.Click += ScanButton_Clicked;
            QuantityScanButton.Click += ScanButton_Clicked;
            StockStatusChangeButton.Click += StockStatusChangeButton_Clicked;
            StockStatusSpinner.Click += StockStatus_ShowList;
            // Each footer action is wired to both its image and its text so either can be tapped;
            // OnKeyDown maps F1 to F4 onto the image views.
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;
            StdLocationImageView.Click += StdLocationButton_Clicked;
            StdLocationTextView.Click += StdLocationButton_Clicked;
            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;
        }

        /// <summary>
        /// Any touch on the header area calls HideKeyboard with ArticleEdit, whichever field
        /// currently has focus.
        /// </summary>
        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            HideKeyboard(ArticleEdit);
        }

        /// <summary>
        /// 品目入力
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="bartype"></param>
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            try
            {
                // Empty input raises a message that the catch below shows, after clearing the
                // article display and refocusing the article field.
                if(string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力して下さい");
                }

                // The OK beep is played here only when scanned is false; the same condition guards
                // the beeps in the other *InputProcess methods.
                if (!scanned) DeviceService.Instance.BeepOK();
                // ArticleInputAsync resolves the input in the current articleInputMode and reports
                // through the callback; on failure the article display is cleared, focus returns
                // to the article field and no step change happens.
                await ArticleInputAsync(inputData, articleInputMode, bartype, (bool result) =>
                {
                    if (!result)
                    {
                        ArticleDispClear();

                        ArticleEdit.RequestFocus();
                        return;
                    }

                    // When TransitionKeyCodeInput returns true, the display update and step change
                    // below are skipped, but isEnabledNextEvent(true) still runs.
                    if (!TransitionKeyCodeInput())
                    { 
                        // 品目の表示
                        if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                        {
                            string imageURL = GetArticleImageURL(resultDetail.Article);
                            if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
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

                            // ArticleCodeInputSearch swaps the two codes: when on, the field and
                            // display show GetArticleCode and the code label the barcode; when
                            // off, the reverse. DispArticle applies the same rule.
                            if (helper.SystemSettings.ArticleCodeInputSearch)
                            {
                                ArticleDispLabel.Text
                                    = ArticleEdit.Text
                                    = GetArticleCode();
                                ArticleCodeLabel.Text
                                    = resultDetail.Article.Barcode.CodeValue;
                            }
                            else
                            {
                                ArticleDispLabel.Text
                                    = ArticleEdit.Text
                                    = resultDetail.Article.Barcode.CodeValue;
                                ArticleCodeLabel.Text
                                    = GetArticleCode();
                            }

                            // HT警告メッセージ
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled
                                && this.resultDetail.Article.AttentionMessageCommon != "")
                            {
                                AttentionMessageCommonTextView.Text =
                                    this.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }

                            ArticleUnitLabel.Text = resultDetail.Article.Unit;

                            if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                            {
                                SetArticleImage(ArticleImage, imageURL);
                            }
                            else
                            {
                                SetArticleName();
                            }


                            // ラベル数量
                            if (IsLabelQuantityBarcodeType(ArticleBarType))
                            {
                                // A label-quantity barcode leaves its quantity in
                                // resultDetail.Quantity; it is moved to labelPackageQuantityString
                                // and Quantity is set back to 0, so it serves only as the default
                                // DispQuantity shows. Example: a label for 12 stores the HT text
                                // of 12 and leaves Quantity at 0.
                                if (resultDetail.Quantity != 0)
                                {
                                    labelPackageQuantityString = resultDetail.Quantity.ToStringHT();
                                    resultDetail.Quantity = 0;
                                }
                            }

                            if (IsQRorGS1Input(ArticleBarType))
                            {
                                // Lots decoded from the QR or GS1 barcode go into the lot fields,
                                // which EnableControls copies into the display labels on the next
                                // activation.
                                this.Lot1Edit.Text = resultDetail.Lot;
                                this.Lot2Edit.Text = resultDetail.Lot2;

                                if (UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    // ロケーションに移行
                                    LocationInputActivation();
                                }
                                else
                                {
                                    // ロット指定ありなので在庫選択に移行
                                    SearchStockTransition();
                                }
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // ロット１に移行
                                Lot1InputActivation();
                            }
                            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // ロット２の移行
                                Lot2InputActivation();
                            }
                            else if (UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // ロケーションに移行
                                LocationInputActivation();
                            }
                            else
                            {
                                // ロット指定無しなので在庫選択に移行
                                SearchStockTransition();
                            }
                        }
                    }
                    // Runs after every callback, success or failure; the no-argument
                    // isEnabledNextEvent checks in the operation methods decide whether
                    // completion, skip and registration events go ahead.
                    isEnabledNextEvent(true);
                });
            }
            catch (Exception ex)
            {
                // Errors from the empty-input check or from awaiting ArticleInputAsync clear the
                // article and refocus the field before the error dialog is shown.
                ArticleDispClear();

                ArticleEdit.RequestFocus();
                ExceptionHandling(ex);
                return;
            }
        }

        /// <summary>
        /// ロット１入力
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="bartype"></param>
        /// <param name="afterInput"></param>
        private void Lot1InputProcess(string inputData, string bartype, Action<bool> afterInput)
        {
            try
            {
                // Lot1Input parses the input; the first callback gets lot 1, lot 2 and whether it
                // was a GS1 barcode, the second clears and refocuses the lot 1 field.
                Lot1Input(inputData, bartype, (lot1, lot2, isGS1Input) =>
                {
                    if (!scanned) DeviceService.Instance.BeepOK();
                    Lot1DispLabel.Text = resultDetail.Lot = Lot1Edit.Text = lot1;
                    // A GS1 lot barcode fills lot 2 as well and may carry a quantity, which is
                    // kept as labelPackageQuantityStringLotInput and zeroed in resultDetail, as in
                    // article input.
                    if (isGS1Input)
                    {
                        Lot2DispLabel.Text = resultDetail.Lot2 = Lot2Edit.Text = lot2;
                        // ラベル数量
                        if (resultDetail.Quantity != 0)
                        {
                            labelPackageQuantityStringLotInput = resultDetail.Quantity.ToStringHT();
                            resultDetail.Quantity = 0;
                        }
                    }

                    // The GS1 flag is handed on so the caller can skip lot 2 entry when the
                    // barcode already filled it.
                    afterInput(isGS1Input);
                },
                () =>
                {
                    Lot1Edit.Text = "";
                    Lot1Edit.RequestFocus();
                });
            }
            catch (Exception ex)
            {
                // The field is cleared and refocused, then the exception is rethrown to the
                // operation method's catch, which shows it.
                Lot1Edit.Text = "";
                Lot1Edit.RequestFocus();
                throw ex;
            }
        }

        /// <summary>
        /// ロット２入力
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="bartype"></param>
        /// <param name="afterInput"></param>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            try
            {
                // Lot2Input parses the input and, when it calls back, the lot is written to the
                // label, resultDetail and the field before the caller's next step runs.
                Lot2Input(inputData, bartype, (lot) =>
                {
                    if (!scanned) DeviceService.Instance.BeepOK();

                    Lot2DispLabel.Text = resultDetail.Lot2 = Lot2Edit.Text = lot;

                    afterInput();
                });
            }
            catch (Exception ex)
            {
                Lot2Edit.Text = "";
                Lot2Edit.RequestFocus();
                throw ex;
            }
        }

        /// <summary>
        /// ロケーション入力
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="bartype"></param>
        private void LocationInputProcess(string inputData, string bartype)
        {
            try
            {
                // The trailing true is passed unchanged to LocationInput; its callback writes the
                // resolved code to the label, resultDetail and the field.
                LocationInput(inputData, bartype, (location) =>
                {
                    if (!scanned) DeviceService.Instance.BeepOK();

                    LocationDispLabel.Text = resultDetail.Location.Code.CodeValue = LocationEdit.Text = location.Code.CodeValue;
                }, true);
            }
            catch (Exception ex)
            {
                // When LocationInput throws, the field is cleared and refocused, and the rethrow
                // skips the SearchStockTransition call that follows in LocationInputOperation.
                LocationEdit.Text = "";
                LocationEdit.RequestFocus();
                throw ex;
            }
        }


        /// <summary>
        /// 在庫状態が選択された時のイベント
        /// </summary>
        /// <param name="stockStatusIndex"></param>
        protected override void StockStatusPicker_Completed(int stockStatusIndex)
        {
            try
            {
                // The index points into stockStatusList as last built by SearchStockTransition or
                // restored by LoadInstanceState; the name goes to the picker field, the code to
                // resultDetail, and EL_INPUT_COMP in StockStatusInput then moves on to quantity.
                StockStatusSpinner.Text = stockStatusList[stockStatusIndex].Name;
                resultDetail.StockStatus.Code.CodeValue = stockStatusList[stockStatusIndex].Code.CodeValue;
                ActivityStatusUpdate(EL_INPUT_COMP);
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
                return;
            }
        }

        /// <summary>
        /// 数量入力
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="bartype"></param>
        private void QuantityInputProcess(string inputData, string bartype)
        {
            bool setFocus = false;
            try
            {
                // An empty quantity only gives the NG beep; the screen stays in quantity input and
                // nothing is saved.
                if (string.IsNullOrEmpty(inputData))
                {
                    // 処理を抜ける
                    DeviceService.Instance.BeepNG();
                    return;
                }

                Quantity inQty = 0;
                // QuantityInput converts the text (or scanned barcode of bartype) and passes the
                // value to the callback; if the callback is not called, inQty stays 0.
                QuantityInput(inputData, bartype, (qty) => inQty = qty);

                // Field and label are rewritten from the parsed Quantity, so AddDetail later
                // re-parses this normalised text.
                QuantityDispLabel.Text
                        = QuantityEdit.Text
                        = inQty.ToString();
                resultDetail.Quantity = inQty;

                // CheckStockMinus decides whether returning this quantity would take stock below
                // zero. If it would, the screen stops at StockQuantityCheck to warn before the
                // line is added.
                if (CommonFunc.CheckStockMinus(helper.LoginStatus, resultDetail, helper.SystemSettings, (decimal)resultDetail.Quantity))
                {
                    // 在庫数ビープ音
                    if (!scanned) DeviceService.Instance.BeepOK();
                    // フォーカスクリア
                    if (this.CurrentFocus != null)
                    {
                        // Hides the soft keyboard of whatever view has focus before the warning
                        // state is shown.
                        InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                        inputMethodManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                    }

                    StockQuantityCheckActivation();
                }
                else
                {
                    // No shortfall: the line is added at once, without the confirmation step.
                    AddDetail();
                }
            }
            catch (Exception ex)
            {
                // On any failure focus returns to the quantity field, and the exception is
                // rethrown for QuantityInputOperation's handler.
                if (!setFocus) QuantitySetFocus(QuantityEdit);
                throw ex;
            }
        }

        /// <summary>
        /// 入荷返品を登録
        /// </summary>
        private void AddDetail()
        {
            try
            {
                ResultSlipDetail detail = resultDetail as ResultSlipDetail;

                // 数量の上書き
                decimal qty = 0;
                // The quantity is parsed again from QuantityEdit instead of taken from
                // resultDetail, so the value sent is whatever the field holds when the line is
                // committed.
                QuantityInput(QuantityEdit.Text, "", (decimal q) => qty = q);
                detail.Quantity = qty;

                // 伝票作成処理
                ArrivalResultSlip slip = Arrival_ResultGetInitialSlip(helper.LoginStatus, ResultInputMethod.Mobile);
                slip.SlipType = ArrivalResultSlipType.Return;

                // 発注からの入荷用
                string supplierCode = Intent.GetStringExtra(Intent_SupplierCode);
                if (!string.IsNullOrEmpty(supplierCode)) slip.Supplier.SupplierCode.CodeValue = supplierCode;

                // Later lines send subscription ID, account ID and the kept token joined with '&'.
                // On the first line token is empty, so the third '&' field of the slip's own
                // RegistToken is kept. Example: a slip token A&B&T stores T, and the next line
                // sends Subscription.ID&Account.ID&T.
                if (!string.IsNullOrEmpty(token))
                {
                    string resistToken = helper.LoginStatus.Subscription.ID + "&"
                                    + helper.LoginStatus.Account.ID.CodeValue + "&"
                                    + token;

                    slip.RegistToken = resistToken;
                }
                else
                {
                    string[] wkToken = slip.RegistToken.Split('&');
                    token = wkToken[2];
                }
                // Detail numbers start at 1 and follow count; count only advances after
                // Arrival_ResultAddDetail_Mobile returns, so a failed add reuses the same number
                // next time.
                detail.DetailNo = count + 1;
                Arrival_ResultAddDetail_Mobile(helper.LoginStatus, slip, detail);

                // カウンタの表示
                count = count + 1;
                // The counter display stops at 999: count 5 shows 005, count 1200 shows 999.
                CounterLabel.Text = Math.Min(count, 999).ToString("000");

                // 画面初期化
                Location wkLocation = resultDetail.Location.Clone() as Location;
                resultDetail = new ResultSlipDetail();
                if (helper.SystemSettings.HT_LocationDefault == ContinuedEntry)
                {
                    resultDetail.Location = wkLocation;
                    locationCodeDefault = wkLocation.Code.CodeValue;
                }
                ArticleDispClear();
                Lot1Edit.Text = "";
                Lot2Edit.Text = "";
                LocationEdit.Text = "";
                StockStatusSpinner.Text = "";
                QuantityEdit.Text = "";

                // 続行ボタンの使用可否
                isEnabledNextEvent(true);

                DeviceService.Instance.BeepLineEntry();
                // In QuantityInput, EL_REGIST activates article input; when called from
                // StockQuantityCheck there is no EL_REGIST case, so StockQuantityCheckOperation
                // activates article input itself afterwards.
                ActivityStatusUpdate(EL_REGIST);
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
                return;
            }
        }

        /// <summary>
        /// スキャン時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            // なくてもいいが念のため
            HideKeyboard(ArticleEdit);
            base.ScanButton_Clicked(sender, e);
        }

        /// <summary>
        /// 入力切替のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // The switch key means something different in each step: input-mode change for
            // article, stock browsing for lots and location, the status list for stock status, the
            // quantity helper for quantity; in StockQuantityCheck it does nothing.
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            else if (activityStatus == ActivityStatus.Lot1Input
                || activityStatus == ActivityStatus.Lot2Input
                || activityStatus == ActivityStatus.LocationInput)
            {
                // 音
                DeviceService.Instance.BeepOK();

                // Stock browsing gets the warehouse and current article through DataStore; the
                // chosen row comes back in OnActivityResult under StockBrowse.
                Intent intent = new Intent(this, typeof(StockDetailActivity))
                    .PutExtra(Intent_Mode, (int)StockDetailActivity.Mode.SelectIncludeQuantity);
                Framework.Application.Instance.DataStore["Q_Warehouse"] = helper.LoginStatus.Warehouse;
                Framework.Application.Instance.DataStore["Q_Article"] = resultDetail.Article;
                StartActivityForResult(intent, (int)AbstractActivity.RequestCode.StockBrowse);
                // Zero enter and exit animations make the screen change instant.
                OverridePendingTransition(0, 0);
            }
            else if (activityStatus == ActivityStatus.StockStatusInput)
            {
                // 在庫状態選択
                StockStatus_ShowList(sender, e);
            }
            else if (activityStatus == ActivityStatus.QuantityInput)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        /// <summary>
        /// 標準ロケボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StdLocationButton_Clicked(object sender, EventArgs e)
        {
            // Sends EL_ASSIST only in lot and location steps: the date helper for lots, the
            // recommended location for location, matching the captions EnableControls sets.
            if (activityStatus == ActivityStatus.Lot1Input
                || activityStatus == ActivityStatus.Lot2Input
                || activityStatus == ActivityStatus.LocationInput)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        /// <summary>
        /// 戻るボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }

        /// <summary>
        /// SKIPボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // The fourth footer button registers the slip on the article step and continues past
            // the stock warning in StockQuantityCheck; on every other step it is a skip.
            // EnableControls sets the matching caption.
            string skipProcess = EL_SKIP;
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                skipProcess = EL_REGIST;
            }
            else if (activityStatus == ActivityStatus.StockQuantityCheck)
            {
                skipProcess = EL_INPUT_COMP;
            }

            ActivityStatusUpdate(skipProcess);
        }

        /// <summary>
        /// アクティビティ状態遷移
        /// </summary>
        /// <param name="element"></param>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag stays raised for the whole dispatch so text changes made by code are
                // ignored, and finally lowers it even after an error.
                isActivityStatusUpdate = true;

                switch (activityStatus)
                {
                    case ActivityStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;
                    case ActivityStatus.Lot1Input:
                        Lot1InputOperation(element);
                        break;
                    case ActivityStatus.Lot2Input:
                        Lot2InputOperation(element);
                        break;
                    case ActivityStatus.LocationInput:
                        LocationInputOperation(element);
                        break;
                    case ActivityStatus.StockStatusInput:
                        StockStatusInputOperation(element);
                        break;
                    case ActivityStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                    case ActivityStatus.StockQuantityCheck:
                        StockQuantityCheckOperation(element);
                        break;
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

        private void ArticleInputOperation(string element)
        {
            try
            {
                // Completion, skip and registration are dropped while isEnabledNextEvent() reports
                // false; ArticleInputProcess reopens the gate with isEnabledNextEvent(true) when
                // its lookup ends.
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_REGIST)
                {
                    if (!isEnabledNextEvent()) return;
                }
                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        // Without a hardware scanner, the on-screen scan button shows only while
                        // the field is empty; the other steps follow the same rule for their own
                        // fields.
                        if (!DeviceHasScanner)
                        {
                            ArticleScanButton.Visibility = getVisibility(ArticleEdit.Text == "");
                        }
                        break;
                    case EL_INPUT_SCAN:
                        ArticleInputProcess(scanData, barcordType);
                        break;
                    case EL_INPUT_COMP:
                        ArticleInputProcess(ArticleEdit.Text, "");
                        break;
                    case EL_INPUT_CHANGE:
                        // 切替
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, false).ToXamarin();
                        DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);

                        // 画面初期化
                        ArticleInputActivation();
                        break;
                    case EL_REGIST:
                        // RegistHT finalises the slip with the current token; if it throws, the
                        // catch below shows the error and nothing is reset. EnableControls shows
                        // the register button on this step only once count is above 0.
                        RegistHT();

                        DeviceService.Instance.BeepRegist();

                        // 詳細入力のみなら画面を初期化して続けて入力
                        // それ以外はメニュー画面へ戻る
                        if (onlyDetailInput)
                        {
                            // Detail-only mode starts a new slip on the same screen: token,
                            // default location and counter are cleared so the next AddDetail
                            // adopts a new token.
                            resultDetail = new ResultSlipDetail();
                            token = "";
                            locationCodeDefault = "";

                            count = 0;
                            CounterLabel.Text = count.ToString("000");
                            ArticleDispClear();
                            articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? InputMode.Keyin : InputMode.Scan;
                            ArticleInputActivation();
                        }
                        else
                        {
                            Finish();
                        }
                        break;
                    case EL_BACK:
                        // Leaving with lines already added goes through ShowWarningDispose with
                        // ArticleInputActivation as its callback; with no lines the screen just
                        // finishes.
                        if (count > 0)
                        {
                            ShowWarningDispose(ArticleInputActivation);
                        }
                        else
                        {
                            Finish();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        private void Lot1InputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent()) return;
                }
                // commonProcess picks the input by event: field text for completion and assist,
                // scan data and barcode type for a scan, and an emptied field for skip, so a skip
                // submits an empty lot through Lot1InputProcess.
                Action<string> commonProcess = (el) =>
                {
                    string inputStr = "";
                    string bartype = "";
                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        inputStr = Lot1Edit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        inputStr = scanData;
                        bartype = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {
                        Lot1Edit.Text = "";
                    }

                    Lot1InputProcess(inputStr, bartype, (isGS1Input) =>
                    {
                        // After lot 1, lot 2 comes next unless a GS1 barcode already filled it,
                        // then location, else the stock search.
                        if (!isGS1Input && UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2InputActivation();
                        }
                        else if (UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else
                        {
                            SearchStockTransition(true);
                        }
                    });


                };
                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            Lot1ScanButton.Visibility = getVisibility(Lot1Edit.Text == "");
                        }
                        break;
                    case EL_INPUT_SCAN:
                    case EL_INPUT_COMP:
                    case EL_SKIP:
                        commonProcess(element);
                        break;
                    case EL_ASSIST:
                        // 音
                        DeviceService.Instance.BeepOK();

                        // 日付入力補助
                        // キーボード
                        HideKeyboard(Lot1Edit);

                        // The date helper opens with the keyboard hidden; its callback runs
                        // commonProcess with EL_ASSIST, which reads the date now in Lot1Edit.
                        LotDateSelect(Lot1Edit, helper.SystemSettings.DateFormatingLot1, () =>
                        {
                            // This callback runs later, outside ActivityStatusUpdate's try, so it
                            // needs its own handler.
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
                    case EL_BACK:
                        // Back from lot 1 clears it together with the article and returns to
                        // article input.
                        Lot1Edit.Text = "";
                        ArticleDispClear();
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        private void Lot2InputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent()) return;
                }
                Action<string> commonProcess = (el) =>
                {
                    string inputStr = "";
                    string bartype = "";
                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        inputStr = Lot2Edit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        inputStr = scanData;
                        bartype = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {
                        Lot2Edit.Text = "";
                    }

                    // After lot 2, location comes next if used, else the stock search.
                    Lot2InputProcess(inputStr, bartype, () =>
                    {
                        if (UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else
                        {
                            SearchStockTransition(true);
                        }
                    });
                };
                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            Lot2ScanButton.Visibility = getVisibility(Lot2Edit.Text == "");
                        }
                        break;
                    case EL_INPUT_SCAN:
                    case EL_INPUT_COMP:
                    case EL_SKIP:
                        commonProcess(element);
                        break;
                    case EL_ASSIST:
                        // 音
                        DeviceService.Instance.BeepOK();

                        // 日付入力補助
                        // キーボード
                        HideKeyboard(Lot2Edit);

                        LotDateSelect(Lot2Edit, helper.SystemSettings.DateFormatingLot2, () =>
                        {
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
                    case EL_BACK:
                        Lot2Edit.Text = "";
                        // Back from lot 2 returns to lot 1 when it is used, clearing it; otherwise
                        // it clears the article and returns to article input.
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
                ExceptionHandling(ex);
            }
        }

        private void LocationInputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent()) return;
                }
                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            LocationScanButton.Visibility = getVisibility(LocationEdit.Text == "");
                        }
                        break;
                    case EL_INPUT_SCAN:
                        // The stock search runs right after the location is accepted; if
                        // LocationInputProcess throws, the search is skipped and the step stays on
                        // location.
                        LocationInputProcess(scanData, barcordType);
                        SearchStockTransition(true);
                        break;
                    case EL_INPUT_COMP:
                        LocationInputProcess(LocationEdit.Text, "");
                        SearchStockTransition(true);
                        break;
                    // Uses the article's standard location; EnableControls shows this button only
                    // when that location is not empty.
                    case EL_ASSIST:
                        // 推奨ロケ（標準ロケ）を使用する
                        LocationInputProcess(resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        SearchStockTransition(true);
                        break;
                    // Skip submits the previous line's location under ContinuedEntry, otherwise an
                    // empty location, and then runs the stock search.
                    case EL_SKIP:
                        // デフォルト
                        if (helper.SystemSettings.HT_LocationDefault == ContinuedEntry)
                        {
                            LocationEdit.Text = locationCodeDefault;
                        }
                        else
                        {
                            LocationEdit.Text = "";
                        }
                        LocationInputProcess(LocationEdit.Text, "");
                        SearchStockTransition(true);
                        break;
                    case EL_BACK:
                        // Back goes to article input for QR or GS1 articles; to lot 2 when lot 2
                        // is used and Lot1BarType is not BARCORD_TYPE_EAN128_LOTNONE; to lot 1
                        // when used; else to article input.
                        LocationEdit.Text = "";
                        // QR/GS1入力の場合はロット入力をスキップして品目入力に戻る
                        if (IsQRorGS1Input(ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        // ロット2が有効で、ロット1が無効バーコードの場合はロット2入力に戻る
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2Edit.Text = "";
                            Lot2InputActivation();
                        }
                        // ロット1が有効な場合はロット1入力に戻る
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            Lot1InputActivation();
                        }
                        // どちらも無効の場合は品目入力に戻る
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

        private void StockStatusInputOperation(string element)
        {
            if (element == EL_SKIP)
            {
                if (!isEnabledNextEvent()) return;
            }
            try
            {
                switch (element)
                {
                    // Completion, raised here by StockStatusPicker_Completed, moves on to quantity
                    // input.
                    case EL_INPUT_COMP:
                        QuantityInputActivation();
                        break;
                    case EL_SKIP:
                        // 音
                        DeviceService.Instance.BeepOK();

                        // Skip takes the first listed status; StockStatusPicker_Completed then
                        // raises EL_INPUT_COMP, which in this step moves on to quantity input.
                        StockStatusPicker_Completed(0);
                        break;
                    case EL_BACK:
                        // 値クリア時のイベント抑制
                        isLoad = false;
                        StockStatusSpinner.Text = "";
                        resultDetail.StockStatus.Code.CodeValue = "";
                        isLoad = true;

                        // Back goes to location when used; otherwise it falls back through the
                        // same article, lot 2 and lot 1 checks as back from location.
                        if (UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (IsQRorGS1Input(ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        // ロット2が有効で、ロット1が無効バーコードの場合はロット2入力に戻る
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2Edit.Text = "";
                            Lot2InputActivation();
                        }
                        // ロット1が有効な場合はロット1に戻る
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
                ExceptionHandling(ex);
            }
        }

        private void QuantityInputOperation(string element)
        {
            try
            {
                // Assist is gated too, which keeps the quantity helper from being opened while the
                // gate is closed.
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST)
                {
                    if (!isEnabledNextEvent()) return;
                }
                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            QuantityScanButton.Visibility = getVisibility(QuantityEdit.Text == "");
                        }
                        break;
                    case EL_INPUT_SCAN:
                        QuantityInputProcess(scanData, barcordType);
                        break;
                    case EL_INPUT_COMP:
                        QuantityInputProcess(QuantityEdit.Text, "");
                        break;
                    case EL_ASSIST:
                        // 画面遷移
                        Intent intent = new Intent(this, typeof(QuantityInputActivity));
                        intent.PutExtra(AbstractActivity.Intent_PackagedQuantity, resultDetail.Article.PackagedQuantity.ToString());
                        StartActivityForResult(intent, (int)RequestCode.QuantityInput);
                        OverridePendingTransition(0, 0);
                        break;
                    case EL_BACK:
                        // Clears the quantity and re-enters status input, which resets the status
                        // to the first entry of stockStatusList.
                        QuantityEdit.Text = "";
                        resultDetail.Quantity = 0;
                        StockStatusInputActivation();
                        break;
                    // Reached from AddDetail after a line is added directly from quantity input.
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

        private void StockQuantityCheckOperation(string element)
        {
            if (element == EL_INPUT_COMP)
            {
                if (!isEnabledNextEvent()) return;
            }
            try
            {
                switch (element)
                {
                    // Returns to quantity entry with an empty field and, unlike
                    // QuantityInputActivation, without DispQuantity's default.
                    case EL_BACK:
                        QuantityEdit.Text = "";
                        activityStatus = ActivityStatus.QuantityInput;
                        SetFocusAndHydeKeyboard(QuantityEdit);
                        EnableControls(activityStatus);
                        QuantityEdit.SetSelection(QuantityEdit.Text.Length);
                        break;
                    case EL_INPUT_COMP:
                        // Adds the line despite the shortfall; AddDetail's own EL_REGIST finds no
                        // case in this step, so article input is activated here.
                        AddDetail();
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        private void ArticleInputActivation()
        {
            // 状態
            activityStatus = ActivityStatus.ArticleInput;
            // フォーカス
            SetFocusAndHydeKeyboard(ArticleEdit);
            // コントロール
            EnableControls(activityStatus);

            // Restores the two-line name label that an article image may have widened to four.
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);

            DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
        }

        /// <summary>
        /// Entering lot 1 discards any quantity from an earlier GS1 lot scan, so only a new lot
        /// scan can set it.
        /// </summary>
        private void Lot1InputActivation()
        {
            // 数量クリア
            labelPackageQuantityStringLotInput = "";
            // 状態
            activityStatus = ActivityStatus.Lot1Input;
            // フォーカス
            SetFocusAndHydeKeyboard(Lot1Edit);
            // コントロール
            EnableControls(activityStatus);
        }

        private void Lot2InputActivation()
        {
            // 状態
            activityStatus = ActivityStatus.Lot2Input;
            // フォーカス
            SetFocusAndHydeKeyboard(Lot2Edit);
            // コントロール
            EnableControls(activityStatus);
        }

        private void LocationInputActivation()
        {
            // Pre-fills the last registered location under ContinuedEntry and puts the cursor at
            // its end so ENT accepts it as is.
            if (helper.SystemSettings.HT_LocationDefault == ContinuedEntry)
            {
                LocationEdit.Text = locationCodeDefault;
            }
            else
            {
                LocationEdit.Text = "";
            }
            // 状態
            activityStatus = ActivityStatus.LocationInput;
            // フォーカス
            SetFocusAndHydeKeyboard(LocationEdit);
            LocationEdit.SetSelection(LocationEdit.Text.Length);
            // コントロール
            EnableControls(activityStatus);
        }

        private void StockStatusInputActivation()
        {
            // 状態
            activityStatus = ActivityStatus.StockStatusInput;

            // Preselects the first status, so stockStatusList must hold at least one entry
            // whenever this step is entered.
            resultDetail.StockStatus.Code.CodeValue = stockStatusList[0].Code.CodeValue;
            StockStatusSpinner.Text = stockStatusList[0].Name;

            // フォーカス
            StockStatusSetFocus();
            // コントロール
            EnableControls(activityStatus);
        }

        /// <summary>
        /// DispQuantity fills the default quantity before focus is set and the whole text is
        /// selected; order of preference is stock-browse quantity, then GS1 lot quantity, then
        /// label quantity.
        /// </summary>
        private void QuantityInputActivation()
        {
            // フォーカス
            DispQuantity();
            activityStatus = ActivityStatus.QuantityInput;
            QuantitySetFocus(QuantityEdit);
            // コントロール
            EnableControls(activityStatus);

            QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
        }

        private void StockQuantityCheckActivation()
        {
            // 状態
            activityStatus = ActivityStatus.StockQuantityCheck;
            // コントロール
            EnableControls(activityStatus);

            // 下部に移動
            HeaderScrollView.Post(new Java.Lang.Runnable(() =>
            {
                // Posted so the scroll runs after the layout changes from EnableControls; on
                // hardware-keyboard devices focus then moves to SkipTextView2 so ENT continues.
                HeaderScrollView.FullScroll(FocusSearchDirection.Down);
                if (DeviceHasHardwareKeyboard)
                {
                    SkipTextView2.RequestFocusFromTouch();
                }
            }));

        }

        protected override void AfterScan(string inputData, string barType = "")
        {
            // Scan data and barcode type are parked in fields that the operation methods read when
            // handling EL_INPUT_SCAN.
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// アクティビティ破壊時処理
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);

            // 在庫状態リスト
            stockStatusCodeList = new List<string>();
            // stockStatusList is stored as two parallel string lists of codes and names, which
            // LoadInstanceState rebuilds index by index.
            stockStatusNameList = new List<string>();
            foreach (StockStatus w in stockStatusList)
            {
                stockStatusCodeList.Add(w.Code.CodeValue);
                stockStatusNameList.Add(w.Name);
            }
            savedInstanceState.PutStringArrayList(STATE_StockStatusCodeList, stockStatusCodeList);
            savedInstanceState.PutStringArrayList(STATE_StockStatusNameList, stockStatusNameList);
            // 品目コード
            if (resultDetail.Article != null)
            {
                // Only the article key code is saved; LoadInstanceState reloads the article from
                // it through SetArticleSelectFix.
                savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
            }
            // 画面種別
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            // ロケーション
            savedInstanceState.PutString(STATE_LocationDispLabel, LocationDispLabel.Text);
            // ロット１
            savedInstanceState.PutString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            // ロット２
            savedInstanceState.PutString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            // 在庫状態
            savedInstanceState.PutString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);
            // The status code is saved apart from the displayed name because resultDetail needs
            // the code and the picker shows the name.
            savedInstanceState.PutString(STATE_StockStatusCode, resultDetail.StockStatus.Code.CodeValue);
            // 値
            savedInstanceState.PutString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            savedInstanceState.PutString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
            savedInstanceState.PutString(STATE_StockQuantityString, stockQuantityString);
            // 数量
            savedInstanceState.PutString(STATE_Quantity, QuantityDispLabel.Text);
            // カウント
            savedInstanceState.PutInt(STATE_Count, count);
            // 初期ロケーション
            savedInstanceState.PutString(STATE_LocationCodeDefault, locationCodeDefault);
            // TOKEN
            savedInstanceState.PutString(STATE_Token, token);
        }

        /// <summary>
        /// アクティビティ復帰処理
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);
            // The list is rebuilt from the saved codes and names below, pairing them by index.
            stockStatusList = new List<StockStatus>();

            stockStatusCodeList = savedInstanceState.GetStringArrayList(STATE_StockStatusCodeList).ToList<string>();
            stockStatusNameList = savedInstanceState.GetStringArrayList(STATE_StockStatusNameList).ToList<string>();

            // アクティビティ状態
            ActivityStatus wkActivityStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            // skip・登録、関連の最新の品目
            string wkArticleKeyCode = savedInstanceState.GetString(STATE_ArticleKeycode, "");

            // Creates the detail if the activity was recreated before ActivityInit set one.
            if (resultDetail == null) resultDetail = new ResultSlipDetail();
            // 画面のデータ
            resultDetail.Lot = Lot1Edit.Text = savedInstanceState.GetString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            resultDetail.Lot2 = Lot2Edit.Text = savedInstanceState.GetString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            resultDetail.Location.Code.CodeValue = LocationEdit.Text = savedInstanceState.GetString(STATE_LocationDispLabel, LocationDispLabel.Text);

            resultDetail.StockStatus.Code.CodeValue = savedInstanceState.GetString(STATE_StockStatusCode, "");
            StockStatusSpinner.Text = savedInstanceState.GetString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);

            // 品目数量
            labelPackageQuantityString = savedInstanceState.GetString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            labelPackageQuantityStringLotInput = savedInstanceState.GetString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
            stockQuantityString = savedInstanceState.GetString(STATE_StockQuantityString, stockQuantityString);

            // カウンタ、初期ロケーション、TOKEN
            count = savedInstanceState.GetInt(STATE_Count, count);
            locationCodeDefault = savedInstanceState.GetString(STATE_LocationCodeDefault, locationCodeDefault);
            token = savedInstanceState.GetString(STATE_Token, token);

            // 在庫状態リストを復元
            if (stockStatusCodeList.Count > 0)
            {
                for (int i = 0; i < stockStatusCodeList.Count; i++)
                {
                    StockStatus wkStockStatus = new StockStatus();
                    wkStockStatus.Code.CodeValue = stockStatusCodeList[i];
                    wkStockStatus.Name = stockStatusNameList[i];
                    stockStatusList.Add(wkStockStatus);
                }
            }

            // カウンタ表示
            CounterLabel.Text = Math.Min(count, 999).ToString("000");

            // メイン
            if (wkActivityStatus != ActivityStatus.ArticleInput)
            {
                // 品目取得
                SetArticleSelectFix(wkArticleKeyCode);
                // The article is reloaded only when the saved step was past article input, since
                // in ArticleInput no article had been fixed.
                DispArticle();

                // 品目の表示
                if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                {
                    string imageURL = GetArticleImageURL(resultDetail.Article);
                    if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                    {
                        ArticleNameLabel.SetMinLines(4);
                        ArticleNameLabel.SetMaxLines(4);
                        ArticleImage.Visibility = ViewStates.Visible;
                        SetArticleImage(ArticleImage, imageURL);
                    }
                    else
                    {
                        ArticleImage.Visibility = ViewStates.Gone;
                        ArticleImage.SetImageDrawable(null);
                        SetArticleName();
                    }

                    // HT警告メッセージ
                    if (helper.SystemSettings.HT_AttentionMessageCommonEnabled
                        && this.resultDetail.Article.AttentionMessageCommon != "")
                    {
                        AttentionMessageCommonTextView.Text =
                            this.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                        AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                    }
                }
            }

            // ステータス毎の画面設定
            switch (wkActivityStatus)
            {
                // Re-enters the saved step through its activation method, so fields, focus and
                // footer are rebuilt as in the normal flow; StockStatusInput thereby resets the
                // status to the first restored entry.
                case ActivityStatus.ArticleInput:
                    ArticleInputActivation();
                    break;
                case ActivityStatus.Lot1Input:
                    Lot1InputActivation();
                    break;
                case ActivityStatus.Lot2Input:
                    Lot2InputActivation();
                    break;
                case ActivityStatus.LocationInput:
                    LocationInputActivation();
                    break;
                case ActivityStatus.StockStatusInput:
                    StockStatusInputActivation();
                    break;
                case ActivityStatus.QuantityInput:
                    QuantityInputActivation();
                    break;
                // The check state is rebuilt on top of quantity input: activation, then the saved
                // quantity text, then the check state itself.
                case ActivityStatus.StockQuantityCheck:
                    // 常時クイックモード
                    QuantityInputActivation();
                    // 数量復元
                    QuantityEdit.Text = savedInstanceState.GetString(STATE_Quantity, QuantityDispLabel.Text);
                    StockQuantityCheckActivation();
                    break;
            }
        }

        protected override void SetArticleName()
        {
            // Fills the name label only when no article image is shown; the callers choose between
            // this and SetArticleImage.
            if (resultDetail.Article != null)
            {
                ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
            }
        }

        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            string title = "エラー";
            string errMessage = "";
            // GetErrorMessage may fill title and message; when it returns false, the message
            // becomes the inner exception's text (or the exception's own) followed by what
            // errMessage already held.
            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            ErrInfo errInfo = new ErrInfo();
            // A message that maps to an ErrCode is replaced by that code's standard text.
            ErrCode errCode = Code(errMessage);
            if (errCode != ErrCode.None) errMessage = errInfo.Message(errCode);

            ShowErrorMessage(title, errMessage, () =>
            {
                // A message about simultaneous login or about being logged out from another device
                // ends the session: this screen finishes and the logout screen starts, whatever
                // closePage says.
                if (errMessage.Contains("複数同時にログインすることはできません。")
                    || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    Finish();
                    Intent intent = new Intent(this, typeof(LogoutActivity));
                    StartActivity(intent);
                    return;
                }

                // Otherwise the screen closes after the message only when closePage is true, as
                // for the failed background status fetch.
                if (closePage) Finish();
            });
            return;
        }

        protected override void RegistHT()
        {
            // Same token format as AddDetail: subscription ID, account ID and the slip token
            // joined with '&'; with no line added the token part is empty.
            string resistToken = helper.LoginStatus.Subscription.ID + "&"
                + helper.LoginStatus.Account.ID.CodeValue + "&"
                + token;
            Arrival_ResultAdd_Mobile(helper.LoginStatus, resistToken);
        }

        protected override int getScannerTargetItem()
        {
            int targetItem = 0;
            switch (activityStatus)
            {
                case ActivityStatus.ArticleInput:
                    // Article input targets ArticleCode only in Inquiry mode and Keycode
                    // otherwise; stock status and the check step fall to the default of 0.
                    if (articleInputMode == InputMode.Inquiry)
                    {
                        targetItem = (int)CommonInfo.ScannerTargetItem.ArticleCode;
                    }
                    else if (articleInputMode == InputMode.Keyin)
                    {
                        targetItem = (int)CommonInfo.ScannerTargetItem.Keycode;
                    }
                    else
                    {
                        targetItem = (int)CommonInfo.ScannerTargetItem.Keycode;
                    }
                    break;
                case ActivityStatus.Lot1Input:
                    targetItem = (int)CommonInfo.ScannerTargetItem.Lot1;
                    break;
                case ActivityStatus.Lot2Input:
                    targetItem = (int)CommonInfo.ScannerTargetItem.Lot2;
                    break;
                case ActivityStatus.LocationInput:
                    targetItem = (int)CommonInfo.ScannerTargetItem.Location;
                    break;
                case ActivityStatus.QuantityInput:
                    targetItem = (int)CommonInfo.ScannerTargetItem.Quantity;
                    break;
                default:
                    break;
            }
            return targetItem;
        }

        private void SearchStockTransition(bool isActivation = true)
        {
            // Searches stock for the article in this warehouse, narrowed by lot 1, lot 2 and
            // location only where each dimension is in use.
            MelleLix.ZaikoSuite.DataModel.SearchCondition.StockSearchCondition stockCond
                = new MelleLix.ZaikoSuite.DataModel.SearchCondition.StockSearchCondition();

            stockCond.Warehouse = helper.LoginStatus.Warehouse;
            stockCond.ArticleBarcodeEqual = resultDetail.Article.Barcode;

            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                stockCond.Lot1Equal = resultDetail.Lot;
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                stockCond.Lot2Equal = resultDetail.Lot2;
            if (UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                stockCond.LocationCodeEqual = resultDetail.Location.LocationCode;

            var stocks = ZSAPIAccess.Stock_Search(helper.LoginStatus, stockCond);
            stockStatusList = new List<StockStatus>();
            foreach (var stock in stocks.Results)
            {
                // Keeps each status once, and only from rows whose lots equal the entered ones for
                // the lots in use. Example: rows (A, lot X), (A, lot X), (B, lot Y) with lot X
                // entered give just [A].
                if (stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue).Count == 0)
                {
                    if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) ? stock.Lot == resultDetail.Lot : true)
                    {
                        if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) ? stock.Lot2 == resultDetail.Lot2 : true)
                        {
                            stockStatusList.Add(stock.Status);
                        }
                    }
                }
            }
            // Any match skips the status step and goes straight to quantity with the first status
            // preselected.
            if (stockStatusList.Count >= 1)
            {
                resultDetail.StockStatus.Code.CodeValue = stockStatusList[0].Code.CodeValue;
                StockStatusSpinner.Text = stockStatusList[0].Name;
                QuantityInputActivation();
            }
            else
            {
                // No matching stock: every status from the cached list is offered as a clone, and
                // the operator picks one in the status step.
                stockStatusAllObjectList.ForEach(s => stockStatusList.Add(s.Clone() as StockStatus));
                StockStatusInputActivation();
            }
        }

        /// <summary>
        /// キーイベント
        /// </summary>
        /// <param name="keyCode"></param>
        /// <param name="e"></param>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 to F4 press the footer image views only when visible, and the key is consumed
            // either way, so a hidden action does nothing.
            switch (keyCode)
            {
                case Keycode.F1:
                    // 戻る
                    if (BackImageView.Visibility == ViewStates.Visible)
                    {
                        BackImageView.PerformClick();
                    }
                    return true;
                case Keycode.F2:
                    // 切替
                    if (SwitchImageView.Visibility == ViewStates.Visible)
                    {
                        SwitchImageView.PerformClick();
                    }
                    return true;
                case Keycode.F3:
                    // 標準ロケ
                    if (StdLocationImageView.Visibility == ViewStates.Visible)
                    {
                        StdLocationImageView.PerformClick();
                    }
                    return true;
                case Keycode.F4:
                    // SKIP
                    if (SkipImageView.Visibility == ViewStates.Visible)
                    {
                        SkipImageView.PerformClick();
                    }
                    return true;
                default:
                    return base.OnKeyDown(keyCode, e);
            }
        }

        /// <summary>
        /// ラベル名称の表示設定
        /// </summary>
        private void DispLabel()
        {
            // 品目
            ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
            // ロット１
            Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
            // ロット２
            Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];


            // ロケーション
            if (!UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                // Unused dimensions are hidden once here; EnableControls only toggles fields of
                // dimensions in use, so these stay hidden.
                LocationTitleLabel.Visibility = ViewStates.Gone;
                LocationDispLabel.Visibility = ViewStates.Gone;
                LocationEdit.Visibility = ViewStates.Gone;
                LocationScanButton.Visibility = ViewStates.Gone;
            }
            // ロット１
            if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1TitleLabel.Visibility = ViewStates.Gone;
                Lot1DispLabel.Visibility = ViewStates.Gone;
                Lot1Edit.Visibility = ViewStates.Gone;
                Lot1ScanButton.Visibility = ViewStates.Gone;
            }
            // ロット２
            if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2TitleLabel.Visibility = ViewStates.Gone;
                Lot2DispLabel.Visibility = ViewStates.Gone;
                Lot2Edit.Visibility = ViewStates.Gone;
                Lot2ScanButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// 品目の表示
        /// </summary>
        private void DispArticle()
        {
            // Same code split as in ArticleInputProcess, chosen by ArticleCodeInputSearch.
            if (helper.SystemSettings.ArticleCodeInputSearch)
            {
                ArticleEdit.Text
                    = GetArticleCode();
                ArticleCodeLabel.Text
                    = resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleEdit.Text
                    = resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text
                    = GetArticleCode();
            }

            ArticleUnitLabel.Text = resultDetail.Article.Unit;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void ArticleDispClear()
        {
            // Clears the article and everything derived from it, including all three quantity
            // defaults and ArticleInputITFJANbowlData, so nothing from the previous article
            // carries into the next.
            resultDetail.Article = null;
            ArticleEdit.Text = "";
            // The code label is set to a full-width space rather than left empty.
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleUnitLabel.Text = "";
            ArticleImage.Visibility = ViewStates.Gone;
            ArticleImage.SetImageDrawable(null);
            labelPackageQuantityString = "";
            labelPackageQuantityStringLotInput = "";
            stockQuantityString = "";
            ArticleInputITFJANbowlData = "";

            AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// 在庫状態のフォーカス設定
        /// </summary>
        private void StockStatusSetFocus()
        {
            // Hides the soft keyboard of whatever has focus, since the status is chosen from a
            // list rather than typed.
            if (this.CurrentFocus != null)
            {
                InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
            }

            // ドロップダウンリストの表示
            StockStatusSpinner.Visibility = ViewStates.Visible;
            StockStatusChangeButton.Visibility = ViewStates.Visible;
            // On hardware-keyboard devices RequestFocusFromTouch is used so the change button
            // takes focus even while in touch mode.
            if (DeviceHasHardwareKeyboard)
            {
                StockStatusChangeButton.RequestFocusFromTouch();
            }
            else
            {
                StockStatusChangeButton.RequestFocus();
            }
        }

        /// <summary>
        /// 数量の表示
        /// </summary>
        private void DispQuantity()
        {
            // 全ロケ検索した数量は優先度が高い
            QuantityEdit.Text = !string.IsNullOrEmpty(stockQuantityString) ?
                                        stockQuantityString :
                                        !string.IsNullOrEmpty(labelPackageQuantityStringLotInput) ? labelPackageQuantityStringLotInput : labelPackageQuantityString;
        }

        /// <summary>
        /// コントロールの表示制御
        /// </summary>
        /// <param name="status"></param>
        private void EnableControls(ActivityStatus status)
        {
            // ラベル
            ArticleDispLabel.Text = ArticleEdit.Text;
            // Display labels copy the edit fields on every call, so whichever of a pair is visible
            // shows the same value.
            Lot1DispLabel.Text = Lot1Edit.Text;
            Lot2DispLabel.Text = Lot2Edit.Text;
            LocationDispLabel.Text = LocationEdit.Text;
            StockStatusDispLabel.Text = StockStatusSpinner.Text;
            if (!string.IsNullOrEmpty(QuantityEdit.Text))
            {
                decimal qty;
                // Unparseable text leaves qty at 0, so the label shows the text of a zero
                // quantity.
                decimal.TryParse(QuantityEdit.Text, out qty);
                Quantity quantity = qty;
                QuantityDispLabel.Text = quantity.ToString();
            }
            else { QuantityDispLabel.Text = QuantityEdit.Text; }

            // サブメニュー ※筐体で変わりうるので、条件が複雑になっても、常に1ラインを数値評価する
            if (DeviceHasScanner)
            {
                // With a hardware scanner all on-screen scan buttons stay hidden; otherwise only
                // the active step's button shows.
                ArticleScanButton.Visibility = ViewStates.Gone;
                Lot1ScanButton.Visibility = ViewStates.Gone;
                Lot2ScanButton.Visibility = ViewStates.Gone;
                LocationScanButton.Visibility = ViewStates.Gone;
                QuantityScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                ArticleScanButton.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
                Lot1ScanButton.Visibility = getVisibility(status == ActivityStatus.Lot1Input);
                Lot2ScanButton.Visibility = getVisibility(status == ActivityStatus.Lot2Input);
                LocationScanButton.Visibility = getVisibility(status == ActivityStatus.LocationInput);
                QuantityScanButton.Visibility = getVisibility(status == ActivityStatus.QuantityInput);
            }

            // コード
            if (helper.SystemSettings.DisplayArticleCode)
            {
                // With codes displayed, the code label shows on every step except article input.
                ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
            }
            else
            {
                if (ArticleInputITFJANbowlData != "")
                {
                    ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
                }
                else { ArticleCodeLabel.Visibility = ViewStates.Gone; }

                // Without displayed codes, the dummy label holds the row during article input and
                // the name label shows only after it.
                ArticleInputModeDammyLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
                ArticleNameLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
            }

            ArticleInputModeLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
            // The negative-stock warning shows only in StockQuantityCheck.
            StockMinusLabel.Visibility = getVisibility(status == ActivityStatus.StockQuantityCheck);
            StockMinusLabel.Text = "在庫マイナス！";

            // フッターメニュー
            // 戻る
            if (onlyDetailInput && status == ActivityStatus.ArticleInput) BackTextView.Text = "メニュー";
            else BackTextView.Text = "戻る";

            // Caption and icon of the fourth footer button follow SkipButton_Clicked: register on
            // article input, continue on the stock check, skip elsewhere.
            if (status == ActivityStatus.ArticleInput) SkipTextView.Text = "登録";
            else if (status == ActivityStatus.StockQuantityCheck) SkipTextView.Text = "続行";
            else SkipTextView.Text = "SKIP";
            if (status == ActivityStatus.ArticleInput) SkipImageView.SetImageResource(Resource.Drawable.qq1);
            else SkipImageView.SetImageResource(Resource.Drawable.qq8);

            SwitchTextView.Text = "入力切替";
            SwitchImageView.SetImageResource(Resource.Drawable.qq15);
            SwitchImageView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
            SwitchTextView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
            if (status == ActivityStatus.Lot1Input
                || status == ActivityStatus.Lot2Input
                || status == ActivityStatus.LocationInput)
            {
                SwitchTextView.Text = "在庫";
                SwitchImageView.SetImageResource(Resource.Drawable.qq24);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            if (status == ActivityStatus.StockStatusInput)
            {
                SwitchTextView.Text = "変更";
                SwitchImageView.SetImageResource(Resource.Drawable.slip_change);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            if (status == ActivityStatus.QuantityInput)
            {
                SwitchTextView.Text = "補助";
                SwitchImageView.SetImageResource(Resource.Drawable.qq16);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }

            // The third footer button becomes the date helper on lot steps when enabled for that
            // lot, the recommended-location button on location when the article has one, and is
            // hidden otherwise.
            if ((status == ActivityStatus.Lot1Input && helper.SystemSettings.UseDateInputHelperForLot1)
                || (status == ActivityStatus.Lot2Input && helper.SystemSettings.UseDateInputHelperForLot2))
            {
                StdLocationTextView.Text = "日付入力";
                StdLocationImageView.SetImageResource(Resource.Drawable.slip_detail_card_select_date);
                StdLocationImageView.Visibility = ViewStates.Visible;
                StdLocationTextView.Visibility = ViewStates.Visible;
            }
            else if (status == ActivityStatus.LocationInput && !string.IsNullOrEmpty(resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
                StdLocationTextView.Text = "推奨ロケ";
                StdLocationImageView.SetImageResource(Resource.Drawable.qq19);
                StdLocationImageView.Visibility = ViewStates.Visible;
                StdLocationTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                StdLocationImageView.Visibility = StdLocationTextView.Visibility = getVisibility(false, true);
            }

            // 在庫状態変更
            StockStatusChangeButton.Visibility = getVisibility(status == ActivityStatus.StockStatusInput);

            // SKIP or 登録 or 続行
            if (status == ActivityStatus.ArticleInput && count > 0
                || status != ActivityStatus.ArticleInput && status != ActivityStatus.QuantityInput)
            {
                // && binds tighter than ||: the button shows on article input only after at least
                // one line, never on quantity input, and on every other step.
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(true, true);
            }
            else
            {
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(false, true);
            }

            // フォーカスアウトコントロール
            ArticleEdit.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
            // Each field is an edit box while its step is active and a display label otherwise;
            // lot and location pairs are touched only when that dimension is in use.
            ArticleDispLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1Edit.Visibility = getVisibility(status == ActivityStatus.Lot1Input);
                Lot1DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot1Input);
            }
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2Edit.Visibility = getVisibility(status == ActivityStatus.Lot2Input);
                Lot2DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot2Input);
            }
            if (UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationEdit.Visibility = getVisibility(status == ActivityStatus.LocationInput);
                LocationDispLabel.Visibility = getVisibility(status != ActivityStatus.LocationInput);
            }
            StockStatusSpinner.Visibility = getVisibility(status == ActivityStatus.StockStatusInput);
            StockStatusDispLabel.Visibility = getVisibility(status != ActivityStatus.StockStatusInput);
            QuantityEdit.Visibility = getVisibility(status == ActivityStatus.QuantityInput);
            QuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.QuantityInput);

            // 続行ボタンのフォーカス切替（ハードキーボードでの確定操作用）
            if (DeviceHasHardwareKeyboard)
            {
                {
                    // SkipTextView2 is focusable only during the stock check, so ENT can reach it
                    // there and nowhere else.
                    SkipTextView2.Focusable = SkipTextView2.FocusableInTouchMode
                        = status == ActivityStatus.StockQuantityCheck;
                }
            }
        }
    }
}
