/*
 * Drives arrival inspection of one indication slip: the operator enters an article, then lot 1,
 * lot 2, location, stock status and quantity, and the quantity is registered against one detail
 * row. Edits, IME actions, scans, footer buttons and F1–F4 keys all become event strings for
 * ActivityStatusUpdate, which dispatches on activityStatus to a per-step operation that validates
 * the input and calls the next activation. Each CheckInput* search narrows detailList, and
 * Detailfixed copies the chosen row into targetIndicationDetail. After registration the slip is
 * reselected and the screen either finishes or returns to article input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
using MelleLix.ZaikoSuite.DataModel.Code;
using static MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo;
using static MelleLix.ZaikoSuite.Xamarin.Common.ErrInfo;
using GridLayout = AndroidX.GridLayout.Widget.GridLayout;
using Android.Text;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival
{
    /// <summary>
    /// Portrait only; AdjustPan pans the window when the soft keyboard opens instead of resizing
    /// the layout.
    /// </summary>
    [Activity(Label = "", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/MainTheme", WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ArrivalInspectionActivity : AbstractActivity
    {
        #region 変数定義
        /// <summary>
        /// Slip being inspected. It is read from the DataStore key Q_Slip in ActivityInit and
        /// replaced by a freshly selected copy after each registration and on state restore; its
        /// SlipNo scopes every detail search in this class.
        /// </summary>
        private ArrivalIndicationSlip indicationSlip;
        /// <summary>
        /// Detail rows still matching the values entered so far. Each CheckInput* call replaces it
        /// with the result of a DetailExtraction* method, and the activations pass its Count to
        /// Detailfixed, which reads element 0 when it fixes the target row.
        /// </summary>
        private List<ArrivalIndicationSlipDetail> detailList;
        /// <summary>
        /// Detail number of the fixed target row; 0 means no row is fixed yet. CheckInput*,
        /// SetArticleName and EnableControls test it with &gt; 0 to choose between target-based and
        /// input-based behaviour.
        /// </summary>
        private int targetIndicationDetailNo;
        /// <summary>
        /// Current input step. It starts at LocationInput, but ActivityInit calls
        /// ArticleInputActivation, so the first step shown is article input. Its integer value is
        /// saved and restored across recreation.
        /// </summary>
        private ActivityStatus activityStatus = ActivityStatus.LocationInput;
        /// <summary>
        /// Quantity taken from a label-quantity barcode during article input, kept as display text.
        /// DispQuantity copies it into QuantityEdit when the quantity step opens, unless
        /// labelPackageQuantityStringLotInput is set.
        /// </summary>
        private string labelPackageQuantityString = string.Empty;
        /// <summary>
        /// Quantity carried by a GS1 lot input; it takes precedence over labelPackageQuantityString
        /// in DispQuantity and is cleared each time Lot1InputActivation runs.
        /// </summary>
        private string labelPackageQuantityStringLotInput = string.Empty; // ロット入力ラべル入数
        /// <summary>
        /// Copy of the fixed detail row, built field by field in Detailfixed. Its Article, Lot,
        /// Lot2 and Location are the expected values that CheckInput* compares against, and its
        /// Quantity and UndoneRealQuantity drive the overage check and the total or remaining
        /// display.
        /// </summary>
        private IndicationSlipDetail targetIndicationDetail = new IndicationSlipDetail();
        /// <summary>
        /// True after a registration leaves the target row unfinished. While set, activations
        /// prefill the expected lot and location, Back clears the inputs instead of closing the
        /// screen, and the target row is kept for the next article input. SlipDetailClear resets
        /// it.
        /// </summary>
        private bool isInspectionWorking;
        /// <summary>
        /// Shows inspected and total detail counts, written by StartInspection.
        /// </summary>
        private TextView CounterLabel;
        /// <summary>
        /// Starts as the integer -1; RegistHT and RegistHT_Shortage overwrite it from the returned
        /// slip. Completed makes RegistProcess close the screen and makes LoadInstanceState finish
        /// at once on restore.
        /// </summary>
        private ResultWorkingStatus workingStatus = (ResultWorkingStatus)(-1);
        private ScrollView HeaderScrollView;
        private GridLayout GridLayout1;
        private GridLayout GridLayout2;
        private GridLayout GridLayout3;
        private GridLayout GridLayout4;
        private GridLayout StockStatusGridLayout;
        private RelativeLayout ArticleInfoRelativeLayout;
        private TextView LocationTitleSpaceLabel;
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
        private TextView Lot1TitleSpaceLabel;
        private TextView Lot1TitleLabel;
        private EditText Lot1Edit;
        private MultilineTextView Lot1DispLabel;
        private TextView Lot2TitleSpaceLabel;
        private TextView Lot2TitleLabel;
        private EditText Lot2Edit;
        private MultilineTextView Lot2DispLabel;
        private TextView StockStatusTitleSpaceLabel;
        private TextView StockStatusTitleLabel;
        private EditText StockStatusSpinner;
        private TextView StockStatusDispLabel;
        private ImageButton StockStatusChangeButton;
        private TextView QuantityTitleLabel;
        private EditText QuantityEdit;
        private TextView QuantityDispLabel;
        private TextView TotalQuantitySpaceTextLabel;
        private TextView TotalQuantityTitleTextLabel;
        private TextView TotalQuantityDispLabel;
        private TextView IndicationQuantityDispLabel;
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
        private ImageView DoneImageView;
        private TextView DoneTextView;
        private ImageView SkipImageView;
        private TextView SkipTextView;
        private MultilineTextView AttentionMessageCommonTextView;
        private MultilineTextView AttentionMessageArrivalTextView;
        /// <summary>
        /// Server time taken when the screen initialises and sent with every inspection
        /// registration; saved as text and parsed back on restore.
        /// </summary>
        private DateTime startTime = DateTime.MinValue;
        /// <summary>
        /// Background task that fills stockStatusList; StockStatusInputActivation blocks on it.
        /// </summary>
        private Task stockStatusLoad; // 品質リストの取得
        #endregion

        #region 画面アクションイベント

        #region OnActivityResult - 画面移動時
        /// <summary>
        /// 画面移動時
        /// </summary>
        /// <param name="requestCode"></param>
        /// <param name="resultCode"></param>
        /// <param name="data"></param>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Three child screens report back here. Any exception from the branches lands in the
            // catch below, which refocuses the current step before showing the error.
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // The branches read warehouse feature switches from SystemSettings, so without
                // them the result is dropped.
                if (helper.SystemSettings == null)
				{
					return;
				}

				// リクエストコードの種類で分岐
				RequestCode requestType = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);
                // Request codes not handled in this switch are ignored.
                switch (requestType)
                {
                    case RequestCode.ArticleSelect:    // 品目選択画面
                        // Article selection: the chosen key code fixes resultDetail.Article,
                        // CheckInputArticle narrows detailList, and inside its callback the lot
                        // checks re-run with the lots already held in resultDetail, so lots that
                        // do not fit the newly chosen article raise an error here.
                        if (resultCode == Result.Ok && data.HasExtra(Intent_Keycode))
                        {
                            SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));
                            CheckInputArticle(resultDetail.Article, () =>
                            {
                                if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    CheckInputLot1(resultDetail.Lot);
                                }
                                if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    CheckInputLot2(resultDetail.Lot2);
                                }
                            });
                            // DispArticle writes the article code and unit. The attention messages
                            // below are made visible when present, but only ArticleDispClear hides
                            // them again.
                            DispArticle();
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                            {
                                // [CRLF] markers in the master text become line breaks; for
                                // example "Fragile[CRLF]Keep dry" shows on two lines.
                                AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }
                            if (helper.SystemSettings.HT_AttentionMessageArrivalEnabled && resultDetail.Article.AttentionMessageArrival != "")
                            {
                                AttentionMessageArrivalTextView.Text = resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageArrivalTextView.Visibility = ViewStates.Visible;
                            }
                            // 入荷では必須なので、常時実行
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                                if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                                {
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4);
                                    ArticleImage.Visibility = ViewStates.Visible;
                                    // setArticleImage url
                                    SetArticleImage(ArticleImage, url);
                                }
                                else
                                {
                                    ArticleNameLabel.SetMaxLines(2);
                                    ArticleNameLabel.SetMinLines(2);
                                    ArticleImage.Visibility = ViewStates.Gone;
                                    // Without a picture the drawable is removed so a previous
                                    // article's image does not remain.
                                    ArticleImage.SetImageDrawable(null);
                                }
                            }
                            // QR入力のときのみGS1入力項目取得対象
                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                            {
                                Lot1Edit.Text = resultDetail.Lot;
                                Lot2Edit.Text = resultDetail.Lot2;
                                if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    LocationInputActivation();
                                }
                                else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable && activityStatus == ActivityStatus.StockStatusInput)
                                {
                                    StockStatusInputActivation();
                                }
                                else
                                {
                                    QuantityInputActivation();
                                }
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && !LotArrivalDateAutoInput(1, Lot1Edit))
                            {
                                Lot1InputActivation();
                            }
                            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && !LotArrivalDateAutoInput(2, Lot2Edit))
                            {
                                Lot2InputActivation();
                            }
                            else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable && activityStatus == ActivityStatus.StockStatusInput)
                            {
                                StockStatusInputActivation();
                            }
                            else
                            {
                                QuantityInputActivation();
                            }
                            // The selection list left in the DataStore under Q_List is released
                            // after use.
                            Framework.Application.Instance.DataStore["Q_List"] = null;
                        }
                        break;
                    case RequestCode.StockBrowse:    // 在庫照会画面
                        // Stock browsing: the stock screen leaves its selection in the DataStore
                        // under Q_Stock. The result code is not checked; a stock with a non-empty
                        // barcode is what triggers the update.
                        DataModel.Stock.Stock stock = Framework.Application.Instance.DataStore["Q_Stock"] as DataModel.Stock.Stock;
                        if (stock != null && stock.Article.Barcode.CodeValue != "")
                        {
                            // The checks run in this order because CheckInputLot2 filters with
                            // resultDetail.Lot and CheckInputLocation with both lots, so each lot
                            // is stored right after its check.
                            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                CheckInputLot1(stock.Lot);
                                resultDetail.Lot = stock.Lot;
                            }
                            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                CheckInputLot2(stock.Lot2);
                                resultDetail.Lot2 = stock.Lot2;
                            }
                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                CheckInputLocation(stock.Location);
                            }
                            // Displayed values then prefer the target row's expected value and
                            // fall back to the stock's: with an empty expected lot and a stock lot
                            // "L7", Lot1Edit and resultDetail.Lot both become "L7".
                            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot1Edit.Text = resultDetail.Lot = targetIndicationDetail.Lot != "" ? targetIndicationDetail.Lot : stock.Lot;
                            }
                            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2Edit.Text = resultDetail.Lot2 = targetIndicationDetail.Lot2 != "" ? targetIndicationDetail.Lot2 : stock.Lot2;
                            }
                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationEdit.Text = resultDetail.Location.Code.CodeValue = targetIndicationDetail.Location.Code.CodeValue != "" ? targetIndicationDetail.Location.Code.CodeValue : stock.Location.Code.CodeValue;
                            }
                            // Stock status is copied from the stock only when it is selectable on
                            // arrival; otherwise QuantityInputProcess sets code 00.
                            if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                            {
                                resultDetail.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                                StockStatusSpinner.Text = resultDetail.StockStatus.Name = stock.Status.Name;
                            }
                            // With a hardware keyboard the quantity step is activated at once;
                            // otherwise a pool thread waits 100 ms and posts the activation to the
                            // UI thread's Handler, so focus is set after the stock screen has
                            // returned.
                            if (DeviceHasHardwareKeyboard)
                            {
                                QuantityInputActivation();
                            }
                            else
                            {
                                Handler handler = new Handler();
                                Task.Run(async () =>
                                {
                                    await Task.Delay(100);
                                    handler.Post(QuantityInputActivation);
                                });
                            }
                        }
                        break;
                    // Quantity help: a returned total replaces the quantity text, and the whole
                    // text is selected so the next keystroke overwrites it.
                    case RequestCode.QuantityInput:  // 数量入力ヘルプ画面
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
                            // Same delayed activation as for stock browsing. The posted callback
                            // has its own try, because exceptions thrown there occur after this
                            // method has returned and cannot reach the outer catch.
                            Handler qtyhdl = new Handler();
                            try
                            {
                                Task.Run(async () =>
                                {
                                    await Task.Delay(100);
                                    qtyhdl.Post(() =>
                                    {
                                        try
                                        {
                                            QuantityInputActivation();
                                            if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                                            {
                                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            ExceptionHandling(ex);
                                        }
                                    });
                                });
                            }
                            catch (Java.IO.IOException ex)
                            {
                                ex.PrintStackTrace();
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // grs0035 means no undone row remains. With a single candidate row the list is
                // emptied, so the finished row is no longer carried as a candidate into the next
                // activation.
                if (ex.Message == ErrCode.grs0035.ToString() && detailList != null && detailList.Count == 1)
                {
                    // 画面遷移時 予定数無くなったときは初期状態とする
                    detailList = new List<ArrivalIndicationSlipDetail>(){ };
                }
                // The current step is re-entered so focus, hints and visibility match
                // activityStatus before the error dialog appears.
                if (activityStatus == ActivityStatus.ArticleInput)
                {
                    ArticleInputActivation();
                }
                else if (activityStatus == ActivityStatus.Lot1Input)
                {
                    Lot1InputActivation();
                }
                else if (activityStatus == ActivityStatus.Lot2Input)
                {
                    Lot2InputActivation();
                }
                else if (activityStatus == ActivityStatus.LocationInput)
                {
                    LocationInputActivation();
                }
                else if (activityStatus == ActivityStatus.StockStatusInput)
                {
                    StockStatusInputActivation();
                }
                else if (activityStatus == ActivityStatus.QuantityInput)
                {
                    QuantityInputActivation();
                }
                ExceptionHandling(ex);
            }
        }
        #endregion

        #region ActivityInit - 画面再表示時
        /// <summary>
        /// 初期表示時アクション
        /// </summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();

            // The slip to inspect is taken from the shared DataStore under Q_Slip; StartInspection
            // then writes the done/total counter from its details.
            indicationSlip = (ArrivalIndicationSlip)Framework.Application.Instance.DataStore["Q_Slip"];

            StartInspection(indicationSlip);

            // 入力開始時刻
            startTime = ZSAPIAccess.Helper_GetSystemDateTime(helper.LoginStatus);
            //検品確認用品名を2行表示に変更
            ArticleNameLabel.Ellipsize = TextUtils.TruncateAt.End;
            // The name is truncated at the end to two lines; the picture branches elsewhere switch
            // it between two and four lines.
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            ArticleUnitLabel.Ellipsize = TextUtils.TruncateAt.End;
            ArticleUnitLabel.SetMinLines(1);
            ArticleUnitLabel.SetMaxLines(1);
            // ImageView 消す
            ArticleImage.Visibility = ViewStates.Gone;
            // 入荷時品質設定ラベル
            if (!helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
            {
                // When stock status cannot be chosen on arrival, the whole stock status row is
                // hidden and QuantityInputProcess registers code 00 instead.
                StockStatusTitleSpaceLabel.Visibility = StockStatusTitleLabel.Visibility =  StockStatusDispLabel.Visibility = StockStatusSpinner.Visibility = StockStatusChangeButton.Visibility = ViewStates.Gone;
            }
            try
            {
                // バーコード入力か品目コード入力かの状態管理
                articleInputMode = (helper.SystemSettings.ArticleCodeInputSearch) ? InputMode.ArticleCode : InputMode.Barcode;
                // Article lookup starts in article-code or barcode mode according to
                // ArticleCodeInputSearch. isInspectionWorking is still false here, so the
                // activation below resets the target row and lot fields and shows an empty article
                // step.
                resultDetail = new ResultSlipDetail();
                ArticleInputActivation();
                // 品質リスト [WEB-HT] 品目情報取得API
                stockStatusLoad = Task.Run(() =>
                {
                    // Runs on a pool thread so article input can start at once; a failure is
                    // reported on the UI thread with closePage true, which closes the screen after
                    // the error dialog.
                    try
                    {
                        stockStatusList = ZSAPIAccess.StockStatus_GetList(helper.LoginStatus, false);
                    }
                    catch (Exception ex)
                    {
                        RunOnUiThread(() =>
                        {
                            // 例外処理
                            ExceptionHandling(ex, true);
                        });
                    }
                });
            }
            catch (Exception ex)
            {
                // 例外処理
                ExceptionHandling(ex, true);
            }
        }
        #endregion

        #region SetControls - 画面上のコントロールの配置処理
        /// <summary>
        /// 画面上のコントロールの設定処理
        /// </summary>
        protected override void SetControls()
        {
            // Every FindViewById below depends on this layout, and all control fields are assigned
            // before SetEventHandler attaches handlers.
            SetContentView(Resource.Layout.Arrival_InspectionActivity);
            // コントロール取得
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.headerScrollView);
            CounterLabel = FindViewById<TextView>(Resource.Id.CounterLabel);
            GridLayout1 = FindViewById<GridLayout>(Resource.Id.GridLayout1);
            GridLayout2 = FindViewById<GridLayout>(Resource.Id.GridLayout2);
            GridLayout3 = FindViewById<GridLayout>(Resource.Id.GridLayout3);
            GridLayout4 = FindViewById<GridLayout>(Resource.Id.GridLayout4);
            StockStatusGridLayout = FindViewById<GridLayout>(Resource.Id.StockStatusGridLayout);
            ArticleInfoRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.ArticleInfoRelativeLayout);
            ArticleTitleLabel = FindViewById<TextView>(Resource.Id.ArticleTitleLabel);
            ArticleEdit = FindViewById<EditText>(Resource.Id.ArticleEdit);
            ArticleDispLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleDispLabel);
            ArticleInputModeLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeLabel);
            ArticleInputModeDammyLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeDammyLabel);
            ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeDispLabel);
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
            StockStatusDispLabel = FindViewById<TextView>(Resource.Id.StockStatusDispLabel);
            StockStatusSpinner = FindViewById<EditText>(Resource.Id.StockStatusSpinner);
            StockStatusChangeButton = FindViewById<ImageButton>(Resource.Id.StockStatusChangeButton);
            Lot1TitleSpaceLabel = FindViewById<TextView>(Resource.Id.Lot1TitleSpaceLabel);
            Lot2TitleSpaceLabel = FindViewById<TextView>(Resource.Id.Lot2TitleSpaceLabel);
            LocationTitleSpaceLabel = FindViewById<TextView>(Resource.Id.LocationTitleSpaceLabel);
            StockStatusTitleSpaceLabel = FindViewById<TextView>(Resource.Id.StockStatusTitleSpaceLabel);
            QuantityTitleLabel = FindViewById<TextView>(Resource.Id.QuantityTitleLabel);
            QuantityEdit = FindViewById<EditText>(Resource.Id.QuantityEdit);
            QuantityDispLabel = FindViewById<TextView>(Resource.Id.QuantityDispLabel);
            TotalQuantitySpaceTextLabel = FindViewById<TextView>(Resource.Id.TotalQuantitySpaceTextLabel);
            TotalQuantityTitleTextLabel = FindViewById<TextView>(Resource.Id.TotalQuantityTitleTextLabel);
            TotalQuantityDispLabel = FindViewById<TextView>(Resource.Id.TotalQuantityDispLabel);
            IndicationQuantityDispLabel = FindViewById<TextView>(Resource.Id.IndicationQuantityDispLabel);
            StockMinusLabel = FindViewById<TextView>(Resource.Id.StockMinusLabel);
            ArticleScanButton = FindViewById<ImageButton>(Resource.Id.ArticleScanButton);
            Lot1ScanButton = FindViewById<ImageButton>(Resource.Id.Lot1ScanButton);
            Lot2ScanButton = FindViewById<ImageButton>(Resource.Id.Lot2ScanButton);
            LocationScanButton = FindViewById<ImageButton>(Resource.Id.LocationScanButton);
            QuantityScanButton = FindViewById<ImageButton>(Resource.Id.QuantityScanButton);
            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.SwitchTextView);
            DoneImageView = FindViewById<ImageView>(Resource.Id.DoneImageView);
            DoneTextView = FindViewById<TextView>(Resource.Id.DoneTextView);
            SkipImageView = FindViewById<ImageView>(Resource.Id.SkipImageView);
            SkipTextView = FindViewById<TextView>(Resource.Id.SkipTextView);
            AttentionMessageCommonTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageCommonTextView);
            AttentionMessageArrivalTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageArrivalTextView);

            // 罫線（色）設定
            GridLayout1.Background = GetDrawable(Resource.Color.cell_arrival_normal);
            // All rows start with the normal cell colour; EnableControls recolours them depending
            // on whether a target row is fixed.
            ArticleInfoRelativeLayout.Background = GetDrawable(Resource.Color.cell_arrival_normal);
            GridLayout2.Background = GetDrawable(Resource.Color.cell_arrival_normal);
            GridLayout3.Background = GetDrawable(Resource.Color.cell_arrival_normal);
            GridLayout4.Background = GetDrawable(Resource.Color.cell_arrival_normal);

            // 初期表示設定
            if (!helper.SystemSettings.DisplayArticleCode)
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            else
                ArticleInputModeDammyLabel.Visibility = ViewStates.Gone;

            // Lots and location get text keyboards; the quantity edit keeps the layout's input
            // type.
            Lot1Edit.InputType = InputTypes.ClassText;
            Lot2Edit.InputType = InputTypes.ClassText;
            LocationEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;

            // Handlers are attached after every control is found; DispLabel runs last because it
            // hides the lot and location rows for warehouses that do not use them.
            SetEventHandler();
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(DoneImageView, DoneTextView, 3);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            DispLabel();
        }
        #endregion

        #region SetEventHandler - 画面上のコントロールのイベント処理定義
        /// <summary>
        /// 画面上のコントロールのイベント処理定義
        /// </summary>
        private void SetEventHandler()
        {
            // テキストボックス
            int[] idList = {Resource.Id.ArticleEdit,
                            Resource.Id.Lot1Edit,
                            Resource.Id.Lot2Edit,
                            Resource.Id.LocationEdit,
                            Resource.Id.QuantityEdit };
            // The five edits share handlers: text changes raise EL_TEXT_CHANGE and completed edits
            // EL_INPUT_COMP, each routed through ActivityStatusUpdate to the current step.
            foreach (int resourceId in idList)
            {
                EditText target = FindViewById<EditText>(resourceId);
                // isActivityStatusUpdate is true while an update is being handled, so text set by
                // code inside a step does not feed back as a new text-change event.
                target.TextChanged += (sender, e) =>
                {
                    // テキスト変更 画面ステータス更新中のイベントは処理しない
                    if (!isActivityStatusUpdate)
                    {
                        ActivityStatusUpdate(EL_TEXT_CHANGE);
                    }
                };
                target.EditorAction += (sender, e) =>
                {
                    // Done, Next or an enter key event completes the field; other actions are left
                    // unhandled so the platform's default behaviour applies.
                    if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || BhtKey.IsENTKeyEvent(e.Event))
                    {
                        // 画面ステータス更新
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }

                    // Every editor action, completed or not, resets the auto-logout timer.
                    updateAutoLogoutTimer(sender, e);
                };
            }

            // ボタン
            ArticleScanButton.Click += ScanButton_Clicked;
            // All five scan buttons share ScanButton_Clicked, and each footer button reacts to
            // both its image and its caption.
            Lot1ScanButton.Click += ScanButton_Clicked;
            Lot2ScanButton.Click += ScanButton_Clicked;
            LocationScanButton.Click += ScanButton_Clicked;
            QuantityScanButton.Click += ScanButton_Clicked;
            StockStatusChangeButton.Click += StockStatusChangeButton_Clicked;
            StockStatusSpinner.Click += StockStatus_ShowList;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;
            DoneImageView.Click += DoneButton_Clicked;
            DoneTextView.Click += DoneButton_Clicked;
            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;
            // 引っ張り　キーボード閉じる
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }
        /// <summary>
        /// 引っ張りイベント
        /// </summary>
        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            // Touching the header scroll area hides the soft keyboard.
            HideKeyboard(ArticleEdit);
        }
        #endregion

        #region ArticleInputProcess - 品目入力処理
        /// <summary>
        /// 品目入力処理
        /// 対象の品目情報を取得し品目編集状態に遷移する
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="bartype"></param>
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            // Any exception, including the empty-input one below, clears the article field and
            // returns to article input before the error dialog.
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力して下さい");
                }

                // Manually entered codes get the OK beep here; scanned ones skip it.
                if (!scanned)
                {
                    DeviceService.Instance.BeepOK();
                }

                // WEB-HT API 品目リスト取得API 2023.7.27
                // QR品目コード対応
                // WEB-HT API 品目コード検索追加対応（ITF／JANbowl）
                await ArticleInputAsync(inputData, articleInputMode, bartype, ((bool result) =>
                {
                    // 品目情報取得 存在チェック正常の場合
                    if (result)
                    {
                        // When TransitionKeyCodeInput returns true, all display and step selection
                        // below is skipped; isEnabledNextEvent(true) is still called.
                        if (!TransitionKeyCodeInput())
                        {
                            // Display and step selection run only when an article with a barcode
                            // was found.
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                                if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                                {
                                    // Same four-line and two-line rule as after article selection;
                                    // the picture itself is loaded further down, after the name
                                    // label height is set.
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4);
                                    ArticleImage.Visibility = ViewStates.Visible;
                                }
                                else
                                {
                                    ArticleNameLabel.SetMaxLines(2);
                                    ArticleNameLabel.SetMinLines(2);
                                    ArticleImage.Visibility = ViewStates.Gone;
                                    ArticleImage.SetImageDrawable(null);
                                }
                                // 表示切り替え
                                if (helper.SystemSettings.ArticleCodeInputSearch)
                                {
                                    // The edit and display label show the code matching the search
                                    // setting and the secondary label shows the other: with
                                    // article-code search the article code is primary and the
                                    // barcode secondary, otherwise the reverse.
                                    ArticleDispLabel.Text = ArticleEdit.Text = GetArticleCode();
                                    ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
                                }
                                else
                                {
                                    ArticleDispLabel.Text = ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                                    ArticleCodeLabel.Text = GetArticleCode();
                                }
                                // 品目注意メッセージ取得
                                if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                                {
                                    AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                    AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                                }
                                // 品目注意メッセージ取得
                                if (helper.SystemSettings.HT_AttentionMessageArrivalEnabled && resultDetail.Article.AttentionMessageArrival != "")
                                {
                                    AttentionMessageArrivalTextView.Text = resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", Environment.NewLine);
                                    AttentionMessageArrivalTextView.Visibility = ViewStates.Visible;
                                }
                                // The picture is loaded only after the label height and visibility
                                // above have been set.
                                if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                                {
                                    SetArticleImage(ArticleImage, url); // setArticleImage url
                                }
                                // LabelQty系の商品の場合、入数をラベル入力値に変更 DataModel.Common.QuantityのsetterでArticle取得してるので順序変更
                                if (CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) && resultDetail.Quantity != 0)
                                {
                                    labelPackageQuantityString = resultDetail.Quantity.ToStringHT();
                                    resultDetail.Quantity = 0;
                                }
                                else
                                {
                                    labelPackageQuantityString = "";
                                }
                                // QR入力のときのみGS1入力項目取得対象
                                if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                                {
                                    // QR or GS1 lots go straight into their edits and the lot
                                    // steps are skipped. Otherwise the next step is chosen as
                                    // after article selection, except that the stock status step
                                    // is chosen whenever it is selectable.
                                    Lot1Edit.Text = resultDetail.Lot;
                                    Lot2Edit.Text = resultDetail.Lot2;
                                    if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                    {
                                        LocationInputActivation();
                                    }
                                    else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                                    {
                                        StockStatusInputActivation();
                                    }
                                    else
                                    {
                                        QuantityInputActivation();
                                    }
                                }
                                else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && !LotArrivalDateAutoInput(1, Lot1Edit))
                                {
                                    Lot1InputActivation();
                                }
                                else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && !LotArrivalDateAutoInput(2, Lot2Edit))
                                {
                                    Lot2InputActivation();
                                }
                                else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    LocationInputActivation();
                                }
                                else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                                {
                                    StockStatusInputActivation();
                                }
                                else
                                {
                                    QuantityInputActivation();
                                }
                            }
                        }
                        // The gate checked with isEnabledNextEvent(false) at the start of the
                        // operation methods is set back with true once the lookup reports success.
                        isEnabledNextEvent(true);
                    }
                    else
                    {
                        // A failed lookup clears the typed code and restarts article input.
                        ArticleEdit.Text = "";
                        ArticleInputActivation();
                    }
                }));
            }
            catch (Exception ex)
            {
                ArticleEdit.Text = "";
                ArticleInputActivation();
                // 例外処理
                ExceptionHandling(ex);
            }
        }
        #region Qr、GS1入力時の入力内容チェック
        /// <summary>
        /// Applies the fields split from a QR or GS1 code: lot parts are rejected for warehouses
        /// without that lot, the article is looked up by the code's barcode, and afterSetData
        /// receives true once article, quantity and lots are stored, or false when a lot check
        /// fails.
        /// </summary>
        protected override void setQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, InputMode inputMode, bool checkLot, Action<bool> afterSetData)
        {
            try
            {
                // For example a code carrying lot 1 "A01" read in a warehouse without lot 1 raises
                // grs0017 before any lookup; lot 2 is checked the same way with grs0018.
                if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    // ロット１の配置がない倉庫にロット１のQRは使用できない
                    if(qrGs1Data.lot1 != "")
                    {
                        throw new Exception(ErrCode.grs0017.ToString()); // "読込データに使用出来ないデータが含まれています。\n\rロット１の設定がありません。"
                    }
                }
                if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    // ロット２の配置がない倉庫にロット２のQRは使用できない
                    if (qrGs1Data.lot2 != "")
                    {
                        throw new Exception(ErrCode.grs0018.ToString()); //"読込データに使用出来ないデータが含まれています。\n\rロット２の設定がありません。"
                    }
                }
                // [WEB-HT] 品目リスト取得 2023.7.25
                // バーコード、ロットからの品目の特定を行うよう修正
                var result = CommonFunc.GetArticle(helper.LoginStatus, qrGs1Data.barcode, inputMode.ToMaui(), null);
                // No match: resultDetail.Article is replaced with an empty article so the previous
                // one is not left in place, then grs0012 is raised.
                if (result.Count == 0)
                {
                    resultDetail.Article = new Article();
                    throw new Exception(ErrCode.grs0012.ToString()); // この商品は登録されておりません。
                }

                // One match: CheckInputArticle narrows detailList against the slip first, and only
                // if it does not throw is the article stored with its quantity. An unparsable
                // quantity becomes 0.
                if (result.Count == 1)
                {
                    CheckInputArticle(result[0], () =>
                    {
                        resultDetail.Article = result[0];
                        DecimalCheck(decimal.TryParse(qrGs1Data.quantity, out var quantity) ? quantity : 0);
                        resultDetail.Quantity = quantity;

                        // ITF入力だった場合は、ITFの入数を設定
                        if (inputMode == InputMode.ITF)
                        {
                            // For ITF input the pack size of whichever ITF slot matches the read
                            // barcode is used: a match on ITFCode2 sets PackagedQuantity to
                            // ITFPackagedQuantity2. No match leaves it unchanged.
                            if (resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
                            {
                                resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                            }
                            else if (resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
                            {
                                resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                            }
                            else if (resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
                            {
                                resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                            }
                        }
                    });

                    // Missing lot parts become empty strings before any check.
                    var chkLot1 = qrGs1Data.lot1 ?? "";
                    var chkLot2 = qrGs1Data.lot2 ?? "";

                    // ロット入力項目のチェック
                    if (checkLot)
                    {
                        // for Lot1
                        LotInputSub(LotID.Lot1, chkLot1, "", lot1 =>
                        {
                            // Lot 1 is checked and stored before lot 2 is processed, because
                            // CheckInputLot2 searches with resultDetail.Lot. A failure at either
                            // level sends false to afterSetData and shows the error.
                            try
                            {
                                CheckInputLot1(lot1);
                                resultDetail.Lot = lot1;
                                LotInputSub(LotID.Lot2, chkLot2, "", lot2 =>
                                {
                                    try
                                    {
                                        CheckInputLot2(lot2);
                                        resultDetail.Lot2 = lot2;
                                        // ITF入力だった場合は、ＧＴＩＮをキャッシュ？
                                        if (inputMode == InputMode.ITF)
                                        {
                                            // ITF input keeps the read barcode in
                                            // ArticleInputITFJANbowlData, which EnableControls
                                            // uses to show the article code label; other modes
                                            // clear it.
                                            ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                        }
                                        else
                                        {
                                            ArticleInputITFJANbowlData = "";
                                        }

                                        // [WEB=HT] API GS1を分割した結果を引数とし、処理する様変更
                                        afterSetData(true);
                                    }
                                    catch (Exception ex)
                                    {
                                        afterSetData(false);
                                        // 例外処理（戻る「X」あり）
                                        ExceptionHandling(ex);
                                    }
                                });
                            }
                            catch (Exception ex)
                            {
                                afterSetData(false);
                                // 例外処理（戻る「X」あり）
                                ExceptionHandling(ex);
                            }
                        });
                    }
                    else
                    {
                        // Without lot checking the lots are stored as read, without a search
                        // against the slip.
                        resultDetail.Lot = chkLot1;
                        resultDetail.Lot2 = chkLot2;

                        // ITF入力だった場合は、ＧＴＩＮをキャッシュ？
                        if (inputMode == InputMode.ITF)
                        {
                            ArticleInputITFJANbowlData = qrGs1Data.barcode;
                        }
                        else
                        {
                            ArticleInputITFJANbowlData = "";
                        }

                        // [WEB=HT] API GS1を分割した結果を引数とし、処理する様変更
                        afterSetData(true);
                    }
                }
                else
                {
                    // Several articles share the barcode: the count is kept, the article is left
                    // empty and CheckInputArticle is not called, so detailList is not narrowed
                    // here.
                    ArticleSearchCount = result.Count;
                    resultDetail.Article = new Article();
                    if (checkLot)
                    {
                        var chkLot2 = qrGs1Data.lot2 ?? "";

                        var chkLot1 = qrGs1Data.lot1 ?? "";
                        // ロット入力項目のチェック
                        LotInputSub(LotID.Lot1, chkLot1, "", lot1 =>
                        {
                            // for Lot1
                            LotInputSub(LotID.Lot2, chkLot2, "", lot2 =>
                            {
                                // Here the lots are only passed through LotInputSub and stored; no
                                // CheckInputLot call narrows detailList in this branch.
                                resultDetail.Lot = lot1;
                                resultDetail.Lot2 = lot2;
                                DecimalCheck(decimal.TryParse(qrGs1Data.quantity, out var quantity) ? quantity : 0);
                                resultDetail.Quantity = quantity;
                                // ITF入力だった場合は、ＧＴＩＮをキャッシュ？
                                if (inputMode == InputMode.ITF)
                                {
                                    ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                }
                                else
                                {
                                    ArticleInputITFJANbowlData = "";
                                }

                                // [WEB=HT] API GS1を分割した結果を引数とし、処理する様変更
                                afterSetData(true);
                            }
                            );
                        });
                    }
                    else
                    {
                        DecimalCheck(decimal.TryParse(qrGs1Data.quantity, out var quantity) ? quantity : 0);
                        resultDetail.Quantity = quantity;
                        {
                            // ITF入力だった場合は、ＧＴＩＮをキャッシュ？
                            if (inputMode == InputMode.ITF)
                            {
                                ArticleInputITFJANbowlData = qrGs1Data.barcode;
                            }
                            else
                            {
                                ArticleInputITFJANbowlData = "";
                            }

                            // [WEB=HT] API GS1を分割した結果を引数とし、処理する様変更
                            afterSetData(true);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions go to the caller unchanged.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// 品目入力処理
        /// 対象の品目情報を取得し品目編集状態に遷移する
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="inputMode"></param>
        protected override void ArticleKeyCodeInputProcessSub(string inputData, InputMode inputMode)
        {
            // WEB=HT] API 品目リスト取得API 2023.7.27
            int byteCount = 32;
            // Input length limits by mode: 32 characters by default, 50 for article codes and
            // JANbowl codes, Article.MAX_LENGTH_NAME1 for QR. For example a 40-character entry in
            // barcode mode raises grs0014 before any lookup.
            if (inputMode == InputMode.ArticleCode)
            {
                byteCount = 50;
            }
            else if (inputMode == InputMode.QR)
            {
                byteCount = Article.MAX_LENGTH_NAME1;
            }
            // WEB-HT API 品目コード検索追加対応（ITF／JANbowl）
            else if (inputMode == InputMode.JANbowl || inputMode == InputMode.JANbowlCode)
            {
                byteCount = 50;
            }

            if (inputData.Length > byteCount)
            {
                throw new Exception(ErrCode.grs0014.ToString());
            }

            // 品目情報を取得する
            var result = CommonFunc.GetArticle(helper.LoginStatus, inputData, inputMode.ToMaui(), helper.SystemSettings);
            if (result.Count == 0)
            {
                throw new Exception(ErrCode.grs0055.ToString()); // 誤品目
            }

            // ITF code and JANbowl input is remembered in ArticleInputITFJANbowlData; other modes
            // clear it.
            ArticleSearchCount = result.Count;
            if (inputMode == InputMode.ITFCode || inputMode == InputMode.JANbowl || inputMode == InputMode.JANbowlCode)
            {
                ArticleInputITFJANbowlData = inputData;
            }
            else
            {
                ArticleInputITFJANbowlData = "";
            }

            // 取得品目が一件
            if (result.Count == 1)
            {
                // Only a single result is applied: CheckInputArticle narrows detailList and then
                // the article is stored. With several results resultDetail is left unchanged here.
                CheckInputArticle(result[0], () =>
                {
                    resultDetail.Article = result[0];
                    // For ITF or JANbowl input the pack size of the matching code slot replaces
                    // PackagedQuantity; for example input equal to JANbowlCode3 uses
                    // JANbowlPackagedQuantity3. A JANbowl entry matching no slot clears the
                    // remembered code.
                    if (inputMode == InputMode.ITFCode)
                    {
                        if (resultDetail.Article.ITFCode1 == inputData)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                        }
                        else if (resultDetail.Article.ITFCode2 == inputData)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                        }
                        else if (resultDetail.Article.ITFCode3 == inputData)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                        }
                    }
                    else if (inputMode == InputMode.JANbowl || inputMode == InputMode.JANbowlCode)
                    {
                        if (resultDetail.Article.JANbowlCode1 == inputData)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity1;
                        }
                        else if (resultDetail.Article.JANbowlCode2 == inputData)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity2;
                        }
                        else if (resultDetail.Article.JANbowlCode3 == inputData)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity3;
                        }
                        else
                        {
                            ArticleInputITFJANbowlData = "";
                        }
                    }
                });
            }
        }
        #endregion

        #region Lot1InputProcess - ロット1入力処理
        /// <summary>
        /// ロット1入力処理
        /// 対象のロット1情報を取得しロット1編集状態に遷移する
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="bartype"></param>
        private void Lot1InputProcess(string inputData, string bartype, Action<bool> afterInput)
        {
            // Errors inside the Lot1Input callback are handled there by clearing lot 1 and
            // restarting its step; errors from Lot1Input itself reach the catch below, which does
            // the same and rethrows.
            try
            {
                // The callback receives lot 1, lot 2 and a flag telling whether the input was GS1.
                Lot1Input(inputData, bartype, (lot1, lot2, isGS1Input) =>
                {
                    try
                    {
                        // ロット1存在チェック
                        CheckInputLot1(lot1);
                        // GS1入力はロット2もチェック
                        if (isGS1Input)
                        {
                            // resultDetail.Lot is set before CheckInputLot2 because that search
                            // filters on it.
                            resultDetail.Lot = lot1;
                            // ロット2存在チェック
                            CheckInputLot2(lot2);
                        }
                        // スキャンされていない場合はBHTスキャン時のみBeepを鳴らす
                        if (!scanned)
                        {
                            DeviceService.Instance.BeepOK();
                        }
                        // 取得したロット1情報で編集状態
                        if (resultDetail.Lot == "")
                        {
                            // A lot already in resultDetail, prefilled from the target row by
                            // Detailfixed or set by the GS1 branch, wins over the entered one;
                            // only an empty value is replaced by lot1.
                            Lot1DispLabel.Text = Lot1Edit.Text = resultDetail.Lot = lot1;
                        }
                        else
                        {
                            Lot1DispLabel.Text = Lot1Edit.Text = resultDetail.Lot;
                        }

                        if (isGS1Input)
                        {
                            if (resultDetail.Lot2 == "")
                            {
                                Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot2;
                            }
                            else
                            {
                                Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2;
                            }
                            // LabelQty系の商品の場合、入数をラベル入力値に変更 DataModel.Common.QuantityのsetterでArticle取得してるので順序変更
                            if (resultDetail.Quantity != 0)
                            {
                                // A quantity carried by the GS1 code is moved into
                                // labelPackageQuantityStringLotInput and zeroed, so the quantity
                                // step shows it for confirmation; a quantity of 24 becomes the
                                // text "24".
                                labelPackageQuantityStringLotInput = resultDetail.Quantity.ToStringHT();
                                resultDetail.Quantity = 0;
                            }
                        }

                        // The flag lets the caller skip the lot 2 step when GS1 already supplied
                        // and checked lot 2.
                        afterInput(isGS1Input);
                    }
                    catch (Exception ex)
                    {
                        resultDetail.Lot = Lot1Edit.Text = "";
                        Lot1InputActivation();
                        // 例外処理（戻る「X」あり）
                        ExceptionHandling(ex);
                    }
                }, () =>
                {
                    // The second callback clears lot 1 and returns focus to it without leaving the
                    // step.
                    Lot1Edit.Text = "";
                    Lot1Edit.RequestFocus();
                });
            }
            catch (Exception ex)
            {
                // resultDetail.Lot and the edit are cleared before the rethrow, so the step
                // restarts empty.
                resultDetail.Lot = Lot1Edit.Text = "";
                Lot1InputActivation();
                // 上位で例外処理
                throw ex;
            }
        }
        #endregion

        #region Lot2InputProcess - ロット2入力処理
        /// <summary>
        /// ロット2入力処理
        /// 対象のロット2情報を取得しロット2編集状態に遷移する
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="bartype"></param>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            try
            {
                // Same pattern as lot 1 without a GS1 branch: check, keep an already set
                // resultDetail.Lot2 if present, and continue through afterInput.
                Lot2Input(inputData, bartype, (lot2) =>
                {
                    try
                    {
                        // ロット2存在チェック
                        CheckInputLot2(lot2);
                        // スキャンされていない場合はBHTスキャン時のみBeepを鳴らす
                        if (!scanned)
                        {
                            DeviceService.Instance.BeepOK();
                        }
                        // 取得したロット情報で編集状態
                        if (resultDetail.Lot2 == "")
                        {
                            Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot2;
                        }
                        else
                        {
                            Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2;
                        }

                        afterInput();
                    }
                    catch (Exception ex)
                    {
                        // On a failed check lot 2 is cleared and its step restarted before the
                        // error is shown.
                        resultDetail.Lot2 = Lot2Edit.Text = "";
                        Lot2InputActivation();
                        // 例外処理（戻る「X」あり）
                        ExceptionHandling(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                resultDetail.Lot2 = Lot2Edit.Text = "";
                Lot2InputActivation();
                // 上位で例外処理
                throw ex;
            }
        }
        #endregion

        #region LocationInputProcess - ロケーション入力処理
        /// <summary>
        /// ロケーション入力処理
        /// 対象のロケーション情報を取得しロケーション編集状態に遷移する
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="bartype"></param>
        private void LocationInputProcess(string inputData, string bartype)
        {
            try
            {
                // The callback checks the code against the target row and the location master
                // before storing it; the value is written to display label, edit and resultDetail
                // together.
                LocationInput(inputData, bartype, (location) =>
                {
                    // ロケーション存在チェック
                    CheckInputLocation(location);
                    // スキャンされていない場合はBHTスキャン時のみBeepを鳴らす
                    if (!scanned)
                    {
                        DeviceService.Instance.BeepOK();
                    }

                    // 取得したロケーション情報で編集状態
                    LocationDispLabel.Text = LocationEdit.Text = resultDetail.Location.Code.CodeValue = location.Code.CodeValue;
                });
            }
            catch (Exception ex)
            {
                // The location step restarts before the exception reaches the caller, so the
                // caller's following activation is skipped.
                LocationInputActivation();
                // 上位で例外処理
                throw ex;
            }
        }
        #endregion

        #region StockStatusPicker_Completed - 品質変更選択
        /// <summary>
        /// 品質変更選択
        /// 対象の品質を一覧から取得し品質編集状態に遷移する
        /// </summary>
        /// <param name="stockStatusIndex"></param>
        protected override void StockStatusPicker_Completed(int stockStatusIndex)
        {
            try
            {
                // The index comes from the picker, or from the initial status lookup for SKIP.
                // Setting the code and then raising EL_INPUT_COMP moves on to the quantity step.
                StockStatusSpinner.Text = this.stockStatusList[stockStatusIndex].Name;
                resultDetail.StockStatus.Code.CodeValue = this.stockStatusList[stockStatusIndex].Code.CodeValue;
                ActivityStatusUpdate(EL_INPUT_COMP);
            }
            catch (Exception ex)
            {
                // 例外処理（戻る「X」なし）
                ExceptionHandling(ex);
            }
        }
        #endregion

        #region QuantityInputProcess - 数量入力処理
        /// <summary>
        /// 数量入力処理
        /// 対象の数量情報を画面編集状態に遷移する
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="bartype"></param>
        private void QuantityInputProcess(string inputData, string bartype)
        {
            // The quantity step is restarted in finally only when an exception occurred; normal
            // paths end in registration or the warning dialog.
            bool isException = false;
            try
            {
                // An empty quantity only beeps; nothing is registered and the step stays.
                if (string.IsNullOrEmpty(inputData))
                {
                    // エラー音
                    DeviceService.Instance.BeepNG();
                    return;
                }

                Quantity inQty = 0;
                // inQty is filled by the callback, and the entered text is then rewritten in the
                // Quantity's own format.
                QuantityInput(inputData, bartype, (qty) =>
                {
                    inQty = qty;
                });
                // The normalised value is shown before the checks below, so it stays visible if
                // grs0035 is raised because the target row has nothing left.
                QuantityDispLabel.Text = QuantityEdit.Text = inQty.ToString();

                // 検品対象の明細がない、または未完了の明細数が０件の場合
                if (targetIndicationDetail.UndoneRealQuantity <= 0)
                {
                    // 「対象外の明細です。」
                    throw new Exception(ErrCode.grs0035.ToString());
                }

                // 入力値が0の場合は登録しない
                if (inQty == 0)
                {
                    DeviceService.Instance.BeepNG();
                    return;
                }

                resultDetail.Quantity = inQty;

                // When stock status is not selectable, code 00 is set here; RegistHT later takes
                // the status from the indication detail instead.
                if (!helper.SystemSettings.ArrivalResultNormalStockStatusSelectable) { resultDetail.StockStatus.Code.CodeValue = "00"; }

                // Overage needs confirmation. The total is inspected plus new: with planned 10,
                // remaining 4 and input 7, totalQty = 7 + 10 − 4 = 13.
                if (inQty > (targetIndicationDetail.UndoneRealQuantity))
                {
                    // 合計数量:検品結果済数量＋数量
                    Quantity totalQty = (inQty + targetIndicationDetail.Quantity) - targetIndicationDetail.UndoneRealQuantity;

                    string msg = "";
                    if (helper.SystemSettings.InspectionDisplayTotalQuantity)
                    {
                        msg = "合計数が予定数を超過しています。\r\n\r\n";
                        msg += "合計数:" + totalQty.ToString() + "\r\n";
                        msg += "予定数:" + IndicationQuantityDispLabel.Text + "\r\n\r\n";
                        msg += "登録しますか？";
                    }
                    else
                    {
                        // Remaining equal to planned means nothing of this row has been inspected
                        // yet, so the message compares against the planned quantity; otherwise
                        // against the remaining one.
                        if (targetIndicationDetail.UndoneRealQuantity == targetIndicationDetail.Quantity)
                        {
                            msg = "数量が予定数を超過しています。\r\n\r\n";
                            msg += "予定数:" + IndicationQuantityDispLabel.Text + "\r\n";
                            msg += "数量　:" + inQty.ToString() + "\r\n\r\n";
                            msg += "登録しますか？";
                        }
                        else
                        {
                            msg = "数量が残数を超過しています。\r\n\r\n";
                            msg += "残数:" + targetIndicationDetail.UndoneRealQuantity.ToString() + "　予定数:" + IndicationQuantityDispLabel.Text + "\r\n";
                            msg += "数量:" + inQty.ToString() + "\r\n\r\n";
                            msg += "登録しますか？";
                        }
                    }
                    // Confirming registers with force true; cancelling returns to the quantity
                    // step.
                    ShowWarningMessage("数量超過", msg,
                        () =>
                        {
                            RegistProcess(true);
                        }, () =>
                        {
                            QuantityInputActivation();
                        });
                }
                else
                {
                    // Within the remaining quantity registration is not forced.
                    RegistProcess(false);
                }
            }
            catch (Exception ex)
            {
                isException = true;
                throw ex;
            }
            finally
            {
                if (isException)
                {
                    QuantityInputActivation();
                }
            }
        }
        #endregion

        #region ScanButton_Clicked - BHTスキャンボタンクリック処理
        /// <summary>
        /// BHTスキャンボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The keyboard is hidden before the base scan handling starts.
            HideKeyboard(ArticleEdit);
            base.ScanButton_Clicked(sender, e);
        }
        #endregion

        #region SwitchButton_Clicked - 切替ボタンクリック時のアクション割り当て
        /// <summary>
        /// 切替ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // The Switch button's meaning follows the step, matching the caption set in
            // EnableControls: input-mode toggle, stock browsing, status list or quantity help.
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            else if (activityStatus == ActivityStatus.Lot1Input
                || activityStatus == ActivityStatus.Lot2Input
                || activityStatus == ActivityStatus.LocationInput)
            {
                // The OK beep marks the jump to stock browsing.
                DeviceService.Instance.BeepOK();
                // 在庫照会画面へ倉庫と品目を引き渡す
                Intent intent = new Intent(this, typeof(Droid.Activity.Stock.StockDetailActivity));
                // Warehouse and current article go through the DataStore; the stock screen's
                // choice comes back through OnActivityResult under StockBrowse.
                Framework.Application.Instance.DataStore["Q_Warehouse"] = helper.LoginStatus.Warehouse;
                Framework.Application.Instance.DataStore["Q_Article"] = resultDetail.Article;
                StartActivityForResult(intent, (int)RequestCode.StockBrowse);
                // No transition animation.
                OverridePendingTransition(0, 0);
            }
            else if (activityStatus == ActivityStatus.StockStatusInput)
            {
                StockStatus_ShowList(sender, e);
            }
            else if (activityStatus == ActivityStatus.QuantityInput)
            {
                // EL_ASSIST in the quantity step opens the quantity help screen.
                ActivityStatusUpdate(EL_ASSIST);
            }
        }
        #endregion

        #region BackButton_Clicked - 戻るボタンクリック処理
        /// <summary>
        /// 戻るボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Back is routed to the current step, which decides whether to step back, clear the
            // inputs or close the screen.
            ActivityStatusUpdate(EL_BACK);
        }
        #endregion

        #region DoneButton_Clicked - 済ボタンクリック処理
        /// <summary>
        /// 済ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoneButton_Clicked(object sender, EventArgs e)
        {
            // In lot and location steps Done is the assist key, giving the date picker or the
            // recommended location; elsewhere it raises EL_REGIST, which in the article step
            // confirms a shortage completion.
            if (activityStatus == ActivityStatus.Lot1Input
                || activityStatus == ActivityStatus.Lot2Input
                || activityStatus == ActivityStatus.LocationInput)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
            else
            {
                ActivityStatusUpdate(EL_REGIST);
            }
        }
        #endregion

        #region SkipButton_Clicked - SKIPボタンクリック処理
        /// <summary>
        /// SKIPボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // SKIP fills in the target row's expected value for the current step.
            ActivityStatusUpdate(EL_SKIP);
        }
        #endregion

        #region ActivityStatusUpdate - 画面ステータスを更新する処理
        /// <summary>
        /// 画面ステータスを更新する処理
        /// </summary>
        /// <param name="element"></param>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag stays set for the whole dispatch and is cleared in finally, even when a
                // step throws, so text-change events are processed again afterwards.
                isActivityStatusUpdate = true;
                // Exceptions from any step end in ExceptionHandling without closing the screen.
                switch (activityStatus)
                {
                    // 品目入力（品目情報取得）
                    case ActivityStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;

                    // ロット1入力
                    case ActivityStatus.Lot1Input:
                        Lot1InputOperation(element);
                        break;

                    // ロット2入力
                    case ActivityStatus.Lot2Input:
                        Lot2InputOperation(element);
                        break;

                    // ロケーション入力（ロケーション情報取得）
                    case ActivityStatus.LocationInput:
                        LocationInputOperation(element);
                        break;

                    // 品質入力(品質情報取得）
                    case ActivityStatus.StockStatusInput:
                        StockStatusInputOperation(element);
                        break;

                    // 数量入力（検品登録）
                    case ActivityStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                // 例外処理（戻る「X」なし）
                ExceptionHandling(ex);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        #region ArticleInputOperation - 品目入力操作
        /// <summary>
        /// 品目入力操作
        /// 画面ステータスにより処理を分岐する
        /// </summary>
        /// <param name="element"></param>
        private void ArticleInputOperation(string element)
        {
            try
            {
                // Events that start work pass through isEnabledNextEvent(false) first; when it
                // returns false the event is dropped.
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_REGIST)
                    if (!isEnabledNextEvent(false)) return;                

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        // Without a hardware scanner the scan button shows only while the field is
                        // empty.
                        if (!DeviceHasScanner) { ArticleScanButton.Visibility = getVisibility(ArticleEdit.Text == ""); }
                        break;
                    case EL_INPUT_SCAN:
                        // Scans go to the lookup with their barcode type; typed input passes an
                        // empty type.
                        ArticleInputProcess(scanData, barcordType);
                        break;

                    // 品目テキストボックス編集完了
                    case EL_INPUT_COMP:
                        // While a target row is kept, Enter on an empty field submits the target's
                        // code for the current mode, so the expected article can be confirmed
                        // without typing.
                        if (isInspectionWorking && ArticleEdit.Text == "")
                        {
                            if (articleInputMode == InputMode.ArticleCode)
                            {
                                ArticleEdit.Text = targetIndicationDetail.Article.ArticleCode.CodeValue;
                                ArticleEdit.SetSelection(ArticleEdit.Text.Length);
                            }
                            else
                            {
                                ArticleEdit.Text = targetIndicationDetail.Article.Barcode.CodeValue;
                            }
                        }
                        ArticleInputProcess(ArticleEdit.Text, "");
                        break;

                    // 切替 入力モードの切り替え
                    case EL_INPUT_CHANGE:
                        // 入力モードを切り替える
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, true).ToXamarin();
                        // After switching mode the article step restarts so the hint and keyboard
                        // fit the new mode.
                        DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
                        ArticleInputActivation();
                        break;

                    // SKIPボタン
                    case EL_SKIP:
                        // 予定品目をセットして品目情報を取得する
                        if (articleInputMode == InputMode.ArticleCode)
                        {
                            // The SKIP button is visible in this step only while a target row is
                            // kept (see EnableControls); it submits the target's code in the
                            // format of the current mode.
                            ArticleEdit.Text = targetIndicationDetail.Article.ArticleCode.CodeValue;
                            ArticleEdit.SetSelection(ArticleEdit.Text.Length);
                        }
                        else
                        {
                            ArticleEdit.Text = targetIndicationDetail.Article.Barcode.CodeValue;
                        }
                        ArticleInputProcess(ArticleEdit.Text, "");
                        break;
                    case EL_REGIST:
                        // Shortage completion: the message shows either the inspected total or the
                        // remaining quantity, matching the label EnableControls chose. Confirming
                        // calls RegistProcess with shortage true.
                        string msg = "";
                        if (helper.SystemSettings.InspectionDisplayTotalQuantity)
                        {
                            msg = "合計数が不足しています。\r\n\r\n";
                            msg += "合計数:" + TotalQuantityDispLabel.Text + "\r\n";
                            msg += "予定数:" + this.IndicationQuantityDispLabel.Text + "\r\n\r\n";
                            msg += "検品済にしますか？";
                        }
                        else
                        {
                            msg = "数量が不足しています。\r\n\r\n";
                            msg += "残数:" + TotalQuantityDispLabel.Text + "　予定数:" + this.IndicationQuantityDispLabel.Text + "\r\n\r\n";
                            msg += "検品済にしますか？";
                        }
                        ShowWarningMessage("数量不足", msg
                            , () =>
                            {
                                RegistProcess(false, true);
                            }, () =>
                            {
                                ArticleInputActivation();
                            });
                        break;
                    // 戻る
                    case EL_BACK:
                        // While a target row is kept, Back discards it and all inputs with an NG
                        // beep; otherwise the screen closes.
                        if (isInspectionWorking)
                        {
                            // 検品中は入力内容をクリアする
                            DeviceService.Instance.BeepNG();
                            SlipDetailClear();
                            ArticleInputActivation();
                        }
                        else
                        {
                            // 前の画面に戻る
                            Finish();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // 例外処理（戻る「X」なし）
                ExceptionHandling(ex);
            }
        }
        #endregion

        #region Lot1InputOperation - ロット1入力操作
        /// <summary>
        /// ロット1入力操作
        /// 画面ステータスにより処理を分岐する
        /// </summary>
        /// <param name="element"></param>
        private void Lot1InputOperation(string element)
        {
            // 次の動作ができるようになってから処理する
            if (element == EL_INPUT_COMP || element == EL_SKIP)
            {
                // Completion and SKIP pass the same gate as in the article step; scans and the
                // date assist are not gated here.
                if (!isEnabledNextEvent(false)) return;
            }

            // 共通処理定義
            // 引数 element　イベント
            Action<string> commonProcess = (el) =>
            {
                // Shared by scan, completion, SKIP and the date assist; only the source of the lot
                // differs.
                string inputData = "";
                string barType = "";
                // テキストボックス編集完了
                if (el == EL_INPUT_COMP || el == EL_ASSIST)
                {
                    inputData = Lot1Edit.Text;
                }
                // BHTスキャン入力
                else if (el == EL_INPUT_SCAN)
                {
                    inputData = scanData;
                    barType = barcordType;
                }

                // SKIPボタン
                else if (el == EL_SKIP)
                {
                    // 予定ロットをセットする
                    inputData = Lot1Edit.Text = resultDetail.Lot = isInspectionWorking ? targetIndicationDetail.Lot : "";
                }

                // On success the next step is chosen: after plain input lot 2 unless
                // LotArrivalDateAutoInput filled it, then location, stock status, quantity; after
                // GS1 input lot 2 is already checked, so it is skipped.
                Lot1InputProcess(
                    inputData,
                    barType,
                    isGS1Input =>
                    {
                        // 続きの入力状態はない
                        if (!isGS1Input)
                        {
                            // LOT2入力可
                            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && !LotArrivalDateAutoInput(2, Lot2Edit))
                            {
                                Lot2InputActivation();
                            }
                            else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                            {
                                StockStatusInputActivation();
                            }
                            else
                            {
                                QuantityInputActivation();
                            }
                        }

                        else
                        {
                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                            {
                                StockStatusInputActivation();
                            }
                            else
                            {
                                QuantityInputActivation();
                            }
                        }
                    });
            };

            switch (element)
            {
                // テキストボックス編集
                case EL_TEXT_CHANGE:
                    if (!DeviceHasScanner) { Lot1ScanButton.Visibility = getVisibility(Lot1Edit.Text == ""); }
                    break;
                case EL_INPUT_SCAN:
                case EL_INPUT_COMP:
                case EL_SKIP:
                    commonProcess(element);
                    break;
                // Date assist: the date picker writes the lot field, and its callback validates
                // the result like a typed entry, handling its own errors.
                case EL_ASSIST:
                    // 日付入力
                    DeviceService.Instance.BeepOK();
                    // The keyboard is hidden before the date picker opens.
                    HideKeyboard(Lot1Edit);
                    LotDateSelect(Lot1Edit, helper.SystemSettings.DateFormatingLot1, () =>
                    {
                        try
                        {
                            commonProcess(element);
                        }
                        catch (Exception ex)
                        {
                            // 例外処理（戻る「X」なし）
                            ExceptionHandling(ex);
                        }
                    });
                    break;


                // Back returns to article input. With a kept target row the expected lot stays
                // shown; otherwise the article display is cleared too.
                case EL_BACK:
                    // 1つ前の要素の入力状態にして後続データの遅延参照を削除
                    resultDetail.Lot = Lot1Edit.Text = "";

                    // 前情報表示
                    if (isInspectionWorking)
                    {
                        Lot1Edit.Text = targetIndicationDetail.Lot;
                    }
                    else
                    {
                        ArticleDispClear();
                    }
                    // 品目入力
                    ArticleInputActivation();
                    break;
            }
        }
        #endregion

        #region Lot2InputOperation - ロット2入力操作
        /// <summary>
        /// ロット2入力操作
        /// 画面ステータスにより処理を分岐する
        /// </summary>
        /// <param name="element"></param>
        private void Lot2InputOperation(string element)
        {
            // 次の動作ができるようになってから処理する
            if (element == EL_INPUT_COMP || element == EL_SKIP)
            {
                // Same gate as in the lot 1 step.
                if (!isEnabledNextEvent(false)) return;
            }

            // 共通処理定義
            // 引数 element　イベント
            Action<string> commonProcess = (el) =>
            {
                string inputData = "";
                string barType = "";
                // テキストボックス編集完了
                if (el == EL_INPUT_COMP || el == EL_ASSIST)
                {
                    inputData = Lot2Edit.Text;
                }
                // BHTスキャン入力
                else if (el == EL_INPUT_SCAN)
                {
                    inputData = scanData;
                    barType = barcordType;
                }
                // スキップボタンアクション
                else if (el == EL_SKIP)
                {
                    // SKIP uses the target's expected lot 2 while a target row is kept, otherwise
                    // an empty lot.
                    resultDetail.Lot2 = Lot2Edit.Text = isInspectionWorking ? targetIndicationDetail.Lot2 : "";
                    inputData = resultDetail.Lot2;
                }

                // After lot 2 the lot steps are done: next is location, stock status or quantity.
                Lot2InputProcess(
                    inputData,
                    barType,
                    () =>
                    {
                        if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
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
                // テキストボックス編集
                case EL_TEXT_CHANGE:
                    if (!DeviceHasScanner) { Lot2ScanButton.Visibility = getVisibility(Lot2Edit.Text == ""); }
                    break;
                case EL_INPUT_SCAN:
                case EL_INPUT_COMP:
                case EL_SKIP:
                    commonProcess(element);
                    break;
                case EL_ASSIST:
                    // 日付入力
                    DeviceService.Instance.BeepOK();
                    HideKeyboard(Lot2Edit);
                    LotDateSelect(Lot2Edit, helper.SystemSettings.DateFormatingLot2, () =>
                    {
                        try
                        {
                            commonProcess(element);
                        }
                        catch (Exception ex)
                        {
                            // 例外処理（戻る「X」なし）
                            ExceptionHandling(ex);
                        }
                    });
                    break;
                // 戻る
                case EL_BACK:
                    // 1つ前の要素の入力状態にして後続データの遅延参照を削除
                    resultDetail.Lot2 = Lot2Edit.Text = "";

                    // 前の状態　表示
                    if (isInspectionWorking)
                    {
                        Lot2Edit.Text = targetIndicationDetail.Lot2;
                    }
                    // Back goes to lot 1 when it is used, with isBack so the article check re-runs
                    // and rebuilds detailList at that level; otherwise to article input.
                    if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        resultDetail.Lot = Lot1Edit.Text = "";
                        Lot1InputActivation(true);
                    }
                    else
                    {
                        // 品目情報の削除
                        if (!isInspectionWorking)
                        {
                            ArticleDispClear();
                        }
                        // 品目入力
                        ArticleInputActivation();
                    }
                    break;
            }
        }
        #endregion

        #region LocationInputOperation - ロケーション入力操作
        /// <summary>
        /// ロケーション入力操作
        /// 画面ステータスにより処理を分岐する
        /// </summary>
        /// <param name="element"></param>
        private void LocationInputOperation(string element)
        {
            // 次の動作ができるようになってから処理する
            if (element == EL_INPUT_COMP || element == EL_SKIP)
            {
                // Same gate as in the lot steps.
                if (!isEnabledNextEvent(false)) return;
            }

            try
            {
                switch (element)
                {
                    // テキストボックス編集
                    case EL_TEXT_CHANGE:
                        // 編集操作の場合の処理
                        // スキャンボタンの表示非表示
                        if (!DeviceHasScanner) { LocationScanButton.Visibility = getVisibility(LocationEdit.Text == ""); }
                        break;
                    // BHTスキャン入力
                    case EL_INPUT_SCAN:
                        // A failing LocationInputProcess throws, so the following activation is
                        // skipped and the catch below shows the error.
                        LocationInputProcess(scanData, barcordType);
                        if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                        {
                            StockStatusInputActivation();
                        } else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    // テキストボックス編集完了
                    case EL_INPUT_COMP:
                        LocationInputProcess(LocationEdit.Text, "");
                        if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    // 推奨ロケーションをセットして、ロケーション情報を取得する
                    case EL_ASSIST:
                        // Assist submits the article master's standard location; the Done button
                        // offers it only when one exists.
                        LocationInputProcess(resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    // 予定ロケーションをセットして、ロケーション情報を取得する
                    case EL_SKIP:
                        // SKIP submits the target's expected location while a target row is kept,
                        // otherwise an empty code.
                        LocationEdit.Text = isInspectionWorking ? targetIndicationDetail.Location.Code.CodeValue : "";
                        LocationInputProcess(LocationEdit.Text, "");
                        if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    // 戻る
                    case EL_BACK:
                        // 1つ前の要素の入力状態にして後続データの遅延参照を削除
                        LocationEdit.Text = "";
                        // 前の状態で表示
                        if (isInspectionWorking)
                        {
                            // Back shows the expected location again while a target row is kept,
                            // then picks the previous step.
                            LocationEdit.Text = targetIndicationDetail.Location.Code.CodeValue;
                        }

                        // Previous step: after QR or GS1 input both lots are cleared and article
                        // input restarts; lot 2 follows when lot 1's barcode type is not
                        // BARCORD_TYPE_EAN128_LOTNONE and lot 2 is used; otherwise lot 1,
                        // otherwise article input. The lot activations get isBack so detailList is
                        // rebuilt.
                        if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {
                            // 品目情報の削除
                            if (!isInspectionWorking)
                            {
                                ArticleDispClear();
                            }
                            resultDetail.Lot = Lot1Edit.Text = "";
                            resultDetail.Lot2 = Lot2Edit.Text = "";
                            // 品目入力
                            ArticleInputActivation();
                        }
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            resultDetail.Lot2 = Lot2Edit.Text = "";
                            // ロット2入力
                            Lot2InputActivation(true);
                        }
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            resultDetail.Lot = Lot1Edit.Text = "";
                            resultDetail.Lot2 = Lot2Edit.Text = "";
                            Lot1InputActivation(true);
                        }
                        else
                        {
                            // 品目情報の削除
                            if (!isInspectionWorking)
                            {
                                ArticleDispClear();
                            }
                            // 品目入力
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // 例外処理（戻る「X」なし）
                ExceptionHandling(ex);
            }
        }
        #endregion

        #region StockStatusInputOperation - 品質入力操作
        /// <summary>
        /// 品質入力操作
        /// 画面ステータスにより処理を分岐する
        /// </summary>
        /// <param name="element"></param>
        private void StockStatusInputOperation(string element)
        {
            // 次の動作ができるようになってから処理する
            if (element == EL_SKIP)
            {
                // Only SKIP is gated here; completion arrives from the picker.
                if (!isEnabledNextEvent(false)) return;
            }
            try
            {
                switch (element)
                {
                    // 品質変更選択
                    case EL_INPUT_COMP:
                        QuantityInputActivation();
                        break;
                    // スキップボタンアクション
                    case EL_SKIP:
                        DeviceService.Instance.BeepOK();
                        // SKIP selects the initial status from settings through the same path as a
                        // picker choice.
                        int stockstatusIndex = stockStatusList.FindIndex(s => s.Code.CodeValue == helper.SystemSettings.InitialStockStatusCode);
                        StockStatusPicker_Completed(stockstatusIndex);
                        break;
                    // 戻る
                    case EL_BACK:
                        // isLoad is false while the status is cleared and set back to true
                        // afterwards.
                        isLoad = false;
                        StockStatusSpinner.Text = "";
                        resultDetail.StockStatus.Code.CodeValue = "";
                        isLoad = true;
                        // The previous step is searched from location backwards; here location is
                        // checked before the QR or GS1 case.
                        if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {
                            // 品目情報の削除
                            if (!isInspectionWorking)
                            {
                                ArticleDispClear();
                            }
                            // 入荷単位以下をクリアする
                            resultDetail.Lot = Lot1Edit.Text = "";
                            resultDetail.Lot2 = Lot2Edit.Text = "";
                            // 品目入力
                            ArticleInputActivation();
                        }
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            resultDetail.Lot2 = Lot2Edit.Text = "";
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            resultDetail.Lot = Lot1Edit.Text = "";
                            resultDetail.Lot2 = Lot2Edit.Text = "";
                            Lot1InputActivation();
                        }
                        else
                        {
                            // 品目情報の削除
                            if (!isInspectionWorking)
                            {
                                ArticleDispClear();
                            }
                            // 品目入力
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // 例外処理（戻る「X」なし）
                ExceptionHandling(ex);
            }
        }
        #endregion

        #region QuantityInputOperation - 数量入力操作
        /// <summary>
        /// 数量入力操作
        /// 画面ステータスにより処理を分岐する
        /// </summary>
        /// <param name="element"></param>
        private void QuantityInputOperation(string element)
        {
            // 次の動作ができるようになってから処理する
            if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST)
            {
                // Here the quantity help assist is gated as well.
                if (!isEnabledNextEvent(false)) return;
            }

            try
            {
                switch (element)
                {
                    // テキストボックス編集
                    case EL_TEXT_CHANGE:
                        // 編集操作の場合の処理
                        // スキャンボタンの表示非表示
                        if (!DeviceHasScanner) { QuantityScanButton.Visibility = getVisibility(QuantityEdit.Text == ""); }
                        break;
                    // BHTスキャン入力
                    case EL_INPUT_SCAN:
                        // Scans and completed edits both validate and register through
                        // QuantityInputProcess.
                        QuantityInputProcess(scanData, barcordType);
                        break;
                    // テキストボックス編集完了
                    case EL_INPUT_COMP:
                        QuantityInputProcess(QuantityEdit.Text, "");
                        break;
                    // 補助
                    case EL_ASSIST:
                        // 個数入力ヘルプ画面
                        Intent intent = new Intent(this, typeof(QuantityInputActivity));
                        // The help screen gets the article's pack size; its total returns through
                        // OnActivityResult under QuantityInput.
                        intent.PutExtra(Intent_PackagedQuantity, resultDetail.Article.PackagedQuantity.ToString());
                        StartActivityForResult(intent, (int)RequestCode.QuantityInput);
                        OverridePendingTransition(0, 0);
                        break;

                    // 戻る
                    case EL_BACK:
                        // Back clears the quantity. With selectable status the initial status is
                        // restored and the status step reopens; otherwise the previous step is
                        // searched as from the stock status step.
                        QuantityEdit.Text = "";
                        resultDetail.Quantity = 0;

                        if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                        {                          
                            resultDetail.StockStatus.Code.CodeValue = helper.SystemSettings.InitialStockStatusCode;                           
                            int stockstatusIndex = stockStatusList.FindIndex(s => s.Code.CodeValue == helper.SystemSettings.InitialStockStatusCode);
                            StockStatusSpinner.Text = stockStatusList[stockstatusIndex].Name;
                            StockStatusInputActivation();
                        }
                        else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            // The location step reopens with isBack so the lot or article check
                            // rebuilds detailList.
                            LocationInputActivation(true);
                        }
                        else if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {
                            // 品目情報の削除
                            if (!isInspectionWorking)
                            {
                                ArticleDispClear();
                            }
                            // 入荷単位以下をクリアする
                            resultDetail.Lot = Lot1Edit.Text = "";
                            resultDetail.Lot2 = Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            resultDetail.Lot2 = Lot2Edit.Text = "";
                            Lot2InputActivation(true);
                        }
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            resultDetail.Lot = Lot1Edit.Text = "";
                            Lot1InputActivation(true);
                        }
                        else
                        {
                            // 品目情報の削除
                            if (!isInspectionWorking)
                            {
                                ArticleDispClear();
                            }
                            ArticleInputActivation();
                        }
                        break;
                    case EL_REGIST:
                        // EL_REGIST in this step abandons quantity entry and restarts article
                        // input.
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                // 例外処理（戻る「X」なし）
                ExceptionHandling(ex);
            }
        }
        #endregion

        #endregion

        #endregion

        #region データ行編集状態遷移処理定義

        #region ArticleInputActivation - 品目入力編集状態遷移
        /// <summary>
        /// 品目入力編集状態遷移
        /// </summary>
        private void ArticleInputActivation()
        {
            // 検品中場合は予定バーコードをヒントに残します　それ以外は画面を初期状態に遷移する
            if (isInspectionWorking)
            {
                // While a target row is kept the hint shows the expected code: the target's
                // article code in article-code mode, otherwise the last barcode read.
                if (articleInputMode == InputMode.ArticleCode)
                {
                    ArticleEdit.Hint = targetIndicationDetail.Article.ArticleCode.CodeValue;
                } else
                {
                    ArticleEdit.Hint = resultDetail.Article.Barcode.CodeValue;
                }

                // 読み込んだバーコードのみ入力状態に残します
                string keyCode = resultDetail.Article.Barcode.CodeValue;
                // A new ResultSlipDetail keeps only the barcode just read; lots and location are
                // then prefilled from the target row.
                resultDetail = new ResultSlipDetail();
                resultDetail.Article.Barcode.CodeValue = keyCode;

                ArticleEdit.Text = "";
                resultDetail.Lot = Lot1Edit.Text = targetIndicationDetail.Lot;
                resultDetail.Lot2 = Lot2Edit.Text = targetIndicationDetail.Lot2;
                LocationEdit.Text = targetIndicationDetail.Location.Code.CodeValue;
                StockStatusSpinner.Text = "";
                // The remembered ITF or JANbowl code is dropped so the article code label follows
                // the next input.
                ArticleInputITFJANbowlData = "";
            }
            else
            {
                // Without a kept target row everything is reset: no target row, no hint, empty
                // lots and a fresh resultDetail.
                targetIndicationDetailNo = 0;
                targetIndicationDetail = new IndicationSlipDetail();
                ArticleEdit.Hint = "";
                // 読み込み状態履歴の削除
                Lot1Edit.Text = "";
                Lot2Edit.Text = "";
                ArticleNameLabel.SetMinLines(2);
                ArticleNameLabel.SetMaxLines(2);
                resultDetail = new ResultSlipDetail();
            }

            // 画面状態を品目入力状態に遷移
            activityStatus = ActivityStatus.ArticleInput;
            // キーボードをオフにしてフォーカスをセットする
            SetFocusAndHydeKeyboard(ArticleEdit);
            // 編集状態にあわせて各要素の表示非表示を変更する
            EnableControls(activityStatus);
            // 品目バーコード入力モードの表示＆キーボード
            DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
            // Caret at the end of any text kept in the field.
            ArticleEdit.SetSelection(ArticleEdit.Text.Length);
        }
        #endregion

        #region Lot1InputActivation - ロット1入力編集状態遷移
        /// <summary>
        /// ロット1入力編集状態遷移
        /// </summary>
        /// <param name="isBack">戻るボタンで表示されたかどうか</param>
        private void Lot1InputActivation(bool isBack = false)
        {
            // A GS1 quantity from an earlier lot input is discarded whenever lot 1 input starts.
            labelPackageQuantityStringLotInput = "";
            // 画面状態をロット1入力状態に遷移
            activityStatus = ActivityStatus.Lot1Input;

            // 検品中場合は現在の入力内容を削除して初期表示内容を編集状態とする
            if (isInspectionWorking)
            {
                // Detailfixed fixes the target row when exactly one candidate is left; with a kept
                // target the expected lot is then shown.
                Detailfixed(detailList.Count);
                Lot1Edit.Text = targetIndicationDetail.Lot;
            }
            else
            {
                // 編集状態の復旧
                if (isBack)
                {
                    // Coming back from a later step, the article check re-runs so detailList again
                    // reflects only the article, since the later step had narrowed it further.
                    CheckInputArticle(resultDetail.Article, () => { });
                }
                Detailfixed(detailList.Count);
                // ロット1編集状態とする
                Lot1Edit.Text = "";
                Lot2Edit.Text = "";
            }

            // キーボードをオフにしてフォーカスをセットする
            SetFocusAndHydeKeyboard(Lot1Edit);
            // Caret at the end of a prefilled expected lot.
            Lot1Edit.SetSelection(Lot1Edit.Text.Length);

            // 編集状態にあわせて各要素の表示非表示を変更する
            EnableControls(activityStatus);
        }
        #endregion

        #region Lot2InputActivation - ロット2入力編集状態遷移
        /// <summary>
        /// ロット2入力編集状態遷移
        /// </summary>
        /// <param name="isBack">戻るボタンで表示されたかどうか</param>
        private void Lot2InputActivation(bool isBack = false)
        {
            // 画面状態をロット2入力状態に遷移
            activityStatus = ActivityStatus.Lot2Input;

            // 検品中場合は現在の入力内容を削除して初期表示内容を編集状態とする
            if (isInspectionWorking)
            {
                Detailfixed(detailList.Count);
                Lot2Edit.Text = targetIndicationDetail.Lot2;
            }
            else
            {
                // 編集状態の復旧
                if (isBack)
                {
                    // Back into lot 2 re-runs the nearest earlier check, lot 1 if used and
                    // otherwise the article, to rebuild detailList at that level.
                    if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        CheckInputLot1(resultDetail.Lot);
                    }
                    else
                    {
                        CheckInputArticle(resultDetail.Article, () => { });
                    }
                }
                Detailfixed(detailList.Count);
                // ロット2編集状態とする
                Lot2Edit.Text = "";
            }

            // キーボードをオフにしてフォーカスをセットする
            SetFocusAndHydeKeyboard(Lot2Edit);
            Lot2Edit.SetSelection(Lot2Edit.Text.Length);

            // 編集状態にあわせて各要素の表示非表示を変更する
            EnableControls(activityStatus);
        }
        #endregion

        #region LocationInputActivation - ロケーション入力編集状態遷移
        /// <summary>
        /// ロケーション入力編集状態遷移
        /// </summary>
        /// <param name="isBack">戻るボタンで表示されたかどうか</param>
        private void LocationInputActivation(bool isBack = false)
        {
            // 画面状態をロケーション入力状態に遷移
            activityStatus = ActivityStatus.LocationInput;

            // 検品中場合は現在の入力内容を削除して初期表示内容を編集状態とする
            if (isInspectionWorking)
            {
                Detailfixed(detailList.Count);
                LocationEdit.Text = targetIndicationDetail.Location.Code.CodeValue;
            }
            else
            {
                // 編集状態の復旧
                if (isBack)
                {
                    // Back into location re-runs the nearest earlier check: lot 2, else lot 1,
                    // else the article.
                    if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        CheckInputLot2(resultDetail.Lot2);
                    }
                    else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        CheckInputLot1(resultDetail.Lot);
                    }
                    else
                    {
                        CheckInputArticle(resultDetail.Article, () => { });
                    }
                }
                Detailfixed(detailList.Count);
                // ロケーション編集状態とする
                LocationEdit.Text = "";
            }

            // キーボードをオフにしてフォーカスをセットする
            SetFocusAndHydeKeyboard(LocationEdit);
            LocationEdit.SetSelection(LocationEdit.Text.Length);

            // 編集状態にあわせて各要素の表示非表示を変更する
            EnableControls(activityStatus);
        }
        #endregion

        #region StockStatusInputActivation - 品質入力編集状態遷移
        /// <summary>
        /// 品質入力編集状態遷移
        /// </summary>
        private void StockStatusInputActivation()
        {
            // 画面状態を品質入力状態に遷移
            activityStatus = ActivityStatus.StockStatusInput;

            // 初期品質ステータスをセットする
            resultDetail.StockStatus.Code.CodeValue = helper.SystemSettings.InitialStockStatusCode;
            // This requires stockStatusList to be loaded and to contain InitialStockStatusCode.
            // The list is fetched on a background task in ActivityInit, so that task is waited
            // for; an index of -1 would fail here.
            stockStatusLoad.Wait();
            int idx = stockStatusList.FindIndex(s => s.Code.CodeValue == helper.SystemSettings.InitialStockStatusCode);
            StockStatusSpinner.Text = stockStatusList[idx].Name;
            // Because activityStatus is already StockStatusInput, Detailfixed fixes detailList[0]
            // as the target regardless of how many candidates remain.
            Detailfixed(detailList.Count);

            // フォーカスをセットする
            StockStatusSetFocus();

            // 編集状態にあわせて各要素の表示非表示を変更する
            EnableControls(activityStatus);
        }
        #endregion

        #region QuantityInputActivation - 数量入力編集状態遷移
        /// <summary>
        /// 数量入力編集状態遷移
        /// </summary>
        private void QuantityInputActivation()
        {
            // ラベル入数を数量に設定する
            DispQuantity();

            // 画面状態を数量入力状態に遷移
            activityStatus = ActivityStatus.QuantityInput;

            // Detailfixed runs after activityStatus becomes QuantityInput, so the first candidate
            // becomes the target row even when several remain; the overage check in
            // QuantityInputProcess reads that row.
            Detailfixed(detailList.Count);

            // フォーカスをセットする
            QuantitySetFocus(QuantityEdit);

            // 編集状態にあわせて各要素の表示非表示を変更する
            EnableControls(activityStatus);
            // The whole prefilled quantity is selected so typing replaces it.
            QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
        }
        #endregion

        #endregion

        #region アクティビティステータス更新処理
        /// <summary>
        /// Scanned data is parked in scanData and barcordType, which the step operations read for
        /// EL_INPUT_SCAN.
        /// </summary>
        protected override void AfterScan(string inputData, string barType = "")
        {
            // [WEB-HT] API GS 1の分割は使用しない様変更対応 2022.07.12
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }
        #endregion

        #region 画面状態保存、画面状態読込処理
        /// <summary>
        /// 画面状態保存処理
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            // Only the article barcode is saved; LoadInstanceState looks the article up again
            // through SetArticleSelectFix.
            base.SaveInstanceState(savedInstanceState);

            // 入力中のデータを削除して編集状態を保持する
            if (resultDetail.Article != null)
            {
                savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
            }
            // 編集状態で表示しているテキスト情報を保持する
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            // Lots and location are saved from their display labels, which EnableControls keeps
            // equal to the edits.
            savedInstanceState.PutString(STATE_LocationDispLabel, LocationDispLabel.Text);
            savedInstanceState.PutString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            savedInstanceState.PutString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            savedInstanceState.PutString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            savedInstanceState.PutString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
            savedInstanceState.PutString(STATE_Quantity, QuantityDispLabel.Text);
            savedInstanceState.PutInt(STATE_TargetIndicationDetailNo, targetIndicationDetailNo);
            savedInstanceState.PutString(STATE_StartTime, startTime.ToString());
            savedInstanceState.PutBoolean(STATE_IsInspectionWorking, isInspectionWorking);
            // The target row object does not go into the Bundle; it is kept in the shared
            // DataStore.
            Framework.Application.Instance.DataStore[STATE_TargetIndicationDetail] = targetIndicationDetail;
            // workingStatus is saved so a restore after completion closes the screen.
            savedInstanceState.PutInt(STATE_WorkingStatus, (int)workingStatus);
        }
        /// <summary>
        /// 画面状態読込処理
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            try
            {
                // A screen whose slip was completed closes immediately on restore.
                workingStatus = (ResultWorkingStatus)savedInstanceState.GetInt(STATE_WorkingStatus, (int)workingStatus);
                if (workingStatus == ResultWorkingStatus.Completed)
                {
                    Finish();
                    return;
                }

                // The base restore runs only for unfinished slips.
                base.LoadInstanceState(savedInstanceState);

                // 保存された状態に遷移させる
                ActivityStatus status = (ActivityStatus)(savedInstanceState.GetInt(STATE_ActivityStatus, (int)this.activityStatus));
                string articleKeycode = savedInstanceState.GetString(STATE_ArticleKeycode, "");
                resultDetail = resultDetail ?? new ResultSlipDetail();
                // Saved lots and location refill both the edits and resultDetail; absent keys fall
                // back to the current labels.
                resultDetail.Lot = Lot1Edit.Text = savedInstanceState.GetString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
                resultDetail.Lot2 = Lot2Edit.Text = savedInstanceState.GetString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
                resultDetail.Location.Code.CodeValue = LocationEdit.Text = savedInstanceState.GetString(STATE_LocationDispLabel, LocationDispLabel.Text);
                labelPackageQuantityString = savedInstanceState.GetString(STATE_LabelPackageQuantity, labelPackageQuantityString);
                labelPackageQuantityStringLotInput = savedInstanceState.GetString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
                targetIndicationDetailNo = savedInstanceState.GetInt(STATE_TargetIndicationDetailNo, this.targetIndicationDetailNo);
                // If the saved time does not parse, TryParse leaves startTime at
                // DateTime.MinValue.
                DateTime.TryParse(savedInstanceState.GetString(STATE_StartTime, this.startTime.ToString()), out startTime);
                isInspectionWorking = savedInstanceState.GetBoolean(STATE_IsInspectionWorking, isInspectionWorking);
                // The target row is read back from the DataStore where SaveInstanceState left it.
                targetIndicationDetail = Framework.Application.Instance.DataStore[STATE_TargetIndicationDetail] as IndicationSlipDetail;

                // 再取得
                ArrivalIndicationSlip data = ZSAPIAccess.ArrivalIndication_Select(helper.LoginStatus, indicationSlip.SlipNo);
                // The slip is selected again from the server by its number and the counter
                // rebuilt; a missing slip raises grs0030 and the handler closes the screen.
                if (data == null)
                {
                    // 対象データが取得できませんでした
                    throw new Exception(ErrCode.grs0030.ToString());
                }

                indicationSlip = data;
                StartInspection(data);

                // The article is restored when the saved step was past article input or a target
                // row was kept; picture and name follow the same four-line and two-line rule as
                // elsewhere.
                if (status != ActivityStatus.ArticleInput || isInspectionWorking)
                {
                    // SetArticleSelectFix looks the article up again from the saved barcode.
                    SetArticleSelectFix(articleKeycode);

                    DispArticle();
                    if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                    {
                        string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                        if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                        {
                            ArticleNameLabel.SetMinLines(4);
                            ArticleNameLabel.SetMaxLines(4);
                            ArticleImage.Visibility = ViewStates.Visible;
                            // setArticleImage url
                            SetArticleImage(ArticleImage, url);
                        } else
                        {
                            ArticleImage.Visibility = ViewStates.Gone;
                            ArticleImage.SetImageDrawable(null);
                            // Without a picture the name is written directly.
                            SetArticleName();
                        }

                        // 品目注意メッセージ取得
                        if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                        {
                            AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                            AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                        }
                        // 品目注意メッセージ取得
                        if (helper.SystemSettings.HT_AttentionMessageArrivalEnabled && resultDetail.Article.AttentionMessageArrival != "")
                        {
                            AttentionMessageArrivalTextView.Text = resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", Environment.NewLine);
                            AttentionMessageArrivalTextView.Visibility = ViewStates.Visible;
                        }
                    }
                }

                // Each restored step re-runs the check of the step before it, rebuilding
                // detailList as it was, then reactivates.
                switch (status)
                {
                    case ActivityStatus.ArticleInput:              // 品目入力
                        ArticleInputActivation();
                        break;
                    case ActivityStatus.Lot1Input:                 // ロットNo入力
                        // Restoring lot 1 re-runs the article check first.
                        CheckInputArticle(resultDetail.Article, () => { });
                        Lot1InputActivation();
                        break;
                    case ActivityStatus.Lot2Input:                 // ロット2入力
                        if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            CheckInputLot1(resultDetail.Lot);
                        }
                        else
                        {
                            CheckInputArticle(resultDetail.Article, () => { });
                        }
                        Lot2InputActivation();
                        break;
                    case ActivityStatus.LocationInput:               // ロケーション入力
                        if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            CheckInputLot2(resultDetail.Lot2);
                        }
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            CheckInputLot1(resultDetail.Lot);
                        }
                        else
                        {
                            CheckInputArticle(resultDetail.Article, () => { });
                        }
                        LocationInputActivation();
                        break;
                    // Restoring the quantity step re-runs the nearest earlier check: location, lot
                    // 2, lot 1 or the article.
                    case ActivityStatus.QuantityInput:    // 数量入力
                        if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            CheckInputLocation(resultDetail.Location);
                        }
                        else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            CheckInputLot2(resultDetail.Lot2);
                        }
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            CheckInputLot1(resultDetail.Lot);
                        }
                        else
                        {
                            CheckInputArticle(resultDetail.Article, () => { });
                        }
                        QuantityInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                // 例外処理（戻る「X」あり）
                ExceptionHandling(ex, true);
            }
        }
        #endregion

        #region 品名有無切替
        /// <summary>
        /// 品名有無切替
        /// </summary>
        protected override void SetArticleName()
        {
            // With a fixed target row the target article's name is shown, else the entered
            // article's; nothing is written when resultDetail.Article is null.
            if (resultDetail.Article != null)
            {
                if (targetIndicationDetailNo > 0)
                {
                    ArticleNameLabel.Text = targetIndicationDetail.Article.ShortNameOrCombinedName;
                }
                else
                {
                    ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
                }
            }
        }

        #endregion

        #region 例外処理
        /// <summary>
        /// 例外処理
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="closePage"> 例外発生時に画面を閉じるかどうか true:画面を閉じる false:画面を閉じない</param>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            // エラーメッセージを取得する
            string title = "エラー";
            // GetErrorMessage fills title and text for recognised errors; otherwise the inner
            // exception's message is used if there is one, else the exception's own.
            string errMessage = "";
            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                // Webサービスの呼出の場合が該当しないためここに通る
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            // エラーメッセージの変換
            ErrInfo errInfo = new ErrInfo();
            // Messages that are error codes, such as grs0035, are replaced by their text from
            // ErrInfo.
            var code = ErrInfo.Code(errMessage);
            if (code != ErrCode.None)
            {
                errMessage = errInfo.Message(code);
            }

            // 破棄されている場合は終了
            if (this == null || this.IsDestroyed || this.IsFinishing)
            {
                // Nothing is shown once the activity is finishing or destroyed.
                return;
            }

            // The wrong-item codes listed here (article, lot, location and similar) use the
            // inspection error dialog with its own title; all other errors use the generic dialog.
            if (ex.Message == ErrCode.grs0055.ToString() || ex.Message == ErrCode.grs0056.ToString() || ex.Message == ErrCode.grs0058.ToString() || ex.Message == ErrCode.grs0059.ToString() || ex.Message == ErrCode.grs0054.ToString() || ex.Message == ErrCode.grs0062.ToString())
            {
                title = "誤 入 荷";
                // The mismatch dialog's callback does nothing, so the screen stays on the current
                // step.
                ShowInspectionErrorMessage(title, errMessage,
                    () =>
                    {
                    });
            }
            else
            {
                ShowErrorMessage(title, errMessage,
                    () =>
                    {
                        // Messages about a duplicate login or a logout from another terminal close
                        // this screen and open the logout screen; otherwise closePage decides
                        // whether the screen closes after the dialog.
                        if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                        {
                            // 複数で同時ログイン および 他の端末から操作された場合が該当します
                            this.Finish();
                            Intent intent = new Intent(this, typeof(Login.LogoutActivity));
                            StartActivity(intent);
                        }
                        else if (closePage)
                        {
                            // 画面を閉じる
                            this.Finish();
                        }
                    });
            }
        }
        #endregion
        #region 登録処理
        /// <summary>
        /// 検品登録処理
        /// </summary>
        private void RegistProcess(bool force, bool shortage = false)
        {
            // 検品登録
            if (shortage)
            {
                // A shortage completion registers through its own API call without a quantity;
                // both calls update workingStatus from the returned slip.
                RegistHT_Shortage();
            }
            else
            {
                RegistHT(force);
            }

            // 完了状態で画面終了
            if (workingStatus == ResultWorkingStatus.Completed)
            {
                // Completed slip: a completion dialog is shown and the screen closes when it is
                // dismissed.
                ShowCompleteMessage("検品完了", "全て検品済です", () =>
                {
                    Finish();
                }, false);

                return;
            }

            // 検品状態の再取得
            ArrivalIndicationSlip slip = ZSAPIAccess.ArrivalIndication_Select(helper.LoginStatus, indicationSlip.SlipNo);
            // The slip is fetched again so the target row's progress and the counter are current;
            // a missing slip raises grs0030.
            if (slip == null)
            {
                // 対象データが取得できませんでした
                throw new Exception(ErrCode.grs0030.ToString());
            }

            indicationSlip = slip;

            //　残数に応じて、品目、ロット、ロケーション、品質をそのままにする。
            foreach (ArrivalIndicationSlipDetail detail in indicationSlip.Details)
            {
                // If the target row is finished, all inputs are cleared; otherwise it stays the
                // target with isInspectionWorking set. For example planned 10 with 4 registered:
                // the row is not done, so the next article input keeps it and prefills its lots
                // and location.
                if (detail.DetailNo == targetIndicationDetailNo)
                {
                    if (detail.IsDone || detail.IsShortageDone)
                    {
                        // 対象の明細が検品済の場合はすべてクリア状態に遷移
                        SlipDetailClear();
                        break;
                    }
                    else
                    {
                        QuantityEdit.Text = "";
                        // The refreshed row replaces the copy built by Detailfixed, so
                        // UndoneRealQuantity now includes the registration just made.
                        targetIndicationDetail = detail;
                        isInspectionWorking = true;
                        break;
                    }
                }
            }

            // 新しい取得
            StartInspection(slip);

            // 正常状態にしておく
            isEnabledNextEvent(true);
            // バーコード登録のピーの音
            DeviceService.Instance.BeepLineEntry();
            // 品目入力画面に遷移
            ArticleInputActivation();
        }

        /// <summary>
        /// 編集状態削除
        /// </summary>
        private void SlipDetailClear()
        {
            // 表示クリア
            ArticleDispClear();
            // Clears every input and the target row; the caller restarts article input.
            Lot1Edit.Text = "";
            Lot2Edit.Text = "";
            LocationEdit.Text = "";
            StockStatusSpinner.Text = "";
            QuantityEdit.Text = "";
            TotalQuantityDispLabel.Text = "";
            IndicationQuantityDispLabel.Text = "";

            // DataStore削除
            targetIndicationDetailNo = 0;
            // With the target number at 0 and isInspectionWorking false, the next
            // ArticleInputActivation performs a full reset.
            resultDetail = new ResultSlipDetail();
            isInspectionWorking = false;
        }

        /// <summary>
        /// 検品数量を登録します
        /// </summary>
        private void RegistHT(bool force)
        {
            // The indication detail is fetched fresh to copy its slip and detail numbers, reason,
            // remark and sales parameters into the result.
            ArrivalIndicationSlipDetail indicationSlipDetail = ZSAPIAccess.ArrivalIndication_SelectDetail(helper.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);

            // rs refers to resultDetail itself, so these assignments change resultDetail.
            ResultSlipDetail rs = resultDetail as ResultSlipDetail;
            rs.RelatedSlipNo = indicationSlipDetail.SlipNo;
            rs.RelatedDetailNo = indicationSlipDetail.DetailNo;
            rs.Reason = indicationSlipDetail.Reason;
            rs.Remark = indicationSlipDetail.Remark;
            rs.SalesDetailParams = indicationSlipDetail.SalesDetailParams;

            // The article sent is a clone of the target row's article carrying the barcode
            // actually read; since the article check ignores case, a barcode read as "abc123" is
            // sent in that spelling even if the master holds "ABC123".
            string barcodeValue = rs.Article.Barcode.CodeValue;
            rs.Article = targetIndicationDetail.Article.Clone() as Article;
            rs.Article.Barcode.CodeValue = barcodeValue;

            // Without selectable stock status the indication detail's status replaces the code 00
            // set earlier.
            if (!helper.SystemSettings.ArrivalResultNormalStockStatusSelectable) { rs.StockStatus = indicationSlipDetail.StockStatus; }

            // force is true after the operator confirmed an overage. A null return leaves
            // workingStatus as it was.
            ArrivalResultSlip slip = ZSAPIAccess.Arrival_AddInspectionDetail(helper.LoginStatus, rs, startTime, force);
            if (slip != null)
            {
                workingStatus = slip.WorkingStatus;
            }
        }
        private void RegistHT_Shortage()
        {
            // Marks the target row shortage-done on the server by slip and detail number.
            ArrivalResultSlip slip = ZSAPIAccess.Arrival_AddInspectionDetailShortage(helper.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);
            if (slip != null)
            {
                workingStatus = slip.WorkingStatus;
            }
        }
        #endregion
        #region セット検品用フッターメソッド
        #region Androidキー押下時のイベント
        /// <summary>
        /// F1–F4 press the Back, Switch, Done and SKIP footer buttons when visible; these keys are
        /// consumed even when the button is hidden.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                // 戻る
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible) { BackImageView.PerformClick(); }
                    return true;
                // 切替
                case Keycode.F2:
                    if (SwitchImageView.Visibility == ViewStates.Visible) { SwitchImageView.PerformClick(); }
                    return true;
                // 済
                case Keycode.F3:
                    if (DoneImageView.Visibility == ViewStates.Visible) { DoneImageView.PerformClick(); }
                    return true;
                // SKIP
                case Keycode.F4:
                    if (SkipImageView.Visibility == ViewStates.Visible) { SkipImageView.PerformClick(); }
                    return true;
                default:
                    return base.OnKeyDown(keyCode, e);
            }
        }
        #endregion
        #region 有効期限自動入力★Detail内の検品済んでないやつ確認。
        /// <summary>
        /// ★Detail内の検品済んでないやつ
        /// </summary>
        /// <param name="lotID"></param>
        /// <param name="view"></param>
        /// <returns></returns>
        protected override bool LotArrivalDateAutoInput(int lotID, TextView view = null)
        {
            // After the base method reports true, the result is turned to false and the lot
            // cleared if any detail of the slip for the same article expects a different non-empty
            // lot. For example the base fills lot 1 with "L01" but a row for the article expects
            // "A7": the field empties and the caller opens the lot 1 step.
            bool result = base.LotArrivalDateAutoInput(lotID, view);

            if (result)
            {
                // 予定明細に別のロットが指定されている場合 ⇒ ロット番号の自動クリアを行う
                bool isNotMatch;
                //ロット1
                if (lotID == 1)
                    isNotMatch = indicationSlip.Details.Any((idetail => idetail.Article.Equals(resultDetail.Article) && !(string.IsNullOrEmpty(idetail.Lot)) && idetail.Lot != resultDetail.Lot));
                else
                    isNotMatch = indicationSlip.Details.Any((idetail => idetail.Article.Equals(resultDetail.Article) && !(string.IsNullOrEmpty(idetail.Lot2)) && idetail.Lot2 != resultDetail.Lot2));

                if (isNotMatch)
                {
                    // The field passed in is emptied too, when one is given.
                    if (view != null) { view.Text = ""; }

                    switch (lotID)
                    {
                        // Clears the stored lot matching lotID so resultDetail agrees with the
                        // emptied field.
                        case (int)LotID.Lot1:
                            resultDetail.Lot = "";
                            break;
                        case (int)LotID.Lot2:
                            resultDetail.Lot2 = "";
                            break;
                    }
                    result = false;
                }
            }
            return result;
        }
        #endregion
        #region 日本語翻訳
        /// <summary>
        /// Sets row titles from ItemName and hides the lot and location rows for warehouses that do
        /// not use them; EnableControls later toggles only rows that are in use.
        /// </summary>
        private void DispLabel()
        {
            // 項目名称設定
            ArticleTitleLabel.Text = ItemName.Instance[Items.Article];    //品目
            Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];           //ロット
            Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];          //ロット２
            // ロケーション利用なし
            if (!CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                //ロケーションに関する表示を全て消す
                LocationTitleSpaceLabel.Visibility = LocationTitleLabel.Visibility = LocationDispLabel.Visibility = LocationEdit.Visibility = LocationScanButton.Visibility = ViewStates.Gone;
            }
            // ロット利用なし
            if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                // ロット１を消す
                Lot1TitleSpaceLabel.Visibility = Lot1TitleLabel.Visibility = Lot1DispLabel.Visibility = Lot1Edit.Visibility = Lot1ScanButton.Visibility = ViewStates.Gone;
            }
            // Lot 2's row is hidden the same way when the warehouse does not use it.
            if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                // ロット２を消す
                Lot2TitleSpaceLabel.Visibility = Lot2TitleLabel.Visibility = Lot2DispLabel.Visibility = Lot2Edit.Visibility = Lot2ScanButton.Visibility = ViewStates.Gone;
            }
        }
        #endregion
        #region 品目情報を取得し、画面に表示設定するメソッド
        /// <summary>
        /// Writes the code pair and unit from resultDetail.Article, with the primary code in the
        /// edit according to ArticleCodeInputSearch.
        /// </summary>
        private void DispArticle()
        {
            // 品目コード検索モードの場合
            if (helper.SystemSettings.ArticleCodeInputSearch)
            {
                ArticleEdit.Text = GetArticleCode();
                ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                // 品目情報を取得し、表示する
                ArticleCodeLabel.Text = GetArticleCode();
            }
            // The unit comes from the entered article.
            ArticleUnitLabel.Text = resultDetail.Article.Unit;
        }
        #endregion
        #region  品目情報欄をクリアするメソッド
        /// <summary>
        /// Clears the article and everything derived from it, including remembered label quantities
        /// and the ITF or JANbowl code; resultDetail.Article becomes null.
        /// </summary>
        private void ArticleDispClear()
        {
            resultDetail.Article = null;
            ArticleEdit.Text = "";
            // The code label gets a full-width space rather than empty text.
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleUnitLabel.Text = "";
            ArticleImage.Visibility = ViewStates.Gone;
            ArticleImage.SetImageDrawable(null);
            labelPackageQuantityString = "";
            labelPackageQuantityStringLotInput = "";
            ArticleInputITFJANbowlData = "";

            // 注意メッセージクリア
            AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
            AttentionMessageArrivalTextView.Visibility = ViewStates.Gone;
        }
        #endregion
        #region 品質変更のフォーカスセット
        /// <summary>
        /// Hides any soft keyboard and focuses the status change button, so the step is operated by
        /// button or list rather than by typing.
        /// </summary>
        private void StockStatusSetFocus()
        {
            if (CurrentFocus != null)
            {
                InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
            }

            // Both status controls are made visible before focusing.
            StockStatusSpinner.Visibility = StockStatusChangeButton.Visibility = ViewStates.Visible;
            // ハードがある機器なら
            if (DeviceHasHardwareKeyboard)
            {
                // RequestFocusFromTouch is used when a hardware keyboard is present, plain
                // RequestFocus otherwise.
                StockStatusChangeButton.RequestFocusFromTouch();
            }
            else
            {
                StockStatusChangeButton.RequestFocus();
            }
        }
        #endregion
        #region 入力项目
        /// <summary>
        /// The GS1 lot quantity wins over the article label quantity; with neither, the quantity
        /// field is emptied.
        /// </summary>
        private void DispQuantity()
        {
            if (!string.IsNullOrEmpty(labelPackageQuantityStringLotInput))
            {
                QuantityEdit.Text = labelPackageQuantityStringLotInput;
            }
            else
            {
                QuantityEdit.Text = labelPackageQuantityString;
            }

        }
        #endregion
        #region 画面のコントロールを編集状態に合わせて表示処理
        /// <summary>
        /// 画面のコントロールを編集状態に合わせて表示処理
        /// ※設定表示の値によって隠す表示するラベルあるよ
        /// </summary>
        /// <param name="status">画面編集状態</param>
        private void EnableControls(ActivityStatus status)
        {
            // Display labels mirror the edits, so each finished step shows its value while only
            // the current step shows an edit.
            ArticleDispLabel.Text = ArticleEdit.Text;
            Lot1DispLabel.Text = Lot1Edit.Text;
            Lot2DispLabel.Text = Lot2Edit.Text;
            LocationDispLabel.Text = LocationEdit.Text;
            StockStatusDispLabel.Text = StockStatusSpinner.Text;
            // Quantity text is normalised through Quantity; text that does not parse shows as 0.
            if (!string.IsNullOrEmpty(QuantityEdit.Text))
            {
                decimal result;
                decimal.TryParse(QuantityEdit.Text, out result);
                Quantity qty = result;
                QuantityDispLabel.Text = qty.ToString();
            }
            else
            {
                QuantityDispLabel.Text = QuantityEdit.Text;
            }
            // Scan buttons are hidden on devices with a scanner; otherwise only the current step's
            // button shows.
            if (DeviceHasScanner)
            {
                ArticleScanButton.Visibility = Lot1ScanButton.Visibility = Lot2ScanButton.Visibility = LocationScanButton.Visibility = QuantityScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                // 各編集状態にあわせて表示を変える
                ArticleScanButton.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
                Lot1ScanButton.Visibility = getVisibility(status == ActivityStatus.Lot1Input);
                Lot2ScanButton.Visibility = getVisibility(status == ActivityStatus.Lot2Input);
                LocationScanButton.Visibility = getVisibility(status == ActivityStatus.LocationInput);
                QuantityScanButton.Visibility = getVisibility(status == ActivityStatus.QuantityInput);
            }

            // The article code label shows after the article step or while a target row is kept;
            // without DisplayArticleCode this holds only when an ITF or JANbowl code was used.
            if (helper.SystemSettings.DisplayArticleCode == true)
            {
                ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput || isInspectionWorking);
            }
            else
            {
                if (ArticleInputITFJANbowlData != "")
                {
                    ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput || isInspectionWorking);
                }
                else
                {
                    ArticleCodeLabel.Visibility = ViewStates.Gone;
                }
                // Without DisplayArticleCode a spacer stands in during plain article input, and
                // the name shows only after the article step or while a target row is kept.
                ArticleInputModeDammyLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput && !isInspectionWorking);
                ArticleNameLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput || isInspectionWorking);
            }

            // 品目入力状態のみ入力モードを表示する
            ArticleInputModeLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput);

            // マイナス在庫の表示
            StockMinusLabel.Visibility = ViewStates.Gone;



            // 戻るボタン名称変更
            BackTextView.Text = "戻る";

            // スキップボタン名称変更
            SkipTextView.Text = "SKIP";

            #region フッターの切替ボタン
            // 切替ボタン
            if (status == ActivityStatus.ArticleInput)
            {
                // 切替ボタンが表示可能時のみ
                if (helper.SystemSettings.DisplayArticleCode)
                {
                    // In the article step Switch toggles the input mode and exists only with
                    // DisplayArticleCode.
                    SwitchTextView.Text = "入力切替";
                    SwitchImageView.SetImageResource(Resource.Drawable.footer_switch);
                    SwitchImageView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
                    SwitchTextView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
                }
                else
                {
                    SwitchImageView.Visibility = getVisibility(false, true);
                    SwitchTextView.Visibility = getVisibility(false, true);
                }
            }
            else if (status == ActivityStatus.Lot1Input
                || status == ActivityStatus.Lot2Input
                || status == ActivityStatus.LocationInput)
            {
                // 在庫
                SwitchTextView.Text = "在庫";
                // Lot and location steps offer stock browsing through Switch.
                SwitchImageView.SetImageResource(Resource.Drawable.footer_stock);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            else if (status == ActivityStatus.StockStatusInput)
            {
                // 変更
                SwitchTextView.Text = "変更";
                SwitchImageView.SetImageResource(Resource.Drawable.slip_search);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            else if (status == ActivityStatus.QuantityInput)
            {
                // 補助
                SwitchTextView.Text = "補助";
                SwitchImageView.SetImageResource(Resource.Drawable.footer_xhelp);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                SwitchImageView.Visibility = getVisibility(false, true);
                SwitchTextView.Visibility = getVisibility(false, true);
            }
            #endregion

            #region 済ボタン
            // 済ボタン
            if (status == ActivityStatus.ArticleInput && isInspectionWorking && this.helper.SystemSettings.AIAllowShortageQuantity)
            {
                // Shortage completion is offered only in the article step with a kept target row
                // and AIAllowShortageQuantity set.
                DoneTextView.Text = "済";
                DoneImageView.SetImageResource(Resource.Drawable.footer_done);
                DoneImageView.Visibility = getVisibility(true, true);
                DoneTextView.Visibility = getVisibility(true, true);
            }
            else if ((status == ActivityStatus.Lot1Input && helper.SystemSettings.UseDateInputHelperForLot1) ||
                (status == ActivityStatus.Lot2Input && helper.SystemSettings.UseDateInputHelperForLot2))
            {
                // 日付入力
                DoneTextView.Text = "日付入力";
                // The date assist is offered for a lot step when its date helper is enabled.
                DoneImageView.SetImageResource(Resource.Drawable.calender);
                DoneImageView.Visibility = ViewStates.Visible;
                DoneTextView.Visibility = ViewStates.Visible;
            }
            else if (status == ActivityStatus.LocationInput && !string.IsNullOrEmpty(resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
                // 推奨ロケーション
                DoneTextView.Text = "推奨ロケ";
                // The recommended location is offered only when the article has a standard
                // location.
                DoneImageView.SetImageResource(Resource.Drawable.footer_pickingsuggestedloca);
                DoneImageView.Visibility = getVisibility(true, true);
                DoneTextView.Visibility = getVisibility(true, true);
            }
            else
            {
                DoneImageView.Visibility = getVisibility(false, true);
                DoneTextView.Visibility = getVisibility(false, true);
            }
            #endregion
            #region 品目入力画面と数量入力画面でスキップボタンを表示制御
            // スキップボタン
            if ((status == ActivityStatus.ArticleInput && !isInspectionWorking) || status == ActivityStatus.QuantityInput)
            {
                // SKIP is hidden in the quantity step and in the article step without a kept
                // target row.
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(false, true);
            }
            else
            {
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(true, true);
            }
            #endregion

            // 品目編集状態にあわせて表示を変える
            ArticleEdit.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
            // Each step's edit is visible only in its own step; the other steps show the display
            // label instead.
            ArticleDispLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);

            #region ロット・ロケーション編集状態の表示
            // ロット1編集状態にあわせて表示を変える
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                // Lot and location rows are toggled only when in use, so rows hidden by DispLabel
                // stay hidden.
                Lot1Edit.Visibility = getVisibility(status == ActivityStatus.Lot1Input);
                Lot1DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot1Input);
            }

            // ロット2編集状態にあわせて表示を変える
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2Edit.Visibility = getVisibility(status == ActivityStatus.Lot2Input);
                Lot2DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot2Input);
            }

            // ロケーション編集状態にあわせて表示を変える
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationEdit.Visibility = getVisibility(status == ActivityStatus.LocationInput);
                LocationDispLabel.Visibility = getVisibility(status != ActivityStatus.LocationInput);
            }
            #endregion

            // 品質編集状態にあわせて表示を変える
            if (helper.SystemSettings.ArrivalResultNormalStockStatusSelectable)
            {
                // Stock status controls are toggled only when status is selectable.
                StockStatusChangeButton.Visibility = getVisibility(status == ActivityStatus.StockStatusInput);
                StockStatusSpinner.Visibility = getVisibility(status == ActivityStatus.StockStatusInput);
                StockStatusDispLabel.Visibility = getVisibility(status != ActivityStatus.StockStatusInput);
            }

            // 数量編集状態にあわせて表示を変える
            QuantityEdit.Visibility = getVisibility(status == ActivityStatus.QuantityInput);
            QuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.QuantityInput);

            // 検品対象がある場合
            if (targetIndicationDetailNo > 0)
            {
                // Totals for the target row. Planned 10 with 6 remaining: total mode shows "計" 4;
                // remaining mode shows "残" 6, and only once something has been inspected, because
                // 10 − 6 > 0.
                Quantity totalQuantity = targetIndicationDetail.Quantity;
                Quantity remainingQuantity = targetIndicationDetail.UndoneRealQuantity;

                IndicationQuantityDispLabel.Text = totalQuantity.ToString();

                if (helper.SystemSettings.InspectionDisplayTotalQuantity)
                {
                    TotalQuantityTitleTextLabel.Text = "計";
                    TotalQuantityDispLabel.Text = (totalQuantity - remainingQuantity).ToString();
                    TotalQuantitySpaceTextLabel.Visibility = getVisibility(true);
                    TotalQuantityTitleTextLabel.Visibility = getVisibility(true);
                    TotalQuantityDispLabel.Visibility = getVisibility(true);
                }
                else
                {
                    TotalQuantityTitleTextLabel.Text = "残";
                    TotalQuantityDispLabel.Text = remainingQuantity.ToString();
                    bool isExceedsTotal = totalQuantity - remainingQuantity > 0;
                    TotalQuantitySpaceTextLabel.Visibility = getVisibility(isExceedsTotal);
                    TotalQuantityTitleTextLabel.Visibility = getVisibility(isExceedsTotal);
                    TotalQuantityDispLabel.Visibility = getVisibility(isExceedsTotal);
                }

                GridLayout1.Background = GetDrawable(Resource.Color.cell_arrival_normal);
                ArticleInfoRelativeLayout.Background = GetDrawable(Resource.Color.cell_arrival_normal);
                ArticleDispLabel.Background = GetDrawable(Resource.Drawable.param);

                // A field for which the target row has no expected value gets the attention colour
                // and the ng frame; fields with an expected value get the normal ones.
                if (targetIndicationDetail.Lot != "")
                {
                    Lot1DispLabel.Background = GetDrawable(Resource.Drawable.param);
                    GridLayout2.Background = GetDrawable(Resource.Color.cell_arrival_normal);
                }
                else
                {
                    Lot1DispLabel.Background = GetDrawable(Resource.Drawable.param_ng);
                    GridLayout2.Background = GetDrawable(Resource.Color.cell_arrival_attention);
                }
                if (targetIndicationDetail.Lot2 != "")
                {
                    Lot2DispLabel.Background = GetDrawable(Resource.Drawable.param);
                    GridLayout3.Background = GetDrawable(Resource.Color.cell_arrival_normal);
                }
                else
                {
                    Lot2DispLabel.Background = GetDrawable(Resource.Drawable.param_ng);
                    GridLayout3.Background = GetDrawable(Resource.Color.cell_arrival_attention);
                }
                if (targetIndicationDetail.Location.Code.CodeValue != "")
                {
                    LocationDispLabel.Background = GetDrawable(Resource.Drawable.param);
                    GridLayout4.Background = GetDrawable(Resource.Color.cell_arrival_normal);
                }
                else
                {
                    LocationDispLabel.Background = GetDrawable(Resource.Drawable.param_ng);
                    GridLayout4.Background = GetDrawable(Resource.Color.cell_arrival_attention);
                }
            }
            else
            {
                // 検品対象がなければ初期化
                // 合計表示の設定がある場合のみ表示
                if (helper.SystemSettings.InspectionDisplayTotalQuantity == true)
                {
                    // Without a target row the totals are blanked and every row gets the attention
                    // colour.
                    TotalQuantityTitleTextLabel.Text = "計";
                    TotalQuantitySpaceTextLabel.Visibility = getVisibility(true, false);
                    TotalQuantityTitleTextLabel.Visibility = getVisibility(true, false);
                    TotalQuantityDispLabel.Visibility = getVisibility(true, false);
                }
                else
                {
                    TotalQuantitySpaceTextLabel.Visibility = getVisibility(false, false);
                    TotalQuantityTitleTextLabel.Visibility = getVisibility(false, false);
                    TotalQuantityDispLabel.Visibility = getVisibility(false, false);
                }

                TotalQuantityDispLabel.Text = "";
                IndicationQuantityDispLabel.Text = "";
                GridLayout1.Background = GetDrawable(Resource.Color.cell_arrival_attention);
                ArticleInfoRelativeLayout.Background = GetDrawable(Resource.Color.cell_arrival_attention);

                GridLayout2.Background = GetDrawable(Resource.Color.cell_arrival_attention);
                GridLayout3.Background = GetDrawable(Resource.Color.cell_arrival_attention);
                GridLayout4.Background = GetDrawable(Resource.Color.cell_arrival_attention);

                ArticleDispLabel.Background = GetDrawable(Resource.Drawable.param_ng);
                Lot1DispLabel.Background = GetDrawable(Resource.Drawable.param_ng);
                Lot2DispLabel.Background = GetDrawable(Resource.Drawable.param_ng);
                LocationDispLabel.Background = GetDrawable(Resource.Drawable.param_ng);
            }
        }
        #endregion
        #endregion
        #region  ScanButton内処理の追記
        /// <summary>
        /// Tells the scan handling which field the current step scans into; the stock status step
        /// maps to 0.
        /// </summary>
        protected override int getScannerTargetItem()
        {
            int ret = 0;
            switch (activityStatus)
            {
                // 品目入力（品目情報取得）
                case ActivityStatus.ArticleInput:
                    if (articleInputMode == InputMode.ArticleCode)
                    {
                        // Article-code mode scans article codes; the other modes scan the key
                        // code.
                        ret = (int)CommonInfo.ScannerTargetItem.ArticleCode;
                    }
                    else
                    {
                        ret = (int)CommonInfo.ScannerTargetItem.Keycode;
                    }
                        break;

                // ロット1入力
                case ActivityStatus.Lot1Input:
                    ret = (int)CommonInfo.ScannerTargetItem.Lot1;
                    break;

                // ロット2入力
                case ActivityStatus.Lot2Input:
                    ret = (int)CommonInfo.ScannerTargetItem.Lot2;
                    break;

                // ロケーション入力（ロケーション情報取得）
                case ActivityStatus.LocationInput:
                    ret = (int)CommonInfo.ScannerTargetItem.Location;
                    break;

                // 数量入力（検品登録）
                case ActivityStatus.QuantityInput:
                    ret = (int)CommonInfo.ScannerTargetItem.Quantity;
                    break;
            }
            return ret;
        }
        #endregion
        #region 検査中のデータ件数をカウントしちょります
        /// <summary>
        /// 検品済の明細件数をカウントし画面へ表示する
        /// </summary>
        /// <param name="slip"></param>
        private void StartInspection(ArrivalIndicationSlip slip)
        {
            // Rows done or shortage-done count as inspected; both numbers use three digits, so 3
            // of 12 gives "003/012".
            int inspectionedCount = 0;

            if (slip != null)
            {
                foreach (ArrivalIndicationSlipDetail detail in slip.Details)
                {
                    if (detail.IsDone || detail.IsShortageDone)
                    {
                        inspectionedCount++;
                    }
                }
            }
            CounterLabel.Text = inspectionedCount.ToString("000") + "/" + slip.Details.Count.ToString("000");
        }
        #endregion
        #region 入力内容をチェックするよ
        /// <summary>
        /// 品目入力存在チェック
        /// </summary>
        /// <param name="article"> 対象の品目 </param>
        /// <param name="postProcess"> チェック後処理 </param>
        private void CheckInputArticle(Article article, Action postProcess)
        {
            // 検品モードで初期化されていて入力された品目と違う場合
            if (targetIndicationDetailNo > 0 && string.Compare(article.Barcode.CodeValue, targetIndicationDetail.Article.Barcode.CodeValue, true) != 0
                && targetIndicationDetail.Article.Barcode.CodeValue != "")
            {
                // 対象品目と異なるので、「誤品です」
                throw new Exception(ErrCode.grs0056.ToString());
            }

            // 品目に該当する伝票明細を取得する
            SlipDetailSearchCondition parameters = new SlipDetailSearchCondition();
            // When a target row is fixed and has a barcode, a different barcode (compared ignoring
            // case) raises grs0056 before this search. The server search takes slip number and
            // barcode, DetailExtractionKeyCode narrows the rows, and postProcess runs only after
            // detailList is replaced.
            parameters.SlipNo = indicationSlip.SlipNo.ToString();
            parameters.KeyCode = article.Barcode.CodeValue;
            var slipDetails = ZSAPIAccess.ArrivalIndication_SearchDetail2(helper.LoginStatus, parameters);
            this.detailList = DetailExtractionKeyCode(slipDetails, article.Barcode.CodeValue);
            postProcess();
        }

        /// <summary>
        /// ロット1入力存在チェック
        /// </summary>
        /// <param name="lot1"></param>
        private void CheckInputLot1(string lot1)
        {
            // With a fixed target row, a lot differing from the expected one (ignoring case)
            // raises grs0058, unless the expected lot is empty or the input is empty and blank
            // entry is allowed. Expected "A1" with input "": accepted with AIEnableBlankEnterLot1,
            // grs0058 without.
            try
            {
                // ロット1空入力許可による処理分岐
                bool isEnableBlankLot1 = helper.SystemSettings.AIEnableBlankEnterLot1;

                // 検品モードで初期化されていて入力されたロットが違う場合
                if (targetIndicationDetailNo > 0 && string.Compare(lot1, targetIndicationDetail.Lot, true) != 0
                    && (targetIndicationDetail.Lot != "") && (lot1 != "" || !isEnableBlankLot1))
                {
                    // 対象ロットと異なるので、「誤ロットです」
                    throw new Exception(ErrCode.grs0058.ToString());
                }

                // 伝票明細を取得する
                SlipDetailSearchCondition parameters = new SlipDetailSearchCondition();
                parameters.SlipNo = indicationSlip.SlipNo.ToString();
                parameters.KeyCode = resultDetail.Article.Barcode.CodeValue;
                // An empty lot with blank entry allowed is sent as null rather than an empty
                // string.
                parameters.Lot1 = (lot1 == "" && isEnableBlankLot1) ? null : lot1;
                var slipDetails = ZSAPIAccess.ArrivalIndication_SearchDetail2(helper.LoginStatus, parameters);

                // DetailExtractionLot1 applies the lot matching rules again to the returned rows.
                this.detailList = DetailExtractionLot1(slipDetails, lot1);
            }
            catch (Exception)
            {
                // 上位で例外処理
                throw;
            }
        }

        /// <summary>
        /// ロット2入力存在チェック
        /// </summary>
        /// <param name="lot2"></param>
        private void CheckInputLot2(string lot2)
        {
            // Same rule as lot 1 with grs0059 and AIEnableBlankEnterLot2. The search also filters
            // on resultDetail.Lot, so lot 1 must be stored before this check.
            try
            {
                // ロット1空入力許可による処理分岐
                bool isEnableBlankLot1 = helper.SystemSettings.AIEnableBlankEnterLot1;
                // ロット2空入力許可による処理分岐
                bool isEnableBlankLot2 = helper.SystemSettings.AIEnableBlankEnterLot2;

                // 検品モードで初期化されていて入力されたロットが違う場合
                if (targetIndicationDetailNo > 0 && string.Compare(lot2, targetIndicationDetail.Lot2, true) != 0
                    && (targetIndicationDetail.Lot2 != "") && (lot2 != "" || !isEnableBlankLot2))
                {
                    // 対象ロットと異なるので、「誤ロットです」
                    throw new Exception(ErrCode.grs0059.ToString());
                }

                // 伝票明細を取得する
                SlipDetailSearchCondition parameters = new SlipDetailSearchCondition();
                parameters.SlipNo = indicationSlip.SlipNo.ToString();
                parameters.KeyCode = resultDetail.Article.Barcode.CodeValue;
                parameters.Lot1 = (resultDetail.Lot == "" && isEnableBlankLot1) ? null : resultDetail.Lot;
                parameters.Lot2 = (lot2 == "" && isEnableBlankLot2) ? null : lot2;
                var slipDetails = ZSAPIAccess.ArrivalIndication_SearchDetail2(helper.LoginStatus, parameters);

                this.detailList = DetailExtractionLot2(slipDetails, lot2);
            }
            catch (Exception)
            {
                // 上位で例外処理
                throw;
            }
        }

        /// <summary>
        /// ロケーション入力存在チェック
        /// </summary>
        /// <param name="location"></param>
        private void CheckInputLocation(Location location)
        {
            // A location differing from the target row's non-empty expected location raises
            // grs0054; a code missing from the location master raises grs0011.
            try
            {
                // 検品モードで初期化されていて入力されたロケーションが違う場合
                if (targetIndicationDetailNo > 0 && string.Compare(location.Code.CodeValue, targetIndicationDetail.Location.Code.CodeValue, true) != 0
                    && targetIndicationDetail.Location.Code.CodeValue != "")
                {
                    // 対象ロケーションと異なるので、「誤ロケーションです」
                    throw new Exception(ErrCode.grs0054.ToString());
                }

                // ロケーション情報を取得する
                var selectedLocation = ZSAPIAccess.Location_Select(helper.LoginStatus, helper.LoginStatus.Warehouse.Code as WarehouseCode, location.Code as LocationCode);
                if (selectedLocation == null)
                {
                    // ロケーションが登録されていない場合
                    throw new Exception(ErrCode.grs0011.ToString());
                }

                // 伝票明細を取得する
                bool isEnableBlankLot1 = helper.SystemSettings.AIEnableBlankEnterLot1;
                bool isEnableBlankLot2 = helper.SystemSettings.AIEnableBlankEnterLot2;
                // The detail search combines barcode, both lots (null when empty and blank entry
                // is allowed) and the location code.
                SlipDetailSearchCondition parameters2 = new SlipDetailSearchCondition();
                parameters2.SlipNo = indicationSlip.SlipNo.ToString();
                parameters2.KeyCode = resultDetail.Article.Barcode.CodeValue;
                parameters2.Lot1 = (resultDetail.Lot == "" && isEnableBlankLot1) ? null : resultDetail.Lot;
                parameters2.Lot2 = (resultDetail.Lot2 == "" && isEnableBlankLot2) ? null : resultDetail.Lot2;
                parameters2.LocationCode = location.Code.CodeValue;
                var slipDetails = ZSAPIAccess.ArrivalIndication_SearchDetail2(helper.LoginStatus, parameters2);

                // DetailExtractionLocation leaves at most one row when several undone rows match.
                this.detailList = DetailExtractionLocation(slipDetails, location.Code.CodeValue);
            }
            catch (Exception)
            {
                // 上位で例外処理
                throw;
            }
        }

        /// <summary>
        /// 検品番号状態を更新する
        /// </summary>
        /// <param name="detailListCount"> 検品番号リスト件数</param>
        private void Detailfixed(int detailListCount)
        {
            // 検品対象が１件、登録可能状態であれば登録可能状態で固定処理
            if (detailListCount == 1 || activityStatus == ActivityStatus.StockStatusInput || activityStatus == ActivityStatus.QuantityInput)
            {
                // 検品対象の伝票詳細情報の設定(指定した予定明細の条件で数量が０件になるまで繰り返し使用されます)
                targetIndicationDetail = new IndicationSlipDetail();
                // The first candidate becomes the target when exactly one is left, or in the stock
                // status and quantity steps regardless of count; only the listed fields are
                // copied.
                targetIndicationDetail.DetailNo = targetIndicationDetailNo = detailList[0].DetailNo;
                targetIndicationDetail.Article = detailList[0].Article;
                targetIndicationDetail.Lot = detailList[0].Lot;
                targetIndicationDetail.Lot2 = detailList[0].Lot2;
                targetIndicationDetail.Location = detailList[0].Location;
                targetIndicationDetail.Quantity = detailList[0].Quantity;
                // 検品結果を元に残数を算出
                targetIndicationDetail.UndoneRealQuantity = detailList[0].UndoneRealQuantity;

                //画像表示設定が非表示なら品名表示
                if (!helper.SystemSettings.SearchConditionShowPicture
                    || CommonFunc.GetArticleImageURL(resultDetail.Article) == ""
                    || ArticleNameLabel.Text != "")
                {
                    // The name is written unless a picture exists for the article, pictures are
                    // enabled and the label is still empty.
                    SetArticleName();
                }
                ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;
                // ロット1が存在するならロット1を設定
                if (Lot1Edit.Text == "" && helper.SystemSettings.AIEnableBlankEnterLot1)
                {
                    // Empty lot fields are prefilled from the target row only when blank entry is
                    // allowed for that lot.
                    resultDetail.Lot = Lot1Edit.Text = targetIndicationDetail.Lot;
                }
                // ロット2が存在するならロット2を設定
                if (Lot2Edit.Text == "" && helper.SystemSettings.AIEnableBlankEnterLot2)
                {
                    resultDetail.Lot2 = Lot2Edit.Text = targetIndicationDetail.Lot2;
                }
            }
            else
            {
                // 検査中でない場合は検品対象結果を初期化する
                if (!isInspectionWorking && targetIndicationDetailNo > 0)
                {
                    // 検品番号初期化
                    targetIndicationDetailNo = 0;
                    // Without a kept target row, a previously fixed target is dropped when the
                    // candidate count is not one.
                    targetIndicationDetail = new IndicationSlipDetail();
                }

                // 品名の設定
                SetArticleName();
                if (targetIndicationDetailNo > 0)
                {
                    // 単位の設定
                    ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;
                }
                else
                {
                    // The unit comes from the target row when one is fixed, else from the entered
                    // article.
                    ArticleUnitLabel.Text = resultDetail.Article.Unit;
                }
            }
        }

        /// <summary>
        /// 検品対象の決定
        /// </summary>
        /// <param name="list"> 伝票明細 </param>
        /// <param name="keyCode"> 品目バーコード </param>
        /// <returns> 検品対象の明細 </returns>
        private List<ArrivalIndicationSlipDetail> DetailExtractionKeyCode(List<ArrivalIndicationSlipDetail> list, string keyCode)
        {
            // Rows match on barcode ignoring case. No match raises grs0055; if no matching row is
            // undone, grs0035. A single match is returned as is; several matches return only the
            // undone rows, so three rows with one done give two rows.
            List<ArrivalIndicationSlipDetail> keycodeList = new List<ArrivalIndicationSlipDetail>(); //バーコード一致
            List<ArrivalIndicationSlipDetail> undonedetailList = new List<ArrivalIndicationSlipDetail>(); //未検査
            //入力された品目バーコードのデータ行のみに絞り込み
            foreach (ArrivalIndicationSlipDetail detail in list)
            {
                if (string.Compare(detail.Article.Barcode.CodeValue, keyCode, true) == 0)
                { // キーコード一致
                    keycodeList.Add(detail);
                    if (detail.IsDone == false && detail.IsShortageDone == false)
                    {
                        undonedetailList.Add(detail);
                    }
                }
            }

            if (keycodeList.Count == 0)
            {
                // バーコードの登録がない場合発生
                throw new Exception(ErrCode.grs0055.ToString());
            }
            else if (keycodeList.Count == 1)
            {
                // バーコードが1件が未検品のデータ検索
                if (undonedetailList.Count == 0)
                {
                    // 未検品がない場合
                    throw new Exception(ErrCode.grs0035.ToString());
                }
                else
                {
                    return keycodeList;
                }
            }
            else
            {
                // バーコード多数の場合
                if (undonedetailList.Count == 0)
                {
                    // 未検品がない場合
                    throw new Exception(ErrCode.grs0035.ToString());
                }
                else
                {
                    return undonedetailList;
                }
            }
        }

        /// <summary>
        /// ロット1の明細抽出処理
        /// </summary>
        private List<ArrivalIndicationSlipDetail> DetailExtractionLot1(List<ArrivalIndicationSlipDetail> list, string lot1)
        {
            // A row matches when its lot equals the input ignoring case, when its lot is empty, or
            // for any row when the input is empty and blank entry is allowed. Rows with lots "A",
            // "" and "B" and input "A" give two candidates. No match raises grs0058, no undone
            // match grs0035.
            List<ArrivalIndicationSlipDetail> keyLot1List = new List<ArrivalIndicationSlipDetail>();
            List<ArrivalIndicationSlipDetail> undonedetailList = new List<ArrivalIndicationSlipDetail>();
            bool isMatchZeroInput = helper.SystemSettings.AIEnableBlankEnterLot1;

            //入力されたロットのみにデータを絞り込み
            foreach (ArrivalIndicationSlipDetail detail in list)
            {
                if (string.Compare(detail.Lot, lot1, true) == 0 || detail.Lot == "" || ((isMatchZeroInput) && (lot1 == "")))
                {
                    keyLot1List.Add(detail);
                    if (detail.IsDone == false && detail.IsShortageDone == false)
                    {
                        undonedetailList.Add(detail);
                    }
                }
            }

            if (keyLot1List.Count == 0)
            {
                // 伝票の読み込みでロットが他種のみで構成されてる場合の処理
                throw new Exception(ErrCode.grs0058.ToString());
            }
            else if (keyLot1List.Count == 1)
            {
                // ロットが同じ行が１件の場合
                if (undonedetailList.Count == 0)
                {
                    // 未検品がない場合 複数行検品で該当行に未検品のもの
                    throw new Exception(ErrCode.grs0035.ToString());
                }
                else
                {
                    return keyLot1List;
                }
            }
            else
            {
                // ロットが同じ行が複数ある場合
                if (undonedetailList.Count == 0)
                {
                    // 未検品がない場合 複数行検品で該当行に未検品のもの
                    throw new Exception(ErrCode.grs0035.ToString());
                }
                else
                {
                    return undonedetailList;
                }
            }
        }

        /// <summary>
        /// ロット2の明細抽出処理
        /// </summary>
        private List<ArrivalIndicationSlipDetail> DetailExtractionLot2(List<ArrivalIndicationSlipDetail> list, string lot2)
        {
            // Same rules as for lot 1, using Lot2, AIEnableBlankEnterLot2 and grs0059.
            List<ArrivalIndicationSlipDetail> keyLot2List = new List<ArrivalIndicationSlipDetail>();
            List<ArrivalIndicationSlipDetail> undonedetailList = new List<ArrivalIndicationSlipDetail>();
            bool isMatchZeroInput = helper.SystemSettings.AIEnableBlankEnterLot2;

            //入力されたロットのみにデータを絞り込み
            foreach (ArrivalIndicationSlipDetail detail in list)
            {
                if (string.Compare(detail.Lot2, lot2, true) == 0 || detail.Lot2 == "" || ((isMatchZeroInput) && (lot2 == "")))
                {
                    keyLot2List.Add(detail);
                    if (detail.IsDone == false && detail.IsShortageDone == false)
                    {
                        undonedetailList.Add(detail);
                    }
                }
            }

            if (keyLot2List.Count == 0)
            {
                // 伝票の読み込みでロットが他種のみで構成されてる場合の処理
                throw new Exception(ErrCode.grs0059.ToString());
            }
            else if (keyLot2List.Count == 1)
            {
                // ロットが同じ行が１件の場合
                if (undonedetailList.Count == 0)
                {
                    // 未検品がない場合 複数行検品で該当行に未検品のもの
                    throw new Exception(ErrCode.grs0035.ToString());
                }
                else
                {
                    return keyLot2List;
                }
            }
            else
            {
                // ロットが同じ行が複数ある場合
                if (undonedetailList.Count == 0)
                {
                    // 未検品がない場合 複数行検品で該当行に未検品のもの
                    throw new Exception(ErrCode.grs0035.ToString());
                }
                else
                {
                    return undonedetailList;
                }
            }
        }

        /// <summary>
        /// ロケーションの明細抽出処理
        /// </summary>
        private List<ArrivalIndicationSlipDetail> DetailExtractionLocation(List<ArrivalIndicationSlipDetail> list, string location)
        {
            // Rows match on location code ignoring case or on an empty location; no match raises
            // grs0054 and no undone match grs0035. Several undone matches are cut to one, so after
            // the location step at most one candidate remains.
            List<ArrivalIndicationSlipDetail> LocationList = new List<ArrivalIndicationSlipDetail>();
            List<ArrivalIndicationSlipDetail> undonedetailList = new List<ArrivalIndicationSlipDetail>();
            //入力されたロケーションのみにデータを絞り込み
            foreach (ArrivalIndicationSlipDetail detail in list)
            {
                if (string.Compare(detail.Location.LocationCode.CodeValue, location, true) == 0 || detail.Location.LocationCode.CodeValue == "")
                {
                    LocationList.Add(detail);
                    if (detail.IsDone == false && detail.IsShortageDone == false)
                    {
                        undonedetailList.Add(detail);
                    }
                }
            }

            if (LocationList.Count == 0)
            {
                // 伝票の読み込みでロケーションが他種のみで構成されてる場合の処理
                throw new Exception(ErrCode.grs0054.ToString());
            }
            else if (LocationList.Count == 1)
            {
                // ロケーションが同じ行が１件の場合
                if (undonedetailList.Count == 0)
                {
                    // 未検品がない場合 複数行検品で該当行に未検品のもの
                    throw new Exception(ErrCode.grs0035.ToString());
                }
                else
                {
                    return LocationList;
                }
            }
            else
            {
                // ロケーションが同じ行が複数ある場合
                if (undonedetailList.Count == 0)
                {
                    // 未検品がない場合 複数行検品で該当行に未検品のもの
                    throw new Exception(ErrCode.grs0035.ToString());
                }
                else
                {
                    if (undonedetailList.Count == 1)
                    {
                        return undonedetailList;
                    }
                    else
                    {
                        // Take(1) keeps the first undone row in the order the server returned.
                        return undonedetailList.Take(1).ToList();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 画面編集状態
        /// </summary>
        private enum ActivityStatus : int
        {
            /// <summary>
            /// These values are saved as integers in the instance state Bundle, so changing them
            /// alters how a saved step is restored.
            /// </summary>
            ArticleInput = 0,
            Lot1Input = 1,
            Lot2Input = 2,
            LocationInput = 3,
            StockStatusInput = 4,
            QuantityInput = 5,
        }
    }
}
