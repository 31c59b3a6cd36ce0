/*
 * Drives a handheld screen that records warehouse-to-warehouse shipment lines one at a time and
 * then registers them together. A state machine held in activityStatus walks the user through
 * article, lot 1, lot 2, location, stock status and quantity, skipping steps the logged-in
 * warehouse does not use. Every button, hard key, scan and editor event goes through
 * ActivityStatusUpdate to the Operation method of the current state, and each step ends by calling
 * the Activation method of the next one. SearchStockTransition looks up stock to offer matching
 * stock statuses, and QuantityInputProcess either adds the line or stops at a negative-stock
 * confirmation. AddDetail sends each line to the API under a token shared by the session, RegistHT
 * later registers with that token, and SaveInstanceState and LoadInstanceState carry the working
 * values across recreation.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using Android.OS;
using Android.Runtime;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
    /// <summary>
    /// 倉庫間出荷のページ
    /// </summary>
    [Android.App.Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ShipmentWarehouseActivity : AbstractActivity
    {
        /// <summary>
        /// 画面状態
        /// </summary>
        private enum ActivityStatus
        {
            /// <summary>
            /// 品目入力
            /// </summary>
            ArticleInput = 0,
            /// <summary>
            /// ロット１入力
            /// </summary>
            Lot1Input,
            /// <summary>
            /// ロット２入力
            /// </summary>
            Lot2Input,
            /// <summary>
            /// ロケーション入力
            /// </summary>
            LocationInput,
            /// <summary>
            /// 在庫状態入力
            /// </summary>
            StockStatusInput,
            /// <summary>
            /// 数量入力
            /// </summary>
            QuantityInput,
            /// <summary>
            /// 在庫数チェック
            /// </summary>
            StockQuantityCheck
        }
        /// <summary>
        /// 画面状態
        /// </summary>
        private ActivityStatus activityStatus = ActivityStatus.LocationInput;

        /// <summary>
        /// ラベル数量
        /// </summary>
        private string labelPackageQuantityString = "";
        /// <summary>
        /// ラベル数量（ロット入力）
        /// </summary>
        private string labelPackageQuantityStringLotInput = "";
        /// <summary>
        /// 在庫有り数量
        /// </summary>
        private string stockQuantityString = "";
        /// <summary>
        /// ロケーション初期値
        /// </summary>
        private string locationCodeDefault = "";
        /// <summary>
        /// Number of detail lines added in this session. AddDetail uses it for the next DetailNo
        /// and for the three-digit counter. A value above zero makes the Register footer visible in
        /// article input and makes Back show the dispose warning instead of closing at once. It is
        /// saved and restored with the instance state.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// 在庫状態。
        /// </summary>
        private List<StockStatus> stockStatusAllObjectList = new List<StockStatus>();
        /// <summary>
        /// View references bound in SetControls. Each input step pairs an EditText, visible only
        /// while that step is active, with a display label that is visible otherwise.
        /// EnableControls copies the edit text into the label on every state change.
        /// </summary>
        private TextView TitleTextView;
        private TextView CounterLabel;
        private ScrollView HeaderScrollView;
        private TextView LocationTitleLabel;
        private EditText LocationEdit;
        private TextView LocationDispLabel;
        private TextView ArticleTitleLabel;
        private EditText ArticleEdit;
        private MultilineTextView ArticleDispLabel;
        private TextView ArticleInputModeLabel;
        private TextView ArticleInputModeDammyLabel;
        private MultilineTextView ArticleCodeLabel;
        private MultilineTextView ArticleNameLabel;
        private TextView ArticleUnitLabel;
        private ImageView ArticleImage;
        private TextView Lot1TitleLabel;
        private EditText Lot1Edit;
        private MultilineTextView Lot1DispLabel;
        private TextView Lot2TitleLabel;
        private EditText Lot2Edit;
        private MultilineTextView Lot2DispLabel;
        private TextView StockStatusTitleLabel;
        private EditText StockStatusSpinner;
        private TextView StockStatusDispLabel;
        private ImageButton StockStatusChangeButton;
        private TextView QuantityTitleLabel;
        private EditText QuantityEdit;
        private TextView QuantityDispLabel;
        private TextView StockMinusLabel;
        private ImageButton LocationScanButton;
        private ImageButton ArticleScanButton;
        private ImageButton Lot1ScanButton;
        private ImageButton Lot2ScanButton;
        private ImageButton QuantityScanButton;
        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SwitchImageView;
        private TextView SwitchTextView;
        private ImageView StdLocationImageView;
        private TextView StdLocationTextView;
        private ImageView SkipImageView;
        private TextView SkipTextView;
        private TextView SkipTextView2;
        private MultilineTextView AttentionMessageCommonTextView;
        private MultilineTextView AttentionMessageShipmentTextView;

        /// <summary>
        /// Registration token segment shared by every line of this session. It starts empty, and
        /// the first AddDetail takes it from the third '&amp;'-separated part of the slip's
        /// RegistToken. Later AddDetail calls and RegistHT rebuild the full value as subscription
        /// ID, account ID and this token joined by '&amp;'. It survives recreation through
        /// STATE_Token.
        /// </summary>
        private string token = "";

        /// <summary>
        /// Resumes the flow when a child screen returns, with one branch each for article
        /// selection, stock browse and quantity assist. Nothing happens while SystemSettings is
        /// null. Any exception is shown through ExceptionHandling without closing the screen.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                if (helper.SystemSettings == null)
                {
                    return;
                }

                // Enum.ToObject accepts any integer, so a request code that matches no case falls
                // through the switch and is ignored.
                RequestCode code = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);

                switch (code)
                {
                    case RequestCode.ArticleSelect:
                        // Article selection: the key code returned in the extra is resolved with
                        // SetArticleSelectFix and shown with DispArticle. The next step is then
                        // chosen with the same rules ArticleInputProcess uses. A cancelled
                        // selection, or a result without the key code, changes nothing.
                        if (resultCode == Result.Ok && data.HasExtra(Intent_Keycode))
                        {
                            SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));
                            DispArticle();
                            // HT注意メッセージ共通機能が有効且つ注意メッセージ（共通）が登録されている場合は表示する
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                            {
                                // Messages store line breaks as the literal "[CRLF]" token, which
                                // is replaced by Environment.NewLine for display. An empty message
                                // leaves the view as ArticleDispClear left it.
                                AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }

                            // HT注意メッセージ共通機能が有効且つ注意メッセージ（出荷）が登録されている場合は表示する
                            if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                            {
                                AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
                            }
                            // 品目がコードバーコードで検出された場合以外で画像表示
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                // The image is shown only when the picture setting is on and a URL
                                // could be derived. In that case the name label is widened to four
                                // lines; otherwise the image is cleared and the plain name is set
                                // through SetArticleName.
                                string imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);
                                if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                                {
                                    // 品目名を拡張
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

                            // QR or GS1 labels already carry both lots, so the lot fields are
                            // filled directly and the lot steps are skipped. Otherwise the first
                            // step the warehouse uses among lot 1, lot 2 and location is
                            // activated. With none of them in use, the stock search runs at once.
                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                            {
                                Lot1Edit.Text = resultDetail.Lot;
                                Lot2Edit.Text = resultDetail.Lot2;
                                if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    LocationInputActivation();
                                }
                                else
                                {
                                    SearchStockTransition();
                                }
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot1InputActivation();
                            }
                            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2InputActivation();
                            }
                            else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else
                            {
                                SearchStockTransition();
                            }

                            // Clears the "Q_List" entry of the application-wide DataStore once a
                            // selected article has been applied.
                            MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_List"] = null;

                            //ContPack読み取り時に品目ﾏｽﾀ参照結果が0件の場合は画面表示を連続モードで行う
                            if (articleInputMode == CommonInfo.InputMode.ContpackBarcode)
                            {
                                // A ContpackBarcode mode falls back to the default mode derived
                                // from ArticleCodeInputSearch, the same choice ActivityInit makes,
                                // so the next article entry does not stay in that mode.
                                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.Article;
                            }
                        }
                        break;
                    // Stock browse: the stock picked in StockDetailActivity is read from
                    // DataStore["Q_Stock"], and only a stock whose article barcode is non-empty is
                    // applied. Lot 1, lot 2 and location are copied into both the field and
                    // resultDetail only when the warehouse uses them.
                    case RequestCode.StockBrowse:
                        MelleLix.ZaikoSuite.DataModel.Stock.Stock stock = MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Stock"] as MelleLix.ZaikoSuite.DataModel.Stock.Stock;
                        if (stock != null && stock.Article.Barcode.CodeValue != "")
                        {
                            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot1Edit.Text = resultDetail.Lot = stock.Lot;
                            }
                            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2Edit.Text = resultDetail.Lot2 = stock.Lot2;
                            }
                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationEdit.Text = resultDetail.Location.Code.CodeValue = stock.Location.Code.CodeValue;
                            }
                            // SearchStockTransition already activates either quantity input or
                            // stock status input. The lines after it then overwrite the status
                            // with the browsed stock's status and set stockQuantityString. The
                            // following QuantityInputActivation runs DispQuantity again, so the
                            // quantity field shows that stock's unreserved quantity.
                            SearchStockTransition(false);
                            StockStatusSpinner.Text = stock.Status.Name;
                            resultDetail.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                            //小数以下に不要な0がつかないようにする
                            stockQuantityString = stock.UnreservedQuantity.ToStringHT();

                            // With a hardware keyboard the quantity step is activated at once.
                            // Otherwise it waits 100 ms on a worker task and posts back through a
                            // Handler created here. OnActivityResult runs on the main thread, so
                            // the posted action touches the views on that thread.
                            if (DeviceHasHardwareKeyboard)
                            {
                                QuantityInputActivation();
                            }
                            else
                            {
                                var handler = new Handler();
                                Task.Run(async () =>
                                {
                                    await Task.Delay(100);
                                    handler.Post(() => QuantityInputActivation());
                                });
                            }
                        }
                        break;
                    // Quantity assist: the total returned by QuantityInputActivity replaces the
                    // quantity field and is fully selected, so the next keystroke overwrites it.
                    case RequestCode.QuantityInput:
                        if (DeviceHasHardwareKeyboard)
                        {
                            QuantityInputActivation();
                            if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                            {
                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                            }
                        }
                        else
                        {
                            // Soft-keyboard path: the same steps run after a 100 ms delay through
                            // the Handler. Here state, focus and controls are set only when the
                            // result is Ok and carries a total, so a cancelled assist does not
                            // reactivate quantity input.
                            var handler = new Handler();
                            try
                            {
                                Task.Run(async () =>
                                {
                                    await Task.Delay(100);
                                    handler.Post(() =>
                                    {
                                        if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                                        {
                                            try
                                            {
                                                activityStatus = ActivityStatus.QuantityInput;
                                                QuantitySetFocus(QuantityEdit);
                                                EnableControls(activityStatus);
                                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                                            }
                                            catch (Exception exception)
                                            {
                                                ExceptionHandling(exception, false);
                                            }
                                        }
                                    });
                                });
                            }
                            catch (Java.IO.IOException exception)
                            {
                                exception.PrintStackTrace();
                            }
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                // 例外処理
                ExceptionHandling(exception, false);
            }
        }

        #region 画面イベント

        /// <summary>
        /// Sets the title and the article label line limits, picks the initial article input mode
        /// and starts in article input. The stock-status master list loads on a background task. A
        /// failure there is marshalled to the UI thread and closes the screen. Until the task
        /// finishes, stockStatusAllObjectList stays the empty list set at its declaration, and
        /// SearchStockTransition copies whatever it holds at that moment.
        /// </summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();

            // タイトル表示
            TitleTextView.Text = "倉庫間出荷";

            // The name label starts at two lines with an end ellipsis. Image display later widens
            // it to four lines, and ArticleInputActivation resets it to two.
            ArticleNameLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            ArticleUnitLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            ArticleUnitLabel.SetMinLines(1);
            ArticleUnitLabel.SetMaxLines(1);

            ArticleImage.Visibility = ViewStates.Gone;

            try
            {
                // 品目入力モード
                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.Article;

                ArticleInputActivation();

                // 在庫状態
                Task.Run(() =>
                {
                    try
                    {
                        // Assigned from the worker task. SearchStockTransition reads this list
                        // only when no stock status matched the entered stock.
                        stockStatusAllObjectList = ZSAPIAccess.StockStatus_GetList(helper.LoginStatus, false);
                    }
                    catch (Exception exception)
                    {
                        // エラーハンドリング
                        RunOnUiThread(() => ExceptionHandling(exception, true));
                        return;
                    }
                });

                resultDetail = new ResultSlipDetail();
            }
            catch (Exception exception)
            {
                // エラーハンドリング
                ExceptionHandling(exception, true);
            }
        }
        /// <summary>
        /// 画面コントロールを設定する
        /// </summary>
        protected override void SetControls()
        {
            // ページ設定
            SetContentView(Resource.Layout.shipment_Warehouse);

            // The layout must be set before any FindViewById. Every view field used elsewhere is
            // bound here, and SetEventHandler and DispLabel below depend on these bindings.
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.HeaderScrollView);
            // コントロール取得
            TitleTextView = FindViewById<TextView>(Resource.Id.TitleTextView);
            CounterLabel = FindViewById<TextView>(Resource.Id.CounterLabel);
            ArticleTitleLabel = FindViewById<TextView>(Resource.Id.ArticleTitleLabel);
            ArticleEdit = FindViewById<EditText>(Resource.Id.ArticleEdit);
            ArticleDispLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleDispLabel);
            ArticleInputModeLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeLabel);
            ArticleInputModeDammyLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeDammyLabel);
            ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabel);
            ArticleNameLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleNameLabel);
            ArticleUnitLabel = FindViewById<TextView>(Resource.Id.ArticleUnitLabel);
            ArticleImage = FindViewById<ImageView>(Resource.Id.ArticleImage);
            Lot1TitleLabel = FindViewById<TextView>(Resource.Id.Lot1TitleLabel);
            Lot1Edit = FindViewById<EditText>(Resource.Id.Lot1Edit);
            Lot1DispLabel = FindViewById<MultilineTextView>(Resource.Id.Lot1DispLabel);
            Lot2TitleLabel = FindViewById<TextView>(Resource.Id.Lot2TitleLabel);
            Lot2Edit = FindViewById<EditText>(Resource.Id.Lot2Edit);
            Lot2DispLabel = FindViewById<MultilineTextView>(Resource.Id.Lot2DispLabel);
            LocationTitleLabel = FindViewById<TextView>(Resource.Id.LocationTitleLabel);
            LocationEdit = FindViewById<EditText>(Resource.Id.LocationEdit);
            LocationDispLabel = FindViewById<TextView>(Resource.Id.LocationDispLabel);
            StockStatusTitleLabel = FindViewById<TextView>(Resource.Id.StockStatusTitleLabel);
            StockStatusSpinner = FindViewById<EditText>(Resource.Id.StockStatus);
            StockStatusDispLabel = FindViewById<TextView>(Resource.Id.StockStatusDispLabel);
            StockStatusChangeButton = FindViewById<ImageButton>(Resource.Id.ChangeButton);
            QuantityTitleLabel = FindViewById<TextView>(Resource.Id.QuantityTitleLabel);
            QuantityEdit = FindViewById<EditText>(Resource.Id.QuantityEdit);
            QuantityDispLabel = FindViewById<TextView>(Resource.Id.QuantityDispLabel);
            StockMinusLabel = FindViewById<TextView>(Resource.Id.StockMinusLabel);
            ArticleScanButton = FindViewById<ImageButton>(Resource.Id.ArticleScanImage);
            Lot1ScanButton = FindViewById<ImageButton>(Resource.Id.Lot1ScanImage);
            Lot2ScanButton = FindViewById<ImageButton>(Resource.Id.Lot2ScanImage);
            LocationScanButton = FindViewById<ImageButton>(Resource.Id.LocationScanImage);
            QuantityScanButton = FindViewById<ImageButton>(Resource.Id.QuantityScanImage);
            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.SwitchTextView);
            StdLocationImageView = FindViewById<ImageView>(Resource.Id.StdLocationImageView);
            StdLocationTextView = FindViewById<TextView>(Resource.Id.StdLocationTextView);
            SkipImageView = FindViewById<ImageView>(Resource.Id.SkipImageView);
            SkipTextView = FindViewById<TextView>(Resource.Id.SkipTextView);
            SkipTextView2 = FindViewById<TextView>(Resource.Id.SkipTextView2);
            AttentionMessageCommonTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageCommonTextView);
            AttentionMessageShipmentTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageShipmentTextView);

            // 品目コード表示、および品目コードバーコード検出時は表示しない
            if (helper.SystemSettings.DisplayArticleCode == false)
            {
                // With article code display off, the code label is hidden; with it on,
                // ArticleInputModeDammyLabel is hidden instead. EnableControls adjusts both again
                // for each state.
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            }
            else
            {
                ArticleInputModeDammyLabel.Visibility = ViewStates.Gone;
            }

            //テキスト型の入力方法を設定
            Lot1Edit.InputType = Android.Text.InputTypes.ClassText;
            Lot2Edit.InputType = Android.Text.InputTypes.ClassText;

            LocationEdit.InputType = Android.Text.InputTypes.TextVariationEmailAddress | Android.Text.InputTypes.ClassText;

            // Handlers are attached before DispLabel, which hides the rows for lots and location
            // that the logged-in warehouse does not use.
            SetEventHandler();


            // The footer slots are passed as 1 to 4 for Back, Switch, standard location and Skip.
            // OnKeyDown maps F1 to F4 onto the same four image views.
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(StdLocationImageView, StdLocationTextView, 3);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            // SkipTextView2 is only a focus target on hardware-keyboard devices.
            // StockQuantityCheckActivation focuses it, and EnableControls makes it focusable only
            // in that state, so ENT there confirms through SkipButton_Clicked. Any other key is
            // marked unhandled.
            if (DeviceHasHardwareKeyboard)
            {
                SkipTextView2.EditorAction += (s, e) =>
                {
                    if (Services.BhtKey.IsENTKeyEvent(e.Event))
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
            DispLabel();
        }
        /// <summary>
        /// コントロールにイベントハンドラを設定します
        /// </summary>
        private void SetEventHandler()
        {
            // The five input fields share the same two handlers. Text changes send EL_TEXT_CHANGE,
            // which only updates scan button visibility. They are ignored while
            // ActivityStatusUpdate runs, so text that an operation sets itself does not re-enter
            // the state machine.
            int[] resourceIdList = new int[] {
                Resource.Id.ArticleEdit,
                Resource.Id.Lot1Edit,
                Resource.Id.Lot2Edit,
                Resource.Id.LocationEdit,
                Resource.Id.QuantityEdit
            };
            foreach (int resourceId in resourceIdList)
            {
                EditText editText = FindViewById<EditText>(resourceId);

                editText.TextChanged += (sender, e) =>
                {
                    if (isActivityStatusUpdate == false)
                    {
                        ActivityStatusUpdate(EL_TEXT_CHANGE);
                    }
                };
                // Next, Done or an ENT key event, as judged by BhtKey.IsENTKeyEvent, completes the
                // field with EL_INPUT_COMP. Any other editor action is left unhandled. Every
                // editor action, completing or not, refreshes the auto-logout timer.
                editText.EditorAction += (sender, e) =>
                {
                    if (e.ActionId == ImeAction.Next || e.ActionId == ImeAction.Done || MelleLix.ZaikoSuite.Xamarin.Droid.Services.BhtKey.IsENTKeyEvent(e.Event))
                    {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }
                    // 自動ログアウトのタイマーを更新
                    updateAutoLogoutTimer(sender, e);
                }; ;
            }

            // All five scan buttons share one handler, which hides the keyboard before the base
            // scan handling runs.
            ArticleScanButton.Click += ScanButton_Clicked;
            Lot1ScanButton.Click += ScanButton_Clicked;
            Lot2ScanButton.Click += ScanButton_Clicked;
            LocationScanButton.Click += ScanButton_Clicked;
            QuantityScanButton.Click += ScanButton_Clicked;

            // The status field is an EditText used as a selector. Tapping it opens
            // StockStatus_ShowList, and StockStatusPicker_Completed applies a chosen index.
            StockStatusChangeButton.Click += StockStatusChangeButton_Clicked;
            StockStatusSpinner.Click += StockStatus_ShowList;

            // Each footer action is wired on both its icon and its caption, so either can be
            // tapped.
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;
            StdLocationImageView.Click += StdLocationButton_Clicked;
            StdLocationTextView.Click += StdLocationButton_Clicked;
            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;

            // Touching the header area hides the soft keyboard.
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }
        /// <summary>
        /// HeaderScrollView_Touch
        /// </summary>
        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            HideKeyboard(ArticleEdit);
        }
        #endregion

        #region テキスト入力・バーコード等処理

        /// <summary>
        /// 品目入力処理
        /// </summary>
        /// <param name="inputData">読み取りデータ</param>
        /// <param name="bartype">バーコード識別</param>
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            // Resolves the typed or scanned article and moves on to the next step. It is async
            // void, so ArticleInputOperation returns before the lookup ends and the callback does
            // the rest. Empty input throws at once and lands in the catch, which clears the
            // article, refocuses its field and shows the error. A false result in the callback
            // does the same clearing and refocusing.
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力して下さい");
                }

                if (scanned == false)
                {
                    DeviceService.Instance.BeepOK();
                }

                await ArticleInputAsync(inputData, articleInputMode, bartype, (result) =>
                {
                    if (result == false)
                    {
                        ArticleDispClear();
                        ArticleEdit.RequestFocus();
                    }
                    else
                    {
                        // The display and step selection run only when TransitionKeyCodeInput
                        // returns false and the resolved article has a barcode. In every other
                        // case the callback only calls isEnabledNextEvent(true).
                        if (!TransitionKeyCodeInput() && resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                        {
                            // 品目がコードバーコードで検出された場合以外で画像表示
                            string imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);
                            if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                            {
                                // 品目名を拡張
                                ArticleNameLabel.SetMinLines(4);
                                ArticleNameLabel.SetMaxLines(4);
                                ArticleImage.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                ArticleImage.Visibility = ViewStates.Gone;
                                ArticleImage.SetImageDrawable(null);
                            }

                            // ArticleCodeInputSearch decides which identifier goes into the edit
                            // field and display label and which goes into the small code label.
                            // DispArticle applies the same swap.
                            if (helper.SystemSettings.ArticleCodeInputSearch == true)
                            {
                                ArticleDispLabel.Text = ArticleEdit.Text = GetArticleCode();
                                ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
                            }
                            else
                            {
                                ArticleDispLabel.Text = ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                                ArticleCodeLabel.Text = GetArticleCode();
                            }

                            // HT注意メッセージ共通機能が有効且つ注意メッセージ（共通）が登録されている場合は表示する
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                            {
                                AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }

                            // HT注意メッセージ共通機能が有効且つ注意メッセージ（出荷）が登録されている場合は表示する
                            if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                            {
                                AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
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
                            // For label-quantity barcodes, a non-zero quantity read from the label
                            // is moved into labelPackageQuantityString and resultDetail.Quantity
                            // is reset to 0. DispQuantity then offers that text as the default
                            // quantity when no stock or GS1 lot quantity takes precedence.
                            if (CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) && resultDetail.Quantity != 0)
                            {
                                // ラベル数量に設定された小数値はそのままの値で設定する
                                labelPackageQuantityString = resultDetail.Quantity.ToStringHT();
                                // ラベル数量を入力したら数量フィールドはクリアする
                                resultDetail.Quantity = 0;
                            }

                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                            {
                                Lot1Edit.Text = resultDetail.Lot;
                                Lot2Edit.Text = resultDetail.Lot2;
                                if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    LocationInputActivation();
                                }
                                else
                                {
                                    SearchStockTransition();
                                }
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot1InputActivation();
                            }
                            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2InputActivation();
                            }
                            else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else
                            {
                                SearchStockTransition();
                            }
                        }
                    }

                    // isEnabledNextEvent(true) is called whatever the result. The Operation
                    // methods check isEnabledNextEvent(false) before they handle completion
                    // events.
                    isEnabledNextEvent(true);
                });
            }
            catch (Exception exception)
            {
                ArticleDispClear();
                ArticleEdit.RequestFocus();
                ExceptionHandling(exception, false);
            }
        }

        /// <summary>
        /// ロット１入力処理
        /// </summary>
        /// <param name="inputData">読み取りデータ</param>
        private void Lot1InputProcess(string inputData, string bartype, Action<bool> afterInput)
        {
            // Validates lot 1 through Lot1Input. Its first callback receives the parsed lot 1, lot
            // 2 and whether the input was GS1, and its second runs on rejection and clears and
            // refocuses the field. afterInput gets the GS1 flag so the caller can skip lot 2. A
            // thrown exception also clears and refocuses the field, then is rethrown so the
            // surrounding Operation reports it.
            try
            {
                Lot1Input(inputData, bartype, (lot1, lot2, isGS1Input) =>
                {
                    if (scanned == false)
                    {
                        DeviceService.Instance.BeepOK();
                    }

                    Lot1DispLabel.Text = Lot1Edit.Text = resultDetail.Lot = lot1;
                    if (isGS1Input == true)
                    {
                        Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot2;
                        //(GS1のみ)GS1の(30)に数量が設定されている場合は、数量フィールドにデータ登録は行なわない。Lotも変更してはいけない。
                        if (resultDetail.Quantity != 0)
                        {
                            // With GS1 input, a non-zero quantity from the label is parked in
                            // labelPackageQuantityStringLotInput and cleared from resultDetail.
                            // DispQuantity prefers it over the article label quantity, and
                            // Lot1InputActivation empties it whenever lot 1 input starts over.
                            labelPackageQuantityStringLotInput = resultDetail.Quantity.ToStringHT();
                            resultDetail.Quantity = 0;
                        }
                    }

                    afterInput(isGS1Input);
                }, () =>
                {
                    // エラーになったら、ロット入力のフィールドをクリアし、フォーカスをセットする
                    Lot1Edit.Text = "";
                    Lot1Edit.RequestFocus();
                });
            }
            catch (Exception exception)
            {
                // エラーになったら、ロット入力のフィールドをクリアし、フォーカスをセットする
                Lot1Edit.Text = "";
                Lot1Edit.RequestFocus();
                throw exception;
            }
        }

        /// <summary>
        /// ロット２入力処理
        /// </summary>
        /// <param name="inputData">読み取りデータ</param>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            try
            {
                // Same pattern as lot 1 without GS1 handling. The accepted lot is written to the
                // field, the display label and resultDetail.Lot2, then afterInput picks the next
                // step. An exception clears and refocuses the field and is rethrown.
                Lot2Input(inputData, bartype, (lot) =>
                {
                    if (scanned == false)
                    {
                        DeviceService.Instance.BeepOK();
                    }

                    Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot;

                    afterInput();
                });
            }
            catch (Exception exception)
            {
                Lot2Edit.Text = "";
                Lot2Edit.RequestFocus();
                throw exception;
            }
        }

        /// <summary>
        /// ロケーション入力処理
        /// </summary>
        /// <param name="inputData">読み取りデータ</param>
        private void LocationInputProcess(string inputData, string bartype)
        {
            try
            {
                // The location accepted by LocationInput is written to the field, the display
                // label and resultDetail. On exception the field is cleared and refocused and the
                // exception rethrown, so the SearchStockTransition call that follows in
                // LocationInputOperation does not run.
                LocationInput(inputData, bartype, location =>
                {
                    if (scanned == false)
                    {
                        DeviceService.Instance.BeepOK();
                    }

                    LocationDispLabel.Text = LocationEdit.Text = resultDetail.Location.Code.CodeValue = location.Code.CodeValue;
                });
            }
            catch (Exception exception)
            {
                // エラーになったら、ロケーションのフィールドクリアして、フォーカスセットする
                LocationEdit.Text = "";
                LocationEdit.RequestFocus();
                throw exception;
            }
        }

        /// <summary>
        /// 在庫状態入力処理
        /// </summary>
        /// <param name="stockStatusIndex">在庫状態一覧で選択した項目のインデックス</param>
        protected override void StockStatusPicker_Completed(int stockStatusIndex)
        {
            // Applies the entry of stockStatusList at the chosen index to the field and to
            // resultDetail, then sends the completion event. In stock status input that event
            // leads to QuantityInputActivation. An index outside the list throws and is shown as
            // an error.
            try
            {
                StockStatusSpinner.Text = stockStatusList[stockStatusIndex].Name;
                resultDetail.StockStatus.Code.CodeValue = stockStatusList[stockStatusIndex].Code.CodeValue;
                ActivityStatusUpdate(EL_INPUT_COMP);
            }
            catch (Exception exception)
            {
                ExceptionHandling(exception, false);
            }
        }

        /// <summary>
        /// 数量入力処理
        /// </summary>
        /// <param name="inputData">読み取りデータ</param>
        private void QuantityInputProcess(string inputData, string bartype)
        {
            // Parses the quantity, stores it, then either adds the line or stops at the
            // negative-stock confirmation. Empty input only plays the NG beep and stays in
            // quantity input. Exceptions refocus the quantity field and are rethrown to
            // QuantityInputOperation, whose catch shows them.
            bool errIFlg = false;

            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    DeviceService.Instance.BeepNG();
                    return;
                }

                Quantity inQty = 0;

                // QuantityInput reports the parsed value through the callback. inQty keeps 0 if
                // the callback is not invoked.
                QuantityInput(inputData, bartype, qty =>
                {
                    inQty = (Quantity)qty;
                }
                );

                QuantityDispLabel.Text = QuantityEdit.Text = inQty.ToString();
                resultDetail.Quantity = inQty;

                // When CommonFunc.CheckStockMinus returns true, the line is not added yet: the
                // keyboard is hidden and StockQuantityCheckActivation shows the "在庫マイナス！" label,
                // leaving the add to the Continue action. Otherwise the line is added straight
                // away.
                if (CommonFunc.CheckStockMinus(helper.LoginStatus, resultDetail, helper.SystemSettings))
                {
                    if (scanned == false)
                    {
                        DeviceService.Instance.BeepOK();
                    }

                    // キーボードを表示している場合に限り対象
                    if (this.CurrentFocus != null)
                    {
                        // キーボードを非表示
                        InputMethodManager imm = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                        imm.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                    }

                    StockQuantityCheckActivation();
                }
                else
                {
                    AddDetail();
                }
            }
            catch (Exception exception)
            {
                if (!errIFlg)
                {
                    QuantitySetFocus(QuantityEdit);
                }
                throw exception;
            }
        }

        /// <summary>
        /// 明細追加処理
        /// </summary>
        private void AddDetail()
        {
            // Sends the current resultDetail as one slip line and resets the screen for the next
            // article. The quantity is parsed again from QuantityEdit, so the text in the field at
            // this moment is what gets sent. Any exception is shown here and not rethrown, so
            // callers carry on afterwards.
            try
            {
                ResultSlipDetail detail = this.resultDetail as ResultSlipDetail;
                decimal qty = 0;
                QuantityInput(QuantityEdit.Text, "", q =>
                {
                    qty = q;
                }
                );
                detail.Quantity = qty;

                // A fresh initial slip is requested for every line and marked as a warehouse
                // transfer. The slip object is not kept between lines; what carries over is the
                // token.
                ShipmentResultSlip slip = ZSAPIAccess.Shipment_ResultGetInitialSlip(helper.LoginStatus, ResultInputMethod.Mobile);
                slip.SlipType = ShipmentResultSlipType.WarehouseTransfer;

                #region 倉庫間出荷先倉庫指定判定
                // 倉庫間出荷先倉庫指定判定
                string inWarehouse = this.Intent.GetStringExtra(Intent_CustomerCode);
                // The destination warehouse comes from the launching Intent under the
                // Intent_CustomerCode key. When that extra is missing or empty, the slip keeps its
                // initial target.
                if (!string.IsNullOrEmpty(inWarehouse))
                {
                    slip.TargetWarehouse.Code.CodeValue = inWarehouse;
                }
                #endregion

                // From the second line on, the saved token goes into the slip as subscription ID,
                // account ID and token joined by '&', for example "S1&A1&T1". On the first line
                // the token is instead taken from the third segment of the slip's own RegistToken.
                // A value with fewer than two '&' separators would throw here.
                if(!string.IsNullOrEmpty(token))
                {
                    string registToken = helper.LoginStatus.Subscription.ID + "&" + helper.LoginStatus.Account.ID.CodeValue + "&" + token;
                    slip.RegistToken = registToken;
                }
                else
                {
                    string[] registTokenItem;
                    registTokenItem = slip.RegistToken.Split('&');
                    token = registTokenItem[2];
                }
                // Detail numbers start at 1 and follow count, so the third line added gets
                // DetailNo 3.
                detail.DetailNo = count + 1;

                ZSAPIAccess.Shipment_ResultAddDetail_Mobile(helper.LoginStatus, slip, detail);
                // count is raised only after the API call returns, so a failed add leaves the
                // numbering unchanged. The counter shows at most 999 in three digits: 7 becomes
                // "007" and 1200 shows "999".
                count++;
                int displayCount = Math.Min(count, 999);
                CounterLabel.Text = displayCount.ToString("000");

                // The location is cloned before resultDetail is replaced. With the ContinuedEntry
                // setting it seeds the next line and locationCodeDefault, which
                // LocationInputActivation and the location Skip action reuse.
                Location location = resultDetail.Location.Clone() as Location;
                resultDetail = new ResultSlipDetail();

                if (helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                {
                    resultDetail.Location = location;
                    locationCodeDefault = location.Code.CodeValue;
                }

                ArticleDispClear();
                Lot1Edit.Text = "";
                Lot2Edit.Text = "";
                LocationEdit.Text = "";
                StockStatusSpinner.Text = "";
                QuantityEdit.Text = "";

                isEnabledNextEvent(true);

                // EL_REGIST then goes through ActivityStatusUpdate in the current state. From
                // quantity input it activates article input. In the stock check state that event
                // has no case, and StockQuantityCheckOperation activates article input itself.
                DeviceService.Instance.BeepLineEntry();

                // 登録した場合
                ActivityStatusUpdate(EL_REGIST);
            }
            catch (Exception exception)
            {
                ExceptionHandling(exception, false);
            }
        }
        #endregion

        #region 各ボタンの押下処理

        /// <summary>
        /// スキャン読み取りボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ScanButton_Clicked(object sender, System.EventArgs e)
        {
            // Hides the soft keyboard before handing over to the base scan handling.
            HideKeyboard(ArticleEdit);
            base.ScanButton_Clicked(sender, e);
        }

        /// <summary>
        /// 切替ボタンの押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchButton_Clicked(object sender, System.EventArgs e)
        {
            // The Switch footer changes meaning by state, matching the captions EnableControls
            // sets. It switches input mode in article input, opens stock browse in lot and
            // location input, opens the status list in stock status input and opens the quantity
            // assist in quantity input. It does nothing in the stock check state.
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                ActivityStatusUpdate(EL_INPUT_CHANGE);
                return;
            }
            if (activityStatus == ActivityStatus.Lot1Input || activityStatus == ActivityStatus.Lot2Input || activityStatus == ActivityStatus.LocationInput)
            {
                DeviceService.Instance.BeepOK();
                // Stock browse receives the warehouse and the current article through the
                // application DataStore. Its result comes back under RequestCode.StockBrowse,
                // which OnActivityResult applies.
                Intent intent = new Intent(this, typeof(StockDetailActivity)).PutExtra(Intent_Mode, (int)StockDetailActivity.Mode.SelectIncludeQuantity);
                MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Warehouse"] = helper.LoginStatus.Warehouse;
                MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Article"] = resultDetail.Article;
                StartActivityForResult(intent, (int)RequestCode.StockBrowse);
                OverridePendingTransition(0, 0);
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
        /// 標準ロケボタンの押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StdLocationButton_Clicked(object sender, System.EventArgs e)
        {
            // Routes EL_ASSIST only from lot and location input. The lot states use it for the
            // date helper, and the location state uses it for the article's standard location.
            if (activityStatus == ActivityStatus.Lot1Input || activityStatus == ActivityStatus.Lot2Input || activityStatus == ActivityStatus.LocationInput)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        /// <summary>
        /// 戻るボタンの押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Clicked(object sender, System.EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }

        /// <summary>
        /// SKIPボタンの押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkipButton_Clicked(object sender, System.EventArgs e)
        {
            // The Skip footer sends different events. In article input it sends registration,
            // which matches its Register caption there. In the stock check state it sends
            // confirmation, and in all other states it sends EL_SKIP.
            string element = EL_SKIP;
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                element = EL_REGIST;
            }
            else if (activityStatus == ActivityStatus.StockQuantityCheck)
            {
                element = EL_INPUT_COMP;
            }
            ActivityStatusUpdate(element);
        }
        #endregion

        #region 画面状態更新処理

        /// <summary>
        /// 画面状態、もしくは引数により処理を分ける
        /// </summary> 
        /// <param name="element">
        /// 処理要素
        /// null : 画面状態による
        /// onTextChanged : テキスト変更時
        /// comp : 完了ボタン押下時
        /// switch : 切替ボタン押下時
        /// back : 戻るボタン押下時
        /// skip : SKIPボタン押下時
        /// </param>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // Dispatches one event to the handler of the current state. isActivityStatusUpdate
                // is raised for the whole dispatch so TextChanged events caused by the handlers
                // are ignored, and it is cleared in finally even after an error. A nested call, as
                // from AddDetail or StockStatusPicker_Completed, clears it on its own exit before
                // the outer call ends.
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
            catch (Exception exception)
            {
                // 例外処理
                ExceptionHandling(exception, false);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        /// <summary>
        /// 品目入力状態時の処理を行います。
        /// </summary>
        private void ArticleInputOperation(string element)
        {
            // Completion, Skip and Register events first pass the isEnabledNextEvent(false) check.
            // When it returns false the event is dropped.
            try
            {
                // 引数要素判定
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_REGIST)
                {
                    // 入力完了時の実行有無判定
                    if (isEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }

                // 引数要素判定
                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        // バーコードスキャン検出無しの場合のみ対象
                        if (DeviceHasScanner == false)
                        {
                            // Without a scanner device, the scan button visibility follows whether
                            // the field is empty. With a scanner, EnableControls keeps the button
                            // hidden.
                            ArticleScanButton.Visibility = getVisibility(ArticleEdit.Text == "");
                        }
                        break;
                    case EL_INPUT_SCAN:
                        // 品目入力処理
                        ArticleInputProcess(scanData, barcordType);
                        break;
                    case EL_INPUT_COMP:
                        // 品目入力処理
                        ArticleInputProcess(ArticleEdit.Text, "");
                        break;
                    case EL_INPUT_CHANGE:
                        // 切替操作より更新
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, false).ToXamarin();
                        // 入力方法表示
                        DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
                        // NextInputMode works on the Maui enum, so the mode is converted there and
                        // back. Re-activation refreshes focus, the controls and the mode label.
                        ArticleInputActivation();
                        break;
                    // Registration runs before the beep and Finish. If RegistHT throws, the catch
                    // reports the error and the screen stays open with its lines.
                    case EL_REGIST:
                        // 出荷登録
                        RegistHT();
                        DeviceService.Instance.BeepRegist();
                        // 出荷画面なので終了
                        Finish();
                        break;
                    case EL_BACK:
                        // 戻り時の破棄処理確認アラート表示
                        if (count > 0)
                        {
                            // With lines already added, the dispose warning is shown with
                            // ArticleInputActivation passed as its callback. With none, the screen
                            // closes directly.
                            ShowWarningDispose(ArticleInputActivation);
                        }
                        else
                        {
                            // 出荷画面なので終了
                            Finish();
                        }

                        break;
                }




            }
            catch (Exception exception)
            {
                // 例外処理
                ExceptionHandling(exception, false);
            }
        }
        /// <summary>
        /// ロット１入力状態時の処理を行います。
        /// </summary>
        private void Lot1InputOperation(string element)
        {
            try
            {
                // 引数要素判定
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    // 入力完了時の実行有無判定
                    if (isEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }

                // commonProcess picks the input source per event: the field for completion and the
                // date helper, the scan buffer for a scan, and an emptied field for Skip, so Skip
                // submits an empty lot to Lot1Input. After acceptance, a GS1 read skips lot 2.
                // Otherwise lot 2, location or the stock search follows, whichever the warehouse
                // uses first.
                Action<string> commonProcess = (el) =>
                {
                    string inputData = "";
                    string bartype = "";

                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        inputData = Lot1Edit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        inputData = scanData;
                        bartype = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {
                        Lot1Edit.Text = "";
                    }

                    // ロット１入力処理
                    Lot1InputProcess(inputData, bartype, isGS1Input =>
                    {
                        // GS1読み込みの場合は全ての項目が読み込まれているので、ロット２入力をスキップする
                        if (isGS1Input == false && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            // ロットの２つ目の設定がされている倉庫の場合は、ロット２の入力をアクティブにする
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            // ロケーション入力アクティブにする
                            LocationInputActivation();
                        }
                        else
                        {
                            // 在庫検索のファンクションを呼ぶ
                            SearchStockTransition();
                        }
                    });
                };

                // 引数要素判定
                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        // バーコードスキャン検出無しの場合のみ対象
                        if (DeviceHasScanner == false)
                        {
                            Lot1ScanButton.Visibility = getVisibility(Lot1Edit.Text == "");
                        }
                        break;
                    case EL_INPUT_SCAN:
                    case EL_INPUT_COMP:
                    case EL_SKIP:
                        commonProcess(element);
                        break;
                    // EL_ASSIST opens the date helper with the lot 1 date format and runs
                    // commonProcess when the helper calls back. The callback has its own try, so
                    // its errors are reported even when it runs after this method has returned.
                    case EL_ASSIST:
                        DeviceService.Instance.BeepOK();
                        HideKeyboard(Lot1Edit);
                        //日付入力チェック設定
                        LotDateSelect(Lot1Edit, helper.SystemSettings.DateFormatingLot1, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception exception)
                            {
                                ExceptionHandling(exception, false);
                            }
                        });
                        break;
                    // Back from lot 1 always returns to article input and clears the article.
                    case EL_BACK:
                        Lot1Edit.Text = "";
                        ArticleDispClear();
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception exception)
            {
                // 例外処理
                ExceptionHandling(exception, false);
            }
        }

        /// <summary>
        /// ロット２入力状態時の処理を行います。
        /// </summary>
        private void Lot2InputOperation(string element)
        {
            try
            {
                // 引数要素判定
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    // 入力完了時の実行有無判定
                    if (isEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }

                // Same flow as lot 1, reading Lot2Edit. After acceptance only location or the
                // stock search can follow.
                Action<string> commonProcess = (el) =>
                {
                    string inputData = "";
                    string bartype = "";

                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        inputData = Lot2Edit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        inputData = scanData;
                        bartype = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {
                        Lot2Edit.Text = "";
                    }

                    // ロット２入力処理
                    Lot2InputProcess(inputData, bartype, () =>
                    {
                        if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            // ロケーション入力アクティブにする
                            LocationInputActivation();
                        }
                        else
                        {
                            // 在庫検索のファンクションを呼ぶ
                            SearchStockTransition();
                        }
                    });
                };

                // 引数要素判定
                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        // バーコードスキャン検出無しの場合のみ対象
                        if (DeviceHasScanner == false)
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
                        DeviceService.Instance.BeepOK();
                        HideKeyboard(Lot2Edit);
                        //日付入力チェック設定
                        LotDateSelect(Lot2Edit, helper.SystemSettings.DateFormatingLot2, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception exception)
                            {
                                ExceptionHandling(exception, false);
                            }
                        });
                        break;
                    // Back from lot 2 returns to lot 1 when the warehouse uses it; otherwise it
                    // returns to article input with the article cleared.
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
            catch (Exception exception)
            {
                // 例外処理
                ExceptionHandling(exception, false);
            }
        }

        /// <summary>
        /// ロケーション入力状態時の処理を行います。
        /// </summary>
        private void LocationInputOperation(string element)
        {
            try
            {
                // 引数要素判定
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    // 入力完了時の実行有無判定
                    if (isEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }

                // 引数要素判定
                switch (element)
                {
                    // 文字変更時
                    case EL_TEXT_CHANGE:
                        // バーコードスキャン検出無しの場合のみ対象
                        if (DeviceHasScanner == false)
                        {
                            LocationScanButton.Visibility = getVisibility(LocationEdit.Text == "");
                        }
                        break;
                    // スキャン時
                    case EL_INPUT_SCAN:
                        // Each accepted location is followed by SearchStockTransition, which picks
                        // stock status input or quantity input as the next step.
                        LocationInputProcess(scanData, barcordType);
                        SearchStockTransition();
                        break;
                    // 完了時
                    case EL_INPUT_COMP:
                        LocationInputProcess(LocationEdit.Text, "");
                        SearchStockTransition();
                        break;
                    // 標準ロケボタン処理
                    case EL_ASSIST:
                        // The standard location comes from the article. EnableControls shows this
                        // footer action in location input only when that code is non-empty.
                        LocationInputProcess(resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        SearchStockTransition();
                        break;
                    // SKIP時
                    case EL_SKIP:
                        // Skip with ContinuedEntry submits the previous line's location,
                        // locationCodeDefault, which is empty before the first line. Otherwise an
                        // empty location is submitted.
                        if (helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                        {
                            LocationEdit.Text = locationCodeDefault;
                            LocationInputProcess(LocationEdit.Text, "");
                            SearchStockTransition();
                        }
                        else
                        {
                            LocationEdit.Text = "";
                            LocationInputProcess(LocationEdit.Text, "");
                            SearchStockTransition();
                        }
                        break;
                    // 戻る
                    case EL_BACK:
                        // Back clears the location and goes to the nearest earlier step in use. QR
                        // or GS1 input restarts at the article. Lot 2 is chosen only when
                        // Lot1BarType differs from BARCORD_TYPE_EAN128_LOTNONE and lot 2 is used,
                        // then lot 1, and otherwise article input.
                        LocationEdit.Text = "";
                        // QR、GS1の場合、戻った場合は品目から再入力
                        if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        // ﾛｯﾄの2つ目の使用設定がされている場合
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2Edit.Text = "";
                            Lot2InputActivation();
                        }
                        // ﾛｯﾄの使用設定がされている場合
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            Lot1InputActivation();
                        }
                        // ﾛｯﾄの設定がされていない場合
                        else
                        {
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                // 例外処理
                ExceptionHandling(exception, false);
            }
        }

        /// <summary>
        /// 在庫状態入力時の処理を行います。
        /// </summary>
        private void StockStatusInputOperation(string element)
        {
            // 引数要素判定 
            if (element == EL_SKIP && isEnabledNextEvent(false) == false)
            {
                return;
            }

            try
            {
                // Completion moves to quantity input. Skip selects the first listed status through
                // StockStatusPicker_Completed, which then sends the completion event itself. Only
                // Skip is checked with isEnabledNextEvent here.
                switch (element)
                {
                    case EL_INPUT_COMP:
                        QuantityInputActivation();
                        break;
                    case EL_SKIP:
                        DeviceService.Instance.BeepOK();
                        StockStatusPicker_Completed(0);
                        break;
                    case EL_BACK:
                        // The status code and field are cleared before stepping back, with isLoad
                        // off during the clearing. Unlike Back from location input, location comes
                        // first here, and the QR or GS1 rule applies only when the warehouse uses
                        // no location.
                        isLoad = false;
                        StockStatusSpinner.Text = "";
                        resultDetail.StockStatus.Code.CodeValue = "";
                        isLoad = true;

                        // ロケーション入力アクティブにする
                        if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        // QR、GS1の場合、戻った場合は品目から再入力
                        else if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        // ﾛｯﾄの2つ目の使用設定がされている場合
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2Edit.Text = "";
                            Lot2InputActivation();
                        }
                        // ﾛｯﾄの使用設定がされている場合
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            Lot1InputActivation();
                        }
                        // ﾛｯﾄの設定がされていない場合
                        else
                        {
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                ExceptionHandling(exception, false);
            }
        }
        /// <summary>
        /// 数量入力状態時の処理を行います。
        /// </summary>
        private void QuantityInputOperation(string element)
        {
            // Completion, Skip and Assist pass the isEnabledNextEvent check. Skip has no case
            // here, and EnableControls hides the Skip footer in this state.
            try
            {
                // 引数要素判定
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST)
                {
                    // 入力完了時の実行有無判定
                    if (isEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        // バーコードスキャン検出無しの場合のみ対象
                        if (DeviceHasScanner == false)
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
                        // The assist screen receives the article's packaged quantity as a string.
                        // Its total comes back in OnActivityResult under
                        // RequestCode.QuantityInput.
                        Intent quantityIntent = new Intent(this, typeof(QuantityInputActivity));
                        quantityIntent.PutExtra(Intent_PackagedQuantity, resultDetail.Article.PackagedQuantity.ToString());
                        StartActivityForResult(quantityIntent, (int)RequestCode.QuantityInput);
                        OverridePendingTransition(0, 0);
                        break;
                    case EL_BACK:
                        QuantityEdit.Text = "";
                        // Back clears the quantity and reopens stock status input. That step
                        // resets the status to the first entry of stockStatusList, so a status
                        // taken from a browsed stock is replaced.
                        resultDetail.Quantity = 0;

                        //入庫は品目選択した時点で数量が決まっていないと先に進めないので戻るは存在しないが、
                        //出荷、棚卸、棚移動は数量入力まで来たら品目選択時に数量が決まっているから戻る際は在庫状態が選択できる画面に戻る
                        StockStatusInputActivation();
                        break;
                    case EL_REGIST:
                        // EL_REGIST arrives from AddDetail after a line was added and starts the
                        // next article.
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception exception)
            {
                // 例外処理
                ExceptionHandling(exception, false);
            }
        }

        /// <summary>
        /// 在庫数チェック状態時の処理を行います。
        /// </summary>
        private void StockQuantityCheckOperation(string element)
        {
            // 引数要素判定
            if (element == EL_INPUT_COMP && isEnabledNextEvent(false) == false)
            {
                return;
            }

            try
            {
                // Back returns to quantity input with an empty field. Completion, the Continue
                // action, adds the line despite the warning and starts the next article. AddDetail
                // reports its own errors and does not rethrow, so article input is activated even
                // when the add failed.
                switch (element)
                {
                    case EL_BACK:
                        // 数量入力状態に設定
                        QuantityEdit.Text = "";
                        activityStatus = ActivityStatus.QuantityInput;
                        // フォーカスをあてる
                        SetFocusAndHydeKeyboard(QuantityEdit);
                        // 画面の活性化設定
                        EnableControls(activityStatus);

                        QuantityEdit.SetSelection(QuantityEdit.Text.Length);

                        break;
                    case EL_INPUT_COMP:
                        AddDetail();
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception exception)
            {
                ExceptionHandling(exception, false);
            }
        }
        #endregion

        #region 活性化

        /// <summary>
        /// 品目入力状態（活性化）
        /// </summary>
        private void ArticleInputActivation()
        {
            // Returns to the first step, resets the name label to two lines after any image
            // widening, and refreshes the input mode label.
            activityStatus = ActivityStatus.ArticleInput;
            SetFocusAndHydeKeyboard(ArticleEdit);
            EnableControls(activityStatus);

            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);

            DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);

        }

        /// <summary>
        /// ロット１入力状態（活性化）
        /// </summary>
        private void Lot1InputActivation()
        {
            // Clears the GS1 quantity left by a previous lot 1 read, so it cannot become the
            // default for a new lot entry.
            labelPackageQuantityStringLotInput = "";
            activityStatus = ActivityStatus.Lot1Input;
            SetFocusAndHydeKeyboard(Lot1Edit);
            EnableControls(activityStatus);
        }

        /// <summary>
        /// ロット２入力状態（活性化）
        /// </summary>
        private void Lot2InputActivation()
        {
            activityStatus = ActivityStatus.Lot2Input;
            SetFocusAndHydeKeyboard(Lot2Edit);
            EnableControls(activityStatus);
        }

        /// <summary>
        /// ロケーション入力状態（活性化）
        /// </summary>
        private void LocationInputActivation()
        {
            // Prefills the previous line's location under ContinuedEntry and empties the field
            // otherwise. The cursor is then placed at the end of the text.
            if (helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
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
        /// 在庫状態入力状態（活性化）
        /// </summary>
        private void StockStatusInputActivation()
        {
            // Defaults to the first entry of stockStatusList, so the list must hold at least one
            // entry or index 0 throws. When no stock matched, SearchStockTransition fills it from
            // the master list, which has entries only after ActivityInit's background load has
            // returned some.
            activityStatus = ActivityStatus.StockStatusInput;

            // 在庫状態
            resultDetail.StockStatus.Code.CodeValue = stockStatusList[0].Code.CodeValue;
            StockStatusSpinner.Text = stockStatusList[0].Name;
            StockStatusSetFocus();
            EnableControls(activityStatus);
        }


        /// <summary>
        /// 数量入力状態（活性化）
        /// </summary> 
        private void QuantityInputActivation()
        {
            // DispQuantity fills the default before the state switch. The whole text is selected
            // afterwards so a new entry replaces it.
            DispQuantity();
            activityStatus = ActivityStatus.QuantityInput;
            QuantitySetFocus(QuantityEdit);
            EnableControls(activityStatus);
            QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
        }

        /// <summary>
        /// 在庫数チェック状態（活性化）
        /// </summary> 
        private void StockQuantityCheckActivation()
        {
            activityStatus = ActivityStatus.StockQuantityCheck;
            EnableControls(activityStatus);

            // The scroll and focus are posted to the header scroll view's queue so they run after
            // the layout changes made by EnableControls. With a hardware keyboard, focus moves to
            // SkipTextView2 so ENT confirms.
            HeaderScrollView.Post(new Java.Lang.Runnable(() =>
            {
                HeaderScrollView.FullScroll(FocusSearchDirection.Down);

                if (DeviceHasHardwareKeyboard)
                {
                    SkipTextView2.RequestFocusFromTouch();
                }
            }));
        }
        #endregion

        /// <summary>
        /// カメラ読み取り処理
        /// </summary>
        /// <param name="inputData">読み取りデータ</param>
        /// <param name="barType">バーコードタイプ</param>
        protected override void AfterScan(string inputData, string barType = "")
        {
            // Stores the scan in scanData and barcordType, which the Operation methods read for
            // EL_INPUT_SCAN.
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        #region State

        /// <summary>
        /// StockStatusCodeList
        /// </summary>
        private const string STATE_StockStatusCodeList = "STATE_StockStatusCodeList";
        /// <summary>
        /// StockStatusNameList
        /// </summary>
        private const string STATE_StockStatusNameList = "STATE_StockStatusNameList";

        /// <summary>
        /// 復元用：品目キー
        /// </summary>
        private const string STATE_ArticleKeycode = "STATE_ArticleKeycode";
        /// <summary>
        /// 復元用：画面状態
        /// </summary>
        private const string STATE_ActivityStatus = "STATE_ActivityStatus";

        /// <summary>
        /// 復元用：ロケーション
        /// </summary>
        private const string STATE_LocationDispLabel = "STATE_LocationDispLabel";
        /// <summary>
        /// 復元用：ロット１
        /// </summary>
        private const string STATE_Lot1DispLabel = "STATE_Lot1DispLabel";
        /// <summary>
        /// 復元用：ロット２
        /// </summary>
        private const string STATE_Lot2DispLabel = "STATE_Lot2DispLabel";
        /// <summary>
        /// 復元用：在庫状態
        /// </summary>
        private const string STATE_StockStatusDispLabel = "STATE_StockStatusDispLabel";
        /// <summary>
        /// 復元用：在庫状態
        /// </summary>
        private const string STATE_StockStatusCode = "STATE_StockStatusCode";
        /// <summary>
        /// 復元用：ラベル数量
        /// </summary>
        private const string STATE_LabelPackageQuantity = "STATE_LabelPackageQuantity";
        /// <summary>
        /// 復元用：ラベル数量ロットInput
        /// </summary>
        private const string STATE_LabelPackageQuantityLotInput = "STATE_LabelPackageQuantityLotInput";
        /// <summary>
        /// 復元用：在庫数量
        /// </summary>
        private const string STATE_StockQuantityString = "STATE_StockQuantityString";
        /// <summary>
        /// 復元用：数量
        /// </summary>
        private const string STATE_Quantity = "STATE_Quantity";
        /// <summary>
        /// 復元用：行数
        /// </summary>
        private const string STATE_Count = "STATE_Count";
        /// <summary>
        /// 復元用：ロケーション初期値
        /// </summary>
        private const string STATE_LocationCodeDefault = "STATE_LocationCodeDefault";
        /// <summary>
        /// 復元用：token
        /// </summary>
        private const string STATE_Token = "STATE_Token";

        #endregion

        /// <summary>
        /// 画面復元保存
        /// </summary>
        protected override void SaveInstanceState(Android.OS.Bundle savedInstanceState)
        {
            // Saves what LoadInstanceState needs to rebuild the screen. stockStatusList is
            // flattened into two parallel string lists of codes and names in the same order. The
            // article is saved only as its barcode, and only when one is set. Lots and location
            // are taken from the display labels, which EnableControls keeps in step with the
            // fields.
            base.SaveInstanceState(savedInstanceState);
           
            stockStatusCodeList = new List<string>();
            stockStatusNameList = new List<string>();
            foreach (StockStatus stockStatus in stockStatusList)
            {
                stockStatusCodeList.Add(stockStatus.Code.CodeValue);
                stockStatusNameList.Add(stockStatus.Name);
            }
            savedInstanceState.PutStringArrayList(STATE_StockStatusCodeList, stockStatusCodeList);
            savedInstanceState.PutStringArrayList(STATE_StockStatusNameList, stockStatusNameList);

            if (resultDetail.Article != null)
            {
                savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
            }

            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);

            savedInstanceState.PutString(STATE_LocationDispLabel, LocationDispLabel.Text);
            savedInstanceState.PutString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            savedInstanceState.PutString(STATE_Lot2DispLabel, Lot2DispLabel.Text);

            savedInstanceState.PutString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);
            savedInstanceState.PutString(STATE_StockStatusCode, resultDetail.StockStatus.Code.CodeValue);
            savedInstanceState.PutString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            savedInstanceState.PutString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
            savedInstanceState.PutString(STATE_StockQuantityString, stockQuantityString);

            // The quantity is saved from its display label. It is written back only when the stock
            // check state is restored.
            savedInstanceState.PutString(STATE_Quantity, QuantityDispLabel.Text);

            savedInstanceState.PutInt(STATE_Count, count);
            savedInstanceState.PutString(STATE_LocationCodeDefault, locationCodeDefault);

            savedInstanceState.PutString(STATE_Token, token);
        }

        /// <summary>
        /// 画面復元読込
        /// </summary>
        protected override void LoadInstanceState(Android.OS.Bundle savedInstanceState)
        {
            // Rebuilds values from the bundle, using current values as defaults for missing keys,
            // then re-enters the saved state through its Activation method.
            base.LoadInstanceState(savedInstanceState);
           
            stockStatusList = new List<StockStatus>();
            stockStatusCodeList = savedInstanceState.GetStringArrayList(STATE_StockStatusCodeList).ToList();
            stockStatusNameList = savedInstanceState.GetStringArrayList(STATE_StockStatusNameList).ToList();

            // A missing state key falls back to the current activityStatus.
            ActivityStatus state = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            string articleKeycode = savedInstanceState.GetString(STATE_ArticleKeycode, "");

            resultDetail = resultDetail ?? new ResultSlipDetail();
            // Each restored lot and location is written to both resultDetail and its edit field,
            // defaulting to the current display label text.
            resultDetail.Lot = Lot1Edit.Text = savedInstanceState.GetString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            resultDetail.Lot2 = Lot2Edit.Text = savedInstanceState.GetString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            resultDetail.Location.Code.CodeValue = LocationEdit.Text = savedInstanceState.GetString(STATE_LocationDispLabel, LocationDispLabel.Text);
            resultDetail.StockStatus.Code.CodeValue = savedInstanceState.GetString(STATE_StockStatusCode, "");
            StockStatusSpinner.Text = savedInstanceState.GetString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);
            labelPackageQuantityString = savedInstanceState.GetString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            labelPackageQuantityStringLotInput = savedInstanceState.GetString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
            stockQuantityString = savedInstanceState.GetString(STATE_StockQuantityString, stockQuantityString);
            count = savedInstanceState.GetInt(STATE_Count, count);
            locationCodeDefault = savedInstanceState.GetString(STATE_LocationCodeDefault, locationCodeDefault);

            token = savedInstanceState.GetString(STATE_Token, token);

            //在庫状態マスタのList作成
            if (stockStatusCodeList.Count > 0)
            {
                // Codes and names are paired by index, so both saved lists must have the same
                // length.
                for (int i = 0; i < stockStatusCodeList.Count; i++)
                {
                    StockStatus status = new StockStatus();
                    status.Code.CodeValue = stockStatusCodeList[i];
                    status.Name = stockStatusNameList[i];
                    stockStatusList.Add(status);
                }
            }

            int displayCount = Math.Min(count, 999);
            CounterLabel.Text = displayCount.ToString("000");
            // 品目入力以外の状態の場合は品目情報を復元する
            if (state != ActivityStatus.ArticleInput)
            {
                // Only states past article input reload the article from its saved barcode. They
                // use the same image and attention message display as article selection.
                SetArticleSelectFix(articleKeycode);
                DispArticle();
                // 品目がコードバーコードで検出された場合以外で画像表示
                if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                {
                    string imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);
                    if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                    {
                        // 品目名を拡張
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

                    // HT注意メッセージ共通機能が有効且つ注意メッセージ（共通）が登録されている場合は表示する
                    if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                    {
                        AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                        AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                    }

                    // HT注意メッセージ共通機能が有効且つ注意メッセージ（出荷）が登録されている場合は表示する
                    if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                    {
                        AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                        AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
                    }
                }
            }

            // Some Activation methods reinitialise restored values. LocationInputActivation
            // replaces the location text with the default or empty. StockStatusInputActivation
            // resets the status to the first list entry, and QuantityInputActivation recomputes
            // the quantity from the restored strings.
            switch (state)
            {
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
                case ActivityStatus.StockQuantityCheck:
                    // The stock check state is rebuilt in steps: quantity input first, then the
                    // saved quantity text, then the check state itself, so captions and focus
                    // match that state.
                    QuantityInputActivation();
                    QuantityEdit.Text = savedInstanceState.GetString(STATE_Quantity, QuantityDispLabel.Text);
                    StockQuantityCheckActivation();
                    break;
            }
        }

        #region オーバーライドメソッド

        /// <summary>
        /// 品目名表示を行う
        /// </summary>
        protected override void SetArticleName()
        {
            // Leaves the label unchanged when no article is set.
            if (resultDetail.Article != null)
            {
                ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
            }
        }

        /// <summary>
        /// 例外ハンドリングを行う
        /// </summary>
        /// <param name="ex">例外事象</param>
        /// <param name="closePage">エラー後に画面を閉じるかのフラグ（true：閉じる）</param>
        /// <remarks>オーバーライドする際は必ずベースのControlerPageを呼ぶ事</remarks>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            // Builds the title and message through GetErrorMessage. If that returns false, the
            // inner exception's message, or the exception's own message when there is no inner
            // one, is placed in front of whatever message it produced.
            string title = "エラー";
            string errMessage = "";
            if (GetErrorMessage(ex, ref title, ref errMessage) == false)
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            ErrInfo clsErrInfo = new ErrInfo();
            // A message that ErrInfo recognises as a known code is replaced by ErrInfo's text for
            // that code.
            ErrInfo.ErrCode sErrCode = ErrInfo.Code(errMessage);
            if (sErrCode != ErrInfo.ErrCode.None)
            {
                errMessage = clsErrInfo.Message(sErrCode);
            }

            ShowErrorMessage(title, errMessage, () =>
            {
                // After the dialog closes, messages about a duplicate login or a logout from
                // another device close this screen and open LogoutActivity, whatever closePage is.
                // Otherwise closePage decides whether the screen closes.
                if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    Finish();
                    Intent intent = new Intent(this, typeof(LogoutActivity));
                    StartActivity(intent);
                    return;
                }
                else if (closePage)
                {
                    Finish();
                }
            });
        }

        /// <summary>
		/// 登録確認画面用の処理
		/// </summary>
        protected override void RegistHT()
        {
            // Registers every line sent under this session's token, in the same subscription,
            // account and token format AddDetail uses. The token is empty until the first line is
            // added, and the Register footer is shown only once count is above zero.
            string registToken = helper.LoginStatus.Subscription.ID + "&" + helper.LoginStatus.Account.ID.CodeValue + "&" + token;
            ZSAPIAccess.Shipment_ResultAdd_Mobile2(helper.LoginStatus, registToken);
        }

        #region ハードキー押下処理

        /// <summary>
        /// ハードキーが押下された際の処理
        /// </summary>
        /// <param name="keyCode">押下されたハードキーのキーコード</param>
        /// <param name="e">キーイベント</param>
        /// <returns>キーイベントを処理したか</returns>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 to F4 click the matching footer icon only when it is visible, yet return true
            // either way, so those keys never reach the base handler. All other keys go to the
            // base.
            switch (keyCode)
            {
                // 戻るボタン押下時
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible)
                    {
                        BackImageView.PerformClick();
                    }
                    return true;

                // 切替ボタン押下時
                case Keycode.F2:
                    if (SwitchImageView.Visibility == ViewStates.Visible)
                    {
                        SwitchImageView.PerformClick();
                    }
                    return true;

                // 標準ロケボタン押下時
                case Keycode.F3:
                    if (StdLocationImageView.Visibility == ViewStates.Visible)
                    {
                        StdLocationImageView.PerformClick();
                    }
                    return true;

                // SKIPボタン押下時
                case Keycode.F4:
                    if (SkipImageView.Visibility == ViewStates.Visible)
                    {
                        SkipImageView.PerformClick();
                    }
                    return true;

                default:
                    return base.OnKeyDown(keyCode, e);
            }
        }
        #endregion

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 項目名の表示と使用しない項目の非表示
        /// </summary>
        private void DispLabel()
        {
            // Titles come from ItemName. Rows for location, lot 1 and lot 2 are hidden here when
            // the warehouse does not use them, and EnableControls then toggles only the rows in
            // use.
            ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
            Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
            Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

            // ロケーションを使わない場合
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) == false)
            {
                LocationTitleLabel.Visibility = ViewStates.Gone;
                LocationDispLabel.Visibility = ViewStates.Gone;
                LocationEdit.Visibility = ViewStates.Gone;
                LocationScanButton.Visibility = ViewStates.Gone;
            }
            // Lotを使わないの場合
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) == false)
            {
                Lot1TitleLabel.Visibility = ViewStates.Gone;
                Lot1DispLabel.Visibility = ViewStates.Gone;
                Lot1Edit.Visibility = ViewStates.Gone;
                Lot1ScanButton.Visibility = ViewStates.Gone;
            }
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) == false)
            {
                Lot2TitleLabel.Visibility = ViewStates.Gone;
                Lot2DispLabel.Visibility = ViewStates.Gone;
                Lot2Edit.Visibility = ViewStates.Gone;
                Lot2ScanButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// 品目情報の表示
        /// </summary>
        private void DispArticle()
        {
            // Requires resultDetail.Article to be set.
            if (helper.SystemSettings.ArticleCodeInputSearch == true)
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
        /// 品目情報のクリア
        /// </summary>
        private void ArticleDispClear()
        {
            // 画面クリア
            resultDetail.Article = null;
            // Clears the article together with the quantity strings derived from it and the
            // ITF/JAN/BOWL key value, and hides the attention messages, so nothing from the
            // previous article is offered for the next one.
            ArticleEdit.Text = "";
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleUnitLabel.Text = "";
            ArticleImage.Visibility = ViewStates.Gone;
            ArticleImage.SetImageDrawable(null);
            // インスタンス変数クリア
            labelPackageQuantityString = "";
            labelPackageQuantityStringLotInput = "";
            stockQuantityString = "";
            // （ITF　JAN　BOWL入力キー値）
            ArticleInputITFJANbowlData = "";

            // HT注意メッセージを非表示に戻す
            AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
            AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
        }
        /// <summary>
        /// 在庫状態コントロールにフォーカスを合わせる
        /// </summary>
        private void StockStatusSetFocus()
        {
            // IMEを非表示にする
            if (this.CurrentFocus != null)
            {
                // Hides the soft keyboard because the status is picked from a list, then focuses
                // the change button. With a hardware keyboard RequestFocusFromTouch is used, which
                // lets the button take focus even when it is not focusable in touch mode.
                InputMethodManager imm = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
            }

            StockStatusSpinner.Visibility = ViewStates.Visible;
            StockStatusChangeButton.Visibility = ViewStates.Visible;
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
        /// 数量表示
        /// </summary>
        private void DispQuantity()
        {
            // Picks the default quantity in order: the browsed stock's unreserved quantity, then
            // the GS1 quantity from lot 1, then the article label quantity, and empty when none is
            // set. For example, with an empty stock string, lot string "10" and label string "5",
            // the field shows "10".
            QuantityEdit.Text = string.IsNullOrEmpty(stockQuantityString) ? (string.IsNullOrEmpty(labelPackageQuantityStringLotInput) ? labelPackageQuantityString : labelPackageQuantityStringLotInput) : stockQuantityString;
        }
        /// <summary>
        /// 画面コントロールを活性化
        /// </summary>
        private void EnableControls(ActivityStatus status)
        {
            // Recomputes every control for the given state, and each Activation method calls it
            // after setting activityStatus. The display labels are first copied from the edit
            // fields, so completed steps show their values.
            ArticleDispLabel.Text = ArticleEdit.Text;
            Lot1DispLabel.Text = Lot1Edit.Text;
            Lot2DispLabel.Text = Lot2Edit.Text;
            LocationDispLabel.Text = LocationEdit.Text;

            StockStatusDispLabel.Text = StockStatusSpinner.Text;

            // The displayed quantity goes through Quantity. Text that decimal.TryParse rejects is
            // shown as the Quantity of 0.
            if (string.IsNullOrEmpty(QuantityEdit.Text) == false)
            {
                decimal qty = 0;
                decimal.TryParse(QuantityEdit.Text, out qty);
                //小数値も表示
                QuantityDispLabel.Text = ((Quantity)qty).ToString();
            }
            else
            {
                QuantityDispLabel.Text = QuantityEdit.Text;
            }
            // バーコードスキャン検出有の場合、スキャンボタンの表示は無くす
            if (DeviceHasScanner == true)
            {
                // With a scanner device every scan button stays hidden. Otherwise only the button
                // of the active step is shown.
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
            if (helper.SystemSettings.DisplayArticleCode == true)
            {
                // The small code label appears only after article input. With code display off, it
                // also needs ArticleInputITFJANbowlData to be non-empty. In that mode the name
                // label is hidden during article input and ArticleInputModeDammyLabel is shown
                // instead.
                ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
            }
            else
            {
                if (this.ArticleInputITFJANbowlData != "")
                {
                    ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
                }
                else
                {
                    ArticleCodeLabel.Visibility = ViewStates.Gone;
                }
                this.ArticleInputModeDammyLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
                this.ArticleNameLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);


            }
            this.ArticleInputModeLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
            // 在庫マイナスの文言
            StockMinusLabel.Visibility = getVisibility(status == ActivityStatus.StockQuantityCheck);

            StockMinusLabel.Text = "在庫マイナス！";

            BackTextView.Text = "戻る";
            // The Skip footer's caption and icon follow the event SkipButton_Clicked sends in each
            // state: Register in article input, Continue in the stock check state and SKIP
            // elsewhere.
            if (status == ActivityStatus.ArticleInput)
            {
                SkipTextView.Text = "登録";
            }
            else if (status == ActivityStatus.StockQuantityCheck)
            {
                SkipTextView.Text = "続行";
            }
            else
            {
                SkipTextView.Text = "SKIP";
            }
            if (status == ActivityStatus.ArticleInput)
            {
                SkipImageView.SetImageResource(Resource.Drawable.footer_reg);
            }
            else
            {
                SkipImageView.SetImageResource(Resource.Drawable.footer_skip);
            }

            SwitchTextView.Text = "入力切替";
            SwitchImageView.SetImageResource(Resource.Drawable.footer_switch);
            // The Switch footer defaults to input mode switching in article input. The blocks
            // below relabel it for lot and location, stock status and quantity input, and show it
            // in those states.
            SwitchImageView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
            SwitchTextView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);

            if (status == ActivityStatus.Lot1Input || status == ActivityStatus.Lot2Input || status == ActivityStatus.LocationInput)
            {
                SwitchTextView.Text = "在庫";
                SwitchImageView.SetImageResource(Resource.Drawable.footer_stock_icon);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            if (status == ActivityStatus.StockStatusInput)
            {
                SwitchTextView.Text = "変更";
                SwitchImageView.SetImageResource(Resource.Drawable.footer_change);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            if (status == ActivityStatus.QuantityInput)
            {
                SwitchTextView.Text = "補助";
                SwitchImageView.SetImageResource(Resource.Drawable.footer_assist_1);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }

            // The third footer slot becomes the date helper in a lot state whose date helper
            // setting is on. In location input it becomes the recommended location when the
            // article has a standard location code, which needs resultDetail.Article to be set.
            // Otherwise it is set from getVisibility(false, true).
            if ((status == ActivityStatus.Lot1Input && helper.SystemSettings.UseDateInputHelperForLot1) ||
                (status == ActivityStatus.Lot2Input && helper.SystemSettings.UseDateInputHelperForLot2))
            {
                StdLocationTextView.Text = "日付入力";
                StdLocationImageView.SetImageResource(Resource.Drawable.footer_add_date);
                StdLocationImageView.Visibility = ViewStates.Visible;
                StdLocationTextView.Visibility = ViewStates.Visible;

            }
            else if (status == ActivityStatus.LocationInput && !string.IsNullOrEmpty(resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
                StdLocationTextView.Text = "推奨ロケ";
                StdLocationImageView.SetImageResource(Resource.Drawable.footer_standard_location_icon);
                StdLocationImageView.Visibility = ViewStates.Visible;
                StdLocationTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                StdLocationImageView.Visibility = StdLocationTextView.Visibility = getVisibility(false, true);
            }

            StockStatusChangeButton.Visibility = getVisibility(status == ActivityStatus.StockStatusInput);

            // Skip is offered in article input only after a line has been added, as Register, and
            // never in quantity input. All other states show it.
            if (status == ActivityStatus.ArticleInput && count > 0)
            {
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(true, true);
            }
            else
            {
                switch (status)
                {
                    case ActivityStatus.ArticleInput:
                    case ActivityStatus.QuantityInput:
                        SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(false, true);
                        break;
                    default:
                        SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(true, true);
                        break;
                }
            }

            // Each step shows its edit field while active and its display label otherwise. Lot and
            // location rows are toggled only when they are used, so rows hidden by DispLabel stay
            // hidden.
            ArticleEdit.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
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
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                this.LocationEdit.Visibility = getVisibility(status == ActivityStatus.LocationInput);
                this.LocationDispLabel.Visibility = getVisibility(status != ActivityStatus.LocationInput);
            }

            StockStatusSpinner.Visibility = getVisibility(status == ActivityStatus.StockStatusInput);
            StockStatusDispLabel.Visibility = getVisibility(status != ActivityStatus.StockStatusInput);

            QuantityEdit.Visibility = getVisibility(status == ActivityStatus.QuantityInput);
            QuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.QuantityInput);

            // SkipTextView2 can take focus only in the stock check state, so ENT reaches its
            // EditorAction handler only there.
            if (DeviceHasHardwareKeyboard)
            {
                SkipTextView2.Focusable = SkipTextView2.FocusableInTouchMode = status == ActivityStatus.StockQuantityCheck;
            }

        }

        /// <summary>
        /// スキャナー対象取得
        /// </summary>
        /// <returns></returns>
        protected override int getScannerTargetItem()
        {
            // Returns the scanner target number written in each case for the current state. Stock
            // status input and the stock check state have no case and return 0.
            int targetItem = 0;

            switch (activityStatus)
            {
                case ActivityStatus.ArticleInput:
                    if (articleInputMode == CommonInfo.InputMode.ContpackBarcode)
                    {
                        // ContPack
                        targetItem = 4;
                    }
                    else if (articleInputMode == CommonInfo.InputMode.ArticleCode)
                    {
                        // 品目コード
                        targetItem = 3;
                    }
                    else
                    {
                        // 品目
                        targetItem = 2;

                    }
                    break;
                case ActivityStatus.Lot1Input:
                    // ロット１
                    targetItem = 5;
                    break;
                case ActivityStatus.Lot2Input:
                    // ロット２
                    targetItem = 6;
                    break;
                case ActivityStatus.LocationInput:
                    // ロケーション
                    targetItem = 7;
                    break;
                case ActivityStatus.QuantityInput:
                    // 数量
                    targetItem = 8;
                    break;
            }

            return targetItem;
        }

        /// <summary>
        /// 在庫情報検索画面へ遷移
        /// </summary>
        private void SearchStockTransition(bool isActivation = true)
        {
            //品目、ロット１、ロット２、ロケで在庫を検索
            StockSearchCondition searchCondition = new StockSearchCondition();
            // Searches stock by warehouse and article barcode, adding lot 1, lot 2 and location
            // conditions only where the warehouse uses them. The results then rebuild
            // stockStatusList.
            searchCondition.Warehouse = helper.LoginStatus.Warehouse;
            searchCondition.ArticleBarcodeEqual = resultDetail.Article.Barcode;
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                searchCondition.Lot1Equal = resultDetail.Lot;
            }
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                searchCondition.Lot2Equal = resultDetail.Lot2;
            }
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                searchCondition.LocationCodeEqual = resultDetail.Location.LocationCode;
            }

            StockSearchResult result = ZSAPIAccess.Stock_Search(helper.LoginStatus, searchCondition);
            //在庫状態は重複せず、ロットが一致するものに絞る
            stockStatusList = new List<StockStatus>();
            // Keeps each status code once, in result order, and only from stocks whose used lots
            // equal the entered ones. For example, results with status A and a matching lot, A
            // again, and B with another lot give the list [A].
            foreach (MelleLix.ZaikoSuite.DataModel.Stock.Stock stock in result.Results)
            {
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
            // With at least one status, the first one becomes the default and the flow skips
            // straight to quantity input. With none, clones of the master list are copied in and
            // the user picks a status in stock status input, which defaults to the first entry.
            if (stockStatusList.Count >= 1)
            {
                //入力したロケ指定で登録されている在庫状態を取得し、その場所の先頭にある在庫状態を初期値とする
                resultDetail.StockStatus.Code.CodeValue = stockStatusList[0].Code.CodeValue;
                StockStatusSpinner.Text = stockStatusList[0].Name;
                QuantityInputActivation();
            }
            else
            {
                //入力したロケ指定で登録されている在庫状態がなければ在庫状態の選択肢を必ず設定
                //在庫状態マスタリストは複製して使用する
                stockStatusAllObjectList.ForEach(s => stockStatusList.Add(s.Clone() as StockStatus));

                //在庫状態の先頭を標準にする
                StockStatusInputActivation();
            }
        }


        #endregion
    }
}
