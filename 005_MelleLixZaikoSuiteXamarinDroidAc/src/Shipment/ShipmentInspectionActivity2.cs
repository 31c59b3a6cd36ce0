/*
 * Runs the handheld shipment inspection screen for one shipment indication slip. It works as a
 * state machine over ActivityStatus: an optional location entry, then an article scan or key entry
 * matched against the slip's details, then a quantity entry, then over-quantity and negative-stock
 * checks before each line is registered with the server through ZSAPIAccess. Buttons, scans and
 * editor actions become element strings that ActivityStatusUpdate routes to the handler for the
 * current state. Each *Activation method sets the state and lets EnableControls redraw the footer,
 * inputs and previews. The pinned indication detail, the candidate list detailList, resultDetail
 * and the running InputQuantity/TotalQuantity are shared by all these paths, and the slip is
 * re-read after each registration to refresh remaining counts.
 */
using System.Runtime.CompilerServices;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Views;
    using Android.Views.InputMethods;
    using Android.Text;
    using Android.OS;
    using Android.Graphics;
    using Android.Widget;
    using Java.IO;

    using GridLayout = AndroidX.GridLayout.Widget.GridLayout;

    using MelleLix.ZaikoSuite.Framework;
    using MelleLix.ZaikoSuite.Xamarin.Common;
    using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
    using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
    using static MelleLix.ZaikoSuite.Xamarin.Common.ErrInfo;
    using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
    using MelleLix.ZaikoSuite.DataModel.Common;
    using MelleLix.ZaikoSuite.DataModel.Slip;
    using MelleLix.ZaikoSuite.DataModel.Master;
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Setting;
    using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
    using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
    using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

    [Activity(Label = "", Theme = "@style/MainTheme",
              ScreenOrientation = ScreenOrientation.Landscape,
              WindowSoftInputMode = SoftInput.StateHidden)]
    public class ShipmentInspectionActivity2 : AbstractActivity
    {
        /// <summary>
        /// 検品処理状態区分
        /// </summary>
        enum ActivityStatus
        {
            /// <summary>
            /// Screen states. activityStatus picks which *Operation method ActivityStatusUpdate
            /// calls and which controls EnableControls shows. InspectionDone has no operation
            /// handler, so input events that arrive in that state do nothing.
            /// </summary>
            LocationInput,
            ArticleInput,
            QuantityInput,
            StockQuantityCheck,
            ShortageConfirm,
            InspectionDone
        }

        /// <summary>
        /// Current state. Each *Activation method sets it before calling EnableControls, which
        /// reads this field as well as its own parameter, so the two always agree.
        /// </summary>
        private ActivityStatus activityStatus = ActivityStatus.ArticleInput;

        // 当前検品指示
        private ShipmentIndicationSlip indicationSlip = null;

        /// <summary>
        /// Indication details that still match the entered article, filled through ref by
        /// CommonFunc.CheckInputArticle. When it holds one entry, or when quantity input starts,
        /// Detailfixed pins its first entry as the target. After a successful article input the
        /// list is cut down to a clone of that first entry.
        /// </summary>
        private List<ShipmentIndicationSlipDetail> detailList = new List<ShipmentIndicationSlipDetail>();

        // 当前指示明細
        private IndicationSlipDetail targetIndicationDetail = new IndicationSlipDetail();
        /// <summary>
        /// Detail number of the pinned indication detail. The value 0 means no detail is pinned. It
        /// decides the quantity header in EnableControls, the name source in SetArticleName and
        /// whether the target is passed to CheckInputArticle.
        /// </summary>
        private int targetIndicationDetailNo = 0;

        /// <summary>
        /// Working status returned by the last registration call. Completed makes RegistProcess end
        /// the screen, and makes LoadInstanceState close the screen at once when the activity is
        /// recreated.
        /// </summary>
        private ResultWorkingStatus workingStatus = ResultWorkingStatus.None;

        /// <summary>
        /// Server time taken in ActivityInit and sent with every Shipment_AddInspectionDetail call.
        /// It is saved as a string and parsed back on recreation.
        /// </summary>
        private DateTime startTime = DateTime.MinValue;

        /// <summary>
        /// True while an indication detail is pinned and its entry is in progress. It makes article
        /// input accept only the pinned article, keeps the target when ArticleInputActivation runs,
        /// and shows the quantity-input and forced-registration footer items.
        /// </summary>
        private Boolean isInspectionWorking = false;
        /// <summary>
        /// True when CheckQuantity was reached from a typed or scanned quantity, and false when it
        /// was reached straight from an article input. Back in the negative-stock check uses it to
        /// return to the step the user came from.
        /// </summary>
        private Boolean isAfterQuantityInput = false;
        /// <summary>
        /// True when any detail of the current slip names a location. StartInspection recomputes
        /// it, and it is passed to CheckInputArticle together with the displayed location.
        /// </summary>
        private Boolean containsLocationSpecified = false;
        /// <summary>
        /// Quantity of the entry in hand. It comes from the barcode's package quantity, from the
        /// fixed value 1, or from the typed or scanned quantity.
        /// </summary>
        private Quantity InputQuantity = 0;
        /// <summary>
        /// Sum of entries already accepted for the pinned detail but not yet registered. AddDetail
        /// adds InputQuantity to it after each accepted entry, and the checks compare InputQuantity
        /// + TotalQuantity against the detail's remaining quantity.
        /// </summary>
        private Quantity TotalQuantity = 0;

        #region UI

        // 状態表示エリア
        private TextView CounterLabel;

        /// <summary>
        /// Touching this scroll view hides the soft keyboard through HeaderScrollView_Touch.
        /// </summary>
        private ScrollView HeaderScrollView;

        // 上段入力エリアGrid
        private GridLayout GridLayout1;

        // 下段入力エリアGrid
        private GridLayout GridLayout2;

        // フッターメニュー
        private GridLayout FooterGridLayout;

        // 品目入力エリア
        private RelativeLayout ArticleInfoRelativeLayout;

        private TextView LocationTitleSpaceLabel;   // ロケーション名入力欄ラベルの上のスペース用ラベル

        private TextView LocationTitleLabel;        // ロケーション名入力欄ラベル
        private EditText LocationEdit;              // ロケーション入力欄
        private TextView LocationDispLabel;         // ロケーション入力欄表示
        private TextView ArticleTitleLabel;         // 品目入力欄ラベル

        private EditText ArticleEdit;               // 品目入力欄
        private MultilineTextView ArticleDispLabel; // 品目プレビュー
        private TextView ArticleInputModeLabel;     // 入力モード表示
        /// <summary>
        /// SetControls hides this label and no code here shows it again.
        /// </summary>
        private TextView ArticleInputModeDammyLabel;
        private MultilineTextView ArticleBarcodeLabel;    // 品目バーコード二段目
        private MultilineTextView ArticleCodeLabel;       // 品目コード（表示が品目バーコードなら非表示）
        private MultilineTextView ArticleNameLabel;       // 品目名
        private TextView ArticleUnitLabel;          // 品目単位
        private ImageView ArticleImage;             // 品目画像

        // 数量入力エリア
        private TextView QuantityTitleLabel;         // 数量入力欄ラベル
        private EditText QuantityEdit;               // 数量入力欄
        private TextView QuantityDispLabel;          // 数量表示

        // 指示明細残数プレビュー
        private TextView TotalQuantitySpaceTextLabel;   // 指示明細残数ラベル上のスペース
        private TextView TotalQuantityTitleTextLabel;   // 指示明細残数ラベル
        private TextView TotalQuantityDispLabel;        // 指示明細残数

        // 今回指示数
        private TextView IndicationQuantityDispLabel;

        // 合計数プレビュー
        private TextView InputTotalQuantityTitleTextLabel;   // 合計数ラベル
        private TextView InputTotalQuantityDispLabel;       // 合計数表示

        // 在庫がマイナスになるが続行しますか？
        private TextView StockMinusLabel;

        //　全て検品済です
        private TextView InspectionDoneTextView;

        // スキャンボタン
        private ImageButton LocationScanButton;
        private ImageButton ArticleScanButton;
        private ImageButton QuantityScanButton;

        #region Footer

        private ImageView BackImageView;            // 戻る
        private TextView BackTextView;

        private ImageView SwitchImageView;          // 入力切替
        private TextView SwitchTextView;

        private ImageView DoneImageView;            // 数量入力
        private TextView DoneTextView;

        private ImageView SkipImageView;            // SKIP
        private TextView SkipTextView;
        /// <summary>
        /// Hidden second skip label used only as a focus target. With a hardware keyboard it
        /// becomes focusable only in StockQuantityCheck, and ENT on it continues past the
        /// negative-stock warning.
        /// </summary>
        private TextView SkipTextView2;

        #endregion Footer

        /// <summary>
        /// 注意メッセージ（共通）
        /// </summary>
        private MultilineTextView AttentionMessageCommonTextView;

        /// <summary>
        /// 注意メッセージ（出荷）
        /// </summary>
        private MultilineTextView AttentionMessageShipmentTextView;

        #endregion //UI

        #region AbstractActivity.virtual method

        /// <summary>
        /// Handles results from the article search screen and the quantity helper screen. For an
        /// article pick it repeats what ArticleInputProcess does after a scan: check the article
        /// against the slip, show it, choose a starting quantity, pin the first candidate detail
        /// and run CheckQuantity. Any exception restores the controls for the current state before
        /// the error is shown.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // The checks below all read system settings, so a result that arrives without them
                // is dropped.
                if(helper.SystemSettings == null)
                {
                    return;
                }

                // requestCode is mapped back to RequestCode. Codes without a case here are
                // ignored.
                switch((RequestCode)Enum.ToObject(typeof(RequestCode), requestCode))
                {
                    // 品目検索
                    case RequestCode.ArticleSelect:
                        // Only a confirmed pick that carries a key code is handled. A cancelled
                        // search leaves the screen as it was.
                        if(resultCode == Result.Ok && data.HasExtra(Intent_Keycode))
                        {
                            // Passes the selected key code to SetArticleSelectFix. The steps below
                            // then read resultDetail.Article.
                            this.SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));

                            #region チェック

                            // Narrows detailList to the indication details that match the article,
                            // restricted to the pinned detail when one is set. The callback is
                            // empty, so nothing extra runs on a match, and any exception thrown
                            // here goes to the catch at the end of this method.
                            CommonFunc.CheckInputArticle(
                                helper.LoginStatus, resultDetail.Article, indicationSlip.SlipNo,
                                targetIndicationDetailNo > 0 ? targetIndicationDetail : null, ref detailList, () =>
                                {

                                }, this.containsLocationSpecified, LocationDispLabel.Text
                            );

                            #endregion

                            #region 品目表示

                            // 表示を更新
                            this.DispArticle();

                            #region 注意メッセージ共通（CS）

                            // An attention message is shown only when its setting is on and its
                            // text is non-empty. The literal [CRLF] marker in the master text is
                            // turned into platform line breaks.
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && this.resultDetail.Article.AttentionMessageCommon != "")
                            {
                                this.AttentionMessageCommonTextView.Text = this.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                this.AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }

                            #endregion

                            #region 注意メッセージ出荷

                            if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && this.resultDetail.Article.AttentionMessageShipment != "")
                            {
                                this.AttentionMessageShipmentTextView.Text = this.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                                this.AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
                            }

                            #endregion

                            #region 画像表示

                            // With a picture, the name label gets four lines so it sits beside the
                            // image. Without one, the label is fixed at two lines and the image
                            // view is removed and emptied.
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                string imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);

                                // 画像表示ONならば画像を表示する
                                if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                                {
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4);
                                    ArticleImage.Visibility = ViewStates.Visible;
                                    SetArticleImage(ArticleImage, imageURL);
                                }
                                else
                                {
                                    // 被りを考慮して2行で固定する
                                    ArticleNameLabel.SetMaxLines(2);
                                    ArticleNameLabel.SetMinLines(2);
                                    ArticleImage.Visibility = ViewStates.Gone;      // 領域を消す
                                    ArticleImage.SetImageDrawable(null);            // 明細毎に画像を切り替えるので領域を削除した際に表示していた画像もクリアする
                                }
                            }

                            #endregion

                            #endregion

                            #region 数量取得

                            // Sets the starting quantity. It is the article's package quantity
                            // when the barcode type carries a label quantity, or an ITF/JANbowl
                            // code was entered, and that quantity is non-zero; otherwise it is 1.
                            // For example, an ITF/JANbowl entry with PackagedQuantity 12 starts at
                            // 12 and an ordinary barcode starts at 1.
                            if ((CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) || ArticleInputITFJANbowlData != "")
                                && resultDetail.Article.PackagedQuantity != 0)
                            {
                                InputQuantity = resultDetail.Article.PackagedQuantity;
                            }
                            else
                            {
                                // 1固定
                                InputQuantity = 1;
                            }

                            #endregion

                            #region 指示明細を最新の状態にして、取得済指示明細を更新
                            // Keeps only a clone of the first candidate and pins it with
                            // Detailfixed(1). The quantity check below then runs against one
                            // definite detail.
                            ShipmentIndicationSlipDetail detail = detailList[0].Clone() as ShipmentIndicationSlipDetail;
                            detailList.Clear();
                            detailList.Add(detail);
                            Detailfixed(detailList.Count);
                            #endregion

                            // 数量を入力するモードへ
                            QuantityEdit.Text = InputQuantity.ToString();
                            // This quantity came from the article step, so Back in the
                            // negative-stock check returns to article input.
                            isAfterQuantityInput = false;

                            CheckQuantity();

                            // Clears the shared DataStore entry Q_List once the pick has been
                            // processed.
                            Framework.Application.Instance.DataStore["Q_List"] = null;
                        }
                        break;
                    // 数量入力
                    case RequestCode.QuantityInput:
                        // ハードウェアキーボードありの場合は戻り値をセット
                        if (DeviceHasHardwareKeyboard)
                        {
                            // With a hardware keyboard the quantity step is restored at once. The
                            // helper's total is placed in the field fully selected, so the next
                            // keystroke replaces it.
                            QuantityInputActivation();
                            if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                            {
                                this.QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                this.QuantityEdit.SetSelection(0, this.QuantityEdit.Text.Length);
                            }
                        }
                        else
                        {
                            // ハードウェアキーボードなしの場合は補助ボタンを動作させる
                            Handler handler = new Handler();

                            // 戻るボタン処理を別スレッドで動作させるとキーボードが出ないので時間差で動作させる
                            try
                            {
                                // The Handler was created here on the UI thread. The work posted
                                // through it after the 100 ms delay therefore runs on the UI
                                // thread, where the views may be touched.
                                Task.Run(async () =>
                                {
                                    await Task.Delay(100);
                                    handler.Post(() =>
                                    {
                                        if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                                        {
                                            try
                                            {
                                                QuantityInputActivation();
                                                this.QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                                this.QuantityEdit.SetSelection(0, this.QuantityEdit.Text.Length);
                                            }
                                            catch (System.Exception ex)
                                            {
                                                ExceptionHandling(ex);
                                            }
                                        }
                                    });
                                });
                            }
                            catch (IOException ex)
                            {
                                ex.PrintStackTrace();
                            }
                        }

                        break;
                }
            }
            catch(Exception ex)
            {
                // An ErrShortage with a single candidate empties detailList, so the next article
                // entry starts a fresh match. The activation for the current state then runs again
                // to restore focus and controls before the error is shown.
                if(ex.Message == ErrCode.ErrShortage.ToString() && this.detailList != null && this.detailList.Count == 1)
                {
                    this.detailList = new List<ShipmentIndicationSlipDetail>();
                }

                // エラー発生時に入力中状態を戻す
                switch(this.activityStatus)
                {
                    case ActivityStatus.LocationInput:
                        this.LocationInputActivation();
                        break;

                    case ActivityStatus.ArticleInput:
                        this.ArticleInputActivation();
                        break;

                    case ActivityStatus.QuantityInput:
                        this.QuantityInputActivation();
                        break;

                    case ActivityStatus.StockQuantityCheck:
                        this.StockQuantityCheckActivation();
                        break;

                    case ActivityStatus.InspectionDone:
                        this.InspectionDoneActivation();
                        break;

                    case ActivityStatus.ShortageConfirm:
                        this.ShortageConfirmActivation();
                        break;
                }

                // ExceptionHandling shows the message and, depending on the error, may clear the
                // entry or close the screen.
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// アクティビティ動作開始処理
        /// </summary>
        protected override void ActivityInit()
        {
            // Order matters here. The slip must be taken from the DataStore key Q_Slip before
            // StartInspection fills the counter, and resultDetail must be created before the first
            // activation. Any failure in the settings block closes the screen through
            // ExceptionHandling(ex, true).
            base.ActivityInit();

            indicationSlip = (ShipmentIndicationSlip)Framework.Application.Instance.DataStore["Q_Slip"];

            this.StartInspection(this.indicationSlip);

            // Server time, not device time, marks the start of this inspection session for every
            // registration.
            startTime = ZSAPIAccess.Helper_GetSystemDateTime(helper.LoginStatus);

            // The name label gets two lines ending in an ellipsis. The unit label gets a single
            // line.
            ArticleNameLabel.Ellipsize = TextUtils.TruncateAt.End;
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);

            ArticleUnitLabel.Ellipsize = TextUtils.TruncateAt.End;
            ArticleUnitLabel.SetMinLines(1);
            ArticleUnitLabel.SetMaxLines(1);

            ArticleImage.Visibility = ViewStates.Gone;

            try
            {
                // With ArticleCodeInputSearch on, input starts in article-code mode; otherwise it
                // starts in barcode mode. The Switch item can cycle modes later.
                this.articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? Xamarin.Common.CommonInfo.InputMode.ArticleCode : Xamarin.Common.CommonInfo.InputMode.Barcode;

                this.resultDetail = new ResultSlipDetail();

                // Warehouses that use locations start at the location step. Others go straight to
                // article input.
                if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    LocationInputActivation();
                }
                else
                {
                    ArticleInputActivation();
                }
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// 画面設定
        /// </summary>
        protected override void SetControls()
        {
            // Binds every view from the layout first. The backgrounds, handlers and labels set
            // further down need these bound views, so SetEventHandler and DispLabel run last.
            SetContentView(Resource.Layout.shipment_article_inspection_activity2);

            // Header
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.HeaderScrollView);
            CounterLabel = FindViewById<TextView>(Resource.Id.CounterLabel);

            // Grid
            GridLayout1 = FindViewById<GridLayout>(Resource.Id.inspectionGridLayout);
            GridLayout2 = FindViewById<GridLayout>(Resource.Id.inspectionGridLayout2);

            // Footer
            FooterGridLayout = FindViewById<GridLayout>(Resource.Id.inspectionFooterGridLayout);

            // 品目
            ArticleInfoRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.articleInfoRelativeLayout);

            ArticleTitleLabel = FindViewById<TextView>(Resource.Id.articleTitleLabel);

            // 品目入力欄
            ArticleEdit = FindViewById<EditText>(Resource.Id.articleEdit);

            // 品目バーコード二段目・在庫照会品目プレビュー
            this.ArticleDispLabel = FindViewById<MultilineTextView>(Resource.Id.articleDispLabel);

            // 入力モード
            ArticleInputModeLabel = FindViewById<TextView>(Resource.Id.articleInputModeLabel);
            ArticleInputModeDammyLabel = FindViewById<TextView>(Resource.Id.articleInputModeDammyLabel);

            // 品目バーコード
            this.ArticleBarcodeLabel = FindViewById<MultilineTextView>(Resource.Id.articleBarcodeLabel);

            // 品目コード
            this.ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.articleCodeLabel);

            // 品目名
            this.ArticleNameLabel = FindViewById<MultilineTextView>(Resource.Id.articleNameLabel);

            // 品目単位
            this.ArticleUnitLabel = FindViewById<TextView>(Resource.Id.articleUnitLabel);

            // 品目画像
            this.ArticleImage = FindViewById<ImageView>(Resource.Id.articleImage);

            // ロケーション
            this.LocationTitleLabel = FindViewById<TextView>(Resource.Id.LocationTitleLabel);
            this.LocationEdit = FindViewById<EditText>(Resource.Id.LocationEdit);
            this.LocationDispLabel = FindViewById<TextView>(Resource.Id.LocationDispLabel);
            this.LocationTitleSpaceLabel = FindViewById<TextView>(Resource.Id.LocationTitleSpaceLabel);

            // 数量ラベル
            this.QuantityTitleLabel = FindViewById<TextView>(Resource.Id.quantityTitleLabel);

            // 数量入力欄
            this.QuantityEdit = FindViewById<EditText>(Resource.Id.quantityEdit);

            // 数量表示
            this.QuantityDispLabel = FindViewById<TextView>(Resource.Id.quantityDispLabel);

            // 指示明細残数ラベル上のスペース
            TotalQuantitySpaceTextLabel = FindViewById<TextView>(Resource.Id.totalQuantitySpaceTextLabel);

            // 指示明細残数
            TotalQuantityTitleTextLabel = FindViewById<TextView>(Resource.Id.totalQuantityTitleTextLabel);

            // 指示明細残数
            TotalQuantityDispLabel = FindViewById<TextView>(Resource.Id.totalQuantityDispLabel);

            // 今回指示数
            IndicationQuantityDispLabel = FindViewById<TextView>(Resource.Id.indicationQuantityDispLabel);

            // 合計数ラベル
            InputTotalQuantityTitleTextLabel = FindViewById<TextView>(Resource.Id.inputTotalQuantityTitleTextLabel);

            // 合計数表示
            InputTotalQuantityDispLabel = FindViewById<TextView>(Resource.Id.inputTotalQuantityDispLabel);

            // 在庫がマイナスになるが続行しますか？
            StockMinusLabel = FindViewById<TextView>(Resource.Id.stockMinuslabel);

            //　全て検品済です
            InspectionDoneTextView = FindViewById<TextView>(Resource.Id.InspectionDoneLabel);

            // ボタン
            ArticleScanButton = FindViewById<ImageButton>(Resource.Id.articleScanButton);
            LocationScanButton = FindViewById<ImageButton>(Resource.Id.LocationScanButton);
            QuantityScanButton = FindViewById<ImageButton>(Resource.Id.quantityScanButton);

            // Footer
            BackImageView = FindViewById<ImageView>(Resource.Id.backImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.backTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.switchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.switchTextView);
            DoneImageView = FindViewById<ImageView>(Resource.Id.doneImageView);
            DoneTextView = FindViewById<TextView>(Resource.Id.doneTextView);
            SkipImageView = FindViewById<ImageView>(Resource.Id.skipImageView);
            SkipTextView = FindViewById<TextView>(Resource.Id.skipTextView);
            SkipTextView2 = FindViewById<TextView>(Resource.Id.skipTextView2);

            // 注意メッセージ（共通）
            AttentionMessageCommonTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageCommonTextView);

            // 注意メッセージ（出荷）
            AttentionMessageShipmentTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageShipmentTextView);

            #region 表示詳細変更

            // 品目欄、実績プレビューした際の枠（上）
            GridLayout1.Background = GetDrawable(Resource.Color.backcolor_white);

            // 品目欄、実績プレビューした際の枠（下）
            ArticleInfoRelativeLayout.Background = GetDrawable(Resource.Color.backcolor_white);

            // 品目欄、指示明細残数・実績をプレビューした際の枠（下）
            GridLayout2.Background = GetDrawable(Resource.Color.backcolor_white);

            // 品目コード
            if(! helper.SystemSettings.DisplayArticleCode)
            {
                // The code label starts hidden unless DisplayArticleCode is on. EnableControls
                // decides it again on every state change.
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            }

            // 品目入力欄のダミー
            ArticleInputModeDammyLabel.Visibility = ViewStates.Gone;

            LocationEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
            #endregion 表示詳細変更

            // イベント設定
            SetEventHandler();

            #region Footer表示制御

            // メニュー背景
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(DoneImageView, DoneTextView, 3);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            // 在庫マイナス確認時はENTキーで続行する
            if(DeviceHasHardwareKeyboard)
            {
                // ENT on the hidden SkipTextView2 acts like the Continue item, but only in
                // StockQuantityCheck. Other keys are marked unhandled so normal key processing
                // goes on.
                SkipTextView2.EditorAction += (s, e) =>
                {
                    if(Services.BhtKey.IsENTKeyEvent(e.Event))
                    {
                        if(this.activityStatus == ActivityStatus.StockQuantityCheck)
                        {
                            SkipButton_Clicked(s, e);
                        }
                    }
                    else
                        e.Handled = false;
                };
            }
            #endregion

            // Applies the settings-dependent labels: the article title, whether the location row
            // is shown, and the total-quantity row.
            DispLabel();
        }

        /// <summary>
        /// イベント設定
        /// </summary>
        private void SetEventHandler()
        {
            // The three edit fields share one pair of handlers. Text changes become
            // EL_TEXT_CHANGE, and Done, Next or the terminal's ENT key become EL_INPUT_COMP.
            // ActivityStatusUpdate then decides by state which step the event belongs to.
            int[] elementIds = { Resource.Id.LocationEdit, Resource.Id.articleEdit, Resource.Id.quantityEdit };
            foreach(int elementId in elementIds)
            {
                base.FindViewById<EditText>(elementId).TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
                {
                    // Text set by code during a status update would otherwise re-enter
                    // ActivityStatusUpdate. isActivityStatusUpdate suppresses that re-entry.
                    if(!isActivityStatusUpdate)
                    {
                        ActivityStatusUpdate(EL_TEXT_CHANGE);
                    }
                };
                base.FindViewById<EditText>(elementId).EditorAction += (object sender, TextView.EditorActionEventArgs e) =>
                {
                    if(e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next
                       || Services.BhtKey.IsENTKeyEvent(e.Event))
                    {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                        e.Handled = false;
                    // Every editor action, handled or not, resets the auto-logout timer.
                    updateAutoLogoutTimer(sender, e);
                };
            }

            // All three scan buttons share ScanButton_Clicked, which hides the keyboard before the
            // base scan handling starts.
            LocationScanButton.Click += ScanButton_Clicked;
            ArticleScanButton.Click += ScanButton_Clicked;
            QuantityScanButton.Click += ScanButton_Clicked;

            // The image and the text of each footer item are wired to the same handler, so either
            // can be tapped.
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;

            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;

            DoneImageView.Click += DoneButton_Clicked;
            DoneTextView.Click += DoneButton_Clicked;

            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;

            #region 画面タッチイベント（キーボード非表示）
            HeaderScrollView.Touch += HeaderScrollView_Touch;
            #endregion
        }
        #region 画面タッチイベント（キーボード非表示）

        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            this.HideKeyboard(ArticleEdit);
        }

        #endregion
        /// <summary>
        /// ロケーション入力イベント
        /// </summary>
        /// <param name="inputData">入力値</param>
        /// <param name="bartype">バーコードタイプ</param>
        private void LocationInputProcess(string inputData, string bartype)
        {
            // LocationInput resolves the entry and, on success, calls back with the location. The
            // callback copies its code into resultDetail, the preview label and the edit. On
            // failure the field is emptied and refocused, and the exception goes on to
            // LocationInputOperation, which shows it and skips the switch to article input.
            try
            {
                this.LocationInput(inputData, bartype, (location) =>
                {
                    // The OK beep is given here only when the scanned flag is false.
                    if(!scanned)
                    {
                        DeviceService.Instance.BeepOK();
                    }
                    resultDetail.Location.Code.CodeValue = LocationDispLabel.Text = LocationEdit.Text = location.Code.CodeValue;
                }, true);
            }
            catch(Exception ex)
            {
                this.LocationEdit.Text = "";
                this.LocationEdit.RequestFocus();
                throw ex;
            }
        }

        /// <summary>
        /// 品目入力イベント
        /// </summary>
        /// <param name="inputData">入力値</param>
        /// <param name="bartype">バーコードタイプ</param>
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            // Runs as async void, so this catch is the only place its synchronous errors are
            // handled. Each failure empties the article and quantity fields and returns to article
            // input.
            try
            {
                if(string.IsNullOrEmpty(inputData))
                {
                    throw new System.Exception("品目を入力して下さい");
                }

                if(!scanned)
                {
                    DeviceService.Instance.BeepOK();
                }

                // ArticleInputAsync resolves the entry in the current input mode and reports
                // success through result; false resets article input. The display and quantity
                // work below runs only when TransitionKeyCodeInput returns false and an article
                // with a non-empty barcode was found.
                await this.ArticleInputAsync(inputData, this.articleInputMode, bartype, (result) =>
                {
                    if(!result)
                    {
                        // 例外時は入力終了で初期化
                        this.ArticleEdit.Text = "";
                        this.ArticleInputActivation();
                        return;
                    }

                    if(!TransitionKeyCodeInput() && resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                    {
                        string imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);

                        #region 画像表示領域

                        if(helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                        {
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

                        #endregion

                        #region 品目表示

                        if(helper.SystemSettings.ArticleCodeInputSearch)
                        {
                            this.ArticleBarcodeLabel.Text = this.GetArticleCode();
                            this.ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
                        }
                        else
                        {
                            this.ArticleBarcodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
                            this.ArticleCodeLabel.Text = this.GetArticleCode();
                        }

                        #endregion

                        #region 注意メッセージ共通（CS）

                        if(helper.SystemSettings.HT_AttentionMessageCommonEnabled && this.resultDetail.Article.AttentionMessageCommon != "")
                        {
                            this.AttentionMessageCommonTextView.Text = this.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                            this.AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                        }

                        #endregion

                        #region 注意メッセージ出荷

                        if(helper.SystemSettings.HT_AttentionMessageShipmentEnabled && this.resultDetail.Article.AttentionMessageShipment != "")
                        {
                            this.AttentionMessageShipmentTextView.Text = this.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                            this.AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
                        }

                        #endregion

                        #region 画像表示

                        if(helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                        {
                            SetArticleImage(ArticleImage, imageURL);
                        }

                        #endregion

                        #region 数量取得

                        // Sets the starting quantity from resultDetail.Quantity, which the
                        // key-code and QR paths filled, rather than from PackagedQuantity. It is
                        // used only when the barcode type carries a label quantity, or an
                        // ITF/JANbowl code was entered, and it is non-zero; otherwise the quantity
                        // is 1. For example, an ITF entry where Quantity was set to 24 starts at
                        // 24.
                        if((CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) || ArticleInputITFJANbowlData != "")
                            && resultDetail.Quantity != 0)
                        {
                            InputQuantity = resultDetail.Quantity.Value;
                        }
                        else
                        {
                            // 1固定
                            InputQuantity = 1;
                        }

                        #endregion

                        #region 指示明細を最新の状態にして、取得済指示明細を更新
                        // Same narrowing as after a search pick: only a clone of the first
                        // candidate stays, and Detailfixed pins it.
                        ShipmentIndicationSlipDetail detail = detailList[0].Clone() as ShipmentIndicationSlipDetail;
                        detailList.Clear();
                        detailList.Add(detail);
                        Detailfixed(detailList.Count);
                        #endregion

                        QuantityEdit.Text = InputQuantity.ToString();

                        if(this.CurrentFocus != null)
                        {
                            InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
                            imm.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                        }

                        // 連続スキャンの誤反応防止の為、時間差で数量チェックを行う
                        Handler handler = new Handler();

                        // The quantity check is deferred by 200 ms and posted back to the UI
                        // thread. An error there empties both fields and returns to article input
                        // before the message is shown.
                        Task.Run(async () =>
                        {
                            await Task.Delay(200);
                            handler.Post(() =>
                            {
                                try
                                {
                                    // This quantity came from the article step, so Back in the
                                    // negative-stock check returns to article input.
                                    isAfterQuantityInput = false;
                                    CheckQuantity();
                                }
                                catch(Exception ex)
                                {
                                    this.ArticleEdit.Text = "";
                                    this.QuantityEdit.Text = "";
                                    this.ArticleInputActivation();
                                    ExceptionHandling(ex);
                                }
                            });
                        });
                    }

                    // Re-enables the next input event once the callback has run. The failure
                    // branch above returns before reaching this line.
                    isEnabledNextEvent(true);
                });
            }
            catch(Exception ex)
            {
                this.ArticleEdit.Text = "";
                this.QuantityEdit.Text = "";

                // エラー時は入力中に戻る
                this.ArticleInputActivation();

                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// QR(GS1)データのセット
        /// </summary>
        /// <param name="qrGs1Data">QR(GS1)データ</param>
        /// <param name="inputMode">入力モード</param>
        /// <param name="checkLot">ロットチェック有無</param>
        /// <param name="afterSetData">セット後処理</param>
        override protected void setQrGs1Data(
            CommonFunc.QrGs1Data qrGs1Data,
            CommonInfo.InputMode inputMode,
            bool checkLot,
            Action<bool> afterSetData)
        {
            // Lot data in the QR code is refused when the warehouse does not use that lot level.
            // This check runs before any article lookup.
            try
            {
                if(!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && qrGs1Data.lot1 != "")
                {
                    throw new System.Exception(ErrCode.ErrNotUsageMasterInfoLot1.ToString());
                }

                if(!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && qrGs1Data.lot2 != "")
                {
                    throw new System.Exception(ErrCode.ErrNotUsageMasterInfoLot2.ToString());
                }

                List<Article> result = new List<Article>();
                // With a detail pinned, the QR barcode must match the pinned article and a clone
                // of that article is used; a mismatch raises ErrMismatchItem. Without a pinned
                // detail, articles are looked up by the barcode.
                if(this.isInspectionWorking)
                {
                    if(CommonFunc.CheckArticleInspectionWorking(qrGs1Data.barcode, inputMode.ToMaui(), resultDetail.Article))
                    {
                        if(inputMode == CommonInfo.InputMode.Barcode)
                        {
                            // In barcode mode the code actually read replaces the stored barcode
                            // on the pinned article.
                            resultDetail.Article.Barcode.CodeValue = qrGs1Data.barcode;
                        }
                        result.Add(resultDetail.Article.Clone() as Article);
                    }
                    else
                    {
                        throw new System.Exception(ErrCode.ErrMismatchItem.ToString());
                    }
                }
                else
                {
                    result = CommonFunc.GetArticle(helper.LoginStatus, qrGs1Data.barcode, inputMode.ToMaui(), null);
                }

                // With no match, the article is reset so no stale article stays in resultDetail,
                // and ErrNoMasterInfo is raised.
                if(result.Count == 0)
                {
                    resultDetail.Article = new Article();
                    throw new System.Exception(ErrCode.ErrNoMasterInfo.ToString());
                }

                #region 品目1件

                if(result.Count == 1)
                {
                    #region チェック
                    // For a single match, CheckInputArticle narrows detailList. Its callback
                    // stores the article and the quantity from the QR data.
                    CommonFunc.CheckInputArticle(helper.LoginStatus, result[0], indicationSlip.SlipNo,
                        targetIndicationDetailNo > 0 ? targetIndicationDetail : null,
                        ref detailList, () =>
                        {
                            resultDetail.Article = result[0];
                            decimal pkgQty = 0;
                            // A missing or unparsable QR quantity counts as 0. The value is passed
                            // to DecimalCheck before it is used.
                            if(!decimal.TryParse(qrGs1Data.quantity, out pkgQty))
                            {
                                pkgQty = 0;
                            }

                            DecimalCheck(pkgQty);

                            // For a QrGs1ITFCode entry, the matching ITF slot (1 to 3) sets the
                            // package quantity, and it also sets the quantity when the QR code
                            // carried none. Example: ITFCode2 matches with ITFPackagedQuantity2 =
                            // 6 and no QR quantity, so Quantity becomes 6. If the QR quantity were
                            // 10, Quantity would stay 10.
                            resultDetail.Quantity = pkgQty;

                            // 入力されたバーコードがITFcodeか判定
                            if(inputMode == CommonInfo.InputMode.QrGs1ITFCode)
                            {
                                if(resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
                                {
                                    resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                                    if(resultDetail.Quantity == 0)
                                    {
                                        resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity1;
                                    }
                                }
                                else if(resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
                                {
                                    resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                                    if(resultDetail.Quantity == 0)
                                    {
                                        resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity2;
                                    }
                                }
                                else if(resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
                                {
                                    resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                                    if(resultDetail.Quantity == 0)
                                    {
                                        resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity3;
                                    }
                                }
                            }
                        }, this.containsLocationSpecified, LocationDispLabel.Text);
                    #endregion

                    // Lot fields are emptied after a QR article entry. The ITF/JANbowl marker is
                    // kept only for QrGs1ITFCode, so the later quantity and code-label logic treat
                    // the entry accordingly.
                    resultDetail.Lot = "";
                    resultDetail.Lot2 = "";
                    if(inputMode == CommonInfo.InputMode.QrGs1ITFCode)
                    {
                        // 入力データをITFかどうかチェック用に保持しておく
                        ArticleInputITFJANbowlData = qrGs1Data.barcode;
                    }
                    else
                    {
                        ArticleInputITFJANbowlData = "";
                    }

                    afterSetData(true);
                }
                #endregion 品目1件
                else
                {
                    #region 品目複数件

                    // 品目検索画面へ

                    this.ArticleSearchCount = result.Count;
                    // With several matches, the article is reset, the match count is recorded and
                    // the QR quantity is kept before afterSetData(true) hands control back to the
                    // caller.
                    this.resultDetail.Article = new Article();


                    decimal pkgQty = 0;
                    if(!decimal.TryParse(qrGs1Data.quantity, out pkgQty))
                    {
                        pkgQty = 0;
                    }

                    DecimalCheck(pkgQty);

                    resultDetail.Quantity = pkgQty;

                    // 入力データをITFかどうかチェック用に保持しておく
                    if(inputMode == CommonInfo.InputMode.QrGs1ITFCode)
                    {
                        ArticleInputITFJANbowlData = qrGs1Data.barcode;
                    }
                    else
                    {
                        ArticleInputITFJANbowlData = "";
                    }

                    afterSetData(true);
                    #endregion 品目複数件
                }
            }
            catch(Exception)
            {
                throw;
            }
        }

        protected override void ArticleKeyCodeInputProcessSub(
            string inputData,
            CommonInfo.InputMode inputMode)
        {
            #region 文字数チェック

            // Length limits depend on the input mode: 32 characters by default, 50 for article
            // code and both JANbowl modes, and Article.MAX_LENGTH_NAME1 for code-or-name search. A
            // 40-character entry therefore fails with ErrInputLengthOver in barcode mode but
            // passes in article-code mode.
            int length = 32;
            if(inputMode == CommonInfo.InputMode.ArticleCode)
            {
                length = 50;
            }
            else if(inputMode == CommonInfo.InputMode.ArticleCodeName)
            {
                length = Article.MAX_LENGTH_NAME1;
            }
            else if(inputMode == CommonInfo.InputMode.JANbowl_JANCode ||
                    inputMode == CommonInfo.InputMode.JANbowl_ITFCode)
            {
                length = 50;
            }

            if(inputData.Length > length)
            {
                throw new Exception(ErrCode.ErrInputLengthOver.ToString());
            }

            #endregion

            // 指示明細が1件の場合は、指示品目のみ取得し、
            //指示明細が複数件ある場合は、指示にある品目かどうかに関わらず取得する。
            List<Article> result = new List<Article>();
            // The branch follows isInspectionWorking. With a detail pinned, the entry must match
            // the pinned article and only a clone of it is used. Otherwise GetArticle returns
            // every article that matches the entry in this mode.
            if(this.isInspectionWorking)
            {
                if(CommonFunc.CheckArticleInspectionWorking(inputData, inputMode.ToMaui(), resultDetail.Article))
                {
                    if(inputMode == CommonInfo.InputMode.Barcode)
                    {
                        resultDetail.Article.Barcode.CodeValue = inputData;
                    }
                    result.Add(resultDetail.Article.Clone() as Article);
                }
                else
                {
                    throw new Exception(ErrCode.ErrMismatchItem.ToString());
                }
            }
            else
            {
                result = CommonFunc.GetArticle(helper.LoginStatus, inputData, inputMode.ToMaui(), null);
            }

            // No match raises ErrNoData, which ExceptionHandling shows as a mis-shipment error.
            if(result.Count == 0)
            {
                throw new Exception(ErrCode.ErrNoData.ToString());
            }

            this.ArticleSearchCount = result.Count;

            #region ITFcodeかJANbowlCodeか判定用にデータをセットしておく
            // ArticleInputITFJANbowlData keeps the raw entry for ITF and JANbowl modes and is
            // emptied for all other modes. The quantity and code-label logic only test whether it
            // is non-empty.
            if(inputMode == CommonInfo.InputMode.ITFCode || inputMode == CommonInfo.InputMode.JANbowl_JANCode ||
               inputMode == CommonInfo.InputMode.JANbowl_ITFCode)
            {
                this.ArticleInputITFJANbowlData = inputData;
            }
            else
            {
                this.ArticleInputITFJANbowlData = "";
            }
            #endregion

            #region 品目1件

            if(result.Count == 1)
            {
                // For one match, CheckInputArticle narrows detailList and its callback stores the
                // article. For ITF and JANbowl entries, the matching code slot (1 to 3) supplies
                // both the package quantity and the entry quantity. Example: JANbowlCode3 equals
                // the entry and JANbowlPackagedQuantity3 is 20, so Quantity is 20. A JANbowl entry
                // matching no slot clears the marker, so the starting quantity falls back to 1
                // unless the barcode type carries a label quantity.
                CommonFunc.CheckInputArticle(helper.LoginStatus, result[0], indicationSlip.SlipNo,
                        targetIndicationDetailNo > 0 ? targetIndicationDetail : null,
                        ref detailList,
                        () =>
                        {
                            resultDetail.Article = result[0];

                            if(inputMode == CommonInfo.InputMode.ITFCode)
                            {
                                // 該当パッケージ数を抽出し、Articleインスタンスに持たせておく。
                                // ※抽出パッケージ数に該当しない場合はパッケージ入数を「0」とする。
                                if(resultDetail.Article.ITFCode1 == inputData)
                                {
                                    // 該当パッケージ数を抽出し、Articleインスタンスに持たせておく。
                                    resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                                    resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity1;
                                }
                                else if(resultDetail.Article.ITFCode2 == inputData)
                                {
                                    resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                                    resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity2;
                                }
                                else if(resultDetail.Article.ITFCode3 == inputData)
                                {
                                    resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                                    resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity3;
                                }
                            }
                            else if(inputMode == CommonInfo.InputMode.JANbowl_JANCode || inputMode == CommonInfo.InputMode.JANbowl_ITFCode)
                            {
                                // 該当ボール数を抽出し、Articleインスタンスに持たせておく。
                                // ※抽出ボール数に該当しない場合はパッケージ入数を「0」とする。
                                if(resultDetail.Article.JANbowlCode1 == inputData)
                                {
                                    // 該当ボール数を抽出し、Articleインスタンスに持たせておく。
                                    resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity1;
                                    resultDetail.Quantity = resultDetail.Article.JANbowlPackagedQuantity1;
                                }
                                else if(resultDetail.Article.JANbowlCode2 == inputData)
                                {
                                    resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity2;
                                    resultDetail.Quantity = resultDetail.Article.JANbowlPackagedQuantity2;
                                }
                                else if(resultDetail.Article.JANbowlCode3 == inputData)
                                {
                                    resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity3;
                                    resultDetail.Quantity = resultDetail.Article.JANbowlPackagedQuantity3;
                                }
                                else
                                {
                                    ArticleInputITFJANbowlData = "";
                                }
                            }
                        }, this.containsLocationSpecified, LocationDispLabel.Text);
            }
            #endregion 品目1件
        }
        #endregion

        #region data processing

        /// <summary>
        /// 数量入力ボタンイベント
        /// </summary>
        /// <param name="inputData">入力値</param>
        /// <param name="bartype">バーコードタイプ</param>
        private void QuantityInputProcess(string inputData, string bartype)
        {
            try
            {
                // An empty entry is refused with the NG beep and no change of state.
                if(string.IsNullOrEmpty(inputData))
                {
                    DeviceService.Instance.BeepNG();
                    return;
                }
                Quantity inQty = 0;
                // QuantityInput converts the entry and calls back with the value. If the callback
                // does not run, inQty stays 0 and the zero check below rejects it.
                this.QuantityInput(inputData, bartype, (qty) =>
                {
                    inQty = qty;
                });

                this.QuantityDispLabel.Text = this.QuantityEdit.Text = inQty.ToString();

                // 残数がない場合は欠品エラー
                if(targetIndicationDetail.UndoneRealQuantity <= 0)
                {
                    // This is checked before the zero test, so even a 0 entry on a detail with no
                    // remaining quantity raises ErrShortage. ExceptionHandling then clears the
                    // entry.
                    throw new Exception(ErrCode.ErrShortage.ToString());
                }

                // 0の場合は無効とする
                if(inQty == 0)
                {
                    DeviceService.Instance.BeepNG();
                    return;
                }

                if(!scanned)
                {
                    DeviceService.Instance.BeepOK();
                }

                InputQuantity = inQty;

                if(this.CurrentFocus != null)
                {
                    InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
                    imm.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                }

                // 連続スキャンの誤反応防止の為、追加
                Handler handler = new Handler();

                // Deferred by 200 ms and posted to the UI thread. An error there returns to
                // quantity input and is shown.
                Task.Run(async () =>
                {
                    await Task.Delay(200);
                    handler.Post(() =>
                    {

                        try
                        {
                            // This quantity was typed or scanned, so Back in the negative-stock
                            // check returns to quantity input.
                            isAfterQuantityInput = true;
                            CheckQuantity();
                        }
                        catch(Exception ex)
                        {
                            this.QuantityInputActivation();
                            ExceptionHandling(ex);
                        }
                    });
                });
            }
            catch(Exception ex)
            {
                // Restores the quantity step, then rethrows so QuantityInputOperation shows the
                // error.
                this.QuantityInputActivation();
                throw ex;
            }
        }

        /// <summary>
        /// Compares the pending total with the pinned detail's remaining quantity and chooses among
        /// an over-quantity error, an over-quantity confirmation, and ConfirmQuantity. Example:
        /// indicated 10, remaining 4, accumulated 2, new entry 5. Since 7 exceeds 4,
        /// ErrAddSlipQuantityOver is raised when excess is not allowed. When excess is allowed, the
        /// dialog shows indicated 10 and total 5 + 2 + 10 - 4 = 13.
        /// </summary>
        private void CheckQuantity()
        {
            // ロケーション使用ならロケーションセット
            if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                // With locations in use, the location shown on screen becomes the result's
                // location.
                resultDetail.Location.Code.CodeValue = LocationDispLabel.Text.Trim();
            }

            // Normal slips register against stock status code 00.
            if(indicationSlip.SlipType == ShipmentIndicationSlipType.Normal)
            {
                resultDetail.StockStatus.Code.CodeValue = "00";
            }

            if(InputQuantity + TotalQuantity > targetIndicationDetail.UndoneRealQuantity)
            {
                if(!helper.SystemSettings.ShipmentInspectionAllowExcessQuantity)
                {
                    // With nothing accumulated yet, the article just entered is dropped
                    // completely. With earlier entries, the detail stays pinned and only the error
                    // is raised.
                    if(TotalQuantity == 0)
                    {
                        SlipDetailClear();
                    }

                    throw new Exception(ErrCode.ErrAddSlipQuantityOver.ToString());
                }
                else
                {
                    // diffQuantity is the overall total for the detail: the part already
                    // registered (Quantity - UndoneRealQuantity) plus the pending InputQuantity
                    // and TotalQuantity.
                    Quantity diffQuantity = InputQuantity + TotalQuantity + targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity;

                    string msg = "";
                    msg = "合計数が指示数を超過しています。\r\n\r\n";
                    msg = msg + "指示数:" + targetIndicationDetail.Quantity + "\r\n";
                    msg = msg + "合計数:" + diffQuantity.ToString() + "\r\n\r\n";

                    msg += "入力しますか？";

                    ShowWarningMessage("数量超過", msg, new Action(() =>
                    {
                        DeviceService.Instance.BeepOK();
                        ConfirmQuantity(true);
                    }),
                    new Action(() =>
                    {
                        // Declining from the article step drops a first entry or just empties the
                        // quantity, then returns to article input. Declining from the quantity
                        // step returns to quantity entry.
                        if(activityStatus == ActivityStatus.ArticleInput)
                        {
                            if(TotalQuantity == 0)
                            {
                                SlipDetailClear();
                            }
                            else
                            {
                                QuantityEdit.Text = "";
                            }
                            ArticleInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                    }));
                }
            }

            else
            {
                ConfirmQuantity(false);
            }
        }

        private void ConfirmQuantity(bool force)
        {
            // When CheckStockMinus reports that the pending total would take stock negative, the
            // total is shown and the screen waits in StockQuantityCheck for Continue or Back.
            // Otherwise the entry is added at once, and force is passed on so an accepted
            // over-quantity is still registered.
            if(CommonFunc.CheckStockMinus(helper.LoginStatus, resultDetail, helper.SystemSettings, InputQuantity + TotalQuantity))
            {
                InputTotalQuantityDispLabel.Text = (InputQuantity + TotalQuantity).ToString();
                StockQuantityCheckActivation();
            }
            else
            {
                AddDetail(force);
            }
        }

        private void AddDetail(Boolean force)
        {
            try
            {
                QuantityEdit.Text = InputQuantity.ToString();
                InputTotalQuantityDispLabel.Text = (TotalQuantity + InputQuantity).ToString();

                // Registers once the pending total exactly equals the remaining quantity, or when
                // forced; the condition reduces to TotalQuantity + InputQuantity ==
                // UndoneRealQuantity. Otherwise it returns to article input to accumulate more.
                // Example: remaining 4, accumulated 2, entry 2 registers 4. Remaining 4,
                // accumulated 0, entry 1 goes back with TotalQuantity becoming 1.
                if(targetIndicationDetail.Quantity == TotalQuantity + InputQuantity + targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity || force)
                {
                    RegistProcess(force);
                }
                else
                {
                    ArticleInputActivation();
                }

                // Runs after RegistProcess, which sends TotalQuantity + InputQuantity itself. When
                // SlipDetailClear ran inside RegistProcess, both are already 0 and the sum stays
                // 0.
                TotalQuantity += InputQuantity;
                isEnabledNextEvent(true);
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The keyboard is hidden before the base scan handling starts.
            this.HideKeyboard(ArticleEdit);
            base.ScanButton_Clicked(sender, e);
        }

        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // In article input the Switch item cycles the input mode; in quantity input it opens
            // the quantity helper. In other states it does nothing.
            if(activityStatus == ActivityStatus.ArticleInput)
            {
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            else if(activityStatus == ActivityStatus.QuantityInput)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }

        private void DoneButton_Clicked(object sender, EventArgs e)
        {
            // Moves from article input to quantity entry. EnableControls shows this item only
            // while a detail is pinned.
            if(activityStatus == ActivityStatus.ArticleInput)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // One footer item serves several states. In article input and shortage confirmation it
            // registers; in the stock check it continues; elsewhere it sends EL_SKIP, which only
            // the location step acts on.
            string element = EL_SKIP;
            if(activityStatus == ActivityStatus.ArticleInput || activityStatus == ActivityStatus.ShortageConfirm)
            {
                element = EL_REGIST;
            }
            else if(activityStatus == ActivityStatus.StockQuantityCheck)
            {
                element = EL_INPUT_COMP;
            }
            ActivityStatusUpdate(element);
        }

        /// <summary>
        /// 画面状態制御
        /// </summary>
        /// <param name="element">制御要素</param>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag stays set for the whole dispatch, so TextChanged events from fields
                // changed during it are ignored. The finally block resets it even when a handler
                // throws.
                this.isActivityStatusUpdate = true;

                switch(activityStatus)
                {
                    case ActivityStatus.LocationInput:
                        LocationInputOperation(element);
                        break;

                    case ActivityStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;
                    case ActivityStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                    case ActivityStatus.StockQuantityCheck:
                        StockQuantityCheckOperation(element);
                        break;
                    case ActivityStatus.ShortageConfirm:
                        ShortageConfirmOperation(element);
                        break;
                }
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                this.isActivityStatusUpdate = false;
            }
        }

        private void LocationInputOperation(string element)
        {
            try
            {
                // Completing or skipping passes through the isEnabledNextEvent(false) gate, and
                // the event is dropped when the gate returns false.
                if(element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if(!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch(element)
                {
                    case EL_TEXT_CHANGE:
                        // With a built-in scanner the scan button stays hidden. Otherwise it shows
                        // only while the field is empty.
                        if(DeviceHasScanner)
                        {
                            // スキャンだったらボタン非表示
                            break;
                        }
                        LocationScanButton.Visibility = getVisibility(LocationEdit.Text == "");
                        break;

                    case EL_INPUT_SCAN:
                        LocationInputProcess(scanData, this.barcordType);
                        // Reached only when LocationInputProcess did not throw, so a failed
                        // location keeps the screen at the location step.
                        ArticleInputActivation();
                        break;

                    case EL_INPUT_COMP:
                        LocationInputProcess(LocationEdit.Text, "");
                        ArticleInputActivation();
                        break;

                    case EL_SKIP:
                        // Skip clears the location and submits the empty value before moving on to
                        // article input.
                        this.LocationEdit.Text = "";
                        LocationInputProcess(LocationEdit.Text, "");
                        ArticleInputActivation();
                        break;

                    case EL_BACK:
                        // 何も詰まっていないので、Activity終了
                        this.Finish();
                        break;
                }
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        private void ArticleInputOperation(string element)
        {
            try
            {
                if(element == EL_INPUT_COMP || element == EL_SKIP || element == EL_REGIST)
                {
                    if(!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch(element)
                {
                    case EL_TEXT_CHANGE:
                        if(DeviceHasScanner)
                        {
                            // スキャンだったらボタン非表示
                            break;
                        }
                        ArticleScanButton.Visibility = getVisibility(ArticleEdit.Text == "");
                        break;

                    case EL_INPUT_SCAN:
                        ArticleInputProcess(scanData, this.barcordType);
                        break;

                    case EL_INPUT_COMP:
                        ArticleInputProcess(ArticleEdit.Text, "");
                        break;

                    case EL_INPUT_CHANGE:
                        // Cycles to the next input mode allowed by DisplayArticleCode, shows it,
                        // and reactivates article input to refocus the field.
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, true
                        ).ToXamarin();
                        this.DisplayInputMode(articleInputMode, this.ArticleInputModeLabel, this.ArticleEdit);
                        ArticleInputActivation();
                        break;

                    case EL_ASSIST:
                        // Goes from article entry to quantity entry for the pinned detail,
                        // refreshing the article display first.
                        DeviceService.Instance.BeepOK();
                        DispArticle();
                        QuantityInputActivation();
                        break;

                    case EL_REGIST:
                        string msg = "";

                        msg = "合計数が不足しています。\r\n\r\n";

                        // Shortage registration. When part of the detail is already registered
                        // (indicated minus remaining is greater than 0), the dialog also shows the
                        // remaining count. Accepting sets InputQuantity to 0, so only the
                        // accumulated TotalQuantity is registered, and the shortage-registration
                        // path is taken.
                        if(targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity > 0)
                        {
                            msg = msg + "残数　:" + TotalQuantityDispLabel.Text + "　指示数:" + IndicationQuantityDispLabel.Text + "\r\n";
                            msg = msg + "合計数:" + InputTotalQuantityDispLabel.Text + "\r\n\r\n";
                        }
                        else
                        {
                            msg = msg + "指示数:" + IndicationQuantityDispLabel.Text + "\r\n";
                            msg = msg + "合計数:" + InputTotalQuantityDispLabel.Text + "\r\n\r\n";
                        }

                        msg += "登録しますか？";

                        ShowWarningMessage("数量不足", msg, new Action(() =>
                        {
                            DeviceService.Instance.BeepOK();
                            this.InputQuantity = 0;
                            RegistProcess(false, true);
                        }), new Action(ArticleInputActivation));
                        break;

                    case EL_BACK:
                        // Back during an entry asks before discarding it. With no entry in
                        // progress it steps back to location input, or closes the screen when
                        // locations are not used.
                        if(isInspectionWorking)
                        {
                            ShowWarningMessagePopup("警告", "入力中のデータがあります。\r\n破棄しますか？",
                                new Action(() => { SlipDetailClear(); if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings)) { LocationInputActivation(); } else { ArticleInputActivation(); }; }),
                                new Action(ArticleInputActivation)
                            );
                        }
                        else
                        {
                            if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else
                            {
                                // 何も詰まっていないので、Activity終了
                                this.Finish();
                            }
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        private void QuantityInputOperation(string element)
        {
            try
            {
                if(element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST)
                {
                    if(!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch(element)
                {
                    case EL_TEXT_CHANGE:
                        if(DeviceHasScanner)
                        {
                            // スキャンだったらボタン非表示
                            break;
                        }
                        QuantityScanButton.Visibility = getVisibility(QuantityEdit.Text == "");
                        break;

                    case EL_INPUT_SCAN:
                        this.QuantityInputProcess(scanData, this.barcordType);
                        break;

                    case EL_INPUT_COMP:
                        this.QuantityInputProcess(QuantityEdit.Text, "");
                        break;

                    case EL_ASSIST:
                        // Opens QuantityInputActivity with the article's package quantity and no
                        // transition animation. Its result comes back through OnActivityResult as
                        // RequestCode.QuantityInput.
                        Intent quantityInputIntent = new Intent(this, typeof(QuantityInputActivity));
                        quantityInputIntent.PutExtra(Intent_PackagedQuantity, this.resultDetail.Article.PackagedQuantity.ToString());
                        this.StartActivityForResult(quantityInputIntent, (int)RequestCode.QuantityInput);
                        this.OverridePendingTransition(0, 0);
                        break;

                    case EL_BACK:
                        // Back drops the typed quantity and returns to article input, keeping the
                        // pinned detail.
                        QuantityEdit.Text = "";
                        ArticleInputActivation();
                        break;

                    case EL_REGIST:
                        ArticleInputActivation();
                        break;
                }
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }

        }

        private void StockQuantityCheckOperation(string element)
        {
            // Only Continue is gated here, before the try block.
            if(element == EL_INPUT_COMP)
            {
                if(!isEnabledNextEvent(false))
                {
                    return;
                }
            }

            try
            {
                switch(element)
                {
                    case EL_BACK:
                        // Back with nothing accumulated drops the whole entry. Otherwise only the
                        // pending quantity is dropped and the accumulated total is shown again.
                        if(TotalQuantity == 0)
                        {
                            SlipDetailClear();
                        }
                        else
                        {
                            QuantityEdit.Text = "";
                            InputTotalQuantityDispLabel.Text = TotalQuantity.ToString();
                        }
                        if(isAfterQuantityInput)
                        {
                            QuantityInputActivation();
                        }
                        else
                        {
                            ArticleInputActivation();
                        }
                        break;

                    case EL_INPUT_COMP:
                        DeviceService.Instance.BeepOK();

                        // force is true when the pending total goes past the remaining quantity,
                        // which means CheckQuantity already accepted an over-quantity. Example:
                        // indicated 10, remaining 4, accumulated 2, entry 3 gives 10 < 2 + 3 + 10
                        // - 4 = 11, so force is true.
                        bool force = targetIndicationDetail.Quantity < TotalQuantity + InputQuantity + targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity;

                        AddDetail(force);
                        break;
                }
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        private void ShortageConfirmOperation(string element)
        {
            try
            {
                if(element == EL_INPUT_COMP || element == EL_SKIP || element == EL_REGIST)
                {
                    if(!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch(element)
                {
                    case EL_REGIST:
                        // The done item registers the detail as shortage-done through
                        // RegistHT_Shortage.
                        RegistProcess(false, false, true);
                        break;

                    case EL_BACK:
                        // Back keeps what was registered so far and starts a new entry.
                        SlipDetailClear();
                        if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else
                        {
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        private void LocationInputActivation()
        {
            // 検品中の場合はクリアする
            LocationEdit.Text = "";
            ArticleEdit.Text = "";
            activityStatus = ActivityStatus.LocationInput;
            SetFocusAndHydeKeyboard(LocationEdit);
            EnableControls(activityStatus);
        }

        // 品目入力中
        private void ArticleInputActivation()
        {
            // Detailfixed runs first. When detailList has one candidate it pins it and sets
            // isInspectionWorking, so the reset below does not discard it.
            Detailfixed(detailList.Count);

            ArticleEdit.Text = "";

            // 入力データがない場合はクリアする
            if(!isInspectionWorking)
            {
                // With no entry in progress, the target and resultDetail are reset so the next
                // article is matched against the whole slip.
                targetIndicationDetailNo = 0;
                targetIndicationDetail = new IndicationSlipDetail();

                ArticleNameLabel.SetMinLines(2);
                ArticleNameLabel.SetMaxLines(2);

                resultDetail = new ResultSlipDetail();
            }

            activityStatus = ActivityStatus.ArticleInput;

            SetFocusAndHydeKeyboard(ArticleEdit);
            EnableControls(activityStatus);
            DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
        }

        /// <summary>
        /// Step 3（数量入力）に遷移する際に、数量欄にフォーカスを合わせた状態にする。
        /// </summary>
        private void QuantityInputActivation()
        {
            ArticleEdit.Text = "";
            QuantityEdit.Text = "";

            // The state is set before Detailfixed, because Detailfixed pins the first candidate in
            // QuantityInput even when several remain.
            activityStatus = ActivityStatus.QuantityInput;

            Detailfixed(detailList.Count);

            QuantitySetFocus(QuantityEdit);
            EnableControls(activityStatus);
        }
        private void StockQuantityCheckActivation()
        {
            activityStatus = ActivityStatus.StockQuantityCheck;
            EnableControls(activityStatus);

            if(DeviceHasHardwareKeyboard)
            {
                // Focus moves to the hidden SkipTextView2 so a hardware ENT continues past the
                // warning.
                SkipTextView2.RequestFocusFromTouch();
            }
        }

        private void ShortageConfirmActivation()
        {
            InputTotalQuantityDispLabel.Text = "";
            QuantityEdit.Text = "";

            activityStatus = ActivityStatus.ShortageConfirm;

            EnableControls(activityStatus);

            if(this.CurrentFocus != null)
            {
                InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
                imm.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
            }
        }

        /// <summary>
        /// 検品完了状態
        /// </summary>
        private void InspectionDoneActivation()
        {
            ArticleEdit.Text = "";

            activityStatus = ActivityStatus.InspectionDone;

            // In this state EnableControls hides the footer and shows the completion label.
            EnableControls(activityStatus);

            if(this.CurrentFocus != null)
            {
                InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
                imm.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
            }
        }

        protected override void AfterScan(string inputData, string barType = "")
        {
            // The state handler reads scanData and barcordType when it receives EL_INPUT_SCAN.
            scanData = inputData;
            barcordType = barType;

            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// Activityが再生成する場合、画面状態と画面値を保存する
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);

            if(resultDetail.Article != null)
            {
                // Only the article barcode is saved. LoadInstanceState reloads the article from it
                // through SetArticleSelectFix.
                savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
            }
            savedInstanceState.PutString(STATE_LocationDispLabel, LocationDispLabel.Text);
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            savedInstanceState.PutString(STATE_Quantity, QuantityDispLabel.Text);
            savedInstanceState.PutString(STATE_TotalQuantity, InputTotalQuantityDispLabel.Text);
            savedInstanceState.PutInt(STATE_TargetIndicationDetailNo, this.targetIndicationDetailNo);
            savedInstanceState.PutString(STATE_StartTime, this.startTime.ToString());
            savedInstanceState.PutBoolean(STATE_IsInspectionWorking, this.isInspectionWorking);

            // Quantities are stored as strings and parsed back with decimal.TryParse.
            savedInstanceState.PutString(STATE_InputQuantity, this.InputQuantity.Value.ToString());
            savedInstanceState.PutString(STATE_InputTotalQuantity, this.TotalQuantity.Value.ToString());

            // The target detail object is kept in the shared DataStore rather than in the Bundle.
            Framework.Application.Instance.DataStore[STATE_TargetIndicationDetail] = this.targetIndicationDetail;

            // 作業状態を保存
            savedInstanceState.PutInt(STATE_WorkingStatus, (int)this.workingStatus);

        }

        /// <summary>
        /// Activityが再生成する場合、画面状態と画面値を再取得して元の入力に戻す
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            try
            {
                // 出荷確定する場合はActivity終了
                this.workingStatus = (ResultWorkingStatus)savedInstanceState.GetInt(STATE_WorkingStatus, (int)this.workingStatus);
                // A completed slip is not restored; the screen closes before the base restore
                // runs.
                if(workingStatus == ResultWorkingStatus.Completed)
                {
                    this.Finish();
                    return;
                }

                base.LoadInstanceState(savedInstanceState);

                // 1つ前の画面状態
                ActivityStatus tempStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);

                // 1つ前の画面の変数
                string tempArticle = savedInstanceState.GetString(STATE_ArticleKeycode, "");

                resultDetail = resultDetail == null ? new ResultSlipDetail() : resultDetail;

                resultDetail.Location.Code.CodeValue = LocationEdit.Text = savedInstanceState.GetString(STATE_LocationDispLabel, LocationDispLabel.Text);
                InputTotalQuantityDispLabel.Text = savedInstanceState.GetString(STATE_TotalQuantity, InputTotalQuantityDispLabel.Text);

                string strInputQuantity = savedInstanceState.GetString(STATE_InputQuantity, this.InputQuantity.Value.ToString());
                string strTotalQuantity = savedInstanceState.GetString(STATE_InputTotalQuantity, this.TotalQuantity.Value.ToString());
                decimal decInputQuantity = 0;
                decimal decTotalQuantity = 0;
                // A failed parse leaves 0, so a lost value restarts the count from zero.
                decimal.TryParse(strInputQuantity, out decInputQuantity);
                this.InputQuantity = decInputQuantity;

                QuantityEdit.Text = savedInstanceState.GetString(STATE_Quantity, QuantityDispLabel.Text);
                decimal.TryParse(strTotalQuantity, out decTotalQuantity);
                this.TotalQuantity = decTotalQuantity;

                targetIndicationDetailNo = savedInstanceState.GetInt(STATE_TargetIndicationDetailNo, targetIndicationDetailNo);
                // startTime round-trips through its string form. When parsing fails, TryParse
                // leaves DateTime.MinValue.
                DateTime.TryParse(savedInstanceState.GetString(STATE_StartTime, this.startTime.ToString()), out this.startTime);
                this.isInspectionWorking = savedInstanceState.GetBoolean(STATE_IsInspectionWorking, isInspectionWorking);

                this.targetIndicationDetail = Framework.Application.Instance.DataStore[STATE_TargetIndicationDetail] as IndicationSlipDetail;

                // 最新の指示データを取得
                ShipmentIndicationSlip slip = ZSAPIAccess.ShipmentIndication_Select(helper.LoginStatus, this.indicationSlip.SlipNo);
                // The slip is re-read from the server so the counter and remaining quantities
                // reflect current data. A missing slip raises ErrNoIndicationData, and
                // ExceptionHandling shows it.
                if(slip == null)
                {
                    throw new Exception(ErrCode.ErrNoIndicationData.ToString());
                }

                this.indicationSlip = slip;
                this.StartInspection(slip);

                // The article display is rebuilt when the saved state was past article input or an
                // entry was in progress. Because && binds tighter than ||, QuantityInput qualifies
                // on its own, while ArticleInput qualifies only with isInspectionWorking.
                if(tempStatus != ActivityStatus.LocationInput
                   && tempStatus != ActivityStatus.ArticleInput
                   || this.isInspectionWorking)
                {
                    this.SetArticleSelectFix(tempArticle);
                    this.DispArticle();

                    #region 画像表示

                    if(resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                    {
                        string imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);

                        // 画像表示ONならば画像を表示する
                        if(helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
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
                            this.SetArticleName();
                        }

                        #region 注意メッセージ共通（CS）

                        if(helper.SystemSettings.HT_AttentionMessageCommonEnabled && this.resultDetail.Article.AttentionMessageCommon != "")
                        {
                            this.AttentionMessageCommonTextView.Text = this.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                            this.AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                        }

                        #endregion

                        #region 注意メッセージ出荷

                        if(helper.SystemSettings.HT_AttentionMessageShipmentEnabled && this.resultDetail.Article.AttentionMessageShipment != "")
                        {
                            this.AttentionMessageShipmentTextView.Text = this.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                            this.AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
                        }

                        #endregion
                    }

                    #endregion
                }

                switch(tempStatus)
                {
                    case ActivityStatus.LocationInput:
                        this.LocationInputActivation();
                        break;

                    case ActivityStatus.ArticleInput:
                        this.ArticleInputActivation();
                        break;
                    case ActivityStatus.QuantityInput:
                        // detailList is not saved, so QuantityInput and StockQuantityCheck rebuild
                        // it with CheckInputArticle before reactivating.
                        CommonFunc.CheckInputArticle(helper.LoginStatus, resultDetail.Article, indicationSlip.SlipNo,
                            targetIndicationDetailNo > 0 ? targetIndicationDetail : null, ref detailList,
                            () => { }, this.containsLocationSpecified, LocationDispLabel.Text);

                        this.QuantityInputActivation();
                        break;
                    case ActivityStatus.StockQuantityCheck:

                        CommonFunc.CheckInputArticle(helper.LoginStatus, resultDetail.Article, indicationSlip.SlipNo,
                            targetIndicationDetailNo > 0 ? targetIndicationDetail : null, ref detailList,
                            () => { }, this.containsLocationSpecified, LocationDispLabel.Text);

                        this.StockQuantityCheckActivation();
                        break;

                    case ActivityStatus.ShortageConfirm:
                        this.ShortageConfirmActivation();
                        break;
                    case ActivityStatus.InspectionDone:
                        // A completion screen is not resumed. The entry is cleared and a fresh one
                        // begins.
                        SlipDetailClear();
                        if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else
                        {
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// 品目名表示
        /// </summary>
        protected override void SetArticleName()
        {
            if(resultDetail.Article != null)
            {
                // A pinned detail shows its indication article's name rather than the scanned
                // article's name.
                if(targetIndicationDetailNo > 0)
                {
                    ArticleNameLabel.Text = targetIndicationDetail.Article.ShortNameOrCombinedName;
                }
                else
                {
                    ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
                }
            }
        }

        /// <summary>
        /// 例外処理
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="closePage">画面を閉じるか</param>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            // Error text comes from GetErrorMessage when it recognises the exception; otherwise it
            // comes from the message or the inner message. An ErrCode name in the text is then
            // replaced by ErrInfo's message.
            ex = ex.ToXamarin();
            string title = "エラー";
            string errMessage = "";
            if(!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            ErrInfo errInfo = new ErrInfo();
            ErrCode errCode = ErrInfo.Code(errMessage);
            if(errCode != ErrCode.None)
            {
                errMessage = errInfo.Message(errCode);
                if(ex.Message == ErrCode.ErrAddSlipQuantityOver.ToString())
                {
                    // The over-quantity text is reworded to refer to the indicated quantity
                    // instead of the planned quantity.
                    errMessage = errMessage.Replace("予定数", "指示数");
                }
            }

            // No dialog is shown once the activity is closing.
            if(this.IsDestroyed || this.IsFinishing)
            {
                return;
            }

            // 誤出荷系のエラー
            if(ex.Message == ErrCode.ErrNoData.ToString()
               || ex.Message == ErrCode.ErrMismatchItem.ToString()
               || ex.Message == ErrCode.ErrMismatchLot1.ToString()
               || ex.Message == ErrCode.ErrMismatchLot2.ToString()
               || ex.Message == ErrCode.ErrMismatchLocation.ToString()
               || ex.Message == ErrCode.ErrNotInIndication.ToString()
               || ex.Message == ErrCode.ErrMismatchStockStatus.ToString()
               || ex.Message == ErrCode.ErrAddSlipQuantityOver.ToString())
            {
                // Mis-shipment errors get the inspection error dialog with an empty follow-up
                // action, so the screen stays in the state the caller restored. These are no data,
                // item, lot, location or stock-status mismatch, not in indication, and
                // over-quantity.
                title = "誤 出 荷";
                ShowInspectionErrorMessage(title, errMessage, new Action(() => { }));
                return;
            }

            ShowErrorMessage(title, errMessage, new Action(() =>
            {
                // After the dialog, login-conflict messages close the screen and open the logout
                // screen. Shortage, missing indication, and already-inspected or over-quantity
                // messages clear the entry and restart article input. closePage or a finished slip
                // closes the screen. Other errors leave the state as it is.
                if(errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    this.Finish();
                    Intent logoutIntent = new Intent(this, typeof(LogoutActivity));
                    this.StartActivity(logoutIntent);
                }
                else if(ex.Message == ErrCode.ErrShortage.ToString()
                        || ex.Message == ErrCode.ErrNoIndicationData.ToString()
                        || errMessage.Contains("検品済み")
                        || errMessage.Contains("数量超過発生"))
                {
                    SlipDetailClear();
                    ArticleInputActivation();
                }
                else if(closePage || ex.Message == ErrCode.ErrInspectionDone.ToString() || errMessage.Contains("検品完了済み"))
                {
                    this.Finish();
                }
            }));
        }

        /// <summary>
        /// 登録処理
        /// </summary>
        /// <param name="force">強制登録</param>
        /// <param name="shortageRegist">不足登録</param>
        /// <param name="shortageDone">欠品済登録</param>
        private void RegistProcess(bool force, bool shortageRegist = false, bool shortageDone = false)
        {
            // Registers the pending entry, or the shortage-done mark, then decides the next state
            // from the server's answer and a fresh copy of the slip.
            bool isDetailDone = false;

            if(shortageDone)
            {
                RegistHT_Shortage();
            }
            else
            {
                RegistHT(force);
            }

            // 全明細検品完了
            if(workingStatus == ResultWorkingStatus.Completed)
            {
                // When the slip is completed, every detail's undone quantity is zeroed locally so
                // the counter shows all done. After 1.5 s the completion message closes the
                // screen.
                foreach(ShipmentIndicationSlipDetail detail in indicationSlip.Details)
                {
                    detail.UndoneQuantity = 0;
                }

                StartInspection(indicationSlip);
                isEnabledNextEvent(true);
                DeviceService.Instance.BeepLineEntry();
                InspectionDoneActivation();

                new Handler().PostDelayed(() =>
                {
                    ShowCompleteMessage("検品完了", "全て検品済です", new Action(() =>
                    {
                        this.Finish();
                    }), false);
                }, 1500);
                return;
            }

            // 最新の指示データを取得
            ShipmentIndicationSlip slip = ZSAPIAccess.ShipmentIndication_Select(helper.LoginStatus, indicationSlip.SlipNo);
            if(slip == null)
            {
                throw new Exception(ErrCode.ErrNoIndicationData.ToString());
            }

            indicationSlip = slip;

            // In the fresh slip, the pinned detail either reports done, which ends the entry, or
            // replaces targetIndicationDetail so remaining quantities are current. For a shortage
            // registration the quantity field is left as it is.
            foreach(ShipmentIndicationSlipDetail detail in slip.Details)
            {
                if(detail.DetailNo == targetIndicationDetailNo)
                {
                    if(detail.IsDone || detail.IsShortageDone)
                    {
                        isDetailDone = true;
                        break;
                    }

                    if(!shortageRegist)
                    {
                        QuantityEdit.Text = "";
                    }

                    targetIndicationDetail = detail;
                    isInspectionWorking = true;
                    break;
                }
            }

            StartInspection(slip);
            isEnabledNextEvent(true);
            DeviceService.Instance.BeepLineEntry();

            // 明細検品完了
            if(isDetailDone)
            {
                // When the detail is finished, the completion label shows for 1.5 s, then a fresh
                // entry begins at location or article input.
                InspectionDoneActivation();

                new Handler().PostDelayed(() =>
                {
                    SlipDetailClear();
                    if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        ArticleInputActivation();
                    }
                }, 1500);
                return;
            }

            if(shortageRegist)
            {
                // With SIAllowShortageQuantity, a shortage registration leads to ShortageConfirm,
                // where the done item can mark the detail shortage-done. Otherwise the entry ends.
                if(helper.SystemSettings.SIAllowShortageQuantity)
                {
                    ShortageConfirmActivation();
                    return;
                }

                SlipDetailClear();
                if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    LocationInputActivation();
                }
                else
                {
                    ArticleInputActivation();
                }
                return;
            }

            // After a partial registration the same detail stays pinned for further entries.
            ArticleInputActivation();
        }

        /// <summary>
        /// 入力中明細のクリア
        /// </summary>
        private void SlipDetailClear()
        {
            // Resets everything tied to the current entry: the displays, the target number, the
            // candidates, resultDetail and both quantity counters. Callers then choose the next
            // activation.
            ArticleDispClear();
            QuantityEdit.Text = "";
            TotalQuantityDispLabel.Text = "";
            InputTotalQuantityDispLabel.Text = "";
            IndicationQuantityDispLabel.Text = "";
            targetIndicationDetailNo = 0;

            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);

            resultDetail = new ResultSlipDetail();
            detailList.Clear();
            isInspectionWorking = false;
            TotalQuantity = 0;
            InputQuantity = 0;
        }

        /// <summary>
        /// 検品明細登録
        /// </summary>
        /// <param name="force">強制登録</param>
        private void RegistHT(bool force)
        {
            // Re-reads the target detail before registering. If it is already done or
            // shortage-done, the slip is refreshed and ErrInspectionDone (slip completed) or
            // ErrShortage (detail only) is thrown instead of registering.
            ShipmentIndicationSlipDetail indicationDetail = ZSAPIAccess.ShipmentIndication_SelectDetail(helper.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);

            // 既に検品済みの場合
            if(indicationDetail.IsDone || indicationDetail.IsShortageDone)
            {
                ShipmentIndicationSlip slip = ZSAPIAccess.ShipmentIndication_Select(helper.LoginStatus, indicationSlip.SlipNo);
                if(slip == null)
                {
                    throw new Exception(ErrCode.ErrNoIndicationData.ToString());
                }

                if(slip.WorkingStatus == ResultWorkingStatus.Completed)
                {
                    throw new Exception(ErrCode.ErrInspectionDone.ToString());
                }

                indicationSlip = slip;
                StartInspection(slip);
                throw new Exception(ErrCode.ErrShortage.ToString());
            }

            // The indication detail supplies the references, reason, remark, sales parameters and
            // stock status. The quantity is the full pending total.
            ResultSlipDetail detail = resultDetail as ResultSlipDetail;
            detail.RelatedSlipNo = indicationDetail.SlipNo;
            detail.RelatedDetailNo = indicationDetail.DetailNo;
            detail.Reason = indicationDetail.Reason;
            detail.Remark = indicationDetail.Remark;
            detail.SalesDetailParams = indicationDetail.SalesDetailParams;
            detail.StockStatus = indicationDetail.StockStatus;
            detail.Quantity = TotalQuantity + InputQuantity;

            // 入力されたバーコードを保持したまま指示品目をセット
            string barcode = detail.Article.Barcode.CodeValue;
            detail.Article = targetIndicationDetail.Article.Clone() as Article;
            detail.Article.Barcode.CodeValue = barcode;

            // force carries the user's acceptance of an over-quantity. The returned working status
            // drives RegistProcess.
            ShipmentResultSlip resultSlip = ZSAPIAccess.Shipment_AddInspectionDetail(helper.LoginStatus, detail, startTime, force);
            if(resultSlip != null)
            {
                workingStatus = resultSlip.WorkingStatus;
            }
        }

        /// <summary>
        /// 欠品済登録
        /// </summary>
        private void RegistHT_Shortage()
        {
            // Marks the pinned detail shortage-done on the server by slip and detail number. The
            // returned working status drives RegistProcess.
            ShipmentResultSlip resultSlip = ZSAPIAccess.Shipment_AddInspectionDetailShortage(helper.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);
            if(resultSlip != null)
            {
                workingStatus = resultSlip.WorkingStatus;
            }
        }

        #endregion

        #region private method
        /// <summary>
        /// KeyDownイベントを上書き
        /// </summary>
        /// <param name="keyCode">keyCode</param>
        /// <param name="e">イベント引数</param>
        /// <returns></returns>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // ファンクションキー
            switch(keyCode)
            {
                // F1 to F4 press Back, Switch, Done and Skip when those items are visible. These
                // keys are consumed even when the item is hidden, so they never reach the base
                // handler.
                case Keycode.F1:
                    if(BackImageView.Visibility == ViewStates.Visible)
                    {
                        BackImageView.PerformClick();
                    }
                    return true;

                case Keycode.F2:
                    if(SwitchImageView.Visibility == ViewStates.Visible)
                    {
                        SwitchImageView.PerformClick();
                    }
                    return true;

                case Keycode.F3:
                    if(DoneImageView.Visibility == ViewStates.Visible)
                    {
                        DoneImageView.PerformClick();
                    }
                    return true;

                case Keycode.F4:
                    if(SkipImageView.Visibility == ViewStates.Visible)
                    {
                        SkipImageView.PerformClick();
                    }
                    return true;
            }

            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// ラベル更新
        /// </summary>
        private void DispLabel()
        {
            // 品目
            this.ArticleTitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.Article];

            #region ロケーション
            // Without locations, the whole location row is hidden.
            if(!CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationTitleSpaceLabel.Visibility = ViewStates.Gone;
                LocationTitleLabel.Visibility = ViewStates.Gone;
                LocationDispLabel.Visibility = ViewStates.Gone;
                LocationEdit.Visibility = ViewStates.Gone;
                LocationScanButton.Visibility = ViewStates.Gone;
            }

            #endregion

            #region　合計数

            // 常に表示にする
            InputTotalQuantityTitleTextLabel.Visibility = ViewStates.Visible;
            InputTotalQuantityDispLabel.Visibility = ViewStates.Visible;

            #endregion
        }
        #region 文言変更

        // 品目選択
        private void DispArticle()
        {
            // 設定に応じてバーコード欄とコード欄の表示を切り替える
            if(helper.SystemSettings.ArticleCodeInputSearch)
            {
                // With ArticleCodeInputSearch on, the article code goes on the upper line and the
                // barcode on the lower line. Otherwise the order is reversed.
                this.ArticleBarcodeLabel.Text = this.GetArticleCode();
                this.ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                this.ArticleBarcodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
                this.ArticleCodeLabel.Text = this.GetArticleCode();
            }
            ArticleUnitLabel.Text = resultDetail.Article.Unit;
        }

        /// <summary>
        /// 品目情報表示クリア
        /// （不要なデータが表示されるので初期化）
        /// </summary>
        private void ArticleDispClear()
        {
            // Sets the article to null. Its only caller, SlipDetailClear, replaces resultDetail
            // right afterwards.
            resultDetail.Article = null;
            ArticleEdit.Text = "";
            ArticleBarcodeLabel.Text = "　";
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleUnitLabel.Text = "";
            ArticleImage.Visibility = ViewStates.Gone;
            ArticleImage.SetImageDrawable(null);
            // ITF・JANbowlデータがある場合はクリアしておく
            ArticleInputITFJANbowlData = "";

            this.AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
            this.AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;

            // TotalQuantity is reset here as well as in SlipDetailClear.
            TotalQuantity = 0;
        }
        #endregion

        /// <summary>
        /// インプットボックスの入力可/不可を制御
        /// </summary>
        /// <param name="status">出荷処理状態</param>
        private void EnableControls(ActivityStatus status)
        {
            // Mirrors the edit fields into their preview labels, since each step shows either the
            // edit or the label.
            this.ArticleDispLabel.Text = this.ArticleEdit.Text;
            this.LocationDispLabel.Text = this.LocationEdit.Text;

            // The quantity preview is normalised through Quantity, and text that fails to parse is
            // shown as a zero quantity.
            if(!string.IsNullOrEmpty(this.QuantityEdit.Text))
            {
                decimal decQuantity = 0;
                decimal.TryParse(this.QuantityEdit.Text, out decQuantity);
                Quantity qty = decQuantity;
                QuantityDispLabel.Text = qty.ToString();
            }
            else
            {
                QuantityDispLabel.Text = QuantityEdit.Text;
            }

            if(DeviceHasScanner)
            {
                // スキャンであれば非表示
                ArticleScanButton.Visibility = ViewStates.Gone;
                LocationScanButton.Visibility = ViewStates.Gone;
                QuantityScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                LocationScanButton.Visibility = getVisibility(activityStatus == ActivityStatus.LocationInput);
                ArticleScanButton.Visibility = getVisibility(activityStatus == ActivityStatus.ArticleInput);
                QuantityScanButton.Visibility = getVisibility(activityStatus == ActivityStatus.QuantityInput);
            }

            // The code label is shown when DisplayArticleCode is on. Otherwise it shows only for
            // an ITF/JANbowl entry, and even then it is hidden in article input while no detail is
            // pinned.
            if(helper.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.Visibility = ViewStates.Visible;
            }
            else
            {
                // 品目入力の時だけ、ITFコードとJANbowlコードの時は表示する。
                // ただし、指示品目があった場合は表示しない。
                if(this.ArticleInputITFJANbowlData != "")
                {
                    ArticleCodeLabel.Visibility = getVisibility(!(activityStatus == ActivityStatus.ArticleInput && !this.isInspectionWorking));
                }
                else
                {
                    ArticleCodeLabel.Visibility = ViewStates.Gone;
                }
            }

            // The input-mode label stays in the layout but invisible at the location step and
            // shows only in article input otherwise. On the completion screen it is left as it
            // was.
            if(status != ActivityStatus.InspectionDone)
            {
                if(status == ActivityStatus.LocationInput)
                {
                    // ロケーション入力時は表示消す
                    ArticleInputModeLabel.Visibility = Android.Views.ViewStates.Invisible;
                }
                else
                {
                    ArticleInputModeLabel.Visibility = getVisibility(activityStatus == ActivityStatus.ArticleInput);
                }
            }

            StockMinusLabel.Visibility = getVisibility(activityStatus == ActivityStatus.StockQuantityCheck);
            StockMinusLabel.Text = "在庫マイナス！";

            FooterGridLayout.Visibility = getVisibility(!(activityStatus == ActivityStatus.InspectionDone));

            InspectionDoneTextView.Visibility = getVisibility(activityStatus == ActivityStatus.InspectionDone);

            #region メニュー切り替え

            BackTextView.Text = "戻る";

            BackImageView.Visibility = BackTextView.Visibility = getVisibility(!(activityStatus == ActivityStatus.InspectionDone), true);

            // The Skip item is relabelled per state to match what SkipButton_Clicked sends in that
            // state.
            if(activityStatus == ActivityStatus.ArticleInput)
            {
                SkipTextView.Text = "強制登録";
            }
            else if(activityStatus == ActivityStatus.StockQuantityCheck)
            {
                SkipTextView.Text = "続行";
            }
            else if(activityStatus == ActivityStatus.ShortageConfirm)
            {
                SkipTextView.Text = "済";
            }
            else
            {
                SkipTextView.Text = "SKIP";
            }

            if(activityStatus == ActivityStatus.ArticleInput || activityStatus == ActivityStatus.ShortageConfirm)
            {
                SkipImageView.SetImageResource(Resource.Drawable.ba_touroku);
            }
            else
            {
                SkipImageView.SetImageResource(Resource.Drawable.ba_forward);
            }

            if(activityStatus == ActivityStatus.ArticleInput)
            {
                if(helper.SystemSettings.DisplayArticleCode)
                {
                    SwitchTextView.Text = "入力切替";
                    SwitchImageView.SetImageResource(Resource.Drawable.ba_gearOutline2);
                    SwitchImageView.Visibility = getVisibility(true);
                    SwitchTextView.Visibility = getVisibility(true);
                }
                else
                {
                    SwitchImageView.Visibility = getVisibility(false, true);
                    SwitchTextView.Visibility = getVisibility(false, true);
                }
            }
            else if(activityStatus == ActivityStatus.QuantityInput)
            {
                SwitchTextView.Text = "補助";
                SwitchImageView.SetImageResource(Resource.Drawable.zaikosyoukai);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                SwitchImageView.Visibility = getVisibility(false, true);
                SwitchTextView.Visibility = getVisibility(false, true);
            }

            if(activityStatus == ActivityStatus.ArticleInput && this.isInspectionWorking)
            {
                DoneTextView.Text = "数量入力";
                DoneImageView.SetImageResource(Resource.Drawable.ba_tsuika);
                DoneImageView.Visibility = getVisibility(true, true);
                DoneTextView.Visibility = getVisibility(true, true);
            }
            else
            {
                DoneImageView.Visibility = getVisibility(false, true);
                DoneTextView.Visibility = getVisibility(false, true);
            }

            // The Skip item shows in article input while a detail is pinned, and in the location,
            // stock-check and shortage-confirm states. It is hidden in quantity input, on the
            // completion screen, and in article input with no detail pinned.
            if((activityStatus == ActivityStatus.ArticleInput && isInspectionWorking)
               || (activityStatus != ActivityStatus.ArticleInput && activityStatus != ActivityStatus.QuantityInput && activityStatus != ActivityStatus.InspectionDone))
            {
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(true, true);
            }
            else
            {
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(false, true);
            }

            #endregion メニュー切り替え

            #region プレビュー切替

            // EditとViewView2つあるから一方を消し忘れるとえらいことが起こる
            ArticleEdit.Visibility = getVisibility(activityStatus == ActivityStatus.ArticleInput);
            ArticleDispLabel.Visibility = getVisibility(!(activityStatus == ActivityStatus.ArticleInput));

            // The location edit and label are toggled only when locations are used; otherwise
            // DispLabel has already hidden them.
            if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {   
                LocationEdit.Visibility = getVisibility(activityStatus == ActivityStatus.LocationInput);
                LocationDispLabel.Visibility = getVisibility(activityStatus != ActivityStatus.LocationInput);
            }

            QuantityEdit.Visibility = getVisibility(activityStatus == ActivityStatus.QuantityInput);
            QuantityDispLabel.Visibility = getVisibility(!(activityStatus == ActivityStatus.QuantityInput));

            if(DeviceHasHardwareKeyboard)
            {
                // SkipTextView2 can take focus only in the stock check, so ENT in other states
                // does not land on it.
                SkipTextView2.Focusable = SkipTextView2.FocusableInTouchMode = (activityStatus == ActivityStatus.StockQuantityCheck);
            }

            #region 数量制御（上部）
            // With a detail pinned, the quantity header shows the indicated and remaining
            // quantities on white, and the remaining count appears only after part of the detail
            // is registered. Example: indicated 10 with remaining 10 hides it; remaining 4 shows
            // 4. Without a detail, the fields are emptied and the input frames turn gray.
            if(targetIndicationDetailNo > 0)
            {
                Quantity indicationQty = targetIndicationDetail.Quantity;
                Quantity totalQty = targetIndicationDetail.UndoneRealQuantity;

                IndicationQuantityDispLabel.Text = indicationQty.ToString();
                TotalQuantityTitleTextLabel.Text = "残";

                TotalQuantityDispLabel.Text = totalQty.ToString();

                bool isConspicuous = (indicationQty - totalQty) > 0;

                TotalQuantitySpaceTextLabel.Visibility = getVisibility(isConspicuous);
                TotalQuantityTitleTextLabel.Visibility = getVisibility(isConspicuous);
                TotalQuantityDispLabel.Visibility = getVisibility(isConspicuous);

                // 入力エリアの枠の背景を白に戻す
                GridLayout1.Background = GetDrawable(Resource.Color.backcolor_white);
                GridLayout2.Background = GetDrawable(Resource.Color.backcolor_white);

                // ロケーションの枠線の色を元に戻す
                LocationDispLabel.Background = GetDrawable(Resource.Drawable.frame_summary);

                // 入力エリアの下の枠の背景を白に戻す
                ArticleInfoRelativeLayout.Background = GetDrawable(Resource.Color.backcolor_white);

                // 品目名称の枠線の色を元に戻す
                ArticleDispLabel.Background = GetDrawable(Resource.Drawable.frame_summary);
            }
            else
            {
                TotalQuantitySpaceTextLabel.Visibility = getVisibility(false);
                TotalQuantityTitleTextLabel.Visibility = getVisibility(false);
                TotalQuantityDispLabel.Visibility = getVisibility(false);

                TotalQuantityDispLabel.Text = "";
                IndicationQuantityDispLabel.Text = "";
                InputTotalQuantityDispLabel.Text = "";

                // 入力エリアの枠の背景をグレーにする
                GridLayout1.Background = GetDrawable(Resource.Color.backcolor_gray);
                GridLayout2.Background = GetDrawable(Resource.Color.backcolor_gray);

                // ロケーションの枠線をグレーにする
                LocationDispLabel.Background = GetDrawable(Resource.Drawable.frame_summary_gray);

                // 入力エリアの下の枠の背景をグレーにする
                ArticleInfoRelativeLayout.Background = GetDrawable(Resource.Color.backcolor_gray);

                // 品目名称の枠線をグレーにする
                ArticleDispLabel.Background = GetDrawable(Resource.Drawable.frame_summary_gray);
            }

            #endregion

            #endregion プレビュー切替
        }

        /// <summary>
        /// スキャン対象の項目ID取得
        /// </summary>
        /// <returns>スキャン対象の項目ID</returns>
        protected override int getScannerTargetItem()
        {
            // States other than location, article and quantity report NONE. Article input reports
            // ArticleCode in article-code mode and Keycode in every other mode.
            int targetItem = (int)CommonInfo.ScannerTargetItem.NONE;

            // 各処理状態でスキャン対象を判別
            switch(activityStatus)
            {
                case ActivityStatus.ArticleInput:
                    if(articleInputMode == Xamarin.Common.CommonInfo.InputMode.ArticleCode)
                    {
                        targetItem = (int)CommonInfo.ScannerTargetItem.ArticleCode;
                    }
                    else
                    {
                        targetItem = (int)CommonInfo.ScannerTargetItem.Keycode;
                    }
                    break;

                case ActivityStatus.LocationInput:
                    targetItem = (int)CommonInfo.ScannerTargetItem.Location;
                    break;

                case ActivityStatus.QuantityInput:
                    targetItem = (int)CommonInfo.ScannerTargetItem.Quantity;
                    break;
            }

            return targetItem;
        }

        private void StartInspection(ShipmentIndicationSlip slip)
        {
            // Counts done and shortage-done details for the counter and notes whether any detail
            // names a location. Example: 3 of 10 details done shows 003/010.
            int count = 0;
            this.containsLocationSpecified = false;
            if(slip != null)
            {
                foreach(var indicationDetail in slip.Details)
                {
                    if(indicationDetail.IsDone || indicationDetail.IsShortageDone)
                    {
                        count++;
                    }

                    if(indicationDetail.Location.Code.CodeValue != "")
                    {
                        this.containsLocationSpecified = true;
                    }
                }
            }
            CounterLabel.Text = count.ToString("000") + "/" + slip.Details.Count.ToString("000");
        }

        private void Detailfixed(int detailListCount)
        {
            // Pins a target from detailList. No candidates changes nothing. One candidate, or
            // quantity input with several, copies the first candidate's fields into a new target
            // and marks the entry in progress. With several candidates in other states, the target
            // is dropped unless an entry is in progress.
            if(detailListCount == 0)
            {
                return;
            }
            else if(detailListCount == 1 || this.activityStatus == ActivityStatus.QuantityInput)
            {
                targetIndicationDetail = new IndicationSlipDetail();
                targetIndicationDetailNo = targetIndicationDetail.DetailNo = detailList[0].DetailNo;
                targetIndicationDetail.Article = detailList[0].Article;
                targetIndicationDetail.Lot = detailList[0].Lot;
                targetIndicationDetail.Lot2 = detailList[0].Lot2;
                targetIndicationDetail.Location = detailList[0].Location;
                targetIndicationDetail.StockStatus = detailList[0].StockStatus;
                targetIndicationDetail.Quantity = detailList[0].Quantity;
                targetIndicationDetail.UndoneRealQuantity = detailList[0].UndoneRealQuantity;

                // The name is set unless a picture will be shown, its URL is non-empty and the
                // name label is still empty.
                if(!helper.SystemSettings.SearchConditionShowPicture
                    || CommonFunc.GetArticleImageURL(resultDetail.Article) == ""
                    || this.ArticleNameLabel.Text != "")
                {
                    this.SetArticleName();
                }

                ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;
                this.isInspectionWorking = true;
            }
            else
            {
                // A target number left over with no entry in progress is dropped.
                if(!isInspectionWorking && targetIndicationDetailNo > 0)
                {
                    targetIndicationDetailNo = 0;
                    targetIndicationDetail = new IndicationSlipDetail();
                }

                this.SetArticleName();

                if(targetIndicationDetailNo > 0)
                {
                    ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;
                }
                else
                {
                    // Without a target, the unit comes from the scanned article.
                    ArticleUnitLabel.Text = resultDetail.Article.Unit;
                }
            }
        }
        #endregion private method
    }
}
