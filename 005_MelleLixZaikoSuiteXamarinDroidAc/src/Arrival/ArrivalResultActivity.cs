/*
 * Drives an arrival entry screen that takes the operator through article, lot 1, lot 2, location,
 * stock status and quantity, sending each finished detail to the server under one registration
 * token until registration. Every input (typing, scan, enter key, footer button, picker or
 * sub-screen result) becomes an element tag for ActivityStatusUpdate, which passes it to the
 * operation method for the current activityStatus. Those methods move between steps through the
 * *InputActivation methods, each ending in EnableControls to redraw the screen. resultDetail,
 * token, count, locationCodeDefault and the label quantities carry the shared state, and they are
 * saved and restored with the instance state.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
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
using ApplicationBase = MelleLix.ZaikoSuite.Framework.Application;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival
{
    /// <summary>
    /// Arrival入荷登録画面
    /// </summary>
    [Android.App.Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustPan)]
    public class ArrivalResultActivity : AbstractActivity
    {
        /// <summary>
        /// 画面の状態
        /// </summary>
        private enum ActivityStatus : int
        {
            /// <summary>
            /// 品目入力
            /// </summary>
            ArticleInput = 0,
            /// <summary>
            /// ロット1入力
            /// </summary>
            Lot1Input,
            /// <summary>
            /// ロット2入力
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
            QuantityInput
        }

        /// <summary>
        /// 画面状態
        /// </summary>
        private ActivityStatus activityStatus = ActivityStatus.LocationInput;

        /// <summary>
        /// 画面状態
        /// </summary>
        private bool onlyDetailInput = false;

        /// <summary>
        /// 在庫状態一覧の取得
        /// </summary>
        private Task stockStatusLoad;

        /// <summary>
        /// 入荷情報
        /// </summary>
        private ArrivalResult arrivalResult;

        /// <summary>
        /// ラベル入数
        /// </summary>
        private string labelPackageQuantityString = "";

        /// <summary>
        /// ラベル入数(ロット入力時)
        /// </summary>
        private string labelPackageQuantityStringLotInput = "";

        /// <summary>
        /// デフォルトのロケーション
        /// </summary>
        private string locationCodeDefault = "";

        /// <summary>
        /// トークン
        /// </summary>
        private string token = "";

        /// <summary>
        /// 件数
        /// </summary>
        private int count = 0;

        /// <summary>
        /// カウンターラベル
        /// </summary>
        private TextView CounterLabel;

        /// <summary>
        /// ヘッダー部の縦スクロール
        /// </summary>
        private ScrollView HeaderScrollView;

        /// <summary>
        /// 品目ラベル
        /// </summary>
        private TextView ArticleTitleLabel;

        /// <summary>
        /// 品目入力
        /// </summary>
        private EditText ArticleEdit;

        /// <summary>
        /// 品目表示
        /// </summary>
        private MultilineTextView ArticleDispLabel;

        /// <summary>
        /// 品目入力モード
        /// </summary>
        private TextView ArticleInputModeLabel;

        /// <summary>
        /// 品目入力モード切替ダミー
        /// </summary>
        private TextView ArticleInputModeDammyLabel;

        /// <summary>
        /// 品目コード
        /// </summary>
        private MultilineTextView ArticleCodeLabel;

        /// <summary>
        /// 品目名称
        /// </summary>
        private MultilineTextView ArticleNameLabel;

        /// <summary>
        /// 単位
        /// </summary>
        private TextView ArticleUnitLabel;

        /// <summary>
        /// 品目画像
        /// </summary>
        private ImageView ArticleImage;

        /// <summary>
        /// ロット1スペースラベル
        /// </summary>
        private TextView Lot1TitleSpaceLabel;

        /// <summary>
        /// ロット1ラベル
        /// </summary>
        private TextView Lot1TitleLabel;

        /// <summary>
        /// ロット1入力
        /// </summary>
        private EditText Lot1Edit;

        /// <summary>
        /// ロット1表示
        /// </summary>
        private MultilineTextView Lot1DispLabel;

        /// <summary>
        /// ロット２スペースラベル
        /// </summary>
        private TextView Lot2TitleSpaceLabel;

        /// <summary>
        /// ロット２ラベル
        /// </summary>
        private TextView Lot2TitleLabel;

        /// <summary>
        /// ロット２入力
        /// </summary>
        private EditText Lot2Edit;

        /// <summary>
        /// ロット２表示
        /// </summary>
        private MultilineTextView Lot2DispLabel;

        /// <summary>
        /// ロケーションスペースラベル
        /// </summary>
        private TextView LocationTitleSpaceLabel;

        /// <summary>
        /// ロケーションラベル
        /// </summary>
        private TextView LocationTitleLabel;

        /// <summary>
        /// ロケーション入力
        /// </summary>
        private EditText LocationEdit;

        /// <summary>
        /// ロケーション表示
        /// </summary>
        private TextView LocationDispLabel;

        /// <summary>
        /// 在庫状態スペースラベル
        /// </summary>
        private TextView StockStatusSpaceLabel;

        /// <summary>
        /// 在庫状態ラベル
        /// </summary>
        private TextView StockStatusTitleLabel;

        /// <summary>
        /// 在庫状態入力
        /// </summary>
        private EditText StockStatusSpinner;

        /// <summary>
        /// 在庫状態表示
        /// </summary>
        private TextView StockStatusDispLabel;

        /// <summary>
        /// 在庫状態アイコンボタン
        /// </summary>
        private ImageButton StockStatusChangeButton;

        /// <summary>
        /// 数量
        /// </summary>
        private TextView QuantityTitleLabel;

        /// <summary>
        /// 数量
        /// </summary>
        private EditText QuantityEdit;

        /// <summary>
        /// 数量表示
        /// </summary>
        private TextView QuantityDispLabel;

        /// <summary>
        /// ロケーションスキャンボタン
        /// </summary>
        private ImageButton LocationScanButton;

        /// <summary>
        /// 品目スキャン / 検索ボタン
        /// </summary>
        private ImageButton ArticleScanButton;

        /// <summary>
        /// ロット1スキャンボタン
        /// </summary>
        private ImageButton Lot1ScanButton;

        /// <summary>
        /// ロット2スキャンボタン
        /// </summary>
        private ImageButton Lot2ScanButton;

        /// <summary>
        /// 数量スキャンボタン
        /// </summary>
        private ImageButton QuantityScanButton;

        /// <summary>
        /// 戻るボタン（矢印挙動）
        /// </summary>
        private ImageView BackImageView;

        /// <summary>
        /// 戻るボタン（文字表示）
        /// </summary>
        private TextView BackTextView;

        /// <summary>
        /// 切替ボタン（矢印挙動）
        /// </summary>
        private ImageView SwitchImageView;

        /// <summary>
        /// 切替ボタン（文字表示）
        /// </summary>
        private TextView SwitchTextView;

        /// <summary>
        /// 推奨ロケボタン（矢印挙動）
        /// </summary>
        private ImageView StdLocationImageView;

        /// <summary>
        /// 推奨ロケボタン（文字表示）
        /// </summary>
        private TextView StdLocationTextView;

        /// <summary>
        /// スキップボタン（矢印挙動）
        /// </summary>
        private ImageView SkipImageView;

        /// <summary>
        /// スキップボタン（文字表示）
        /// </summary>
        private TextView SkipTextView;

        /// <summary>
        /// 運用注意メッセージ（全機能共通）
        /// </summary>
        private MultilineTextView AttentionMessageCommonTextView;

        /// <summary>
        /// 運用注意メッセージ（入荷）
        /// </summary>
        private MultilineTextView AttentionMessageArrivalTextView;

        /// <summary>
        /// Handles returns from the article search, stock browse and quantity assist screens. The
        /// integer request code is turned back into AbstractActivity.RequestCode so each case is
        /// matched by name; any other code falls through the switch untouched. Any exception from a
        /// branch goes to ExceptionHandling with the default closePage, so the screen stays open.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // Every branch below reads the system settings, so with none loaded the result is
                // dropped before anything else is touched.
                if (helper.SystemSettings == null)
                {
                    return;
                }

                AbstractActivity.RequestCode request = (AbstractActivity.RequestCode)Enum.ToObject(typeof(AbstractActivity.RequestCode), requestCode);
                switch (request)
                {
                    case AbstractActivity.RequestCode.ArticleSelect:
                        // Only an OK result that carries a key code is acted on; a cancelled or
                        // empty search leaves the current step, article and boxes as they were.
                        if (resultCode == Result.Ok && data.HasExtra(Intent_Keycode))
                        {
                            //連続して入荷検索画面から入力された場合
                            this.SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));
                            // SetArticleSelectFix loads resultDetail.Article from the returned key
                            // code, and DispArticle fills the article box, code label and unit
                            // from it, so the attention messages and picture handled below all
                            // read the article fetched here.
                            DispArticle();
                            // 運用注意
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                            {
                                // The stored placeholder "[CRLF]" is turned into real line breaks,
                                // so a message "A[CRLF]B" shows as two lines; an empty message
                                // leaves the view as ArticleDispClear last set it.
                                AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }
                            if (helper.SystemSettings.HT_AttentionMessageArrivalEnabled && resultDetail.Article.AttentionMessageArrival != "")
                            {
                                AttentionMessageArrivalTextView.Text = resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", System.Environment.NewLine);
                                AttentionMessageArrivalTextView.Visibility = ViewStates.Visible;
                            }

                            // When a picture is shown the name area grows from two to four lines
                            // beside it; without a picture, or with the picture setting off, the
                            // image view is hidden and cleared and the name text is set instead.
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                                if (helper.SystemSettings.SearchConditionShowPicture == true && url != "")
                                {
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4);
                                    ArticleImage.Visibility = ViewStates.Visible;
                                    SetArticleImage(ArticleImage, url, null);
                                }
                                else
                                {
                                    ArticleImage.Visibility = ViewStates.Gone;
                                    ArticleImage.SetImageDrawable(null);
                                    SetArticleName();
                                }
                            }

                            // The next step is chosen by one chain. A QR or GS1 code already
                            // brought both lots, so the lot steps are passed over. Otherwise lot 1
                            // and then lot 2 are entered only when the settings use them and
                            // LotArrivalDateAutoInput returns false for that box, then location,
                            // stock status and finally quantity. For example, with lot 1 unused,
                            // lot 2 used and no automatic date, the flow lands on the lot 2 step.
                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                            {
                                //QR対応(Lot1、Lot2、ロケは一緒にスキャンされるケースがあるためリストの値を入れる)
                                Lot1Edit.Text = resultDetail.Lot;
                                Lot2Edit.Text = resultDetail.Lot2;
                                if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    LocationInputActivation();
                                }
                                else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                                {
                                    StockStatusInputActivation();
                                }
                                else
                                {
                                    QuantityInputActivation();
                                }
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && LotArrivalDateAutoInput(1, Lot1Edit) == false)
                            {
                                Lot1InputActivation();
                            }
                            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && LotArrivalDateAutoInput(2, Lot2Edit) == false)
                            {
                                Lot2InputActivation();
                            }
                            else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                            {
                                StockStatusInputActivation();
                            }
                            else
                            {
                                QuantityInputActivation();
                            }

                            //商品選択用のリスト情報を残しているとヘルプ画面から戻ったときに商品情報が
                            //品目コードや商品名称に反映されるためクリアしています。
                            ApplicationBase.Instance.DataStore["Q_List"] = null;

                            // 入力値を元にした品目の際の入力モードを戻す
                            if (this.articleInputMode == CommonInfo.InputMode.Search)
                            {
                                // A search-mode lookup is one-off: afterwards the mode falls back
                                // to Code when ArticleCodeInputSearch is on and to Keycode when it
                                // is off, so the next article entry starts in the configured mode.
                                this.articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.Code : CommonInfo.InputMode.Keycode;
                            }
                        }
                        break;
                    // Stock browse hands its choice back through the shared DataStore entry
                    // "Q_Stock" rather than the intent, and the result code is not checked here; a
                    // missing entry or one whose article barcode is empty is ignored.
                    case AbstractActivity.RequestCode.StockBrowse:
                        MelleLix.ZaikoSuite.DataModel.Stock.Stock resultStock = ApplicationBase.Instance.DataStore["Q_Stock"] as MelleLix.ZaikoSuite.DataModel.Stock.Stock;
                        if (resultStock != null && resultStock.Article.Barcode.CodeValue != "")
                        {
                            // Each value from the chosen stock row is written to both the
                            // on-screen box and resultDetail, but only for the items the settings
                            // use, so rows hidden by DispLabel stay empty.
                            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot1Edit.Text = resultDetail.Lot = resultStock.Lot;
                            }
                            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2Edit.Text = resultDetail.Lot2 = resultStock.Lot2;
                            }
                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationEdit.Text = resultDetail.Location.Code.CodeValue = resultStock.Location.Code.CodeValue;
                            }
                            if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                            {
                                StockStatusSpinner.Text = resultStock.Status.Name;
                                resultDetail.StockStatus.Code.CodeValue = resultStock.Status.Code.CodeValue;
                            }
                            // With a hardware keyboard the quantity step is entered at once;
                            // without one it is entered from a runnable posted 100 ms later.
                            if (DeviceHasHardwareKeyboard)
                            {
                                QuantityInputActivation();
                            }
                            else
                            {
                                // Runs on the UI thread through the Handler below. When the
                                // returning intent carries a total quantity, state, focus and
                                // controls are set again and the total is written to the box fully
                                // selected, so new typing replaces it.
                                Action afterInput = () =>
                                {
                                    QuantityInputActivation();
                                    if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                                    {
                                        activityStatus = ActivityStatus.QuantityInput;
                                        QuantitySetFocus(QuantityEdit);
                                        EnableControls(activityStatus);
                                        QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                        QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                                    }
                                };
                                // The Handler is created on the thread running OnActivityResult,
                                // so the runnable posted from the background task after the delay
                                // runs back on that thread, where views may be changed.
                                Handler handler = new Handler();
                                var task = Task.Run(async () =>
                                {
                                    await Task.Delay(100);
                                    handler.Post(new Java.Lang.Runnable(afterInput));
                                });
                            }
                        }
                        break;
                    // The quantity assist screen returns its total as a string extra. Both
                    // branches mirror the stock browse case: immediate with a hardware keyboard,
                    // posted after 100 ms without one.
                    case AbstractActivity.RequestCode.QuantityInput:
                        if (DeviceHasHardwareKeyboard)
                        {
                            QuantityInputActivation();
                            // A cancelled assist, or one without a total, leaves the box as
                            // QuantityInputActivation filled it from the stored label quantities.
                            if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                            {
                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                            }
                        }
                        else
                        {
                            Action afterInput = () =>
                            {
                                QuantityInputActivation();
                                if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                                {
                                    activityStatus = ActivityStatus.QuantityInput;
                                    QuantitySetFocus(QuantityEdit);
                                    EnableControls(activityStatus);
                                    QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                    QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                                }
                            };

                            Handler handler = new Handler();

                            // Only a Java.IO.IOException raised while starting the task is caught
                            // and printed here; any other exception goes to the outer catch and
                            // ExceptionHandling.
                            try
                            {
                                var task = Task.Run(async () =>
                                {
                                    await Task.Delay(100);
                                    handler.Post(new Java.Lang.Runnable(afterInput));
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
        /// オーバーライドメソッド 役割は以下
        /// 画面項目の初期化
        /// </summary>
        protected override void ActivityInit()
        {
            // Uses the view fields that SetControls assigns. The name label is fixed at two lines
            // and the unit at one, both cut with a trailing ellipsis, and the picture stays hidden
            // until an article with an image is shown.
            base.ActivityInit();

            ArticleNameLabel.Ellipsize = TextUtils.TruncateAt.End;
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            ArticleUnitLabel.Ellipsize = TextUtils.TruncateAt.End;
            ArticleUnitLabel.SetMinLines(1);
            ArticleUnitLabel.SetMaxLines(1);   //１行にする
            ArticleImage.Visibility = ViewStates.Gone;

            try
            {
                // ArticleCodeInputSearch true gives Code mode and false gives Keycode mode.
                // ArticleInputActivation then puts the screen into the article step, replacing the
                // LocationInput value that activityStatus starts with.
                this.articleInputMode = this.helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.Code : CommonInfo.InputMode.Keycode;
                ArticleInputActivation();

                // The stock status list is fetched off the UI thread. A failure is marshalled to
                // the UI thread and shown with closePage true, so the screen closes once the
                // message is dismissed; the stock status step indexes into this list.
                Action action = () =>
                {
                    try
                    {
                        //ローカルに登録されている在庫状態を取得し、取得できていない場合は取得
                        stockStatusList = ZSAPIAccess.StockStatus_GetList(helper.LoginStatus, false);
                    }
                    catch(Exception ex)
                    {
                        RunOnUiThread(() => {
                            ExceptionHandling(ex, true);
                        });
                    }
                };
                // The task is kept so StockStatusInputActivation can wait for it before reading
                // stockStatusList.
                stockStatusLoad = Task.Run(action);

                // A fresh detail is created for the first article; LoadInstanceState also creates
                // one when it finds none.
                this.resultDetail = new ResultSlipDetail();
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// 画面部品の初期化
        /// </summary>
        protected override void SetControls()
        {
            // The layout must be set before any FindViewById call; every other method uses the
            // view fields found below.
            SetContentView(Resource.Layout.ArrivalResult);

            //コントロール部品取得（ロードして活性化タイミングではないもの）
            this.HeaderScrollView = this.FindViewById<ScrollView>(Resource.Id.HeaderScrollView);
            this.CounterLabel = this.FindViewById<TextView>(Resource.Id.CounterLabel);
            this.ArticleTitleLabel = this.FindViewById<TextView>(Resource.Id.ArticleTitleLabel);
            this.ArticleEdit = this.FindViewById<EditText>(Resource.Id.ArticleEdit);
            this.ArticleDispLabel = this.FindViewById<MultilineTextView>(Resource.Id.ArticleDispLabel);
            this.ArticleInputModeLabel = this.FindViewById<TextView>(Resource.Id.ArticleInputModeLabel);
            this.ArticleInputModeDammyLabel = this.FindViewById<TextView>(Resource.Id.ArticleInputModeDammyLabel);
            this.ArticleCodeLabel = this.FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabel);
            this.ArticleNameLabel = this.FindViewById<MultilineTextView>(Resource.Id.ArticleNameLabel);
            this.ArticleUnitLabel = this.FindViewById<TextView>(Resource.Id.ArticleUnitLabel);
            this.ArticleImage = this.FindViewById<ImageView>(Resource.Id.ArticleImage);
            this.Lot1TitleLabel = this.FindViewById<TextView>(Resource.Id.Lot1TitleLabel);
            this.Lot1Edit = this.FindViewById<EditText>(Resource.Id.Lot1Edit);
            this.Lot1DispLabel = this.FindViewById<MultilineTextView>(Resource.Id.Lot1DispLabel);
            this.Lot2TitleLabel = this.FindViewById<TextView>(Resource.Id.Lot2TitleLabel);
            this.Lot2Edit = this.FindViewById<EditText>(Resource.Id.Lot2Edit);
            this.Lot2DispLabel = this.FindViewById<MultilineTextView>(Resource.Id.Lot2DispLabel);
            this.LocationTitleLabel = this.FindViewById<TextView>(Resource.Id.LocationTitleLabel);
            this.LocationEdit = this.FindViewById<EditText>(Resource.Id.LocationEdit);
            this.LocationDispLabel = this.FindViewById<TextView>(Resource.Id.LocationDispLabel);
            this.Lot1TitleSpaceLabel = this.FindViewById<TextView>(Resource.Id.Lot1TitleSpaceLabel);
            this.Lot2TitleSpaceLabel = this.FindViewById<TextView>(Resource.Id.Lot2TitleSpaceLabel);
            this.LocationTitleSpaceLabel = this.FindViewById<TextView>(Resource.Id.LocationTitleSpaceLabel);
            this.StockStatusSpaceLabel = this.FindViewById<TextView>(Resource.Id.StockStatusSpaceLabel);
            this.StockStatusTitleLabel = this.FindViewById<TextView>(Resource.Id.StockStatusTitleLabel);
            this.StockStatusSpinner = this.FindViewById<EditText>(Resource.Id.StockStatusSpinner);
            this.StockStatusDispLabel = this.FindViewById<TextView>(Resource.Id.StockStatusDispLabel);
            this.StockStatusChangeButton = this.FindViewById<ImageButton>(Resource.Id.StockStatusChangeButton);
            this.QuantityTitleLabel = this.FindViewById<TextView>(Resource.Id.QuantityTitleLabel);
            this.QuantityEdit = this.FindViewById<EditText>(Resource.Id.QuantityEdit);
            this.QuantityDispLabel = this.FindViewById<TextView>(Resource.Id.QuantityDispLabel);
            this.ArticleScanButton = this.FindViewById<ImageButton>(Resource.Id.ArticleScanButton);
            this.Lot1ScanButton = this.FindViewById<ImageButton>(Resource.Id.Lot1ScanButton);
            this.Lot2ScanButton = this.FindViewById<ImageButton>(Resource.Id.Lot2ScanButton);
            this.LocationScanButton = this.FindViewById<ImageButton>(Resource.Id.LocationScanButton);
            this.QuantityScanButton = this.FindViewById<ImageButton>(Resource.Id.QuantityScanButton);
            this.BackImageView = this.FindViewById<ImageView>(Resource.Id.BackImageView);
            this.BackTextView = this.FindViewById<TextView>(Resource.Id.BackTextView);
            this.SwitchImageView = this.FindViewById<ImageView>(Resource.Id.SwitchImageView);
            this.SwitchTextView = this.FindViewById<TextView>(Resource.Id.SwitchTextView);
            this.StdLocationImageView = this.FindViewById<ImageView>(Resource.Id.StdLocationImageView);
            this.StdLocationTextView = this.FindViewById<TextView>(Resource.Id.StdLocationTextView);
            this.SkipImageView = this.FindViewById<ImageView>(Resource.Id.SkipImageView);
            this.SkipTextView = this.FindViewById<TextView>(Resource.Id.SkipTextView);

            // 運用注意
            this.AttentionMessageCommonTextView = this.FindViewById<MultilineTextView>(Resource.Id.AttentionMessageCommonTextView);
            this.AttentionMessageArrivalTextView = this.FindViewById<MultilineTextView>(Resource.Id.AttentionMessageArrivalTextView);

            // 表示設定
            if (helper.SystemSettings.DisplayArticleCode == false)
            {
                this.ArticleCodeLabel.Visibility = ViewStates.Gone;
            }
            else
            {
                this.ArticleInputModeDammyLabel.Visibility = ViewStates.Gone;
            }
            // Both lot boxes take plain text; the location box combines the text class with the
            // e-mail address variation flag.
            this.Lot1Edit.InputType = InputTypes.ClassText;
            this.Lot2Edit.InputType = InputTypes.ClassText;
            this.LocationEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;

            // Handlers are attached only after every view is found, because SetEventHandler looks
            // the edit boxes up by id again and uses the button fields directly.
            SetEventHandler();

            // フッタメニュー
            SetFooterMenuBackColor(this.BackImageView, this.BackTextView, 1);
            SetFooterMenuBackColor(this.SwitchImageView, this.SwitchTextView, 2);
            SetFooterMenuBackColor(this.StdLocationImageView, this.StdLocationTextView, 3);
            SetFooterMenuBackColor(this.SkipImageView, this.SkipTextView, 4);

            // DispLabel sets the item titles and hides the rows for lots, location and stock
            // status that the settings leave out.
            DispLabel();
            // The caller selects detail-only mode by passing 1; a missing extra reads as 0. In
            // normal mode registration closes the screen, in detail-only mode it resets for
            // another slip and the back button reads as a menu button in the article step.
            onlyDetailInput = this.Intent.GetIntExtra(Intent_OnlyDetailInput, 0) == 1;
        }

        /// <summary>
        /// イベントハンドラの設定
        /// </summary>
        private void SetEventHandler()
        {
            // These five edit boxes share one pair of handlers. The stock status box is not
            // listed; it gets a click handler below that opens the list.
            int[] editList = 
            {
                Resource.Id.ArticleEdit,
                Resource.Id.Lot1Edit,
                Resource.Id.Lot2Edit,
                Resource.Id.LocationEdit,
                Resource.Id.QuantityEdit
            };

            foreach (int editId in editList)
            {
                this.FindViewById<EditText>(editId).TextChanged += (sender, e) =>
                {
                    // Text changes made by code inside ActivityStatusUpdate, such as clearing
                    // boxes, also raise TextChanged; the isActivityStatusUpdate flag stops them
                    // from starting a second dispatch while one is running.
                    if (this.isActivityStatusUpdate == false) ActivityStatusUpdate(ArrivalResultActivity.EL_TEXT_CHANGE);
                };
                this.FindViewById<EditText>(editId).EditorAction += (sender, e) =>
                {
                    // Done, Next or the enter key recognised by BhtKey completes the current box;
                    // any other action sets Handled to false so the default handling still runs.
                    if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || Services.BhtKey.IsENTKeyEvent(e.Event) == true )
                    {
                        ActivityStatusUpdate(ArrivalResultActivity.EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }
                    // Every editor action, completing or not, resets the automatic logout timer.
                    this.updateAutoLogoutTimer(sender, e);
                };
            }

            // All five scan buttons share one handler, which hides the keyboard and then defers to
            // the base scan logic; which box receives the result is decided later from
            // activityStatus.
            this.ArticleScanButton.Click += this.ScanButton_Clicked;
            this.Lot1ScanButton.Click += this.ScanButton_Clicked;
            this.Lot2ScanButton.Click += this.ScanButton_Clicked;
            this.LocationScanButton.Click += this.ScanButton_Clicked;
            this.QuantityScanButton.Click += this.ScanButton_Clicked;
            this.StockStatusChangeButton.Click += StockStatusChangeButton_Clicked;
            this.StockStatusSpinner.Click += StockStatus_ShowList;
            // Each footer button is an image plus a text view, and both get the same click handler
            // so either can be tapped.
            this.BackImageView.Click += this.BackButton_Clicked;
            this.BackTextView.Click += this.BackButton_Clicked;
            this.SwitchImageView.Click += this.SwitchButton_Clicked;
            this.SwitchTextView.Click += this.SwitchButton_Clicked;
            this.StdLocationImageView.Click += this.StdLocationButton_Clicked;
            this.StdLocationTextView.Click += this.StdLocationButton_Clicked;
            this.SkipImageView.Click += this.SkipButton_Clicked;
            this.SkipTextView.Click += this.SkipButton_Clicked;
            // Touching the header scroll area hides the soft keyboard.
            this.HeaderScrollView.Touch += this.HeaderScrollView_Touch;
        }

        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            // The keyboard is hidden through the article box whichever box currently has focus.
            this.HideKeyboard(this.ArticleEdit);
        }

        /// <summary>
        /// 品目入力時のイベント処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <param name="bartype">バーコードタイプ</param>
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            // Being async void, nothing outside can catch its errors, so every failure, including
            // one after the await, ends in the catch below: the article is cleared, the box
            // refocused and the error shown.
            try
            {
                if (string.IsNullOrEmpty(inputData) == true)
                {
                    // Empty input is reported through the same catch as a failed lookup, with a
                    // message asking for an article.
                    throw new Exception("品目を入力して下さい");
                }

                // The OK beep is given here only for typed input, not when the scanned flag is
                // set.
                if (this.scanned == false)
                {
                    DeviceService.Instance.BeepOK();
                }
                // ArticleInputAsync looks the input up in the current article input mode and calls
                // back with whether an article was found; on false the article display is cleared
                // and the box regains focus.
                await ArticleInputAsync(inputData, this.articleInputMode, bartype, (result) =>
                {
                    if (result == false)
                    {
                        this.ArticleDispClear();
                        this.ArticleEdit.RequestFocus();
                        return;
                    }

                    //画面操作用の文字列が入力された場合は、入力情報を更新して処理を終了
                    if (this.TransitionKeyCodeInput() == false && resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                    {
                        string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                        if (helper.SystemSettings.SearchConditionShowPicture == true && url != "")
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

                        //表示切替設定が「表示しない」だった場合は品目コードの表示に対して入力
                        if (helper.SystemSettings.ArticleCodeInputSearch == true)
                        {
                            // With ArticleCodeInputSearch on, the box and display label show the
                            // article code and the code label shows the barcode; with it off the
                            // two are swapped.
                            ArticleDispLabel.Text = this.ArticleEdit.Text = GetArticleCode();
                            ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
                        }
                        else
                        {
                            ArticleDispLabel.Text = this.ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                            ArticleCodeLabel.Text = GetArticleCode();
                        }

                        // 運用注意
                        if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                        {
                            AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                            AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                        }
                        if (helper.SystemSettings.HT_AttentionMessageArrivalEnabled && resultDetail.Article.AttentionMessageArrival != "")
                        {
                            AttentionMessageArrivalTextView.Text = resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", System.Environment.NewLine);
                            AttentionMessageArrivalTextView.Visibility = ViewStates.Visible;
                        }

                        //単位は全品目で同じため、最後にセット
                        ArticleUnitLabel.Text = resultDetail.Article.Unit;

                        // The picture is loaded only after the unit and messages are set; without
                        // a picture the name text fills the label instead.
                        if (helper.SystemSettings.SearchConditionShowPicture == true && url != "")
                        {
                            SetArticleImage(ArticleImage, url, null);
                        }
                        else
                        {
                            SetArticleName();
                        }

                        //外装ラベル用 数量対応改善
                        if (CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) == true && resultDetail.Quantity != 0)
                        {
                            labelPackageQuantityString = resultDetail.Quantity.ToStringHT();
                            resultDetail.Quantity = 0;
                        }

                        // Same next-step chain as after the article search: QR or GS1 input brings
                        // both lots with it, otherwise each used lot step is entered unless
                        // LotArrivalDateAutoInput fills that box.
                        if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {
                            //QR対応(Lot1、Lot2、ロケは一緒にスキャンされるケースがあるためリストの値を入れる)
                            Lot1Edit.Text = resultDetail.Lot;
                            Lot2Edit.Text = resultDetail.Lot2;
                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                            {
                                StockStatusInputActivation();
                            }
                            else
                            {
                                QuantityInputActivation();
                            }
                        }
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && LotArrivalDateAutoInput(1, Lot1Edit) == false)
                        {
                            Lot1InputActivation();
                        }
                        else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && LotArrivalDateAutoInput(2, Lot2Edit) == false)
                        {
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                    }
                    // isEnabledNextEvent is called with true after every lookup, found or not,
                    // pairing with the false check that ArticleInputOperation makes before
                    // completion, skip or register.
                    isEnabledNextEvent(true);
                });
            }
            catch (Exception ex)
            {
                // The typed input is discarded rather than kept for correction, and the error
                // dialog does not close the screen.
                ArticleDispClear();
                this.ArticleEdit.RequestFocus();
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// ロット1入力時のイベント処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <param name="bartype">バーコードタイプ</param>
        /// <param name="afterInput">入力後イベント</param>
        private void Lot1InputProcess(string inputData, string bartype, Action<bool> afterInput)
        {
            // Lot1Input parses the input and calls the first callback with lot 1, lot 2 and
            // whether the input was GS1; the second callback runs for rejected input and empties
            // and refocuses the box. Exceptions get the same cleanup and are rethrown.
            try
            {
                Lot1Input(inputData, bartype, (lot1, lot2, isGS1Input) =>
                {
                    if (this.scanned == false)
                    {
                        DeviceService.Instance.BeepOK();
                    }
                    // The chained assignment keeps display label, edit box and detail holding the
                    // same lot value.
                    Lot1DispLabel.Text = Lot1Edit.Text = resultDetail.Lot = lot1;
                    // A GS1 code can carry lot 2 and a quantity as well. Lot 2 is stored now, and
                    // a non-zero quantity moves into labelPackageQuantityStringLotInput and is
                    // cleared from the detail; DispQuantity prefers that string over the
                    // article-label quantity.
                    if (isGS1Input)
                    {
                        Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot2;
                        if (resultDetail.Quantity != 0)
                        {
                            labelPackageQuantityStringLotInput = resultDetail.Quantity.ToStringHT();
                            resultDetail.Quantity = 0;
                        }
                    }

                    // The flag lets the caller pass over the lot 2 step when GS1 input already
                    // filled it.
                    afterInput(isGS1Input);
                },
                () => {
                    Lot1Edit.Text = "";
                    Lot1Edit.RequestFocus();
                });
            }
            catch (Exception ex)
            {
                Lot1Edit.Text = "";
                Lot1Edit.RequestFocus();
                // The rethrown error reaches the caller: the date-select callback in
                // Lot1InputOperation catches it itself, while scan, completion and skip send it up
                // to ActivityStatusUpdate, which shows it without closing.
                throw ex;
            }
        }

        /// <summary>
        /// ロット2入力時のイベント処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <param name="bartype">バーコードタイプ</param>
        /// <param name="afterInput">入力後イベント</param>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            try
            {
                // Lot2Input hands back the accepted lot, which goes to display, box and detail
                // before the next step; unlike lot 1 there is no GS1 branch and no rejection
                // callback, so only an exception clears the box.
                Lot2Input(inputData, bartype, (lot) =>
                {
                    if (this.scanned == false)
                    {
                        DeviceService.Instance.BeepOK();
                    }
                    Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot;

                    afterInput();
                });
            }
            catch (Exception ex)
            {
                Lot2Edit.Text = "";
                Lot2Edit.RequestFocus();
                // The error takes the same route as for lot 1, so the lot 2 step stays active.
                throw ex;
            }
        }

        /// <summary>
        /// ロケーション入力時のイベント処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <param name="bartype">バーコードタイプ</param>
        private void LocationInputProcess(string inputData, string bartype)
        {
            try
            {
                // LocationInput checks the input and returns a location object; its code is
                // written to the detail, display label and box in one chained assignment.
                LocationInput(inputData, bartype, (location) => {
                    if (this.scanned == false)
                    {
                        DeviceService.Instance.BeepOK();
                    }
                    resultDetail.Location.Code.CodeValue = LocationDispLabel.Text = LocationEdit.Text = location.Code.CodeValue;
                }, true, null);
            }
            catch (Exception ex)
            {
                LocationEdit.Text = "";
                LocationEdit.RequestFocus();
                // A failure empties and refocuses the box and is rethrown, which stops
                // LocationInputOperation's switch before the step changes, so the location step
                // stays active and the error is shown.
                throw ex;
            }
        }

        /// <summary>
        /// Receives an index into stockStatusList; the name goes to the box, the code into the
        /// detail, and an input-complete event then moves on to quantity through
        /// StockStatusInputOperation. The skip path calls it too, with the index of the initial
        /// stock status.
        /// </summary>
        protected override void StockStatusPicker_Completed(int stockStatusIndex)
        {
            try
            {
                StockStatusSpinner.Text = stockStatusList[stockStatusIndex].Name;
                resultDetail.StockStatus.Code.CodeValue = stockStatusList[stockStatusIndex].Code.CodeValue;
                ActivityStatusUpdate(ArrivalResultActivity.EL_INPUT_COMP);
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 数量入力時のイベント処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <param name="bartype">バーコードタイプ</param>
        private void QuantityInputProcess(string inputData, string bartype)
        {
            bool updateTxt = false;
            try
            {
                // Empty input only gives the error beep and leaves the step as it is, with no
                // dialog and no detail sent.
                if (string.IsNullOrEmpty(inputData) == true)
                {
                    DeviceService.Instance.BeepNG();
                    return;
                }

                Quantity inQty = 0;
                // QuantityInput converts the scanned or typed input through the callback; inQty
                // stays 0 if the callback never runs.
                QuantityInput(inputData, bartype, (qty) =>
                {
                    inQty = qty;
                });
                // The box and display label are rewritten with the converted value's string form,
                // so they show what will be sent rather than the raw input.
                QuantityDispLabel.Text = QuantityEdit.Text = inQty.ToString();
                resultDetail.Quantity = inQty;

                // Without a stock status step the detail gets the fixed status code "00" before it
                // is sent.
                if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == false)
                {
                    resultDetail.StockStatus.Code.CodeValue = "00";
                }
                // AddDetail sends this detail and starts the next one; it catches and shows its
                // own errors.
                AddDetail();
            }
            catch (Exception ex)
            {
                // On failure the quantity box regains focus and the error goes up to
                // QuantityInputOperation, which shows it.
                if (updateTxt == false)
                {
                    QuantitySetFocus(this.QuantityEdit);
                }
                throw ex;
            }
        }

        /// <summary>
        /// 明細を追加し、マスタ画面も配置
        /// </summary>
        private void AddDetail()
        {
            // Turns the current detail into one server call: re-reads the quantity box, fetches an
            // initial mobile slip, attaches supplier and token, sends the detail with the next
            // number, then resets the screen for another article.
            try
            {
                ResultSlipDetail detail = this.resultDetail as ResultSlipDetail;
                //入力データを数量に登録
                Quantity inQty = 0;
                // The quantity is read again from the box with no barcode type, so the stored
                // value matches what the box shows.
                QuantityInput(QuantityEdit.Text, "", (qty) =>
                {
                    inQty = qty;
                });
                detail.Quantity = inQty;

                // A new initial slip is fetched for every detail; what ties the details of one
                // registration together is the token handled below.
                ArrivalResultSlip slip = ZSAPIAccess.Arrival_ResultGetInitialSlip(helper.LoginStatus, ResultInputMethod.Mobile);
                slip.SlipType = ArrivalResultSlipType.Result;
                // The supplier code comes from the launching intent; without it the slip keeps
                // whatever supplier the server filled in.
                string supplierCode = this.Intent.GetStringExtra(Intent_SupplierCode);
                if (string.IsNullOrEmpty(supplierCode) == false)
                {
                    slip.Supplier.SupplierCode.CodeValue = supplierCode;
                }
                // The first detail takes its token from the server slip: RegistToken is split on
                // '&' and its third part kept, so "S1&A1&T9" gives "T9". Later details send a
                // string built the same way from the login IDs and that token, which is also what
                // RegistHT sends.
                if (string.IsNullOrEmpty(token) == false)
                {
                    string sendString = helper.LoginStatus.Subscription.ID + "&" + helper.LoginStatus.Account.ID.CodeValue + "&" + token;
                    slip.RegistToken = sendString;
                }
                else
                {
                    string[] regiParams = slip.RegistToken.Split('&');
                    token = regiParams[2];
                }

                // Detail numbers start at 1: with three details sent, count is 3 and this one
                // becomes number 4. count is raised only after the server call returns, so a
                // failed call reuses the same number.
                detail.DetailNo = count + 1;
                ZSAPIAccess.Arrival_ResultAddDetail_Mobile(helper.LoginStatus, slip, detail);
                count++;
                // The counter shows three digits and stops at 999: count 7 shows "007", count 1200
                // shows "999".
                int count999 = Math.Min(count, 999);
                CounterLabel.Text = count999.ToString("000");
                // The location is cloned before resultDetail is replaced. Under ContinuedEntry the
                // clone becomes the new detail's location and the default that
                // LocationInputActivation and skip put into the location box.
                Location preLoc = resultDetail.Location.Clone() as Location;
                resultDetail = new ResultSlipDetail();
                if (helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                {
                    resultDetail.Location = preLoc;
                    locationCodeDefault = preLoc.Code.CodeValue;
                }
                // All boxes are cleared; ArticleDispClear also drops both label quantities and
                // hides the attention messages.
                ArticleDispClear();
                Lot1Edit.Text = "";
                Lot2Edit.Text = "";
                LocationEdit.Text = "";
                StockStatusSpinner.Text = "";
                QuantityEdit.Text = "";

                isEnabledNextEvent(true);

                DeviceService.Instance.BeepLineEntry();

                // activityStatus is still QuantityInput here, so this register event reaches
                // QuantityInputOperation, which moves the screen back to the article step.
                ActivityStatusUpdate(ArrivalResultActivity.EL_REGIST);
            }
            catch (Exception ex)
            {
                // Errors, including a failed server call, are shown without closing; count, token
                // and the boxes keep their values from before the failing call.
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// スキャンボタンクリック時の処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The keyboard is hidden before the base class starts the scan.
            this.HideKeyboard(this.ArticleEdit);
            base.ScanButton_Clicked(sender, e);
        }


        /// <summary>
        /// 切替ボタンクリック時の処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            //品目ラベルが選択された時は入力切替
            if (this.activityStatus == ActivityStatus.ArticleInput)
            {
                // In the article step the switch button cycles the article input mode.
                ActivityStatusUpdate(ArrivalResultActivity.EL_INPUT_CHANGE);
            }
            //ロット１か、ロット２か、ロケーションが選択された時は在庫確認
            else if (this.activityStatus == ActivityStatus.Lot1Input ||
                this.activityStatus == ActivityStatus.Lot2Input ||
                this.activityStatus == ActivityStatus.LocationInput)
            {
                // In lot and location steps it opens the stock screen for the current warehouse
                // and article, both passed through DataStore; the chosen stock comes back as
                // StockBrowse in OnActivityResult, which fills lots, location and status.
                DeviceService.Instance.BeepOK();
                var intent = new Android.Content.Intent(this, typeof(StockDetailActivity));
                ApplicationBase.Instance.DataStore["Q_Warehouse"] = helper.LoginStatus.Warehouse;
                ApplicationBase.Instance.DataStore["Q_Article"] = resultDetail.Article;
                StartActivityForResult(intent, (int)AbstractActivity.RequestCode.StockBrowse);
                // Passing 0 for both animations turns off the transition.
                OverridePendingTransition(0, 0);
            }
            //在庫状態ラベルが選択された時はリストへ
            else if (this.activityStatus == ActivityStatus.StockStatusInput)
            {
                // In the stock status step the button opens the status list, and in the quantity
                // step it sends the assist event, which opens the quantity assist screen.
                StockStatus_ShowList(sender,e);
            }
            //数量入力時は補助入力
            else if (this.activityStatus == ActivityStatus.QuantityInput)
            {
                ActivityStatusUpdate(ArrivalResultActivity.EL_ASSIST);
            }
        }

        /// <summary>
        /// 推奨ロケーションボタンクリック時の処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void StdLocationButton_Clicked(object sender, EventArgs e)
        {
            //ロット１か、ロット２か、ロケーション選択時のみ有効
            if (this.activityStatus == ActivityStatus.Lot1Input ||
                this.activityStatus == ActivityStatus.Lot2Input ||
                this.activityStatus == ActivityStatus.LocationInput)
            {
                // In lot steps the assist event opens date selection and in the location step it
                // enters the article's standard location; in the other steps the button does
                // nothing.
                ActivityStatusUpdate(ArrivalResultActivity.EL_ASSIST);
            }
        }

        /// <summary>
        /// 戻るボタンクリック時の処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Each step's operation method decides where back leads, usually the previous used
            // step with its box cleared.
            ActivityStatusUpdate(ArrivalResultActivity.EL_BACK);
        }

        /// <summary>
        /// スキップボタンクリック時の処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // In the article step the skip button is labelled and used for registration, so it
            // sends the register event instead of skip.
            string skipType = ArrivalResultActivity.EL_SKIP;
            if (this.activityStatus == ActivityStatus.ArticleInput)
            {
                skipType = ArrivalResultActivity.EL_REGIST;
            }
            ActivityStatusUpdate(skipType);
        }

        /// <summary>
        /// 画面の状況を変更する
        /// </summary>
        /// <param name="element">ボタンのタグ</param>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag covers the whole dispatch so TextChanged raised by code inside it does
                // not re-enter; finally clears it even after an error.
                this.isActivityStatusUpdate = true; // フラグON;
                //テキストボックス関係
                switch (this.activityStatus)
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
                }
                return;
            }
            catch (Exception ex)
            {
                // An error from any operation is shown and the screen stays open.
                ExceptionHandling(ex, false);
            }
            finally
            {
                this.isActivityStatusUpdate = false; // フラグOFF
            }
        }

        /// <summary>
        /// 画面の状態が品目入力時の動作
        /// </summary>
        /// <param name="element">ボタンのタグ</param>
        private void ArticleInputOperation(string element)
        {
            try
            {
                // Completion, skip and register are dropped when isEnabledNextEvent(false) returns
                // false; text changes, scans, mode switch and back pass without the check.
                if (element == ArrivalResultActivity.EL_INPUT_COMP || element == ArrivalResultActivity.EL_SKIP || element == ArrivalResultActivity.EL_REGIST)
                {
                    if (this.isEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }
                switch (element)
                {
                    case ArrivalResultActivity.EL_TEXT_CHANGE:
                        // Without a hardware scanner the scan button shows only while the box is
                        // empty and hides once something is typed.
                        if (!DeviceHasScanner)
                        {
                            this.ArticleScanButton.Visibility = (this.ArticleEdit.Text == "") ? ViewStates.Visible : ViewStates.Gone;
                        }
                        break;
                    case ArrivalResultActivity.EL_INPUT_SCAN:
                        // AfterScan stored the scan data and barcode type just before sending this
                        // event.
                        ArticleInputProcess(scanData, barcordType);
                        break;
                    case ArrivalResultActivity.EL_INPUT_COMP:
                        //手入力
                        ArticleInputProcess(this.ArticleEdit.Text, "");
                        break;
                    case ArrivalResultActivity.EL_INPUT_CHANGE:
                        // NextInputMode works on the Maui enum, so the mode is converted there and
                        // back; DisplayInputMode then updates the mode label and box for the new
                        // mode.
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, false).ToXamarin();
                        DisplayInputMode(articleInputMode, ArticleInputModeLabel, this.ArticleEdit);
                        ArticleInputActivation();
                        break;
                    case ArrivalResultActivity.EL_REGIST:
                        // Registration sends the token that joins the details already added;
                        // EnableControls shows this button in the article step only once count is
                        // above zero.
                        RegistHT();
                        DeviceService.Instance.BeepRegist();
                        // Normal mode closes the screen. Detail-only mode resets for a new slip: a
                        // new detail, an empty token so the next AddDetail takes a new one from
                        // the server, no default location and the counter back to "000".
                        if (onlyDetailInput == false)
                        {
                            Finish();
                        }
                        else
                        {
                            resultDetail = new ResultSlipDetail();
                            token = "";
                            locationCodeDefault = "";
                            count = 0;
                            this.CounterLabel.Text = count.ToString("000");
                            ArticleDispClear();
                            // 商品品目入力モードの確定処理を追加(直近入力の影響を受けないように)
                            this.articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.Code : CommonInfo.InputMode.Keycode;
                            ArticleInputActivation();
                        }
                        break;
                    case ArrivalResultActivity.EL_BACK:
                        // With details sent but not yet registered, back asks for confirmation
                        // through ShowWarningDispose, passing ArticleInputActivation as its
                        // callback; with none sent it just closes.
                        if (count > 0)
                        {
                            ShowWarningDispose(this.ArticleInputActivation);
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

        /// <summary>
        /// 画面の状態がロット１入力時の動作
        /// </summary>
        /// <param name="element">ボタンのタグ</param>
        private void Lot1InputOperation(string element)
        {
            // Only completion and skip pass through the gate. There is no try block here, so
            // errors from lot processing go up to ActivityStatusUpdate, except in the date-select
            // callback, which catches its own.
            if (element == ArrivalResultActivity.EL_INPUT_COMP || element == ArrivalResultActivity.EL_SKIP)
            {
                if (this.isEnabledNextEvent(false) == false)
                {
                    return;
                }
            }

            // Shared by scan, completion, skip and date selection: it picks the input source from
            // the element, then runs lot 1 processing with the next-step choice as callback. For
            // skip the input stays empty.
            Action<string> commonProcess = (el) =>
            {
                string inputData = "";
                string bartype = "";
                if (el == ArrivalResultActivity.EL_INPUT_COMP || el == ArrivalResultActivity.EL_ASSIST)
                {
                    // Assist reads the box in the same way as completion, after LotDateSelect has
                    // run with that box.
                    inputData = Lot1Edit.Text;
                }
                else if (el == ArrivalResultActivity.EL_INPUT_SCAN)
                {
                    inputData = scanData;
                    bartype = barcordType;
                }
                else if (el == ArrivalResultActivity.EL_SKIP)
                {
                    //Skip時はnullだと問題あるので空文字を明示的に入れます
                    Lot1Edit.Text = "";
                }

                // When GS1 input already filled lot 2 the lot 2 step is passed over; otherwise the
                // chain goes to lot 2, location, stock status and quantity in turn.
                Lot1InputProcess(inputData, bartype, (bool isGS1Input) => {
                    if (isGS1Input == false && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && LotArrivalDateAutoInput(2, Lot2Edit) == false)
                    {
                        Lot2InputActivation();
                    }
                    else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation();
                    }
                });
            };

            switch (element)
            {
                case ArrivalResultActivity.EL_TEXT_CHANGE:
                    if (!DeviceHasScanner)
                    {
                        // Without a hardware scanner the scan button shows only while the lot 1
                        // box is empty.
                        this.Lot1ScanButton.Visibility = (this.Lot1Edit.Text == "") ? ViewStates.Visible : ViewStates.Gone;
                    }
                    break;
                case ArrivalResultActivity.EL_INPUT_SCAN:
                case ArrivalResultActivity.EL_INPUT_COMP:
                case ArrivalResultActivity.EL_SKIP:
                    commonProcess(element);
                    break;
                case ArrivalResultActivity.EL_ASSIST:
                    // 日付選択
                    DeviceService.Instance.BeepOK();
                    HideKeyboard(Lot1Edit);
                    // The date picker is formatted with DateFormatingLot1; its callback runs the
                    // common process with the assist element and shows any error itself.
                    LotDateSelect(Lot1Edit, helper.SystemSettings.DateFormatingLot1, new Action(() => {
                        try
                        {
                            commonProcess(element);
                        }
                        catch(Exception ex)
                        {
                            ExceptionHandling(ex);
                        }
                    }));
                    break;
                case ArrivalResultActivity.EL_BACK:
                    // Back from lot 1 always returns to the article step, clearing lot 1 and the
                    // article display.
                    this.Lot1Edit.Text = "";
                    ArticleDispClear();
                    ArticleInputActivation();
                    break;
            }
        }

        /// <summary>
        /// 画面の状態がロット２入力時の動作
        /// </summary>
        /// <param name="element">ボタンのタグ</param>
        private void Lot2InputOperation(string element)
        {
            // Only completion and skip are gated; as in lot 1, errors outside the date callback go
            // up to ActivityStatusUpdate.
            if (element == ArrivalResultActivity.EL_INPUT_COMP || element == ArrivalResultActivity.EL_SKIP)
            {
                if (this.isEnabledNextEvent(false) == false)
                {
                    return;
                }
            }

            // Same input selection as lot 1, but after lot 2 the next step is chosen from
            // location, stock status and quantity only.
            Action<string> commonProcess = (el) =>
            {
                string inputData = "";
                string bartype = "";
                if (el == ArrivalResultActivity.EL_INPUT_COMP || el == ArrivalResultActivity.EL_ASSIST)
                {
                    inputData = Lot2Edit.Text;
                }
                else if (el == ArrivalResultActivity.EL_INPUT_SCAN)
                {
                    inputData = scanData;
                    bartype = barcordType;
                }
                else if (el == ArrivalResultActivity.EL_SKIP)
                {
                    //Skip時はnullだと問題あるので空文字を明示的に入れます
                    Lot2Edit.Text = "";
                }

                Lot2InputProcess(inputData, bartype, new Action(() => {
                    if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation();
                    }
                }));
            };

            switch (element)
            {
                case ArrivalResultActivity.EL_TEXT_CHANGE:
                    if (!DeviceHasScanner)
                    {
                        // Without a hardware scanner the scan button shows only while the lot 2
                        // box is empty.
                        this.Lot2ScanButton.Visibility = (this.Lot2Edit.Text == "") ? ViewStates.Visible : ViewStates.Gone;
                    }
                    break;
                case ArrivalResultActivity.EL_INPUT_SCAN:
                case ArrivalResultActivity.EL_INPUT_COMP:
                case ArrivalResultActivity.EL_SKIP:
                    commonProcess(element);
                    break;
                case ArrivalResultActivity.EL_ASSIST:

                    // 日付選択
                    DeviceService.Instance.BeepOK();
                    HideKeyboard(Lot2Edit);
                    // Date selection for lot 2 uses DateFormatingLot2 and the same self-catching
                    // callback as lot 1.
                    LotDateSelect(Lot2Edit, helper.SystemSettings.DateFormatingLot2, new Action(() => {
                        try
                        {
                            commonProcess(element);
                        }
                        catch(Exception ex)
                        {
                            ExceptionHandling(ex);
                        }
                    }));
                    break;
                case ArrivalResultActivity.EL_BACK:
                    this.Lot2Edit.Text = "";
                    // Back goes to lot 1 when it is used, clearing it too; otherwise it clears the
                    // article and returns to the article step.
                    if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        this.Lot1Edit.Text = "";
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

        /// <summary>
        /// 画面の状態がロケーション入力時の動作
        /// </summary>
        /// <param name="element">ボタンのタグ</param>
        private void LocationInputOperation(string element)
        {
            try
            {
                // Only completion and skip are gated; scan and assist go straight through.
                if (element == ArrivalResultActivity.EL_INPUT_COMP || element == ArrivalResultActivity.EL_SKIP)
                {
                    if (this.isEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }
                switch (element)
                {
                    case ArrivalResultActivity.EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            // Without a hardware scanner the scan button shows only while the
                            // location box is empty.
                            this.LocationScanButton.Visibility = (this.LocationEdit.Text == "") ? ViewStates.Visible : ViewStates.Gone;
                        }
                        break;
                    case ArrivalResultActivity.EL_INPUT_SCAN:
                        // In each of these cases the next step is entered only when location
                        // processing returns; an error skips it and leaves the location step
                        // active.
                        LocationInputProcess(scanData, barcordType);
                        if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    case ArrivalResultActivity.EL_INPUT_COMP:
                        LocationInputProcess(this.LocationEdit.Text, "");
                        if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    case ArrivalResultActivity.EL_ASSIST:
                        // Assist enters the article's standard location code; EnableControls shows
                        // the button in this step only when that code is non-empty.
                        LocationInputProcess(resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    case ArrivalResultActivity.EL_SKIP:
                        // Skip under ContinuedEntry processes the location kept from the last
                        // detail; otherwise an empty string is processed, and LocationInput
                        // decides whether that is accepted.
                        if (helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                        {
                            LocationEdit.Text = locationCodeDefault;
                        }
                        else
                        {
                            LocationEdit.Text = "";
                        }
                        LocationInputProcess(LocationEdit.Text, "");
                        if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    case ArrivalResultActivity.EL_BACK:
                        this.LocationEdit.Text = "";
                        // Back from location: for QR or GS1 input the article and both lots are
                        // cleared together, since they came in one code. Otherwise it goes to lot
                        // 2 when used and Lot1BarType differs from
                        // CommonFunc.BARCORD_TYPE_EAN128_LOTNONE, then to lot 1 when used, else to
                        // the article.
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
                            this.Lot1Edit.Text = "";
                            this.Lot2Edit.Text = "";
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
        /// 画面の状態が在庫状態入力時の動作
        /// </summary>
        /// <param name="element">ボタンのタグ</param>
        private void StockStatusInputOperation(string element)
        {
            // Only skip is gated in this step.
            if (element == ArrivalResultActivity.EL_SKIP)
            {
                if (this.isEnabledNextEvent(false) == false)
                {
                    return;
                }
            }

            try
            {
                switch (element)
                {
                    // Completion arrives from StockStatusPicker_Completed after a pick and moves
                    // on to quantity.
                    case ArrivalResultActivity.EL_INPUT_COMP:
                        QuantityInputActivation();
                        break;
                    case ArrivalResultActivity.EL_SKIP:
                        DeviceService.Instance.BeepOK();
                        // Skip looks up the initial stock status from the settings and completes
                        // as if the operator had picked it.
                        int targetIndex = stockStatusList.FindIndex((s) => s.Code.CodeValue == helper.SystemSettings.InitialStockStatusCode);
                        this.StockStatusPicker_Completed(targetIndex);
                        break;
                    case ArrivalResultActivity.EL_BACK:
                        // isLoad is set to false while the box and the detail's status code are
                        // cleared, and back to true afterwards.
                        isLoad = false;
                        StockStatusSpinner.Text = "";
                        resultDetail.StockStatus.Code.CodeValue = "";
                        isLoad = true;
                        // Back from stock status checks location first and then follows the same
                        // route as back from location.
                        if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (CommonFunc.IsQRorGS1Input(ArticleBarType))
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
                            this.Lot1Edit.Text = "";
                            this.Lot2Edit.Text = "";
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
        /// 画面の状態が数量入力時の動作
        /// </summary>
        /// <param name="element">ボタンのタグ</param>
        private void QuantityInputOperation(string element)
        {
            try
            {
                // Completion, skip and assist are gated; text change, scan, back and register are
                // not.
                if (element == ArrivalResultActivity.EL_INPUT_COMP || element == ArrivalResultActivity.EL_SKIP  || element == ArrivalResultActivity.EL_ASSIST)
                {
                    if (this.isEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }
                switch (element)
                {
                    case ArrivalResultActivity.EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            // Without a hardware scanner the scan button shows only while the
                            // quantity box is empty.
                            this.QuantityScanButton.Visibility = (this.QuantityEdit.Text == "") ? ViewStates.Visible : ViewStates.Gone;
                        }
                        break;
                    case ArrivalResultActivity.EL_INPUT_SCAN:
                        QuantityInputProcess(scanData, barcordType);
                        break;
                    case ArrivalResultActivity.EL_INPUT_COMP:
                        //手入力
                        QuantityInputProcess(this.QuantityEdit.Text, "");
                        break;
                    case ArrivalResultActivity.EL_ASSIST:
                        //入数補助入力画面
                        var intent = new Android.Content.Intent(this, typeof(QuantityInputActivity));
                        intent.PutExtra(Intent_PackagedQuantity, resultDetail.Article.PackagedQuantity.ToString());
                        StartActivityForResult(intent, (int)AbstractActivity.RequestCode.QuantityInput);
                        OverridePendingTransition(0, 0);
                        break;
                    case ArrivalResultActivity.EL_BACK:
                        this.QuantityEdit.Text = "";
                        resultDetail.Quantity = 0;
                        // Back restores the initial stock status in both the detail and the box
                        // and returns to the stock status step; without that step it falls back
                        // through location, the QR or GS1 reset, lot 2, lot 1 and the article.
                        if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                        {
                            resultDetail.StockStatus.Code.CodeValue = helper.SystemSettings.InitialStockStatusCode;
                            int stockStatusIndex = stockStatusList.FindIndex((s) => s.Code.CodeValue == helper.SystemSettings.InitialStockStatusCode);
                            StockStatusSpinner.Text = stockStatusList[stockStatusIndex].Name;
                            StockStatusInputActivation();
                        }
                        else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            this.Lot2Edit.Text = "";
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            this.Lot1Edit.Text = "";
                            this.Lot2Edit.Text = "";
                            Lot1InputActivation();
                        }
                        else
                        {
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                        break;
                    // Register reaches this step only from AddDetail after a detail has been sent,
                    // and it returns the screen to article input.
                    case ArrivalResultActivity.EL_REGIST:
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
        /// 品目入力状態への活性化・不活性化
        /// </summary>
        private void ArticleInputActivation()
        {
            // Each activation sets activityStatus before EnableControls, which reads the status to
            // redraw. Here the name label goes back to two lines and the mode label is refreshed
            // for the current input mode.
            this.activityStatus = ActivityStatus.ArticleInput;
            this.EnableControls(this.activityStatus);
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            DisplayInputMode(this.articleInputMode, ArticleInputModeLabel, this.ArticleEdit);
            this.SetFocusAndHydeKeyboard(this.ArticleEdit);
        }

        /// <summary>
        /// ロット１入力状態への活性化・不活性化
        /// </summary>
        private void Lot1InputActivation()
        {
            // Entering lot 1 drops any GS1 quantity kept from an earlier lot 1 input, so
            // DispQuantity falls back to the article-label quantity.
            this.labelPackageQuantityStringLotInput = "";
            this.activityStatus = ActivityStatus.Lot1Input;
            this.SetFocusAndHydeKeyboard(this.Lot1Edit);

            this.EnableControls(this.activityStatus);
        }

        /// <summary>
        /// ロット２入力状態への活性化・不活性化
        /// </summary>
        private void Lot2InputActivation()
        {
            // Lot 2 entry only changes state, focus and controls; earlier lot values stay as they
            // are.
            this.activityStatus = ActivityStatus.Lot2Input;
            this.SetFocusAndHydeKeyboard(this.Lot2Edit);
            this.EnableControls(this.activityStatus);
        }

        /// <summary>
        /// ロケーション入力状態への活性化・不活性化
        /// </summary>
        private void LocationInputActivation()
        {
            // The box is refilled on every entry to this step: the remembered location under
            // ContinuedEntry, otherwise empty. The cursor is then put at the end of the text.
            if (helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
            {
                LocationEdit.Text = this.locationCodeDefault;
            }
            else
            {
                LocationEdit.Text = "";
            }

            this.activityStatus = ActivityStatus.LocationInput;
            this.SetFocusAndHydeKeyboard(this.LocationEdit);
            LocationEdit.SetSelection(LocationEdit.Text.Length);
            this.EnableControls(this.activityStatus);
        }

        /// <summary>
        /// 在庫状態入力状態への活性化・不活性化
        /// </summary>
        private void StockStatusInputActivation()
        {
            this.activityStatus = ActivityStatus.StockStatusInput;
            // The detail starts with the initial status code from settings. The Wait blocks the UI
            // thread until the background fetch from ActivityInit has finished.
            this.resultDetail.StockStatus.Code.CodeValue = helper.SystemSettings.InitialStockStatusCode;
            //在庫状態一覧は ActivityInit で別スレッドが取得するので、取得を終えるまで待つ
            stockStatusLoad.Wait();
            // The status whose code matches the initial status code supplies the name shown in the
            // box.
            int stockStatusIndex = stockStatusList.FindIndex((s) => s.Code.CodeValue == helper.SystemSettings.InitialStockStatusCode);
            StockStatusSpinner.Text = stockStatusList[stockStatusIndex].Name;
            StockStatusSetFocus();
            this.EnableControls(this.activityStatus);
        }

        /// <summary>
        /// 数量入力状態への活性化・不活性化
        /// </summary>
        private void QuantityInputActivation()
        {
            // DispQuantity fills the box from the label quantities before the state changes, and
            // the whole text is then selected so typing replaces it.
            DispQuantity();
            this.activityStatus = ActivityStatus.QuantityInput;
            QuantitySetFocus(this.QuantityEdit);
            this.EnableControls(this.activityStatus);
            QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
        }

        protected override void AfterScan(string inputData, string barType = "")
        {
            // The scan is kept in the fields that the operation methods read for the scan element.
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(ArrivalResultActivity.EL_INPUT_SCAN);
        }

        /// <summary>
        /// 画面状態保存時に呼ばれる処理
        /// </summary>
        /// <param name="savedInstanceState">バンドル</param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            // For the article only the barcode is saved, and LoadInstanceState looks the article
            // up again. Lots, location and status text come from the display labels, which
            // EnableControls keeps equal to the boxes.
            base.SaveInstanceState(savedInstanceState);
            //状態保持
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
            savedInstanceState.PutString(STATE_Quantity, QuantityDispLabel.Text);
            savedInstanceState.PutInt(STATE_Count, count);
            savedInstanceState.PutString(STATE_LocationCodeDefault, locationCodeDefault);
            savedInstanceState.PutString(STATE_Token, token);
        }

        // 画面復元
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);
            // Missing keys fall back to the current values, so a bundle without a saved status
            // restores the status already in activityStatus.
            ActivityStatus prevStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            string articleKeycode = savedInstanceState.GetString(STATE_ArticleKeycode, "");
            if (resultDetail == null)
            {
                resultDetail = new ResultSlipDetail();
            }
            // Each restored value goes to both the box and the detail; the defaults are the label
            // texts already on screen.
            resultDetail.Lot = Lot1Edit.Text = savedInstanceState.GetString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            resultDetail.Lot2 = Lot2Edit.Text = savedInstanceState.GetString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            resultDetail.Location.Code.CodeValue = LocationEdit.Text = savedInstanceState.GetString(STATE_LocationDispLabel, LocationDispLabel.Text);
            resultDetail.StockStatus.Code.CodeValue = savedInstanceState.GetString(STATE_StockStatusCode, "");
            StockStatusSpinner.Text = savedInstanceState.GetString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);
            labelPackageQuantityString = savedInstanceState.GetString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            labelPackageQuantityStringLotInput = savedInstanceState.GetString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
            count = savedInstanceState.GetInt(STATE_Count, count);
            locationCodeDefault = savedInstanceState.GetString(STATE_LocationCodeDefault, locationCodeDefault);
            token = savedInstanceState.GetString(STATE_Token, token);

            int count999 = Math.Min(count, 999);
            CounterLabel.Text = count999.ToString("000");

            // The article is looked up again only when the saved step is past article input; in
            // the article step nothing had been chosen yet.
            if (prevStatus != ActivityStatus.ArticleInput)
            {
                SetArticleSelectFix(articleKeycode);
                DispArticle();
                if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                {
                    string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                    if (helper.SystemSettings.SearchConditionShowPicture == true && url != "")
                    {
                        ArticleNameLabel.SetMinLines(4);
                        ArticleNameLabel.SetMaxLines(4);
                        ArticleImage.Visibility = ViewStates.Visible;
                        SetArticleImage(ArticleImage, url, null);
                    }
                    else
                    {
                        ArticleImage.Visibility = ViewStates.Gone;
                        ArticleImage.SetImageDrawable(null);
                        SetArticleName();
                    }

                    // 運用注意
                    if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                    {
                        AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                        AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                    }
                    if (helper.SystemSettings.HT_AttentionMessageArrivalEnabled && resultDetail.Article.AttentionMessageArrival != "")
                    {
                        AttentionMessageArrivalTextView.Text = resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", System.Environment.NewLine);
                        AttentionMessageArrivalTextView.Visibility = ViewStates.Visible;
                    }
                }
            }

            // Reactivating the saved step redraws the controls. LocationInputActivation and
            // StockStatusInputActivation refill their box from the defaults, and
            // QuantityInputActivation fills the quantity box from the restored label quantities.
            switch (prevStatus)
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
            }
        }

        /// <summary>
        /// 例外発生時
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="closePage">ページクローズするか</param>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            // The title defaults to the generic error title unless GetErrorMessage supplies
            // another.
            string title = "エラー";
            string errMessage = string.Empty;
            // When GetErrorMessage supplies no message, the inner exception's message is used if
            // there is one, otherwise the exception's own, followed by whatever errMessage already
            // holds.
            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = ((ex.InnerException == null) ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            //Webの詳細エラー対応(Web特有のエラーではないため処理外へ)
            ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
            // When ErrInfo recognises the message as one of its codes, the message is replaced by
            // ErrInfo's text for that code.
            if (errCode != ErrInfo.ErrCode.None)
            {
                ErrInfo errInfo = new ErrInfo();
                errMessage = errInfo.Message(errCode);
            }

            ShowErrorMessage(title, errMessage, () => {
                // Messages saying that several logins at once are not allowed, or that the session
                // may have been logged out from another device, close the screen and open the
                // logout screen whatever closePage says.
                if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    Finish();
                    var intent = new Intent(this, typeof(LogoutActivity));
                    StartActivity(intent);
                }
                else if (closePage == true)
                {
                    // Otherwise the screen closes only when the caller asked for it, as in the
                    // failure of the initial stock status fetch.
                    Finish();
                }
            });
        }

        /// <summary>
        /// 登録
        /// </summary>
        protected override void RegistHT()
        {
            // Sends the same subscription, account and token string that AddDetail attaches to
            // each detail, so the server registers every detail sent under that token.
            string sendString = helper.LoginStatus.Subscription.ID + "&" + helper.LoginStatus.Account.ID.CodeValue + "&" + token;
            ZSAPIAccess.Arrival_ResultAdd_Mobile(helper.LoginStatus, sendString);
        }

        /// <summary>
        /// 物理キーのキーダウンイベント
        /// </summary>
        /// <param name="keyCode">キーコード</param>
        /// <param name="e">キーイベント</param>
        /// <returns></returns>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 to F4 press the back, switch, recommended location and skip buttons. Each of
            // these keys is consumed even when its button is hidden; other keys go to the base
            // handler.
            switch (keyCode)
            {
                case Keycode.F1:
                    if (this.BackImageView.Visibility == ViewStates.Visible)
                        this.BackImageView.PerformClick();
                    return true;
                case Keycode.F2:
                    if (this.SwitchImageView.Visibility == ViewStates.Visible)
                        this.SwitchImageView.PerformClick();
                    return true;
                case Keycode.F3:
                    if (this.StdLocationImageView.Visibility == ViewStates.Visible)
                        this.StdLocationImageView.PerformClick();
                    return true;
                case Keycode.F4:
                    if (this.SkipImageView.Visibility == ViewStates.Visible)
                        this.SkipImageView.PerformClick();
                    return true;
            }
            return base.OnKeyDown(keyCode, e);
        }
        #region "表示系メソッド"


        /// <summary>
        /// ラベル項目名設定
        /// </summary>
        private void DispLabel()
        {
            // Item titles come from ItemName. Rows for features the settings leave out are hidden
            // here; EnableControls touches the lot, location and status boxes only when they are
            // used, so those rows stay hidden.
            this.ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
            this.Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
            this.Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) == false)
            {
                this.LocationTitleSpaceLabel.Visibility = ViewStates.Gone;
                this.LocationTitleLabel.Visibility = ViewStates.Gone;
                this.LocationDispLabel.Visibility = ViewStates.Gone;
                this.LocationEdit.Visibility = ViewStates.Gone;
                this.LocationScanButton.Visibility = ViewStates.Gone;
            }
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) == false)
            {
                this.Lot1TitleSpaceLabel.Visibility = ViewStates.Gone;
                this.Lot1TitleLabel.Visibility = ViewStates.Gone;
                this.Lot1DispLabel.Visibility = ViewStates.Gone;
                this.Lot1Edit.Visibility = ViewStates.Gone;
                this.Lot1ScanButton.Visibility = ViewStates.Gone;
            }
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) == false)
            {
                this.Lot2TitleSpaceLabel.Visibility = ViewStates.Gone;
                this.Lot2TitleLabel.Visibility = ViewStates.Gone;
                this.Lot2DispLabel.Visibility = ViewStates.Gone;
                this.Lot2Edit.Visibility = ViewStates.Gone;
                this.Lot2ScanButton.Visibility = ViewStates.Gone;
            }
            if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == false)
            {
                this.StockStatusSpaceLabel.Visibility = ViewStates.Gone;
                this.StockStatusTitleLabel.Visibility = ViewStates.Gone;
                this.StockStatusDispLabel.Visibility = ViewStates.Gone;
                this.StockStatusSpinner.Visibility = ViewStates.Gone;
                this.StockStatusChangeButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// 品目データ表示
        /// </summary>
        private void DispArticle()
        {
            // ArticleCodeInputSearch decides the layout: on, the box shows the article code and
            // the code label the barcode; off, the two are swapped. The unit is shown in both
            // cases.
            if (helper.SystemSettings.ArticleCodeInputSearch == true)
            {
                this.ArticleEdit.Text = GetArticleCode();
                this.ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                this.ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                this.ArticleCodeLabel.Text = GetArticleCode();
            }
            this.ArticleUnitLabel.Text = resultDetail.Article.Unit;
        }

        /// <summary>
        /// 品目データ表示クリア
        /// </summary>
        private void ArticleDispClear()
        {
            // Clears the article from the detail as well as from the screen; the code label is set
            // to a full-width space rather than empty.
            resultDetail.Article = null;
            this.ArticleEdit.Text = "";
            this.ArticleCodeLabel.Text = "　";
            this.ArticleNameLabel.Text = "";
            this.ArticleUnitLabel.Text = "";
            this.ArticleImage.Visibility = ViewStates.Gone;
            this.ArticleImage.SetImageDrawable(null);

            // Both label quantities and ArticleInputITFJANbowlData are cleared with the article,
            // so no quantity or code-label choice from the previous article reaches the next one.
            labelPackageQuantityString = "";
            labelPackageQuantityStringLotInput = "";
            ArticleInputITFJANbowlData = "";

            // 運用注意
            AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
            AttentionMessageArrivalTextView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// 在庫状態にフォーカスを設定
        /// </summary>
        private void StockStatusSetFocus()
        {
            // ソフトウェアキーボード非表示
            if (this.CurrentFocus != null)
            {
                // The soft keyboard is hidden only when some view holds focus, since its window
                // token is needed.
                InputMethodManager inputManager = (InputMethodManager)this.GetSystemService(Android.Content.Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, HideSoftInputFlags.None);
            }

            this.StockStatusSpinner.Visibility = ViewStates.Visible;
            this.StockStatusChangeButton.Visibility = ViewStates.Visible;

            // With a hardware keyboard the change button takes focus as if touched; otherwise a
            // plain focus request is made.
            if (DeviceHasHardwareKeyboard)
            {
                this.StockStatusChangeButton.RequestFocusFromTouch();
            }
            else
            {
                this.StockStatusChangeButton.RequestFocus();
            }
        }

        /// <summary>
        /// 数量表示
        /// </summary>
        private void DispQuantity()
        {
            // A quantity from GS1 lot input wins over one from the article label: with "6" from
            // lot input and "24" from the label the box shows "6"; with both empty the box is
            // cleared.
            if (string.IsNullOrEmpty(labelPackageQuantityStringLotInput) == false)
            {
                QuantityEdit.Text = labelPackageQuantityStringLotInput;
            }
            else
            {
                QuantityEdit.Text = labelPackageQuantityString;
            }
        }

        /// <summary>
        /// コントロール部品の状態設定
        /// </summary>
        /// <param name="status">画面の状態</param>
        private void EnableControls(ActivityStatus status)
        {
            //表示用ラベルに反映させる
            ArticleDispLabel.Text = ArticleEdit.Text;
            // The display labels are copied from the boxes on every redraw, which is why
            // SaveInstanceState can read the labels.
            Lot1DispLabel.Text = Lot1Edit.Text;
            Lot2DispLabel.Text = Lot2Edit.Text;
            LocationDispLabel.Text = LocationEdit.Text;
            StockStatusDispLabel.Text = StockStatusSpinner.Text;

            // The box is parsed as a decimal and shown in Quantity's string form; text that fails
            // to parse becomes 0, so "abc" displays as a zero quantity.
            if (string.IsNullOrEmpty(QuantityEdit.Text) == false)
            {
                //Decimal.ParseでデータがあっているかチェックしQuantityに変換して、文字列表示へ
                decimal tryParseDecimalBuffer;
                Decimal.TryParse(QuantityEdit.Text, out tryParseDecimalBuffer);
                Quantity tryParseQuantityBuffer = tryParseDecimalBuffer;
                QuantityDispLabel.Text = tryParseQuantityBuffer.ToString();
            }
            else
            {
                QuantityDispLabel.Text = QuantityEdit.Text;
            }

            //ハードウェアキーの有無でスキャンボタンの表示非表示
            if (this.DeviceHasScanner == true)
            {
                this.ArticleScanButton.Visibility = ViewStates.Gone;
                this.Lot1ScanButton.Visibility = ViewStates.Gone;
                this.Lot2ScanButton.Visibility = ViewStates.Gone;
                this.LocationScanButton.Visibility = ViewStates.Gone;
                this.QuantityScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                this.ArticleScanButton.Visibility = (status == ActivityStatus.ArticleInput) ? ViewStates.Visible : ViewStates.Gone;
                this.Lot1ScanButton.Visibility = (status == ActivityStatus.Lot1Input) ? ViewStates.Visible : ViewStates.Gone;
                this.Lot2ScanButton.Visibility = (status == ActivityStatus.Lot2Input) ? ViewStates.Visible : ViewStates.Gone;
                this.LocationScanButton.Visibility = (status == ActivityStatus.LocationInput) ? ViewStates.Visible : ViewStates.Gone;
                this.QuantityScanButton.Visibility = (status == ActivityStatus.QuantityInput) ? ViewStates.Visible : ViewStates.Gone;
            }
            // With code display on, the code label shows in every step after the article. With it
            // off, the label shows there only when ArticleInputITFJANbowlData is set, and the
            // dummy mode label and name label swap with the step.
            if (helper.SystemSettings.DisplayArticleCode == true)
            {
                this.ArticleCodeLabel.Visibility = (status != ActivityStatus.ArticleInput) ? ViewStates.Visible : ViewStates.Gone;
            }
            else
            {
                if (this.ArticleInputITFJANbowlData != "")
                {
                    this.ArticleCodeLabel.Visibility = (status != ActivityStatus.ArticleInput) ? ViewStates.Visible : ViewStates.Gone;
                }
                else
                {
                    this.ArticleCodeLabel.Visibility = ViewStates.Gone;
                }
                this.ArticleInputModeDammyLabel.Visibility = (status == ActivityStatus.ArticleInput) ? ViewStates.Visible : ViewStates.Gone;
                this.ArticleNameLabel.Visibility = (status != ActivityStatus.ArticleInput) ? ViewStates.Visible : ViewStates.Gone;
            }
            this.ArticleInputModeLabel.Visibility = (status == ActivityStatus.ArticleInput) ? ViewStates.Visible : ViewStates.Gone;

            // The back button reads as a menu button only in detail-only mode at the article step;
            // elsewhere it reads as back.
            if (onlyDetailInput == true && status == ActivityStatus.ArticleInput)
            {
                this.BackTextView.Text = "メニュー";
            }
            else
            {
                this.BackTextView.Text = "戻る";
            }
            // In the article step the skip button is labelled and pictured for registration,
            // matching the register event that SkipButton_Clicked sends there.
            if (status == ActivityStatus.ArticleInput)
            {
                this.SkipTextView.Text = "登録";
            }
            else
            {
                this.SkipTextView.Text = "SKIP";
            }
            if (status == ActivityStatus.ArticleInput)
            {
                this.SkipImageView.SetImageResource(Resource.Mipmap.Signup_White);
            }
            else
            {
                this.SkipImageView.SetImageResource(Resource.Mipmap.Skip_White);
            }

            // The switch button defaults to input-mode switching, visible only in the article
            // step, and is then relabelled for stock view in lot and location steps, status change
            // in the stock status step and assist in the quantity step.
            this.SwitchTextView.Text = "入力切替";
            this.SwitchImageView.SetImageResource(Resource.Mipmap.InputChange_White);
            this.SwitchImageView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
            this.SwitchTextView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
            if (status == ActivityStatus.Lot1Input || status == ActivityStatus.Lot2Input || status == ActivityStatus.LocationInput)
            {
                this.SwitchTextView.Text = "在庫";
                this.SwitchImageView.SetImageResource(Resource.Mipmap.Zaiko_White);
                this.SwitchImageView.Visibility = ViewStates.Visible;
                this.SwitchTextView.Visibility = ViewStates.Visible;
            }
            if(status == ActivityStatus.StockStatusInput)
            {
                this.SwitchTextView.Text = "変更";
                this.SwitchImageView.SetImageResource(Resource.Mipmap.change_White);
                this.SwitchImageView.Visibility = ViewStates.Visible;
                this.SwitchTextView.Visibility = ViewStates.Visible;
            }
            if (status == ActivityStatus.QuantityInput)
            {
                this.SwitchTextView.Text = "補助";
                this.SwitchImageView.SetImageResource(Resource.Mipmap.Supplement_White);
                this.SwitchImageView.Visibility = ViewStates.Visible;
                this.SwitchTextView.Visibility = ViewStates.Visible;
            }

            // 日付系の推奨確認
            if ((status == ActivityStatus.Lot1Input && helper.SystemSettings.UseDateInputHelperForLot1 == true) ||
                (status == ActivityStatus.Lot2Input && helper.SystemSettings.UseDateInputHelperForLot2 == true))
            {
                // The assist button means date entry in lot steps whose date helper setting is on,
                // recommended location in the location step when the article has a non-empty
                // standard location code, and is hidden otherwise.
                this.StdLocationTextView.Text = "日付入力";
                this.StdLocationImageView.SetImageResource(Resource.Mipmap.Date_White);
                this.StdLocationImageView.Visibility = ViewStates.Visible;
                this.StdLocationTextView.Visibility = ViewStates.Visible;
            }
            else if (status == ActivityStatus.LocationInput &&
                this.resultDetail.Article.StandardLocation?.Code.CodeValue != null &&
                this.resultDetail.Article.StandardLocation?.Code.CodeValue != "")
            {
                this.StdLocationTextView.Text = "推奨ロケ";
                this.StdLocationImageView.SetImageResource(Resource.Mipmap.Recommended_White);
                this.StdLocationImageView.Visibility = ViewStates.Visible;
                this.StdLocationTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                this.StdLocationImageView.Visibility = this.StdLocationTextView.Visibility = getVisibility(false, true);
            }

            // Skip shows in the article step only when details have been sent, and always in the
            // lot, location and stock status steps; it is hidden in the quantity step.
            if ((status == ActivityStatus.ArticleInput && count > 0) ||
                status == ActivityStatus.Lot1Input ||
                status == ActivityStatus.Lot2Input ||
                status == ActivityStatus.LocationInput ||
                status == ActivityStatus.StockStatusInput)
            {
                this.SkipImageView.Visibility = this.SkipTextView.Visibility = getVisibility(true, true);
            }
            else
            {
                this.SkipImageView.Visibility = this.SkipTextView.Visibility = getVisibility(false, true);
            }

            // For each item, the edit box shows only in its own step and the display label in all
            // others.
            this.ArticleEdit.Visibility = (status == ActivityStatus.ArticleInput) ? ViewStates.Visible : ViewStates.Gone;
            this.ArticleDispLabel.Visibility = (status != ActivityStatus.ArticleInput) ? ViewStates.Visible : ViewStates.Gone;

            // Lot and location boxes are switched only when the settings use them, so rows hidden
            // by DispLabel are not made visible again.
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) == true)
            {
                this.Lot1Edit.Visibility = (status == ActivityStatus.Lot1Input) ? ViewStates.Visible : ViewStates.Gone;
                this.Lot1DispLabel.Visibility = (status != ActivityStatus.Lot1Input) ? ViewStates.Visible : ViewStates.Gone;
            }
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) == true)
            {
                this.Lot2Edit.Visibility = (status == ActivityStatus.Lot2Input) ? ViewStates.Visible : ViewStates.Gone;
                this.Lot2DispLabel.Visibility = (status != ActivityStatus.Lot2Input) ? ViewStates.Visible : ViewStates.Gone;
            }
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) == true)
            {
                this.LocationEdit.Visibility = (status == ActivityStatus.LocationInput) ? ViewStates.Visible : ViewStates.Gone;
                this.LocationDispLabel.Visibility = (status != ActivityStatus.LocationInput) ? ViewStates.Visible : ViewStates.Gone;
            }
            // The stock status change button and box show only in their own step, and the display
            // label shows in the others.
            if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
            {
                this.StockStatusChangeButton.Visibility = (status == ActivityStatus.StockStatusInput) ? ViewStates.Visible : ViewStates.Gone;
                this.StockStatusSpinner.Visibility = (status == ActivityStatus.StockStatusInput) ? ViewStates.Visible : ViewStates.Gone;
                this.StockStatusDispLabel.Visibility = (status != ActivityStatus.StockStatusInput) ? ViewStates.Visible : ViewStates.Gone;
            }

            // Quantity is always part of the flow, so its box and label are switched without a
            // settings check.
            this.QuantityEdit.Visibility = (status == ActivityStatus.QuantityInput) ? ViewStates.Visible : ViewStates.Gone;
            this.QuantityDispLabel.Visibility = (status != ActivityStatus.QuantityInput) ? ViewStates.Visible : ViewStates.Gone;
        }
        #endregion    // 表示系メソッド

        /// <summary>
        /// カメラのスキャン対象アイテムを対応した値を返す
        /// </summary>
        /// <returns>スキャン対象アイテム識別値</returns>
        protected override int getScannerTargetItem()
        {
            // The base class uses the value to know which item a camera scan is for; the stock
            // status step has no case and returns 0.
            int retVal = 0;
            switch (this.activityStatus)
            {
                case ActivityStatus.ArticleInput:
                    // In the article step the value follows the input mode: 4 for Search, 3 for
                    // Code and 2 for any other mode.
                    if(this.articleInputMode == CommonInfo.InputMode.Search)
                    {
                        retVal = 4;
                    }
                    else if (this.articleInputMode == CommonInfo.InputMode.Code)
                    {
                        retVal = 3;
                    }
                    else
                    {
                        retVal = 2;
                    }
                    break;
                case ActivityStatus.Lot1Input:
                    retVal = 5;
                    break;
                case ActivityStatus.Lot2Input:
                    retVal = 6;
                    break;
                case ActivityStatus.LocationInput:
                    retVal = 7;
                    break;
                case ActivityStatus.QuantityInput:
                    retVal = 8;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// 品目名称／略名の表示セットの共通処理
        /// </summary>
        protected override void SetArticleName()
        {
            // With no article set the name label keeps its current text.
            if (resultDetail.Article != null)
            {
                ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
            }
        }
    }
}
