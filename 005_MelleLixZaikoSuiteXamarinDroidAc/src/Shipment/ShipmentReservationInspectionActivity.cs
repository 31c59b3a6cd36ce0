/*
 * Runs a step-by-step shipment inspection of one reservation slip read from the DataStore entry
 * "Q_Slip", checking each entry against the planned detail in targetReservationDetail. Taps,
 * editor actions, F-keys and scans become element strings. ActivityStatusUpdate sends each one to
 * the Operation method for the current activityStatus, which calls the matching *Process and
 * CheckInput* methods. NextActivation and BackActivation then choose the next step from the
 * warehouse settings and the planned detail. A matching quantity leads to RegistHT, which posts
 * the pick and then either closes the screen or loads the next uninspected detail.
 */
using System;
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
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using GridLayout = AndroidX.GridLayout.Widget.GridLayout;
using InputMode = MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo.InputMode;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
    /// <summary>
    /// The screen is locked to portrait. AdjustPan makes the soft keyboard pan the window instead
    /// of resizing it, so the input row at the bottom stays visible.
    /// </summary>
    [Android.App.Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ShipmentReservationInspectionActivity : AbstractActivity
    {
        #region フィールド
        /// <summary>
        /// Read from the DataStore entry "Q_Slip" in ActivityInit and LoadInstanceState.
        /// LoadInstanceState also replaces it with a freshly selected copy. RegistHT only uses its
        /// refreshed copy to recount, so this field keeps the earlier slip, and EnableControls
        /// reads its Details.Count.
        /// </summary>
        private ShipmentReservationSlip reservationSlip;

        /// <summary>
        /// Position of the shown detail among the remaining ones. SkipSlipDetail moves it by one
        /// and RegistHT resets it to 0. EnableControls uses it for the footer: "次へ" shows while
        /// DetailIndex &lt; Details.Count - InspectionDoneCount - 1, and "前へ" while it is above 0.
        /// With 5 details and 2 done, indexes 0 and 1 show "次へ" and index 2 hides it.
        /// </summary>
        private int DetailIndex = 0; //予定明細IndexNo

        /// <summary>
        /// Number of slip details whose Inspection1DoneDate is not DateTime.MinValue.
        /// StartInspection recomputes it, and it feeds both the counter label and the footer
        /// visibility rules.
        /// </summary>
        private int InspectionDoneCount = 0; // チェック済件数

        /// <summary>
        /// Copy of DetailIndex taken when the operator leaves location or article input with
        /// "指示変更". A Back from the detail list restores it, so browsing the list and cancelling
        /// returns to the same detail.
        /// </summary>
        private int DetailIndex_bak = 0; //予定明細行番backup

        /// <summary>
        /// Set by RegistHT when the server returns a ShipmentResultSlip, meaning every detail is
        /// inspected. It is saved in the bundle so that a restored instance finishes at once
        /// instead of reopening a completed slip.
        /// </summary>
        private bool isInspectionCompleted = false; // 完了したかどうか

        #region コントロール

        private TextView CounterLabel;
        private ScrollView HeaderScrollView;

        #endregion

        #region WidgetList

        private GridLayout GridLayout1;
        private GridLayout GridLayout2;
        private GridLayout GridLayout3;
        private GridLayout GridLayout4;
        private RelativeLayout ArticleInfoRelativeLayout;

        private GridLayout InputSpaceGridLayout;
        private GridLayout InputIndicationGridLayout;
        private GridLayout InputGridLayout;
        private GridLayout FooterGridLayout;

        private TextView PickingSelectTextView;
        private TextView ReservationNoTitleTextView;
        private TextView ReservationNoTextView;
        private TextView LocationTitleSpaceLabel;
        private TextView LocationTitleLabel;
        private TextView LocationDispLabel;
        private TextView ArticleTitleLabel;
        private MultilineTextView ArticleDispLabel;
        private MultilineTextView ArticleCodeLabel;
        private MultilineTextView ArticleNameLabel;
        private TextView ArticleUnitLabel;
        private ImageView ArticleImage;
        private TextView Lot1TitleSpaceLabel;
        private TextView Lot1TitleLabel;
        private MultilineTextView Lot1DispLabel;
        private TextView Lot2TitleSpaceLabel;
        private TextView Lot2TitleLabel;
        private MultilineTextView Lot2DispLabel;
        private TextView StockStatusTitleSpaceLabel;
        private TextView StockStatusTitleLabel;
        private TextView StockStatusDispLabel;
        private TextView QuantityTitleLabel;
        private TextView QuantityDispLabel;

        private TextView IndicationTitleLabel;
        private TextView IndicationDispLabel;
        private TextView InputTitleLabel;
        private EditText InputEdit;
        private ImageButton InputScanButton;

        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SwitchImageView;
        private TextView SwitchTextView;
        private ImageView PrevImageView;
        private TextView PrevTextView;
        private ImageView SkipImageView;
        private TextView SkipTextView;
        private TextView SkipTextView2;

        private MultilineTextView AttentionMessageCommonTextView;
        private MultilineTextView AttentionMessageShipmentTextView;
        #endregion

        #region 状態管理

        /// <summary>
        /// The current step. It decides which Operation method handles each event and which footer
        /// captions EnableControls shows. ActivityInit moves it on before the user sees the initial
        /// value.
        /// </summary>
        private ActivityStatus activityStatus = ActivityStatus.LocationInput;

        /// <summary>
        /// Quantity text prefilled into the quantity field. setQrGs1Data fills it from a QR/GS1
        /// quantity, and ArticleInputActivation and ArticleDispClear clear it.
        /// </summary>
        private string labelPackageQuantityString = ""; // 予定数につける梱包数量

        /// <summary>
        /// Quantity text taken from a GS1 lot-1 scan by Lot1InputProcess. DispQuantity prefers it
        /// over labelPackageQuantityString. Lot1InputActivation clears it.
        /// </summary>
        private string labelPackageQuantityStringLotInput = ""; // 予定数（ロット入力用）につける梱包数量

        /// <summary>
        /// The planned detail being inspected. Every CheckInput* method compares against it,
        /// EnableControls displays its fields, and RegistHT posts its DetailNo. It is replaced by
        /// ShipmentReservation_SelectNextDetail results and by SkipSlipDetail.
        /// </summary>
        private ReservationSlipDetail targetReservationDetail = new ReservationSlipDetail(); //当該明細

        /// <summary>
        /// Snapshot of targetReservationDetail taken alongside DetailIndex_bak.
        /// DetailSelectOperation restores it on Back and then resets this field to a new empty
        /// detail.
        /// </summary>
        private ReservationSlipDetail targetReservationDetail_bak = new ReservationSlipDetail(); //明細backup

        #endregion
        #endregion

        #region イベント関連
        #region OnActivityResult(戻るボタン)
        /// <summary>
        /// Handles results from the article-selection screen (RequestCode.ArticleSelect) and from
        /// the quantity helper started by QuantityInputOperation (RequestCode.QuantityInput). Any
        /// exception re-activates the current step, to clear half-done input, before the error is
        /// shown.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // Every branch reads SystemSettings, so nothing is processed while they are
                // unavailable.
                if (helper.SystemSettings == null) return;

                // Turns the raw request code back into the RequestCode enum so the switch can name
                // its cases. Codes that are not listed fall to default and are ignored.
                var retCode = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);

                switch (retCode)
                {
                    case RequestCode.ArticleSelect:
                        // A cancelled selection, or one without a key code, leaves the step
                        // unchanged.
                        if (resultCode == Result.Ok && data.HasExtra(Intent_Keycode))
                        {
                            // The chosen key code goes to SetArticleSelectFix. The check below
                            // then reads resultDetail.Article, and a mismatch with the planned
                            // article throws before any attention message or step change happens.
                            this.SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));
                            // 結果明細の設定
                            CheckInputArticle(resultDetail.Article,
                                () =>
                                {
                                    // A QR or GS1 article code carries its lots in the same scan.
                                    // The lots are therefore checked here, and NextActivation
                                    // later skips the separate lot steps for this bar type.
                                    if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                                    {
                                        if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                        {
                                            CheckInputLot1(resultDetail.Lot);
                                        }

                                        if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                        {
                                            CheckInputLot2(resultDetail.Lot2);
                                        }
                                    }

                                    // Keeps the packaged quantity from the selection but swaps the
                                    // article for a Clone of the planned detail's article. Later
                                    // steps then work from the reservation's article data, while
                                    // setting PackagedQuantity on the result goes to the Clone
                                    // rather than to targetReservationDetail.Article itself.
                                    var packagedQuantity = resultDetail.Article.PackagedQuantity;
                                    resultDetail.Article = targetReservationDetail.Article.Clone() as Article;
                                    resultDetail.Article.PackagedQuantity = packagedQuantity;
                                });
                            // 案件先の連絡の表示
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                            {
                                // "[CRLF]" is the line-break placeholder in the stored text.
                                // Replacing it with Environment.NewLine lets the multiline view
                                // wrap the message as written. Empty messages leave the view
                                // hidden.
                                this.AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                this.AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }
                            if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                            {
                                this.AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                                this.AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
                            }
                            // Treats the selection as a completed article entry, so the flow
                            // continues to lots, stock status or quantity as NextActivation
                            // decides.
                            NextActivation(ActivityStatus.ArticleInput);
                            // Clears the shared "Q_List" entry once the selection result has been
                            // used.
                            Framework.Application.Instance.DataStore["Q_List"] = null;
                        }
                        break;

                    case RequestCode.QuantityInput:
                        // With a hardware keyboard the quantity step is re-activated at once,
                        // before the returned total is filled in. The step therefore comes back
                        // even when the helper was cancelled.
                        if (DeviceHasHardwareKeyboard)
                        {
                            QuantityInputActivation();
                            if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                            {
                                this.InputEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                // Selects the whole returned value so the next keystroke replaces
                                // it rather than appending to it.
                                this.InputEdit.SetSelection(0, this.InputEdit.Text.Length);
                            }
                        }
                        else
                        {
                            // Without a hardware keyboard the refill waits about 100 ms on a pool
                            // thread. It is then posted back through this Handler, which was
                            // created on the UI thread, because views may only be touched there.
                            var handler = new Android.OS.Handler();
                            try
                            {
                                Task.Run(async () =>
                                {
                                    await Task.Delay(100);
                                    handler.Post(new Java.Lang.Runnable(() =>
                                    {
                                        // In this path the quantity step is re-activated and
                                        // filled only on an OK result with a total. A cancel
                                        // leaves the screen as it was.
                                        if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                                        {
                                            try
                                            {
                                                QuantityInputActivation();
                                                this.InputEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                                this.InputEdit.SetSelection(0, this.InputEdit.Text.Length);
                                            }
                                            catch (Exception ex)
                                            {
                                                ExceptionHandling(ex, false);
                                            }
                                        }
                                    }));
                                });
                            }
                            catch (Java.IO.IOException e)
                            {
                                e.PrintStackTrace();
                            }
                        }
                        break;

                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Re-runs the activation for the current step so the input field and footer are
                // reset before the error dialog appears.
                switch (this.activityStatus)
                {
                    case ActivityStatus.DetailSelect:
                        DetailSelectActivation();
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

                    case ActivityStatus.LocationInput:
                        LocationInputActivation();
                        break;

                    case ActivityStatus.QuantityInput:
                        QuantityInputActivation();
                        break;
                }

                ExceptionHandling(ex, false);
            }
        }
        #endregion
        #endregion
        #region 基本操作

        #region 画面初期表示
        /// <summary>
        /// Loads the slip, prepares labels and input mode, and moves straight to the first
        /// uninspected detail. The user starts in location or article input, not in the detail
        /// list.
        /// </summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();
            // The slip must have been placed in the DataStore under "Q_Slip" before this activity
            // starts. The cast assumes a ShipmentReservationSlip.
            reservationSlip = (ShipmentReservationSlip)Framework.Application.Instance.DataStore["Q_Slip"];
            // Counts the details that are already inspected and writes the counter, for example
            // "003/012".
            this.StartInspection(reservationSlip);
            this.ReservationNoTextView.Text = reservationSlip.SlipNo.ToString();
            this.ArticleNameLabel.Ellipsize = TextUtils.TruncateAt.End;
            // Two lines fit beside the code labels with no image. EnableControls switches to four
            // lines when an article picture is shown.
            this.ArticleNameLabel.SetMinLines(2);
            this.ArticleNameLabel.SetMaxLines(2);

            this.ArticleUnitLabel.Ellipsize = TextUtils.TruncateAt.End;
            this.ArticleUnitLabel.SetMinLines(1);
            this.ArticleUnitLabel.SetMaxLines(1);

            // The picture stays hidden until EnableControls finds an image URL for the planned
            // article.
            this.ArticleImage.Visibility = ViewStates.Gone;
            // ロケーションとかの表示いんちき
            if (reservationSlip.SlipType == ShipmentReservationSlipType.NormalShipment && !this.helper.SystemSettings.ShipmentNormalStockStatusSelectable)
            {
                this.StockStatusTitleSpaceLabel.Visibility = ViewStates.Gone;
                this.StockStatusTitleLabel.Visibility = ViewStates.Gone;
                this.StockStatusDispLabel.Visibility = ViewStates.Gone;
            }
            else if(reservationSlip.SlipType == ShipmentReservationSlipType.Logi)
            {
                // 倉庫間自由出荷はタイトルに追記
                this.FindViewById<TextView>(Resource.Id.PickingSelectTextView).Text += "（倉庫間）";
            }

            try
            {
                // 入力モードの設定
                articleInputMode = (this.helper.SystemSettings.ArticleCodeInputSearch) ? InputMode.ArticleCode : CommonInfo.InputMode.Barcode;

                // 結果明細の設定
                this.resultDetail = new ResultSlipDetail();

                // 段階表示変更
                NextActivation(ActivityStatus.DetailSelect);

                // 予約伝票から表示データ取得
                targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(helper.LoginStatus, reservationSlip.SlipNo.ToString(), 0, true);
                if (targetReservationDetail == null)
                {
                    // すべて検品済だったときは、画面を閉じる。
                    this.Finish();
                    return;
                }

                //段階表示変更
                NextActivation(ActivityStatus.DetailSelect);
            }
            catch (Exception ex)
            {
                // A failure during start-up closes the screen once the error dialog is dismissed,
                // because the error is handled with closePage true.
                ExceptionHandling(ex, true);
            }
        }
        #endregion
        #region 各コントロールの取得ほか

        #region コントロールの取得
        /// <summary>
        /// Binds every view from the Shipment_InspectionR layout, wires events and footer colours,
        /// and applies warehouse-dependent row visibility. ActivityInit reads these fields, so they
        /// must be bound before it runs.
        /// </summary>
        protected override void SetControls()
        {
            SetContentView(Resource.Layout.Shipment_InspectionR);

            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.inspectionScrollView);
            CounterLabel = FindViewById<TextView>(Resource.Id.InspectionCounterLabel);
            this.ReservationNoTitleTextView = this.FindViewById<TextView>(Resource.Id.InspectionReservationNoTitleTextView);
            this.ReservationNoTextView = FindViewById<TextView>(Resource.Id.InspectionReservationNoTextView);

            this.GridLayout1 = this.FindViewById<GridLayout>(Resource.Id.InspectionGridLayout1);
            this.GridLayout2 = this.FindViewById<GridLayout>(Resource.Id.InspectionGridLayout2);
            this.GridLayout3 = this.FindViewById<GridLayout>(Resource.Id.InspectionGridLayout3);
            this.GridLayout4 = this.FindViewById<GridLayout>(Resource.Id.InspectionGridLayout4);
            this.ArticleInfoRelativeLayout = FindViewById<Android.Widget.RelativeLayout>(Resource.Id.InspectionTableLayout);

            this.InputSpaceGridLayout = FindViewById<GridLayout>(Resource.Id.InspectionInputSpaceGridLayout);
            this.InputIndicationGridLayout = FindViewById<GridLayout>(Resource.Id.InspectionInputIndicationGridLayout);
            this.InputGridLayout = this.FindViewById<GridLayout>(Resource.Id.InspectionInputGridLayout);
            this.FooterGridLayout = this.FindViewById<GridLayout>(Resource.Id.inspectionFooterGridLayout);

            this.PickingSelectTextView = FindViewById<TextView>(Resource.Id.PickingSelectTextView);
            this.ArticleTitleLabel = FindViewById<TextView>(Resource.Id.InspectionArticleTitleLabel);
            this.ArticleDispLabel = FindViewById<MultilineTextView>(Resource.Id.InspectionArticleDispLabel);
            this.ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.InspectionArticleCodeLabel);
            this.ArticleNameLabel = FindViewById<MultilineTextView>(Resource.Id.InspectionArticleNameLabel);
            this.ArticleUnitLabel = FindViewById<TextView>(Resource.Id.InspectionArticleUnitLabel);
            this.ArticleImage = FindViewById<ImageView>(Resource.Id.ArticleImage);
            this.Lot1TitleLabel = FindViewById<TextView>(Resource.Id.InspectionLot1TitleLabel);
            this.Lot1DispLabel = FindViewById<MultilineTextView>(Resource.Id.InspectionLot1DispLabel);
            this.Lot2TitleLabel = FindViewById<TextView>(Resource.Id.InspectionLot2TitleLabel);
            this.Lot2DispLabel = FindViewById<MultilineTextView>(Resource.Id.InspectionLot2DispLabel);
            this.StockStatusTitleLabel = FindViewById<TextView>(Resource.Id.ShipmentResult_listHeaderStockStatusTextView);
            this.StockStatusDispLabel = FindViewById<TextView>(Resource.Id.InspectionStockStatusDispLabel);
            this.LocationTitleLabel = FindViewById<TextView>(Resource.Id.InspectionLocationTitleLabel);
            this.LocationDispLabel = FindViewById<TextView>(Resource.Id.InspectionLocationDispLabel);
            this.Lot1TitleSpaceLabel = FindViewById<TextView>(Resource.Id.Inspection_Lot1TitleSpaceLabel);
            this.Lot2TitleSpaceLabel = FindViewById<TextView>(Resource.Id.Inspection_Lot2TitleSpaceLabel);
            this.StockStatusTitleSpaceLabel = FindViewById<TextView>(Resource.Id.Inspection_StockStatusTitleSpaceLabel);
            this.LocationTitleSpaceLabel = FindViewById<TextView>(Resource.Id.Inspection_LocationTitleSpaceLabel);
            this.QuantityTitleLabel = FindViewById<TextView>(Resource.Id.InspectionQuantityTitleLabel);
            this.QuantityDispLabel = FindViewById<TextView>(Resource.Id.InspectionQuantityDispLabel);

            this.IndicationTitleLabel = FindViewById<TextView>(Resource.Id.InspectionIndicationTitleLabel);
            this.IndicationDispLabel = FindViewById<TextView>(Resource.Id.InspectionIndicationDispLabel);
            this.InputTitleLabel = FindViewById<TextView>(Resource.Id.InspectionInputTitleLabel);
            this.InputEdit = FindViewById<EditText>(Resource.Id.InspectionInputEdit);
            this.InputScanButton = FindViewById<ImageButton>(Resource.Id.InspectionInputScanButton);

            this.BackImageView = FindViewById<ImageView>(Resource.Id.InspectionBackImageView);
            this.BackTextView = FindViewById<TextView>(Resource.Id.InspectionBackTextView);
            this.SwitchImageView = FindViewById<ImageView>(Resource.Id.inspectionFooterSwitchImageView);
            this.SwitchTextView = FindViewById<TextView>(Resource.Id.inspectionFooterSwitchTextView);
            this.PrevImageView = FindViewById<ImageView>(Resource.Id.InspectionPrevImageView);
            this.PrevTextView = FindViewById<TextView>(Resource.Id.InspectionPrevTextView);
            this.SkipImageView = FindViewById<ImageView>(Resource.Id.InspectionSkipImageView);
            this.SkipTextView = FindViewById<TextView>(Resource.Id.InspectionSkipTextView);
            this.SkipTextView2 = FindViewById<TextView>(Resource.Id.InspectionSkipTextView2);

            this.AttentionMessageCommonTextView = FindViewById<MultilineTextView>(Resource.Id.InspectionAttentionMessageCommonTextView);
            this.AttentionMessageShipmentTextView = FindViewById<MultilineTextView>(Resource.Id.inspectionAttentionMessageShipmentTextView);

            // When article codes are not displayed the code label is collapsed. EnableControls
            // reapplies this on every step.
            if (!helper.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            }

            SetEventHandler();
            // The last argument is the footer slot position, 1 to 4 from left to right.
            SetFooterMenuBackColor(this.BackImageView, this.BackTextView, 1);
            SetFooterMenuBackColor(this.SwitchImageView, this.SwitchTextView, 2);
            SetFooterMenuBackColor(this.PrevImageView, this.PrevTextView, 3);
            SetFooterMenuBackColor(this.SkipImageView, this.SkipTextView, 4);

            // On devices with a hardware keyboard, Enter on the invisible SkipTextView2 acts as
            // "決定" in the detail list. EnableControls makes it focusable only in that step, and
            // DetailSelectActivation gives it focus.
            if (DeviceHasHardwareKeyboard)
            {
                this.SkipTextView2.EditorAction += (s, e) =>
                {
                    if (Services.BhtKey.IsENTKeyEvent(e.Event))
                    {
                        if (this.activityStatus == ActivityStatus.DetailSelect)
                        {
                            this.SkipButton_Clicked(s, e);
                        }
                    }
                    else
                    {
                        // Keys other than Enter are left unhandled so they keep their normal
                        // behaviour.
                        e.Handled = false;
                    }
                };
            }
            // Sets the title captions and hides the location and lot rows the warehouse does not
            // use.
            DispLabel();
        }
        #endregion
        #region イベントハンドラの作成
        /// <summary>
        /// Connects the input field, footer buttons and touch areas to ActivityStatusUpdate and the
        /// helper-panel toggles. Each footer action has both an image and a text view, and both are
        /// wired to the same handler.
        /// </summary>
        private void SetEventHandler()
        {
            int[] editTextList =
            {
                Resource.Id.InspectionInputEdit,
            };
            foreach (var n in editTextList)
            {
                // Text changes made while ActivityStatusUpdate is running are ignored. Activations
                // clear InputEdit.Text inside that call, and without the guard each clear would
                // re-enter the state machine.
                FindViewById<EditText>(n).TextChanged += (sender, e) =>
                {
                    if (!isActivityStatusUpdate)
                    {
                        this.ActivityStatusUpdate(EL_TEXT_CHANGE);
                    }
                };
                FindViewById<EditText>(n).EditorAction += (sender, e) =>
                {
                    // Done, Next and the terminal's Enter key all count as confirming the entry.
                    if (e.ActionId == ImeAction.Done ||
                        e.ActionId == ImeAction.Next ||
                        BhtKey.IsENTKeyEvent(e.Event))
                    {
                        this.ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }
                    // Every editor action, handled or not, restarts the auto-logout timer.
                    updateAutoLogoutTimer(sender, e);
                };
            }

            // スキャンボタン
            this.InputScanButton.Click += ScanButton_Clicked;
            // 戻るボタン
            this.BackImageView.Click += BackButton_Clicked;
            this.BackTextView.Click += BackButton_Clicked;
            // 切替・補助・次へボタン
            this.SwitchImageView.Click += SwitchButton_Clicked;
            this.SwitchTextView.Click += SwitchButton_Clicked;
            // 前へボタン
            this.PrevImageView.Click += PrevButton_Clicked;
            this.PrevTextView.Click += PrevButton_Clicked;
            // SKIP・決定ボタン
            this.SkipImageView.Click += SkipButton_Clicked;
            this.SkipTextView.Click += SkipButton_Clicked;

            // スクロールされたら、キーボードと入力支援を隠す
            this.HeaderScrollView.Touch += HeaderScrollView_Touch;
            this.FooterGridLayout.Touch += HeaderScrollView_Touch;
            this.InputGridLayout.Touch += HeaderScrollView_Touch;
            // EditBoxにタッチしたら・フォーカスを受け取ったら、入力支援表示
            this.InputEdit.Click += InputEdit_Click;
        }

        private void InputEdit_Click(object sender, EventArgs e)
        {
            IndicationVisible(true);
        }

        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            HideKeyboard(this.InputEdit);
            this.IndicationVisible(false);
        }
        #endregion
        #endregion
        #region シーン遷移ほか

        #region 入力ミス防止ルール遵守処理
        // ロケーション入力の共通処理
        private void LocationInputProcess(string inputData, string bartype)
        {
            // Validates a location entry through the inherited LocationInput, which passes the
            // parsed location to the callback. The planned location must match. On success the
            // value is written into both the result and the location label.
            try
            {
                this.LocationInput(inputData, bartype, location =>
                {
                    // 入力されたロケーションのチェック（品目・入力モードに変更は無し）
                    this.CheckInputLocation(location);

                    // SCAN入力でなければバイブ鳴動
                    if (!scanned)
                    {
                        DeviceService.Instance.BeepOK();
                    }

                    // 入力OKの時結果投入
                    this.resultDetail.Location.Code.CodeValue = LocationDispLabel.Text = location.Code.CodeValue;
                });
            }
            catch (Exception ex)
            {
                // Clears the entry and reopens location input, then rethrows so the caller's catch
                // shows the error.
                this.InputEdit.Text = "";
                this.LocationInputActivation();
                throw ex;
            }
        }

        // 品目入力の共通処理
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            // Because the method is async void, nothing thrown after the await reaches
            // ArticleInputOperation. Every failure is therefore handled in this method's own catch
            // or callback.
            try
            {
                // An empty entry is rejected unless blank article entry is enabled in the
                // settings.
                if (!helper.SystemSettings.EnableBlankEnterArticle && string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力して下さい");
                }
                // A beep is given only for typed entries. Scanned ones are assumed to have had the
                // scanner's own feedback.
                if (!scanned)
                {
                    DeviceService.Instance.BeepOK();
                }
                await ArticleInputAsync(inputData, articleInputMode, bartype, result =>
                {
                    // A false result from ArticleInputAsync resets the field and stays in article
                    // input.
                    if (!result)
                    {
                        this.InputEdit.Text = "";
                        ArticleInputActivation();
                        return;
                    }

                    // When TransitionKeyCodeInput returns true the step is not advanced here.
                    // Otherwise the attention messages are shown and the flow moves past article
                    // input.
                    if (!TransitionKeyCodeInput())
                    {
                        // 案件先の連絡の表示
                        if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                        {
                            this.AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                            this.AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                        }
                        if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                        {
                            this.AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                            this.AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
                        }

                        NextActivation(ActivityStatus.ArticleInput);
                    }
                    // Re-enables the gate that the Operation methods test with
                    // isEnabledNextEvent(false) before accepting a confirm.
                    isEnabledNextEvent(true);
                });
            }
            catch (Exception ex)
            {
                this.InputEdit.Text = "";
                ArticleInputActivation();
                this.ExceptionHandling(ex, false);
            }
        }

        protected override void setQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, CommonInfo.InputMode inputMode, bool checkLot, Action<bool> afterSetData)
        {
            // Handles decoded QR/GS1 data. It checks that lots appear only when the warehouse uses
            // them, then looks up the barcode. One hit is compared with the planned article.
            // Several hits leave the article blank for a later choice. In both cases the quantity
            // and lots are stored and afterSetData reports success or failure.
            try
            {
                // ロットが使わない場合は品目一致でない場合も進むのがロット入力処理だが、ロット情報が使わないのにロットが含まれていれば不整合
                if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && qrGs1Data.lot1 != "")
                {
                    throw new Exception(ErrInfo.ErrCode.ERR_17.ToString());
                }
                if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && qrGs1Data.lot2 != "")
                {
                    throw new Exception(ErrInfo.ErrCode.ERR_18.ToString());
                }

                var articles = CommonFunc.GetArticle(this.helper.LoginStatus, qrGs1Data.barcode, inputMode.ToMaui(), helper.SystemSettings);
                if (articles.Count == 0)
                {
                    // Clears the result article before reporting ERR_55, so the earlier article is
                    // not kept.
                    this.resultDetail.Article = new Article();
                    throw new Exception(ErrInfo.ErrCode.ERR_55.ToString());
                }

                if (articles.Count == 1)
                {
                    CheckInputArticle(articles[0],
                        () =>
                        {
                            // After a match the result takes the planned detail's article object
                            // itself.
                            this.resultDetail.Article = targetReservationDetail.Article;

                            decimal qty;
                            // A quantity field that cannot be parsed, such as a blank one, counts
                            // as 0, which skips the prefill below.
                            if (!decimal.TryParse(qrGs1Data.quantity, out qty))
                            {
                                qty = 0;
                            }
                            this.DecimalCheck(qty);
                            this.resultDetail.Quantity = qty;

                            if (resultDetail.Quantity != 0)
                            {
                                // A non-zero quantity is kept as text so QuantityInputActivation
                                // can prefill it. For example, a quantity of "24" becomes the
                                // initial value of the quantity field.
                                this.labelPackageQuantityString = resultDetail.Quantity.ToStringHT();
                            }

                            // In ITF mode the packaged quantity comes from whichever of the three
                            // ITF slots equals the scanned code. If the code matches ITFCode2,
                            // ITFPackagedQuantity2 is used. If none matches, the packaged quantity
                            // is left as it was.
                            if (inputMode == CommonInfo.InputMode.ITFNoAndPackagedQty)
                            {
                                // バインダのITFに格納
                                if (this.resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
                                {
                                    this.resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                                }
                                else if (this.resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
                                {
                                    this.resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                                }
                                else if (this.resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
                                {
                                    this.resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                                }
                            }
                        });

                    string lot1 = qrGs1Data.lot1 ?? "";
                    string chkLot2 = qrGs1Data.lot2 ?? "";

                    // With checkLot, lot 1 and then lot 2 go through LotInputSub and are compared
                    // with the planned lots. afterSetData(true) is called only after both checks
                    // pass, and any failure reports false and shows the error.
                    if (checkLot)
                    {
                        // ロット等入力処理は例外です
                        this.LotInputSub(LotID.Lot1, lot1, "", lot1r =>
                        {
                            try
                            {
                                this.CheckInputLot1(lot1r);

                                this.LotInputSub(LotID.Lot2, chkLot2, "", lot2r =>
                                {
                                    try
                                    {
                                        this.CheckInputLot2(lot2r);

                                        if (inputMode == CommonInfo.InputMode.ITFNoAndPackagedQty)
                                        {
                                            // バインダのITFに格納
                                            this.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                        }
                                        else
                                        {
                                            this.ArticleInputITFJANbowlData = "";
                                        }

                                        afterSetData(true);
                                    }
                                    catch (Exception ex)
                                    {
                                        afterSetData(false);
                                        this.ExceptionHandling(ex, false);
                                    }
                                });
                            }
                            catch (Exception ex)
                            {
                                afterSetData(false);
                                this.ExceptionHandling(ex, false);
                            }
                        });
                    }
                    else
                    {
                        if (inputMode == CommonInfo.InputMode.ITFNoAndPackagedQty)
                        {
                            // バインダのITFに格納
                            this.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                        }
                        else
                        {
                            this.ArticleInputITFJANbowlData = "";
                        }

                        afterSetData(true);
                    }
                }
                else
                {
                    // With several matches the article is left blank, and the count is recorded
                    // for the code that resolves the choice.
                    this.ArticleSearchCount = articles.Count;

                    resultDetail.Article = new Article();

                    if (checkLot)
                    {
                        // ロット等入力処理は例外です
                        string lot1 = qrGs1Data.lot1 ?? "";
                        string chkLot2 = qrGs1Data.lot2 ?? "";

                        this.LotInputSub(LotID.Lot1, lot1, "", lot1r =>
                        {
                            try
                            {
                                this.LotInputSub(LotID.Lot2, chkLot2, "", lot2r =>
                                {
                                    // 結果オブジェクトに保存
                                    this.resultDetail.Lot = lot1r;
                                    this.resultDetail.Lot2 = lot2r;

                                    decimal qty;
                                    if (!decimal.TryParse(qrGs1Data.quantity, out qty))
                                    {
                                        qty = 0;
                                    }
                                    this.DecimalCheck(qty);
                                    this.resultDetail.Quantity = qty;

                                    if (resultDetail.Quantity != 0)
                                    {
                                        // バインダ梱包数、何が入っているか、どの梱包数を使用するかは、品目選択、品目マスタ参照が完了しないとわからない))
                                        this.labelPackageQuantityString = resultDetail.Quantity.ToStringHT();
                                    }

                                    if (inputMode == CommonInfo.InputMode.ITFNoAndPackagedQty)
                                    {
                                        // バインダのITFに格納
                                        this.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                    }
                                    else
                                    {
                                        this.ArticleInputITFJANbowlData = "";
                                    }

                                    afterSetData(true);
                                });
                            }
                            catch (Exception ex)
                            {
                                afterSetData(false);
                                this.ExceptionHandling(ex, false);
                            }
                        });
                    }
                    else
                    {
                        // Without checkLot the quantity and ITF handling match the single-hit
                        // path, but no article comparison is made.
                        decimal qty;
                        if (!decimal.TryParse(qrGs1Data.quantity, out qty))
                        {
                            qty = 0;
                        }
                        this.DecimalCheck(qty);
                        this.resultDetail.Quantity = qty;

                        if (resultDetail.Quantity != 0)
                        {
                            // バインダ梱包数、何が入っているか、どの梱包数を使用するかは、品目選択、品目マスタ参照が完了しないとわからない))
                            this.labelPackageQuantityString = resultDetail.Quantity.ToStringHT();
                        }

                        if (inputMode == CommonInfo.InputMode.ITFNoAndPackagedQty)
                        {
                            // バインダのITFに格納
                            this.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                        }
                        else
                        {
                            this.ArticleInputITFJANbowlData = "";
                        }

                        afterSetData(true);
                    }
                }
            }
            catch (Exception)
            {
                // Errors are passed on to the caller unchanged.
                throw;
            }
        }

        // 品目KeyCode入力の共通処理
        protected override void ArticleKeyCodeInputProcessSub(string inputData, CommonInfo.InputMode inputMode)
        {
            // Maximum accepted length by input mode: 50 for article code and both JAN bowl modes,
            // Article.MAX_LENGTH_NAME1 for SupplierJan, and 32 otherwise. A 40-character entry
            // fails with ERR_14 in barcode mode but passes in article-code mode.
            var maxLength = 32;
            if (inputMode == InputMode.ArticleCode)
            {
                maxLength = 50;
            }
            else if (inputMode == InputMode.SupplierJan)
            {
                maxLength = Article.MAX_LENGTH_NAME1;
            }
            else if (inputMode == InputMode.ITFJANbowlNo1 || inputMode == InputMode.ITFJANbowlNo2)
            {
                maxLength = 50;
            }
            if (inputData.Length > maxLength)
            {
                throw new Exception(ErrInfo.ErrCode.ERR_14.ToString());
            }
            // No hit fails with ERR_55. The hit count is recorded for every non-empty result.
            var articles = CommonFunc.GetArticle(this.helper.LoginStatus, inputData, inputMode.ToMaui(), helper.SystemSettings);
            if (articles.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.ERR_55.ToString());
            }
            this.ArticleSearchCount = articles.Count;
            // In the ITF and JAN bowl modes the typed code is remembered so later steps can know
            // which packaging was entered.
            if (inputMode == InputMode.ITFJANbow || inputMode == InputMode.ITFJANbowlNo1 || inputMode == InputMode.ITFJANbowlNo2)
            {
                this.ArticleInputITFJANbowlData = inputData;
            }
            else
            {
                this.ArticleInputITFJANbowlData = "";
            }
            // With more than one hit this method only records the count and the bowl code.
            if (articles.Count == 1)
            {
                CheckInputArticle(articles[0],
                    () =>
                    {
                        // A Clone of the planned article becomes the result article, so the
                        // packaged quantity chosen below is set on the result article rather than
                        // directly on targetReservationDetail.Article.
                        this.resultDetail.Article = targetReservationDetail.Article.Clone() as Article;
                        // 入荷予定数に控えている、ITFバインダと、梱包数量を選択するロジック。
                        if (inputMode == InputMode.ITFJANbow)
                        {
                            if (this.resultDetail.Article.ITFCode1 == inputData)
                            {
                                this.resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                            }
                            else if (this.resultDetail.Article.ITFCode2 == inputData)
                            {
                                this.resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                            }
                            else if (this.resultDetail.Article.ITFCode3 == inputData)
                            {
                                this.resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                            }
                        }
                        // ここから取った場合は、梱包数量を選択するマスタの数値を適用する。
                        // ただし、このやり方だと、他の品目と梱包数量が重複する場合に検知ができない。
                        else if (inputMode == InputMode.ITFJANbowlNo1 || inputMode == InputMode.ITFJANbowlNo2)
                        {
                            // The JAN bowl modes look for a match among the three JAN bowl codes
                            // instead. If none matches, the remembered bowl code is cleared, and
                            // the packaged quantity is left unchanged.
                            if (this.resultDetail.Article.JANbowlCode1 == inputData)
                            {
                                this.resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity1;
                            }
                            else if (this.resultDetail.Article.JANbowlCode2 == inputData)
                            {
                                this.resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity2;
                            }
                            else if (this.resultDetail.Article.JANbowlCode3 == inputData)
                            {
                                this.resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity3;
                            }
                            else
                            {
                                this.ArticleInputITFJANbowlData = "";
                            }
                        }
                    });
            }
        }

        private void Lot1InputProcess(string inputData, string bartype, Action<bool> afterInput)
        {
            // Validates lot 1 through the inherited Lot1Input, which returns lot 1, lot 2 and
            // whether the entry was GS1. A GS1 entry fills lot 2 in the same step, and afterInput
            // receives that flag. The second callback resets the step without showing an error.
            try
            {
                this.Lot1Input(inputData, bartype, (lot1, lot2, isGS1Input) =>
                {
                    try
                    {
                        // 入力されたロット１のチェック（品目・入力モードに変更は無し）
                        this.CheckInputLot1(lot1);
                        // Lot 2 is checked here only when the entry was GS1 and so carried it.
                        if (isGS1Input)
                        {
                            this.CheckInputLot2(lot2);
                        }

                        // SCAN入力でなければバイブ鳴動
                        if (!scanned)
                        {
                            DeviceService.Instance.BeepOK();
                        }

                        // 入力OKの時結果投入
                        if (resultDetail.Lot == "") { resultDetail.Lot = this.Lot1DispLabel.RawText; }
                        if (isGS1Input)
                        {
                            resultDetail.Lot2 = this.Lot2DispLabel.RawText;

                            // A GS1 quantity moves from the result into the lot-input prefill and
                            // the result quantity drops to 0. The quantity step then shows it, and
                            // the operator still has to confirm it.
                            if (this.resultDetail.Quantity != 0)
                            {
                                labelPackageQuantityStringLotInput = this.resultDetail.Quantity.ToStringHT();
                                this.resultDetail.Quantity = 0;
                            }
                        }
                        afterInput(isGS1Input);
                    }
                    catch (Exception ex)
                    {
                        // Any check failure clears the entry and reopens lot 1 input before
                        // showing the error.
                        this.InputEdit.Text = "";
                        this.Lot1InputActivation();
                        this.ExceptionHandling(ex, false);
                    }
                }, () =>
                {
                    this.InputEdit.Text = "";
                    this.Lot1InputActivation();
                });
            }
            catch (Exception ex)
            {
                this.InputEdit.Text = "";
                this.Lot1InputActivation();
                throw ex;
            }
        }

        // ロット２入力の共通処理
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            // Same pattern as lot 1: LotInput checks lot 2 against the plan, fills it from the
            // label only when it is still empty, then continues through afterInput. Failures
            // reopen lot 2 input.
            try
            {
                this.Lot2Input(inputData, bartype, lot2 =>
                {
                    try
                    {
                        // 入力されたロット２のチェック（品目・入力モード・ロット１に変更は無し）
                        this.CheckInputLot2(lot2);

                        // SCAN入力でなければバイブ鳴動
                        if (!scanned)
                        {
                            DeviceService.Instance.BeepOK();
                        }

                        // 入力OKの時結果投入
                        if (resultDetail.Lot2 == "") { resultDetail.Lot2 = this.Lot2DispLabel.RawText; }
                        afterInput();
                    }
                    catch (Exception ex)
                    {
                        this.InputEdit.Text = "";
                        this.Lot2InputActivation();
                        this.ExceptionHandling(ex, false);
                    }
                });
            }
            catch (Exception ex)
            {
                this.InputEdit.Text = "";
                this.Lot2InputActivation();
                throw ex;
            }
        }

        // 検品数入力の共通処理
        private void QuantityInputProcess(string inputData, string bartype)
        {
            // Blank handling, comparison with the planned quantity and registration happen in that
            // order. RegistHT runs only when CheckInputQuantity throws nothing.
            var hit = false;
            try
            {
                // 空白入力可で空白だったら、入力はここで処理（Cancelと同じ、入力誘導を一度キャンセルしている）
                if (!helper.SystemSettings.EnableBlankEnterQuantity
                    && string.IsNullOrEmpty(inputData))
                {
                    DeviceService.Instance.BeepNG();
                    return;
                }

                CheckInputQuantity(inputData, bartype);

                RegistHT();
            }
            catch (Exception ex)
            {
                // Before rethrowing, the quantity step is re-activated, which refills the field
                // through DispQuantity.
                if (!hit)
                {
                    QuantityInputActivation();
                }

                throw ex;
            }
        }

        // スキャンボタンクリック
        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            // Hides the soft keyboard so it does not cover the scan view opened by the base class.
            HideKeyboard(this.InputEdit);
            base.ScanButton_Clicked(sender, e);
        }

        // 戻るボタンClick
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            this.ActivityStatusUpdate(EL_BACK);
        }

        // 切替・補助・次へｂボタンCllick
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // The same button means "次へ" in the detail list, "入力切替" in article input and "補助" in
            // quantity input. It does nothing in the other steps.
            if (this.activityStatus == ActivityStatus.DetailSelect)  // 「次へ」状態
            {
                this.ActivityStatusUpdate(EL_NEXT);
            }
            else if (this.activityStatus == ActivityStatus.ArticleInput)  // 「入力切替」状態
            {
                this.ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            else if (this.activityStatus == ActivityStatus.QuantityInput) // 「補助」状態
            {
                this.ActivityStatusUpdate(EL_ASSIST);
            }
        }


        // 前へ・日付選択ボタンClick
        private void PrevButton_Clicked(object sender, EventArgs e)
        {
            // In lot steps this button opens the date helper (EL_ASSIST). In every other step it
            // sends EL_PREV.
            if (this.activityStatus == ActivityStatus.Lot1Input || this.activityStatus == ActivityStatus.Lot2Input) // 「日付選択」状態
            {
                this.ActivityStatusUpdate(EL_ASSIST);
            }
            else
            {
                this.ActivityStatusUpdate(EL_PREV);
            }
        }

        // SKIP・決定ボタンCllick
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // In the detail list the SKIP button is labelled "決定" and confirms the shown detail.
            string param = EL_SKIP;
            if (this.activityStatus == ActivityStatus.DetailSelect)  // 「次へ」状態
            {
                param = EL_INPUT_COMP;
            }
            this.ActivityStatusUpdate(param);
        }

        // 画面状態更新
        protected override void ActivityStatusUpdate(string element = "")
        {
            // Sends one UI event to the Operation method for the current step.
            // isActivityStatusUpdate stays true for the whole call, so TextChanged raised by
            // programmatic edits does not re-enter. The finally block clears it even when an
            // operation throws.
            try
            {
                isActivityStatusUpdate = true;
                switch (activityStatus)
                {
                    case ActivityStatus.DetailSelect:
                        DetailSelectOperation(element);
                        break;

                    case ActivityStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;

                    case ActivityStatus.Lot1Input:
                        Lot1InputOperation(element);
                        break;

                    case ActivityStatus.Lot2Input:
                        Lot2InputOperation(element);
                        break;

                    case ActivityStatus.StockStatusInput:
                        StockStatusInputOperation(element);
                        break;

                    case ActivityStatus.LocationInput:
                        LocationInputOperation(element);
                        break;

                    case ActivityStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex, false);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        /// <summary>
        /// Handles the detail list. Confirm starts inspecting the shown detail, Next and Prev move
        /// through the uninspected details, and Back restores the detail saved when the list was
        /// opened.
        /// </summary>
        private void DetailSelectOperation(string element)
        {
            try
            {
                // Confirm is accepted only while isEnabledNextEvent(false) allows it. Otherwise
                // the event is dropped silently.
                if (element == EL_INPUT_COMP)
                {
                    // 選択可能条件を満たしていなければ、何もしない。
                    if (!isEnabledNextEvent(false)) { return; }
                }

                switch (element)
                {
                    case EL_INPUT_COMP:
                        // OKなので戻って
                        DeviceService.Instance.BeepOK();
                        // 段階表示変更
                        NextActivation(ActivityStatus.DetailSelect);
                        break;

                    case EL_NEXT: // 「次へ」ボタン
                        // 指定した件数分スキップする
                        SkipSlipDetail(true);
                        DetailSelectActivation();
                        break;

                    case EL_PREV: // 「前へ」ボタン
                        // 指定した件数分スキップする
                        SkipSlipDetail(false);
                        DetailSelectActivation();
                        break;

                    case EL_BACK: // backbutton
                        // Brings back the detail and index saved by "指示変更", discarding whatever
                        // was browsed, and resumes input on it.
                        this.targetReservationDetail = targetReservationDetail_bak.Clone() as ReservationSlipDetail;
                        this.DetailIndex = DetailIndex_bak;
                        targetReservationDetail_bak = new ReservationSlipDetail();
                        BackActivation(ActivityStatus.DetailSelect);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Handles location input. Scan and confirm validate the entry and move to article input.
        /// SKIP sends an empty entry. "指示変更" opens the detail list, and Back stops the pick and
        /// closes the screen.
        /// </summary>
        private void LocationInputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    // 選択可能条件を満たしていなければ、何もしない。
                    if (!isEnabledNextEvent(false)) { return; }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        // On devices without a built-in scanner, the scan button's visibility
                        // follows whether the field is empty, so it gives way to typed text.
                        if (this.DeviceHasScanner) { break; }
                        this.InputScanButton.Visibility = getVisibility((this.InputEdit.Text == ""), false);
                        break;

                    case EL_INPUT_SCAN: // スキャン入力
                        // If LocationInputProcess throws, NextActivation is not reached and the
                        // error is handled by the catch below.
                        LocationInputProcess(scanData, barcordType);
                        NextActivation(ActivityStatus.LocationInput);
                        break;

                    case EL_INPUT_COMP: // 決定
                        LocationInputProcess(InputEdit.Text, "");
                        NextActivation(ActivityStatus.LocationInput);
                        break;

                    case EL_PREV: // 「前へ」ボタン
                        DeviceService.Instance.BeepOK();
                        // Saves the current detail and index before opening the list, so Back in
                        // the list can return to them.
                        this.targetReservationDetail_bak = this.targetReservationDetail.Clone() as ReservationSlipDetail;
                        this.DetailIndex_bak = this.DetailIndex;
                        DetailSelectActivation();
                        break;

                    case EL_SKIP: // 「SKIP」ボタン
                        // SKIP clears the field and validates an empty location.
                        // CheckInputLocation accepts it only when EnableBlankEnterLocation is set,
                        // which is also when EnableControls shows the SKIP button.
                        this.InputEdit.Text = "";
                        LocationInputProcess(InputEdit.Text, "");
                        NextActivation(ActivityStatus.LocationInput);
                        break;

                    case EL_BACK: // backbutton
                        BackActivation(ActivityStatus.LocationInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Handles article input. Scan and confirm go through ArticleInputProcess, "入力切替" cycles
        /// the entry mode, SKIP submits a blank, "指示変更" opens the detail list, and Back goes to
        /// location input or ends the pick.
        /// </summary>
        private void ArticleInputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_REGIST)
                {
                    // 選択可能条件を満たしていなければ、何もしない。
                    if (!isEnabledNextEvent(false)) { return; }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (this.DeviceHasScanner) { break; }
                        this.InputScanButton.Visibility = getVisibility((this.InputEdit.Text == ""), false);
                        break;

                    case EL_INPUT_SCAN: // スキャン入力
                        ArticleInputProcess(scanData, barcordType);
                        break;

                    case EL_INPUT_COMP: // 決定
                        ArticleInputProcess(InputEdit.Text, "");
                        break;

                    case EL_INPUT_CHANGE: // 切替、次へボタン
                        // NextInputMode cycles the mode, with conversion between the enum types on
                        // each side. The hint is set only when the mode differs from the default
                        // implied by ArticleCodeInputSearch. For example, with search on and the
                        // mode switched to barcode, the hint shows the article-code item name.
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, true).ToXamarin();
                        if (helper.SystemSettings.ArticleCodeInputSearch && articleInputMode == InputMode.Barcode)
                        {
                            // 品目検索ONでコード入力からJAN入力へ変更
                            this.InputEdit.Hint = "(" + ItemName.Instance[Items.ArticleCode] + ")";
                        }
                        else if (!helper.SystemSettings.ArticleCodeInputSearch && articleInputMode == InputMode.ArticleCode)
                        {
                            // 品目検索OFFでJAN入力からコード入力へ変更
                            this.InputEdit.Hint = "(" + ItemName.Instance[Items.BarCode] + ")";
                        }
                        else { this.InputEdit.Hint = ""; }

                        // Re-activating clears the field and redraws the indication for the new
                        // mode.
                        ArticleInputActivation();
                        break;

                    case EL_PREV: // 「前へ」ボタン
                        DeviceService.Instance.BeepOK();
                        this.targetReservationDetail_bak = this.targetReservationDetail.Clone() as ReservationSlipDetail;
                        this.DetailIndex_bak = this.DetailIndex;
                        DetailSelectActivation();
                        break;

                    case EL_SKIP: // 「SKIP」ボタン
                        // A blank submission passes only if blank article entry is enabled.
                        // CheckInputArticle then accepts the empty barcode.
                        InputEdit.Text = "";
                        ArticleInputProcess(InputEdit.Text, "");
                        break;

                    case EL_BACK: // backbutton
                        BackActivation(ActivityStatus.ArticleInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Handles lot 1 input. Scan, confirm and SKIP share commonProcess, and the date button
        /// fills the field through LotDateSelect before processing it the same way. Success always
        /// continues with NextActivation(Lot1Input), whatever the GS1 flag is.
        /// </summary>
        private void Lot1InputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    // 選択可能条件を満たしていなければ、何もしない。
                    if (!isEnabledNextEvent(false)) { return; }
                }

                // やることは同じなので、処理をまとめて結線
                Action<string> commonProcess = (el) =>
                {
                    string inputData = "";
                    string bartype = "";
                    // Confirm and the date helper read the typed text, and a scan uses the stored
                    // scanner data and bar type. SKIP clears the field and sends an empty lot.
                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        inputData = InputEdit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        inputData = scanData;
                        bartype = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {
                        InputEdit.Text = "";
                    }
                    Lot1InputProcess(inputData, bartype, _ =>
                    {
                        NextActivation(ActivityStatus.Lot1Input);
                    });
                };

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (this.DeviceHasScanner) { break; }
                        this.InputScanButton.Visibility = getVisibility((this.InputEdit.Text == ""), false);
                        break;

                    case EL_INPUT_SCAN:  // スキャン
                    case EL_INPUT_COMP:  // 決定
                    case EL_SKIP:   // SKIP
                        commonProcess(element);
                        break;

                    // The date helper is not gated by isEnabledNextEvent. Its callback processes
                    // whatever date LotDateSelect wrote into InputEdit using the lot 1 date
                    // format.
                    case EL_ASSIST:  // 日付ボタン
                        // ここも押されたらバイブ出す。
                        DeviceService.Instance.BeepOK();
                        HideKeyboard(InputEdit);
                        LotDateSelect(InputEdit, helper.SystemSettings.DateFormatingLot1, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                this.ExceptionHandling(ex, false);
                            }
                        });
                        break;

                    case EL_BACK: // backbutton
                        BackActivation(ActivityStatus.Lot1Input);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Same structure as lot 1, for lot 2 and its own date format. On success it continues with
        /// NextActivation(Lot2Input).
        /// </summary>
        private void Lot2InputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    // 選択可能条件を満たしていなければ、何もしない。
                    if (!isEnabledNextEvent(false)) { return; }
                }

                // やることは同じなので、処理をまとめて結線
                Action<string> commonProcess = (el) =>
                {
                    string inputData = "";
                    string bartype = "";
                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        inputData = InputEdit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        inputData = scanData;
                        bartype = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {
                        InputEdit.Text = "";
                    }
                    Lot2InputProcess(inputData, bartype, () =>
                    {
                        NextActivation(ActivityStatus.Lot2Input);
                    });
                };

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (this.DeviceHasScanner) { break; }
                        this.InputScanButton.Visibility = getVisibility((this.InputEdit.Text == ""), false);
                        break;

                    case EL_INPUT_SCAN:  // スキャン
                    case EL_INPUT_COMP:  // 決定
                    case EL_SKIP:  // SKIP
                        commonProcess(element);
                        break;

                    case EL_ASSIST:  // 日付ボタン
                        // ここも押されたらバイブ出す。
                        DeviceService.Instance.BeepOK();
                        HideKeyboard(InputEdit);
                        LotDateSelect(InputEdit, helper.SystemSettings.DateFormatingLot2, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                this.ExceptionHandling(ex, false);
                            }
                        });
                        break;

                    case EL_BACK: // back
                        BackActivation(ActivityStatus.Lot2Input);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Stock status cannot be edited here. Confirm or SKIP copies the planned status into the
        /// result and moves on, and Back clears the stored status code.
        /// </summary>
        private void StockStatusInputOperation(string element)
        {
            try
            {
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    // 選択可能条件を満たしていなければ、何もしない。
                    if (!isEnabledNextEvent(false)) { return; }
                }

                switch (element)
                {
                    case EL_INPUT_COMP:  // 決定
                    case EL_SKIP:  // SKIP
                        // 状態変更できないので、予定にある状態を設定
                        resultDetail.StockStatus = targetReservationDetail.StockStatus;

                        // OKなのでバイブ鳴動
                        DeviceService.Instance.BeepOK();

                        NextActivation(ActivityStatus.StockStatusInput);
                        break;

                    case EL_BACK: // backbutton
                        resultDetail.StockStatus.Code.CodeValue = "";
                        BackActivation(ActivityStatus.StockStatusInput);
                        break;

                    case EL_TEXT_CHANGE:
                        // Any text change is overwritten with the label text, so the field always
                        // shows the planned status. The guard flag keeps this write from
                        // triggering another update.
                        this.InputEdit.Text = StockStatusDispLabel.Text;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Handles quantity input. Scan, confirm and SKIP go through QuantityInputProcess, "補助"
        /// opens the quantity helper, and Back resets the result quantity before stepping back.
        /// </summary>
        private void QuantityInputOperation(string element)
        {
            try
            {
                // Unlike the lot steps, the helper button here is also gated.
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST)
                {
                    // 選択可能条件を満たしていなければ、何もしない。
                    if (!isEnabledNextEvent(false)) { return; }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (this.DeviceHasScanner) { break; }
                        this.InputScanButton.Visibility = getVisibility((this.InputEdit.Text == ""), false);
                        break;

                    case EL_INPUT_SCAN:  // スキャン
                        QuantityInputProcess(scanData, barcordType);
                        break;

                    case EL_INPUT_COMP:  // 決定
                        QuantityInputProcess(InputEdit.Text, "");
                        break;

                    case EL_SKIP:  // SKIP
                        InputEdit.Text = "";
                        QuantityInputProcess(InputEdit.Text, "");
                        break;

                    case EL_ASSIST:
                        // The packaged quantity is passed to the helper, and its total returns
                        // through OnActivityResult under RequestCode.QuantityInput.
                        var intent = new Intent(this, typeof(QuantityInputActivity));
                        intent.PutExtra(Intent_PackagedQuantity, this.resultDetail.Article.PackagedQuantity.ToString());
                        StartActivityForResult(intent, (int)RequestCode.QuantityInput);
                        // Passing 0 for both animations makes the helper open without a transition
                        // animation.
                        this.OverridePendingTransition(0, 0);
                        break;

                    case EL_BACK: // backbutton
                        resultDetail.Quantity = 0;
                        BackActivation(ActivityStatus.QuantityInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        #endregion

        #region 画面部品状態変更ルーチン

        #region 次画面への遷移時処理
        /// <summary>
        /// Chooses the next step after the one named by status. The path is DetailSelect, then
        /// location if used and planned, then article. Lots follow only for non-QR/GS1 entry, each
        /// when used and planned. Stock status is skipped for normal shipments without selectable
        /// status, and quantity comes last. After quantity the flow loops to location or article
        /// input for the next detail. With locations, no lots and a normal shipment the route is
        /// location, article, quantity, location.
        /// </summary>
        private void NextActivation(ActivityStatus status)
        {

            switch (status)
            {
                case ActivityStatus.DetailSelect:
                    if (CommonFunc.UseLocation(this.helper.LoginStatus.Warehouse, this.helper.SystemSettings) && targetReservationDetail.Location.Code.CodeValue != "")
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        ArticleInputActivation();
                    }
                    break;

                case ActivityStatus.LocationInput:
                    ArticleInputActivation();
                    break;

                case ActivityStatus.ArticleInput:
                    // A QR/GS1 entry already checked its lots, so the flow goes straight to stock
                    // status or quantity.
                    if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                    {
                        if (this.reservationSlip.SlipType == ShipmentReservationSlipType.NormalShipment && !this.helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            QuantityInputActivation();
                        }
                        else
                        {
                            StockStatusInputActivation();
                        }
                    }
                    else
                    {
                        if (CommonFunc.UseLot1(this.helper.LoginStatus.Warehouse, this.helper.SystemSettings) && targetReservationDetail.Lot != "")
                        {
                            Lot1InputActivation();
                        }
                        else if (CommonFunc.UseLot2(this.helper.LoginStatus.Warehouse, this.helper.SystemSettings) && targetReservationDetail.Lot2 != "")
                        {
                            Lot2InputActivation();
                        }
                        else
                        {
                            if (this.reservationSlip.SlipType == ShipmentReservationSlipType.NormalShipment && !this.helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                            {
                                QuantityInputActivation();
                            }
                            else
                            {
                                StockStatusInputActivation();
                            }
                        }
                    }
                    break;

                case ActivityStatus.Lot1Input:
                    // Lot 2 follows lot 1 only if the lot 1 bar type is not
                    // BARCORD_TYPE_EAN128_LOTNONE, lot 2 is used, and a lot 2 is planned.
                    if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && targetReservationDetail.Lot2 != "")
                    {
                        Lot2InputActivation();
                    }
                    else
                    {
                        if (this.reservationSlip.SlipType == ShipmentReservationSlipType.NormalShipment && !this.helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            QuantityInputActivation();
                        }
                        else
                        {
                            StockStatusInputActivation();
                        }
                    }
                    break;

                case ActivityStatus.Lot2Input:
                    if (this.reservationSlip.SlipType == ShipmentReservationSlipType.NormalShipment && !this.helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                    {
                        QuantityInputActivation();
                    }
                    else
                    {
                        StockStatusInputActivation();
                    }
                    break;

                case ActivityStatus.StockStatusInput:
                    QuantityInputActivation();
                    break;

                case ActivityStatus.QuantityInput:
                    // The attention messages belong to the article just registered, so they are
                    // hidden before the next detail starts.
                    this.AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
                    this.AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
                    if (CommonFunc.UseLocation(this.helper.LoginStatus.Warehouse, this.helper.SystemSettings) && targetReservationDetail.Location.Code.CodeValue != "")
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        ArticleInputActivation();
                    }
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region 前画面へ戻る時処理
        /// <summary>
        /// Chooses the step before the one named by status, mirroring NextActivation's conditions.
        /// Going back from location input, or from article input when no location step exists,
        /// calls Shipment_StopPickReservation and closes the screen. Attention messages are hidden
        /// whenever the flow returns to article input, so they reappear only after the article is
        /// entered again.
        /// </summary>
        private void BackActivation(ActivityStatus status)
        {
            switch (status)
            {
                case ActivityStatus.DetailSelect:
                    if (CommonFunc.UseLocation(this.helper.LoginStatus.Warehouse, this.helper.SystemSettings) && targetReservationDetail.Location.Code.CodeValue != "")
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        this.AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
                        this.AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
                        ArticleInputActivation();
                    }
                    break;

                case ActivityStatus.LocationInput:
                    // Leaving the first input step ends the pick on the server for this slip
                    // before the screen closes.
                    ZSAPIAccess.Shipment_StopPickReservation(this.helper.LoginStatus, this.reservationSlip.SlipNo);
                    this.Finish();
                    break;

                case ActivityStatus.ArticleInput:
                    if (CommonFunc.UseLocation(this.helper.LoginStatus.Warehouse, this.helper.SystemSettings) && targetReservationDetail.Location.Code.CodeValue != "")
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        ZSAPIAccess.Shipment_StopPickReservation(this.helper.LoginStatus, this.reservationSlip.SlipNo);
                        this.Finish();
                    }
                    break;

                case ActivityStatus.Lot1Input:
                    this.AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
                    this.AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
                    ArticleInputActivation();
                    break;

                case ActivityStatus.Lot2Input:
                    if (CommonFunc.UseLot1(this.helper.LoginStatus.Warehouse, this.helper.SystemSettings) && targetReservationDetail.Lot != "")
                    {
                        Lot1InputActivation();
                    }
                    else
                    {
                        this.AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
                        this.AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
                        ArticleInputActivation();
                    }
                    break;

                case ActivityStatus.StockStatusInput:

                    // The stock-status step is left by the same rules used to enter it: straight
                    // back to article input after QR/GS1 entry, otherwise to lot 2 or lot 1 when
                    // those were part of the path.
                    if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                    {
                        this.AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
                        this.AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
                        ArticleInputActivation();
                    }
                    else
                    {
                        if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && targetReservationDetail.Lot2 != "")
                        {
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLot1(this.helper.LoginStatus.Warehouse, this.helper.SystemSettings) && targetReservationDetail.Lot != "")
                        {
                            Lot1InputActivation();
                        }
                        else
                        {
                            this.AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
                            this.AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
                            ArticleInputActivation();
                        }
                    }
                    break;

                case ActivityStatus.QuantityInput:
                    // When the stock-status step was skipped on the way in, Back from quantity is
                    // handled as if leaving stock status, which lands on a lot step or article
                    // input.
                    if (this.reservationSlip.SlipType == ShipmentReservationSlipType.NormalShipment && !this.helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                    {
                        BackActivation(ActivityStatus.StockStatusInput);
                    }
                    else
                    {
                        StockStatusInputActivation();
                    }
                    break;
            }
        }
        #endregion

        #region 明細表示画面アクティベーション
        private void DetailSelectActivation()
        {
            activityStatus = ActivityStatus.DetailSelect;
            EnableControls(activityStatus);
            // The focus request is posted to run after layout, so the hardware-keyboard Enter
            // target gets focus once EnableControls has made it focusable.
            this.HeaderScrollView.Post(new Java.Lang.Runnable(() =>
            {
                if (DeviceHasHardwareKeyboard)
                {
                    this.SkipTextView2.RequestFocusFromTouch();
                }
            }));
        }
        #endregion

        #region 各入力画面アクティベーション
        /// <summary>
        /// Each input activation follows the same order: clear the field and hide the helper panel,
        /// set activityStatus, then call EnableControls. The field must be set first because
        /// EnableControls reads activityStatus for the input row. Focus moves to the field without
        /// raising the soft keyboard.
        /// </summary>
        private void LocationInputActivation()
        {
            InputEdit.Text = "";
            IndicationVisible(false);
            activityStatus = ActivityStatus.LocationInput;
            EnableControls(activityStatus);
            this.HeaderScrollView.RequestFocus();
            SetFocusAndHydeKeyboard(InputEdit);
            InputEdit.SetSelection(this.InputEdit.Text.Length);
        }

        private void ArticleInputActivation()
        {
            InputEdit.Text = "";
            // Clearing the QR/GS1 prefill here means a quantity from an earlier article scan does
            // not carry over into a new article entry.
            labelPackageQuantityString = "";
            IndicationVisible(false);

            this.activityStatus = ActivityStatus.ArticleInput;
            EnableControls(this.activityStatus);
            this.HeaderScrollView.RequestFocus();
            this.SetFocusAndHydeKeyboard(InputEdit);
            this.InputEdit.SetSelection(this.InputEdit.Text.Length);
        }

        private void Lot1InputActivation()
        {
            InputEdit.Text = "";
            IndicationVisible(false);
            // Clears the GS1 lot-quantity prefill, so only a successful lot 1 entry can set it
            // again.
            labelPackageQuantityStringLotInput = "";

            this.activityStatus = ActivityStatus.Lot1Input;
            EnableControls(this.activityStatus);
            this.HeaderScrollView.RequestFocus();
            this.SetFocusAndHydeKeyboard(InputEdit);
            this.InputEdit.SetSelection(this.InputEdit.Text.Length);
        }

        private void Lot2InputActivation()
        {
            InputEdit.Text = "";
            IndicationVisible(false);

            this.activityStatus = ActivityStatus.Lot2Input;
            EnableControls(this.activityStatus);
            this.HeaderScrollView.RequestFocus();
            this.SetFocusAndHydeKeyboard(InputEdit);
            this.InputEdit.SetSelection(this.InputEdit.Text.Length);
        }

        private void StockStatusInputActivation()
        {
            InputEdit.Text = "";
            // IndicationVisible runs while the previous step is still current, so the panel is
            // hidden on entry. It then stays hidden, because IndicationVisible ignores calls
            // during StockStatusInput.
            IndicationVisible(false);

            this.activityStatus = ActivityStatus.StockStatusInput;
            EnableControls(this.activityStatus);
            this.HeaderScrollView.RequestFocus();
            this.SetFocusAndHydeKeyboard(InputEdit);
            this.InputEdit.SetSelection(this.InputEdit.Text.Length);
        }

        private void QuantityInputActivation()
        {
            InputEdit.Text = "";
            IndicationVisible(false);
            // Prefills the field from the stored quantity text, so the clear above is overwritten
            // when a QR/GS1 quantity exists.
            DispQuantity();
            this.activityStatus = ActivityStatus.QuantityInput;
            EnableControls(this.activityStatus);
            // Scrolls to the bottom so the quantity row is visible. Without a hardware keyboard
            // the helper panel opens at once.
            this.HeaderScrollView.FullScroll(FocusSearchDirection.Down);
            this.HeaderScrollView.RequestFocus();
            this.QuantitySetFocus(InputEdit);
            if (!DeviceHasHardwareKeyboard)
            {
                IndicationVisible(true);
            }
            // Selects the whole prefilled value so typing replaces it.
            this.InputEdit.SetSelection(0, this.InputEdit.Text.Length);
        }
        #endregion
        #endregion
        #region 各種補助処理

        #region スキャン完了後の処理
        protected override void AfterScan(string inputData, string barType = "")
        {
            // The scan result is kept in fields because the Operation methods read scanData and
            // barcordType rather than parameters.
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }
        #endregion

        #region アプリケーション一時停止時処理
        /// <summary>
        /// Saves the step, prefill texts and indexes in the bundle. The two planned-detail objects
        /// go into the shared DataStore instead. The article key is written only when an article is
        /// set, so LoadInstanceState falls back to "".
        /// </summary>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);
            if (resultDetail.Article != null)
            {
                savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
            }
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            savedInstanceState.PutString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            savedInstanceState.PutString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);

            savedInstanceState.PutInt(STATE_DetailIndex, DetailIndex);
            savedInstanceState.PutInt(STATE_DetailIndex_bak, DetailIndex_bak);
            Framework.Application.Instance.DataStore[STATE_TargetReservationDetail] = targetReservationDetail;
            Framework.Application.Instance.DataStore[STATE_TargetReservationDetail_bak] = targetReservationDetail_bak;
            savedInstanceState.PutBoolean(STATE_IsInspectionCompleted, isInspectionCompleted);
        }
        #endregion

        #region アプリケーション再起動時処理
        /// <summary>
        /// Restores after the activity is recreated. A completed slip closes at once. Otherwise the
        /// slip is re-read from the server, with ERR_46 if it no longer exists, and the counter is
        /// recomputed. The saved article and picture are reapplied except for article input, and
        /// the saved step is re-activated. Any failure closes the screen.
        /// </summary>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            try
            {
                this.isInspectionCompleted = savedInstanceState.GetBoolean(STATE_IsInspectionCompleted,
                    isInspectionCompleted);

                // Finishes before the base restore runs, so a completed inspection is never shown
                // again.
                if (isInspectionCompleted)
                {
                    this.Finish();
                    return;
                }

                base.LoadInstanceState(savedInstanceState);

                var status = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
                var keyCode = savedInstanceState.GetString(STATE_ArticleKeycode, "");
                labelPackageQuantityString = savedInstanceState.GetString(STATE_LabelPackageQuantity, labelPackageQuantityString);
                labelPackageQuantityStringLotInput = savedInstanceState.GetString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);

                this.reservationSlip = (ShipmentReservationSlip)Framework.Application.Instance.DataStore["Q_Slip"];
                DetailIndex = savedInstanceState.GetInt(STATE_DetailIndex, DetailIndex);
                DetailIndex_bak = savedInstanceState.GetInt(STATE_DetailIndex_bak, DetailIndex_bak);

                targetReservationDetail = Framework.Application.Instance.DataStore[STATE_TargetReservationDetail] as ReservationSlipDetail;
                targetReservationDetail_bak = Framework.Application.Instance.DataStore[STATE_TargetReservationDetail_bak] as ReservationSlipDetail;

                ShipmentReservationSlip updatedSlip = ZSAPIAccess.ShipmentReservation_Select(this.helper.LoginStatus, this.reservationSlip.SlipNo);
                if (updatedSlip == null)
                {
                    throw new Exception(ErrInfo.ErrCode.ERR_46.ToString());
                }
                this.reservationSlip = updatedSlip;
                this.StartInspection(updatedSlip);

                // Article input starts with no chosen article, so the saved key is reapplied only
                // for the other steps.
                if (status != ActivityStatus.ArticleInput)
                {
                    SetArticleSelectFix(keyCode);

                    // 品目の画像を取得
                    if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                    {
                        string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                        if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                        {
                            ArticleNameLabel.SetMinLines(4);
                            ArticleNameLabel.SetMaxLines(4);

                            this.ArticleImage.Visibility = ViewStates.Visible;
                            this.SetArticleImage(ArticleImage, url);
                        }
                        else
                        {
                            this.ArticleImage.Visibility = ViewStates.Gone;
                            this.ArticleImage.SetImageDrawable(null);

                            SetArticleName();
                        }
                    }
                }

                switch (status)
                {
                    case ActivityStatus.DetailSelect:
                        DetailSelectActivation();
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

                    case ActivityStatus.LocationInput:
                        LocationInputActivation();
                        break;

                    case ActivityStatus.StockStatusInput:
                        StockStatusInputActivation();
                        break;

                    case ActivityStatus.QuantityInput:
                        QuantityInputActivation();
                        // Quantity activation opens the helper panel on devices without a hardware
                        // keyboard, so it is hidden again here after a restore.
                        IndicationVisible(false);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }
        #endregion

        /// <summary>
        /// Uses the planned detail's short or combined name rather than the entered article, so the
        /// label keeps showing what should be picked.
        /// </summary>
        protected override void SetArticleName()
        {
            if (targetReservationDetail.Article != null)
            {
                ArticleNameLabel.Text = targetReservationDetail.Article.ShortNameOrCombinedName;
            }
        }

        #region 例外処理
        /// <summary>
        /// Builds the title and message, then chooses the dialog. GetErrorMessage may supply both.
        /// Otherwise the inner exception's message is used, or failing that the exception's own. A
        /// message that ErrInfo.Code recognises is replaced by its defined text. For example,
        /// CheckInputQuantity throwing "ERR_61" gets the defined shortage message, with "予定数"
        /// replaced by "引当数".
        /// </summary>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            var title = "エラー";
            var errMessage = "";

            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }


            var errInfo = new ErrInfo();

            var retCode = ErrInfo.Code(errMessage);

            // エラーを別途定義されているものに差し替え
            if (retCode != ErrInfo.ErrCode.None)
            {
                errMessage = errInfo.Message(retCode);
                if (ex.Message == ErrInfo.ErrCode.ERR_62.ToString() ||
                    ex.Message == ErrInfo.ErrCode.ERR_61.ToString())
                {
                    errMessage = errMessage.Replace("予定数", "引当数");
                }
            }

            // 画面を閉じている場合は実行しない
            if (this == null || this.IsDestroyed || this.IsFinishing)
            {
                return;
            }

            // The inspection mismatch codes, covering location, article, lots, not-found and
            // quantity, use the inspection error dialog. ERR_61, a quantity below plan, gets the
            // "欠 品 ！" title, and the others get "誤 出 荷".
            if (ex.Message == ErrInfo.ErrCode.ERR_55.ToString() ||
                ex.Message == ErrInfo.ErrCode.ERR_56.ToString() ||
                ex.Message == ErrInfo.ErrCode.ERR_58.ToString() ||
                ex.Message == ErrInfo.ErrCode.ERR_59.ToString() ||
                ex.Message == ErrInfo.ErrCode.ERR_54.ToString() ||
                ex.Message == ErrInfo.ErrCode.ERR_62.ToString() ||
                ex.Message == ErrInfo.ErrCode.ERR_61.ToString())
            {
                if (ex.Message == ErrInfo.ErrCode.ERR_61.ToString())
                {
                    title = "欠 品 ！";
                }
                else
                {
                    title = "誤 出 荷";
                }

                ShowInspectionErrorMessage(title, errMessage, () => { });
            }
            else
            {
                ShowErrorMessage(title, errMessage, () =>
                {
                    // 複数同時にログインした場合やサーバー閉鎖時は確認ダイアログを押したらログアウトされるように変更。
                    if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                    {
                        this.Finish();

                        // ログアウト画面を開く
                        var intent = new Intent(this, typeof(MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login.LogoutActivity));
                        this.StartActivity(intent);

                        return;
                    }
                    // For other errors, closePage decides whether the screen closes after the
                    // dialog. ActivityInit and LoadInstanceState pass true.
                    if (closePage)
                    {
                        this.Finish();
                    }
                });
            }
        }
        #endregion
        #region 出荷実績登録関数
        /// <summary>
        /// Posts the pick for the current detail and reacts to the result. A ShipmentResultSlip
        /// means the slip is complete: a completion dialog is shown and the screen closes. Any
        /// other result means details remain: the slip is re-read to recount, the result detail and
        /// index are reset, the first remaining detail is loaded, and the flow restarts at location
        /// or article input.
        /// </summary>
        protected override void RegistHT()
        {
            // The progress indicator is on only for the call. If the call throws,
            // QuantityInputProcess passes the exception on.
            ShowProgressIndicator = true;
            Slip result = ZSAPIAccess.Shipment_PickReservation(
                this.helper.LoginStatus,
                this.reservationSlip.SlipNo, this.targetReservationDetail.DetailNo, out _);
            ShowProgressIndicator = false;

            if (result is ShipmentResultSlip)
            {
                // 全部検品した・・・伝票は動的なので、再利用できない。
                this.isInspectionCompleted = true;

                // 倉庫間自由出荷は連携先伝票も登録することがある。
                if (reservationSlip.SlipType == ShipmentReservationSlipType.Logi
                    && ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(helper.SystemSettings, helper.LoginStatus.Warehouse, reservationSlip.TargetWarehouse))
                {
                    ShowCompleteMessage2("検品完了", "全て検品済です\r\n\r\n\r\n対応する倉庫間入荷伝票も\r\n登録します", result.SlipNo, () =>
                    {
                        this.Finish();
                    });
                }
                else
                {
                    ShowCompleteMessage("検品完了", "全て検品済です", () =>
                    {
                        this.Finish();
                    }, false);
                }

                return;
            }

            // 再度、伝票情報の取得。
            ShipmentReservationSlip updatedSlip = ZSAPIAccess.ShipmentReservation_Select(this.helper.LoginStatus, this.reservationSlip.SlipNo);
            if (updatedSlip == null)
            {
                throw new Exception(ErrInfo.ErrCode.ERR_46.ToString());
            }
            this.StartInspection(updatedSlip);

            // 結果明細の設定
            this.resultDetail = new ResultSlipDetail();

            this.DetailIndex = 0;
            // 予約伝票から表示データ取得
            targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(helper.LoginStatus, reservationSlip.SlipNo.ToString(), 0, true);
            if (targetReservationDetail == null)
            {
                // Unlike ActivityInit, which simply closes, an empty result here is reported as
                // ERR_46 because the server did not report the slip as complete.
                throw new Exception(ErrInfo.ErrCode.ERR_46.ToString());
            }

            this.isEnabledNextEvent(true);

            // A distinct beep marks a registered line before the screen moves to the next detail.
            DeviceService.Instance.BeepLineEntry();

            //段階表示変更
            NextActivation(ActivityStatus.QuantityInput);
        }

        #endregion
        #region 定数

        // Rightボタンの機能
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // F1 to F4 press the footer buttons only while they are visible, and D-pad up and down
            // act as Prev and Next only in the detail list. All six keys are consumed even when
            // nothing happens, and other keys go to the base class.
            switch (keyCode)
            {
                case Keycode.F1:  // BACK
                    if (this.BackImageView.Visibility == ViewStates.Visible)
                    {
                        this.BackImageView.PerformClick();
                    }
                    return true;

                case Keycode.F2:  // SWITCH
                    if (this.SwitchImageView.Visibility == ViewStates.Visible)
                    {
                        this.SwitchImageView.PerformClick();
                    }
                    return true;

                case Keycode.DpadDown:  // SWITCH
                    if (this.SwitchImageView.Visibility == ViewStates.Visible && this.activityStatus == ActivityStatus.DetailSelect)
                    {
                        this.SwitchImageView.PerformClick();
                    }
                    return true;

                case Keycode.F3:  // PREV
                    if (this.PrevImageView.Visibility == ViewStates.Visible)
                    {
                        this.PrevImageView.PerformClick();
                    }
                    return true;

                case Keycode.DpadUp:  // PREV
                    if (this.PrevImageView.Visibility == ViewStates.Visible && this.activityStatus == ActivityStatus.DetailSelect)
                    {
                        this.PrevImageView.PerformClick();
                    }
                    return true;

                case Keycode.F4:  // SKIP
                    if (this.SkipImageView.Visibility == ViewStates.Visible)
                    {
                        this.SkipImageView.PerformClick();
                    }
                    return true;

                default:
                    break;
            }

            return base.OnKeyDown(keyCode, e);
        }

        #endregion
        #endregion
        #region 画面部品の表示内容変更

        /// <summary>
        /// Title captions come from the configurable ItemName table. Rows for location and lots are
        /// collapsed when the warehouse does not use them, matching the steps NextActivation skips.
        /// </summary>
        private void DispLabel()
        {
            this.ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
            this.Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
            this.Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

            if (!CommonFunc.UseLocation(this.helper.LoginStatus.Warehouse, this.helper.SystemSettings))
            {
                this.LocationTitleSpaceLabel.Visibility = ViewStates.Gone;
                this.LocationTitleLabel.Visibility = ViewStates.Gone;
                this.LocationDispLabel.Visibility = ViewStates.Gone;
            }
            if (!CommonFunc.UseLot1(this.helper.LoginStatus.Warehouse, this.helper.SystemSettings))
            {
                this.Lot1TitleSpaceLabel.Visibility = ViewStates.Gone;
                this.Lot1TitleLabel.Visibility = ViewStates.Gone;
                this.Lot1DispLabel.Visibility = ViewStates.Gone;
            }
            if (!CommonFunc.UseLot2(this.helper.LoginStatus.Warehouse, this.helper.SystemSettings))
            {
                this.Lot2TitleSpaceLabel.Visibility = ViewStates.Gone;
                this.Lot2TitleLabel.Visibility = ViewStates.Gone;
                this.Lot2DispLabel.Visibility = ViewStates.Gone;
            }
        }

        private void IndicationVisible(bool visible)
        {
            // The stock-status step shows no input helper, so calls made while it is current are
            // ignored. Both panel layouts are always set together.
            if (activityStatus == ActivityStatus.StockStatusInput) return;
            this.InputSpaceGridLayout.Visibility = this.InputIndicationGridLayout.Visibility = getVisibility(visible, false);
        }

        private void ArticleDispClear()
        {
            // Resets the result article and every article label, the picture, both quantity
            // prefills and the attention messages.
            this.resultDetail.Article = null;

            ArticleDispLabel.Text = "";
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleUnitLabel.Text = "";

            this.ArticleImage.Visibility = ViewStates.Gone;
            this.ArticleImage.SetImageDrawable(null);

            labelPackageQuantityString = "";
            labelPackageQuantityStringLotInput = "";
            this.AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
            this.AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
        }

        private void DispQuantity()
        {
            // The lot-input quantity wins over the article one. For example, with
            // labelPackageQuantityString "6" and a GS1 lot quantity of "12", the field starts at
            // "12".
            InputEdit.Text = !string.IsNullOrEmpty(labelPackageQuantityStringLotInput) ? labelPackageQuantityStringLotInput : labelPackageQuantityString;
        }

        /// <summary>
        /// Redraws the screen for a step: backgrounds, planned detail values, article picture,
        /// footer captions and visibility, title highlighting, and input type. The parameter
        /// decides most choices, but the input row reads the activityStatus field, so callers set
        /// the field first.
        /// </summary>
        private void EnableControls(ActivityStatus status)
        {
            // 表示明細行がある場合のみ行う。
            if (status == ActivityStatus.DetailSelect) //明細表示
            {
                this.PickingSelectTextView.Visibility = ViewStates.Visible;
                ReservationNoTitleTextView.Visibility = ViewStates.Invisible; // Gone;
                ReservationNoTextView.Visibility = ViewStates.Invisible; // Gone;
                GridLayout2.Background = GetDrawable(Resource.Drawable.inspectionBackWhiteBorder);
                GridLayout3.Background = GetDrawable(Resource.Drawable.inspectionBackWhiteBorder);
                GridLayout4.Background = GetDrawable(Resource.Drawable.inspectionBackWhiteBorder);
                this.ArticleInfoRelativeLayout.Background = GetDrawable(Resource.Drawable.inspectionBackWhiteBorder);
            }
            else //その他の段階
            {
                this.PickingSelectTextView.Visibility = ViewStates.Invisible; // Gone;
                ReservationNoTitleTextView.Visibility = ViewStates.Visible;
                ReservationNoTextView.Visibility = ViewStates.Visible;
                GridLayout2.Background = GetDrawable(Resource.Drawable.inspectionBackColorBlackBorder);
                GridLayout3.Background = GetDrawable(Resource.Drawable.inspectionBackColorBlackBorder);
                GridLayout4.Background = GetDrawable(Resource.Drawable.inspectionBackColorBlackBorder);
                this.ArticleInfoRelativeLayout.Background = GetDrawable(Resource.Drawable.inspectionBackColorBlackBorder);
            }

            // Planned values are shown only when the planned article has a barcode.
            if (targetReservationDetail.Article.Barcode.CodeValue != "")
            {
                LocationDispLabel.Text = targetReservationDetail.Location.Code.CodeValue;
                Lot1DispLabel.Text = targetReservationDetail.Lot;
                Lot2DispLabel.Text = targetReservationDetail.Lot2;
                StockStatusDispLabel.Text = targetReservationDetail.StockStatus.Name;
                QuantityDispLabel.Text = targetReservationDetail.Quantity.ToString();

                var url = CommonFunc.GetArticleImageURL(targetReservationDetail.Article);
                // A picture needs both the show-picture setting and a URL. With one, the name gets
                // four lines beside the picture. Without one, it gets two lines and the image is
                // cleared.
                if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                {
                    this.ArticleNameLabel.SetMinLines(4);
                    this.ArticleNameLabel.SetMaxLines(4);

                    this.ArticleImage.Visibility = ViewStates.Visible;
                }
                else
                {
                    this.ArticleNameLabel.SetMinLines(2);
                    this.ArticleNameLabel.SetMaxLines(2);

                    this.ArticleImage.Visibility = ViewStates.Gone;
                    this.ArticleImage.SetImageDrawable(null);
                }

                // The larger label shows whichever code the operator normally enters: the article
                // code when ArticleCodeInputSearch is on, the barcode otherwise. The small label
                // shows the other code.
                if (helper.SystemSettings.ArticleCodeInputSearch)
                {
                    ArticleDispLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                    ArticleCodeLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                }
                else
                {
                    ArticleDispLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                    ArticleCodeLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                }

                if (status == ActivityStatus.ArticleInput)
                {
                    // The hint appears only in article input and only when the current mode
                    // differs from the default, using the same rule as the "入力切替" handler.
                    if (helper.SystemSettings.ArticleCodeInputSearch && articleInputMode == InputMode.Barcode)
                    {
                        // 品目検索ONでコード入力からJAN入力へ変更
                        InputEdit.Hint = "(" + ItemName.Instance[Items.ArticleCode] + ")";
                    }
                    else if (!helper.SystemSettings.ArticleCodeInputSearch && articleInputMode == InputMode.ArticleCode)
                    {
                        // 品目検索OFFでJAN入力からコード入力へ変更
                        InputEdit.Hint = "(" + ItemName.Instance[Items.BarCode] + ")";
                    }
                    else { InputEdit.Hint = ""; }
                }
                else { InputEdit.Hint = ""; }

                ArticleUnitLabel.Text = targetReservationDetail.Article.Unit;

                if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                {
                    this.SetArticleImage(ArticleImage, url);
                }
                else
                {
                    var handler = new Android.OS.Handler();
                    // Without a picture, the name is set through a post back to the UI thread, so
                    // it is applied after this redraw finishes.
                    Task.Run(() =>
                    {
                        handler.Post(new Java.Lang.Runnable(() =>
                        {
                            SetArticleName();
                        }));
                    });
                }
            }

            // Devices with a built-in scanner never show the scan button. Otherwise it is shown in
            // every step except the detail list, and stock status hides it again below.
            this.InputScanButton.Visibility = DeviceHasScanner ?
                ViewStates.Gone :
                getVisibility(status != ActivityStatus.DetailSelect, false);

            this.InputGridLayout.Visibility = getVisibility(activityStatus != ActivityStatus.DetailSelect, false);

            this.ArticleCodeLabel.Visibility = getVisibility(helper.SystemSettings.DisplayArticleCode, false);

            //footerボタンのキャプション
            BackTextView.Text = "戻る";
            if (status == ActivityStatus.DetailSelect)
            {
                SwitchTextView.Text = "次へ";
                SwitchImageView.SetImageResource(Resource.Drawable.footer12_next);
                // "次へ" is shown only while a later uninspected detail exists. With 10 details and
                // 4 done, indexes 0 to 4 show it and index 5 does not.
                this.SwitchImageView.Visibility = this.SwitchTextView.Visibility = getVisibility(DetailIndex < reservationSlip.Details.Count - InspectionDoneCount - 1);
            }
            else if (status == ActivityStatus.ArticleInput)
            {
                if (helper.SystemSettings.DisplayArticleCode)
                {
                    SwitchTextView.Text = "入力切替";
                    SwitchImageView.SetImageResource(Resource.Drawable.footer12_exchange2);
                    this.SwitchImageView.Visibility = this.SwitchTextView.Visibility = getVisibility(this.activityStatus == ActivityStatus.ArticleInput);
                }
                else
                {
                    this.SwitchImageView.Visibility = this.SwitchTextView.Visibility = getVisibility(false);
                }
            }
            else if (status == ActivityStatus.QuantityInput) //入荷実績画面
            {
                SwitchTextView.Text = "補助";
                SwitchImageView.SetImageResource(Resource.Drawable.footer12_articleassist);
                this.SwitchImageView.Visibility = this.SwitchTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                this.SwitchImageView.Visibility = this.SwitchTextView.Visibility = getVisibility(false);
            }

            if (status == ActivityStatus.DetailSelect) //明細表示画面
            {
                PrevTextView.Text = "前へ";
                PrevImageView.SetImageResource(Resource.Drawable.footer13_prevline);
                // "前へ" is shown only when the list has moved forward at least once.
                this.PrevTextView.Visibility = this.PrevImageView.Visibility = getVisibility((DetailIndex > 0));
            }
            else if (status == ActivityStatus.LocationInput) //ロケーション入力画面
            {
                PrevTextView.Text = "指示変更";
                PrevImageView.SetImageResource(Resource.Drawable.footer13_instructionchange);
                // "指示変更" is offered only when more than one detail remains, since with one there
                // is nothing else to choose.
                this.PrevTextView.Visibility = this.PrevImageView.Visibility = getVisibility(reservationSlip.Details.Count - InspectionDoneCount > 1);
            }
            else if (status == ActivityStatus.ArticleInput && targetReservationDetail.Location.Code.CodeValue == "") //品目入力画面
            {
                PrevTextView.Text = "指示変更";
                PrevImageView.SetImageResource(Resource.Drawable.footer13_instructionchange);
                this.PrevTextView.Visibility = this.PrevImageView.Visibility = getVisibility(reservationSlip.Details.Count - InspectionDoneCount > 1);
            }
            else if (status == ActivityStatus.Lot1Input && helper.SystemSettings.UseDateInputHelperForLot1
                || status == ActivityStatus.Lot2Input && helper.SystemSettings.UseDateInputHelperForLot2) //ロット入力１／２画面
            {
                PrevTextView.Text = "日付入力";
                PrevImageView.SetImageResource(Resource.Drawable.footer13_dateprocess);
                this.PrevImageView.Visibility = this.PrevTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                this.PrevTextView.Visibility = this.PrevImageView.Visibility = getVisibility(false);
            }

            if (status == ActivityStatus.DetailSelect) //明細表示画面
            {
                SkipTextView.Text = "決定";
                SkipImageView.SetImageResource(Resource.Drawable.footer14_decision);
            }
            else
            {
                SkipTextView.Text = "SKIP";
                SkipImageView.SetImageResource(Resource.Drawable.footer14_skip);
            }

            //hydekeyboadの不具合においてハードキートラップができなくなるためフォーカスコントロールに変更
            if (DeviceHasHardwareKeyboard)
            {
                //「次へボタン」のフォーカス通過を変更（「決定ボタン」に当たるため「明細表示画面」のみフォーカス可能にする
                this.SkipTextView2.Focusable = this.SkipTextView2.FocusableInTouchMode = (status == ActivityStatus.DetailSelect);
            }

            // Every title is reset to white with black text, and the case below then marks only
            // the current step in blue with white text.
            this.LocationTitleLabel.Background = GetDrawable(Resource.Drawable.inspectionTitleWhite);
            this.ArticleTitleLabel.Background = GetDrawable(Resource.Drawable.inspectionTitleWhite);
            this.Lot1TitleLabel.Background = GetDrawable(Resource.Drawable.inspectionTitleWhite);
            this.Lot2TitleLabel.Background = GetDrawable(Resource.Drawable.inspectionTitleWhite);
            this.StockStatusTitleLabel.Background = GetDrawable(Resource.Drawable.inspectionTitleWhite);
            this.QuantityTitleLabel.Background = GetDrawable(Resource.Drawable.inspectionTitleWhite);
            this.LocationTitleLabel.SetTextColor(Android.Graphics.Color.Black);
            this.ArticleTitleLabel.SetTextColor(Android.Graphics.Color.Black);
            this.Lot1TitleLabel.SetTextColor(Android.Graphics.Color.Black);
            this.Lot2TitleLabel.SetTextColor(Android.Graphics.Color.Black);
            this.StockStatusTitleLabel.SetTextColor(Android.Graphics.Color.Black);
            this.QuantityTitleLabel.SetTextColor(Android.Graphics.Color.Black);
            switch (status)
            {
                case ActivityStatus.DetailSelect: //明細表示画面
                    this.SkipImageView.Visibility = this.SkipTextView.Visibility = getVisibility(true);
                    break;
                case ActivityStatus.LocationInput:
                    // SKIP is offered only when the settings allow a blank entry for this step.
                    // The detail list and stock status always show it.
                    this.SkipImageView.Visibility = this.SkipTextView.Visibility = getVisibility(helper.SystemSettings.EnableBlankEnterLocation);
                    this.LocationTitleLabel.SetTextColor(Android.Graphics.Color.White);
                    this.LocationTitleLabel.Background = GetDrawable(Resource.Drawable.inspectionTitleBlue);

                    this.IndicationTitleLabel.Text = InputTitleLabel.Text = LocationTitleLabel.Text;
                    this.IndicationDispLabel.Text = LocationDispLabel.Text;

                    //全角半角切り替え対応
                    this.InputEdit.InputType = InputTypes.ClassText;
                    break;
                case ActivityStatus.ArticleInput:
                    this.SkipImageView.Visibility = this.SkipTextView.Visibility = getVisibility(helper.SystemSettings.EnableBlankEnterArticle);
                    this.ArticleTitleLabel.SetTextColor(Android.Graphics.Color.White);
                    this.ArticleTitleLabel.Background = GetDrawable(Resource.Drawable.inspectionTitleBlue);

                    this.IndicationTitleLabel.Text = InputTitleLabel.Text = ArticleTitleLabel.Text;
                    // The indication shows the planned code in the same form as the active entry
                    // mode.
                    if (articleInputMode == InputMode.Barcode)
                    {
                        this.IndicationDispLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                    }
                    else
                    {
                        this.IndicationDispLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                    }

                    //全角半角切り替え対応
                    this.InputEdit.InputType = InputTypes.ClassText;
                    break;
                case ActivityStatus.Lot1Input:
                    this.SkipImageView.Visibility = this.SkipTextView.Visibility = getVisibility(helper.SystemSettings.EnableBlankEnterLot1);
                    this.Lot1TitleLabel.SetTextColor(Android.Graphics.Color.White);
                    this.Lot1TitleLabel.Background = GetDrawable(Resource.Drawable.inspectionTitleBlue);

                    this.IndicationTitleLabel.Text = InputTitleLabel.Text = Lot1TitleLabel.Text;
                    this.IndicationDispLabel.Text = Lot1DispLabel.Text;

                    //全角半角切り替え対応
                    this.InputEdit.InputType = InputTypes.ClassText;
                    break;
                case ActivityStatus.Lot2Input:
                    this.SkipImageView.Visibility = this.SkipTextView.Visibility = getVisibility(helper.SystemSettings.EnableBlankEnterLot2);
                    this.Lot2TitleLabel.SetTextColor(Android.Graphics.Color.White);
                    this.Lot2TitleLabel.Background = GetDrawable(Resource.Drawable.inspectionTitleBlue);

                    this.IndicationTitleLabel.Text = InputTitleLabel.Text = Lot2TitleLabel.Text;
                    this.IndicationDispLabel.Text = Lot2DispLabel.Text;

                    //全角半角切り替え対応
                    this.InputEdit.InputType = InputTypes.ClassText;
                    break;

                case ActivityStatus.StockStatusInput:
                    this.SkipImageView.Visibility = this.SkipTextView.Visibility = ViewStates.Visible;
                    this.StockStatusTitleLabel.SetTextColor(Android.Graphics.Color.White);
                    this.StockStatusTitleLabel.Background = GetDrawable(Resource.Drawable.inspectionTitleBlue);

                    this.IndicationTitleLabel.Text = InputTitleLabel.Text = StockStatusTitleLabel.Text;
                    this.IndicationDispLabel.Text = StockStatusDispLabel.Text;

                    // InputType Null stops keyboard entry. The field only mirrors the planned
                    // status name, and StockStatusInputOperation writes it back after any change.
                    this.InputEdit.InputType = InputTypes.Null;
                    this.InputEdit.Text = this.StockStatusDispLabel.Text;

                    this.InputScanButton.Visibility = ViewStates.Gone;
                    break;

                case ActivityStatus.QuantityInput:
                    this.SkipImageView.Visibility = this.SkipTextView.Visibility = getVisibility(helper.SystemSettings.EnableBlankEnterQuantity);
                    this.QuantityTitleLabel.SetTextColor(Android.Graphics.Color.White);
                    this.QuantityTitleLabel.Background = GetDrawable(Resource.Drawable.inspectionTitleBlue);

                    this.IndicationTitleLabel.Text = this.QuantityTitleLabel.Text;
                    this.InputTitleLabel.Text = "実績数";
                    this.IndicationDispLabel.Text = QuantityDispLabel.Text;

                    // The phone keypad class with the decimal flag gives a numeric pad that also
                    // accepts a decimal point.
                    this.InputEdit.InputType = InputTypes.ClassPhone | InputTypes.NumberFlagDecimal;
                    break;
            }
        }

        /// <summary>
        /// Tells the scanner service which item the current step expects. The detail list and stock
        /// status return 0.
        /// </summary>
        protected override int getScannerTargetItem()
        {
            int scanTarget = 0;
            switch (activityStatus)
            {
                case ActivityStatus.ArticleInput:
                    if (articleInputMode == CommonInfo.InputMode.ArticleCode)
                    {
                        scanTarget = 3;  //品目バーコード
                    }
                    else
                    {
                        scanTarget = 2;  //品目コード（入力モードや入力項目で選別できるようになったら正確なもの入れましょう。）
                    }
                    break;
                case ActivityStatus.Lot1Input:
                    scanTarget = 5;  //ロット
                    break;
                case ActivityStatus.Lot2Input:
                    scanTarget = 6;  //ロット２
                    break;
                case ActivityStatus.LocationInput:
                    scanTarget = 7;  //ロケーション
                    break;
                case ActivityStatus.QuantityInput:
                    scanTarget = 8;  //出荷実績数
                    break;
            }
            return scanTarget;
        }

        #endregion

        #region その他

        /// <summary>
        /// Counts the details that have an inspection-done date and shows the count against the
        /// total as three-digit numbers. For example, 3 of 12 inspected shows "003/012".
        /// </summary>
        private void StartInspection(ShipmentReservationSlip slip)
        {
            InspectionDoneCount = 0;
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
            CounterLabel.Text = InspectionDoneCount.ToString("000") + "/" + slip.Details.Count.ToString("000");
        }

        // 先頭or最後明細まで、検品が完了な明細をスキップする
        private void SkipSlipDetail(bool isFw)
        {
            // アンロケ以降は、対象品目が変われば新たな検品になるので、重複分のスキップはしない。（位置を瞬時に特定しにくく、熟練者向きの商品のため）
            var next = ZSAPIAccess.ShipmentReservation_SelectNextDetail(helper.LoginStatus, this.reservationSlip.SlipNo.ToString(), targetReservationDetail.DetailNo, isFw);

            // 最後が検品済みだったときは、スルーして続行（入力はできなくなる）。
            if (next != null)
            {
                // The server returns the nearest uninspected detail after or before the current
                // DetailNo. DetailIndex moves only when one exists, so a null result leaves both
                // the index and the target unchanged.
                if (isFw) { DetailIndex++; }
                else { DetailIndex--; }
                this.targetReservationDetail = next;
            }
        }

        #endregion

        #region ルール評価
        #region LocationInput
        /// <summary>
        /// The entered location must equal the planned one, ignoring case. An empty entry is
        /// accepted only when EnableBlankEnterLocation is on. With a planned "A-01", "a-01" passes,
        /// "" passes only with the setting on, and "A-02" throws ERR_54.
        /// </summary>
        private void CheckInputLocation(Location location)
        {
            try
            {
                if (string.Compare(location.Code.CodeValue, targetReservationDetail.Location.Code.CodeValue, true) != 0)
                {
                    if (!helper.SystemSettings.EnableBlankEnterLocation || location.Code.CodeValue != "")
                    {
                        throw new Exception(ErrInfo.ErrCode.ERR_54.ToString());
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region ArticleInput
        /// <summary>
        /// Compares barcodes ignoring case and throws ERR_56 on a mismatch, with a blank barcode
        /// allowed only under EnableBlankEnterArticle. postProcess runs only after the check
        /// passes, so callers put their result updates there.
        /// </summary>
        private void CheckInputArticle(Article article, Action postProcess)
        {
            if (string.Compare(article.Barcode.CodeValue, targetReservationDetail.Article.Barcode.CodeValue, true) != 0)
            {
                if (!helper.SystemSettings.EnableBlankEnterArticle || article.Barcode.CodeValue != "")
                {
                    throw new Exception(ErrInfo.ErrCode.ERR_56.ToString());
                }
            }

            postProcess();
        }
        #endregion
        #region Lot1Input
        private void CheckInputLot1(string lot1)
        {
            try
            {
                // A blank lot 1 is accepted only when blank entry is enabled and the article was
                // not QR/GS1 input, because such a code must carry its lots. A planned "L1"
                // accepts "l1". A blank is accepted after a typed barcode but throws ERR_58 after
                // a GS1 scan.
                var allowBlankEnter = helper.SystemSettings.EnableBlankEnterLot1 && !CommonFunc.IsQRorGS1Input(ArticleBarType);
                if (string.Compare(lot1, targetReservationDetail.Lot, true) != 0 && !(lot1 == "" && allowBlankEnter))
                {
                    throw new Exception(ErrInfo.ErrCode.ERR_58.ToString());
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region Lot2Input
        private void CheckInputLot2(string lot2)
        {
            try
            {
                // Same rule as lot 1 for lot 2 and its own setting, failing with ERR_59.
                var allowBlankEnter = helper.SystemSettings.EnableBlankEnterLot2 && !CommonFunc.IsQRorGS1Input(ArticleBarType);
                if (string.Compare(lot2, targetReservationDetail.Lot2, true) != 0 && !(lot2 == "" && allowBlankEnter))
                {
                    throw new Exception(ErrInfo.ErrCode.ERR_59.ToString());
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region HTQuantityInput
        private void CheckInputQuantity(string quantity, string bartype)
        {
            try
            {
                // An empty entry is not compared here. QuantityInputProcess has already rejected
                // it unless blank entry is enabled.
                if (!string.IsNullOrEmpty(quantity))
                {
                    Quantity inQty = 0;
                    // inQty is read right after the call, which relies on QuantityInput invoking
                    // the callback before it returns.
                    this.QuantityInput(quantity, bartype, qty =>
                    {
                        inQty = qty;
                    });

                    // 結果明細の設定
                    resultDetail.Quantity = inQty;

                    // The entry must equal the planned quantity exactly. With 10 planned, 12
                    // throws ERR_62, 8 throws ERR_61 (the shortage), and 10 passes.
                    if (inQty > targetReservationDetail.Quantity)
                    {
                        throw new Exception(ErrInfo.ErrCode.ERR_62.ToString());
                    }

                    if (inQty < targetReservationDetail.Quantity)
                    {
                        throw new Exception(ErrInfo.ErrCode.ERR_61.ToString());
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #endregion

        #region 作業員誘導用の構造体の定義
        // 段階値
        private enum ActivityStatus
        {
            /// <summary>
            /// The numeric values are saved in the bundle as ints by SaveInstanceState. Reordering
            /// these members would change which step a saved state restores to.
            /// </summary>
            DetailSelect = 0,   //明細表示
            LocationInput,      //ロケーション入力
            ArticleInput,       //品目入力
            Lot1Input,          //ロット１入力
            Lot2Input,          //ロット２入力
            StockStatusInput,   //在庫状態入力
            QuantityInput,      //出荷実績入力
        }

        #endregion
        #endregion
        #endregion
    }
}
