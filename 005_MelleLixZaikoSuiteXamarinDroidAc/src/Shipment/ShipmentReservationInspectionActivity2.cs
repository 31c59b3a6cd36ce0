/*
 * Runs shipment inspection of one reservation slip on an Android device: the operator picks a
 * detail line, confirms its location and article, and enters quantities until the line's planned
 * quantity is met. Every key, button, scan or text event becomes a string element sent to
 * ActivityStatusUpdate, which dispatches on activityStatus to a per-step Operation method. Those
 * run the input processes and call an Activation method that sets activityStatus and redraws the
 * screen through EnableControls. TotalQuantity accumulates against
 * targetReservationDetail.Quantity, and an exact match triggers RegistHT, which registers the line
 * with the server and then finishes or loads the next line.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Views.InputMethods;

using AndroidX.GridLayout.Widget;
using AndroidX.Core.Widget;
using Android.Graphics;
using AndroidX.Camera.Lifecycle;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;

using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using Android.Graphics.Drawables.Shapes;
using System.Threading.Tasks;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
    // 出荷実績登録 - 実績画面のアクティビティ
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ShipmentReservationInspectionActivity2 : Activity.UIControls.AbstractActivity
    {
        // アクティビティステータス
        private enum ActivityStatus
        {
            /// <summary>
            /// These numeric values are written to the saved instance state as integers by
            /// SaveInstanceState and cast back by LoadInstanceState, so renumbering them would map
            /// a restored bundle onto a different step. ActivityStatusUpdate has no case for
            /// InspectionDone, so events arriving in that step do nothing.
            /// </summary>
            DetailSelect = 0,   // 実績選択
            LocationInput = 1,  // ロケーション入力
            ArticleInput = 2,   // 品目入力
            QuantityInput = 3,  // 数量入力
            InspectionDone = 4  // 検品完了
        };
        /// <summary>
        /// Current step of the screen. ActivityStatusUpdate, EnableControls, getScannerTargetItem
        /// and the error recovery in OnActivityResult all branch on it, and only the Activation
        /// methods assign it. The LocationInput start value is overwritten as soon as ActivityInit
        /// runs NextActivation.
        /// </summary>
        private ActivityStatus activityStatus = ActivityStatus.LocationInput;
        /// <summary>
        /// The reservation line being inspected. Its Quantity is the ceiling CheckQuantity
        /// enforces, and its Article and Location drive both the displayed instructions and the
        /// input checks. It is replaced by the answer of ShipmentReservation_SelectNextDetail when
        /// moving between lines or after a registration.
        /// </summary>
        private ReservationSlipDetail targetReservationDetail = new ReservationSlipDetail();
        /// <summary>
        /// Snapshot of the target line, paired with DetailIndex_bak, taken when the operator leaves
        /// location or article input for detail selection with the previous button. Back in detail
        /// selection restores both and resets this snapshot, so browsing other lines can be undone;
        /// deciding keeps the browsed line instead.
        /// </summary>
        private ReservationSlipDetail targetReservationDetail_bak = new ReservationSlipDetail();
        private ShipmentReservationSlip reservationSlip;
        /// <summary>
        /// InputQuantity is the amount of the latest single entry (1, a packaged quantity, or a
        /// typed number), while TotalQuantity is the sum already accepted for the current line.
        /// CheckQuantity compares their sum with the planned quantity before AddDetail folds
        /// InputQuantity into TotalQuantity.
        /// </summary>
        private Quantity InputQuantity = 0;
        private Quantity TotalQuantity = 0;   // 合計数量
        /// <summary>
        /// Position of the target line relative to where browsing started, moved by SkipSlipDetail
        /// only when the server returns a neighbouring line. EnableControls uses it to decide
        /// whether the next and previous buttons appear, and RegistHT sets it back to 0 when it
        /// loads a line after a registration.
        /// </summary>
        private int DetailIndex;
        /// <summary>
        /// Number of slip details whose Inspection1DoneDate is set, recomputed by StartInspection
        /// whenever the slip is loaded again. EnableControls subtracts it from the detail count to
        /// get the number of open lines used for button visibility.
        /// </summary>
        private int InspectionDoneCount;
        private int DetailIndex_bak;
        /// <summary>
        /// Set when the server answers a registration with a result slip. It is saved in the
        /// instance state so that a recreated activity finishes at once in LoadInstanceState
        /// instead of restoring the input screen.
        /// </summary>
        private bool isInspectionCompleted = false;

        // 画面項目
        TextView CounterLabel;
        ScrollView HeaderScrollView;
        GridLayout GridLayout1;
        GridLayout GridLayout2;
        GridLayout GridLayout3;
        GridLayout GridLayout4;
        RelativeLayout ArticleInfoRelativeLayout;
        GridLayout InputSpaceGridLayout;
        GridLayout InputIndicationGridLayout;
        GridLayout InputGridLayout;
        GridLayout FooterGridLayout;

        TextView PickingSelectTextView;
        TextView ReservationNoTitleTextView;
        TextView ReservationNoTextView;
        TextView LocationTitleSpaceLabel;
        TextView LocationTitleLabel;
        TextView LocationDispLabel;
        TextView ArticleTitleLabel;
        MultilineTextView ArticleDispLabel;
        MultilineTextView ArticleCodeLabel;
        MultilineTextView ArticleNameLabel;
        TextView ArticleUnitLabel;
        ImageView ArticleImage;
        TextView QuantityTitleLabel;
        TextView QuantityDispLabel;
        TextView TotalQuantityDispLabel;
        TextView InputQuantityDispLabel;
        TextView InspectionDoneTextView;
        TextView IndicationSpaceLabel;
        TextView IndicationTitleLabel;
        TextView IndicationDispLabel;
        TextView TotalQuantityInputTitleLabel;
        TextView TotalQuantityInputDispLabel;
        TextView InputTitleLabel;
        EditText InputEdit;
        ImageButton InputScanButton;

        ImageView BackImageView;
        TextView BackTextView;
        ImageView SwitchImageView;
        TextView SwitchTextView;
        ImageView PrevImageView;
        TextView PrevTextView;
        ImageView SkipImageView;
        TextView SkipTextView;

        // フォーカス制御
        TextView SkipTextView2;
        MultilineTextView AttentionMessageCommonTextView;
        MultilineTextView AttentionMessageShipmentTextView;

        /// <summary>
        /// Handles results from the article search screen and the quantity assist screen. The
        /// request code is converted to the RequestCode enum; a value matching no case falls
        /// through the switch and nothing happens. Any exception re-runs the activation for the
        /// current step and then shows the error.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // Without system settings none of the branches below could read their flags, so
                // the result is ignored.
                if (this.helper.SystemSettings == null)
                    return;
                switch ((RequestCode)Enum.ToObject(typeof(RequestCode), requestCode))
                {
                    case RequestCode.ArticleSelect:
                        // 品目検索
                        if (resultCode == Result.Ok && data.HasExtra(Intent_Keycode))
                        {
                            // The selected key code is applied through SetArticleSelectFix, then
                            // CheckInputArticle checks the chosen article against the target line,
                            // with a callback that sets the entry quantity. A label-quantity
                            // barcode type or a non-empty ArticleInputITFJANbowlData makes the
                            // entry count as the packaged quantity, otherwise as 1; for example a
                            // packaged quantity of 12 gives InputQuantity 12, and a packaged
                            // quantity of 0 falls back to 1.
                            SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));
                            CommonFunc.CheckInputArticle(resultDetail.Article, targetReservationDetail,
                                   helper.SystemSettings.EnableBlankEnterArticle,
                                   () =>
                                   {
                                       if (CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) ||
                                           ArticleInputITFJANbowlData != "")
                                       {
                                           if (resultDetail.Article.PackagedQuantity != 0)
                                               InputQuantity = resultDetail.Article.PackagedQuantity;
                                           else
                                               InputQuantity = 1;
                                       }
                                       else
                                       {
                                           InputQuantity = 1;
                                       }
                                       // The article is replaced by a clone of the target line's
                                       // article so later steps work on the planned item, but the
                                       // PackagedQuantity read from the selection is copied onto
                                       // the clone; the quantity assist screen later receives this
                                       // value through Intent_PackagedQuantity.
                                       var PackagedQuantity = resultDetail.Article.PackagedQuantity;
                                       resultDetail.Article = targetReservationDetail.Article.Clone() as Article;
                                       resultDetail.Article.PackagedQuantity = PackagedQuantity;
                                       // 入力数量、合計入力数量チェック
                                       CheckQuantity();
                                   });
                            // Attention messages are shown only when their setting is on and the
                            // article carries text, with the literal [CRLF] markers turned into
                            // real line breaks. SlipDetailClear hides both views again.
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                            {
                                AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }
                            if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                            {
                                AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", System.Environment.NewLine);
                                AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
                            }

                            // The Q_List entry in the application data store is cleared once a
                            // selection has been applied.
                            MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_List"] = null;
                        }
                        break;
                    case RequestCode.QuantityInput:
                        // 数量入力
                        if (DeviceHasHardwareKeyboard)
                        {
                            QuantityInputActivation();
                            if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                            {
                                InputEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                InputEdit.SetSelection(0, InputEdit.Text.Length);
                            }
                        }
                        else
                        {
                            // ソフトキーボードの場合、数量表示更新し、数量確認後、即時登録
                            var handler = new Handler();
                            try
                            {
                                // With the soft keyboard, the value from the assist screen is
                                // checked after a 100 ms delay on the UI thread through the
                                // handler, so the checks run after the activity has resumed.
                                // Failures in the posted check are handled in its own catch,
                                // because the surrounding catch has already returned.
                                Task.Run(async () =>
                                {
                                    await Task.Delay(100);
                                    handler.Post(() =>
                                    {
                                        try
                                        {
                                            CheckQuantity();
                                        }
                                        catch (Exception ex)
                                        {
                                            InputQuantityDispLabel.Text = "";
                                            QuantityInputActivation();
                                            ExceptionHandling(ex);
                                        }
                                    });
                                });
                            }
                            catch (Java.IO.IOException e)
                            {
                                e.PrintStackTrace();
                            }
                            break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // 画面表示を元の状態に戻す
                switch (activityStatus)
                {
                    // Re-running the activation of the step that was active redraws the controls
                    // and, for the input steps, clears the field, so the screen is usable again
                    // under the error dialog. The DetailSelect and InspectionDone activations
                    // leave the field text as it is.
                    case ActivityStatus.DetailSelect:
                        DetailSelectActivation();
                        break;
                    case ActivityStatus.ArticleInput:
                        ArticleInputActivation();
                        break;
                    case ActivityStatus.LocationInput:
                        LocationInputActivation();
                        break;
                    case ActivityStatus.QuantityInput:
                        QuantityInputActivation();
                        break;
                    case ActivityStatus.InspectionDone:
                        InspectionDoneActivation();
                        break;
                }

                ExceptionHandling(ex);
            }
        }

        // アクティビティ状態初期化
        protected override void ActivityInit()
        {
            // Loads the slip placed in the application data store under Q_Slip, shows the
            // done/total counter and sets fixed label behaviour before any step runs. The views
            // used here must already be bound by SetControls.
            base.ActivityInit();

            reservationSlip = (ShipmentReservationSlip)MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Slip"];

            // StartInspection reads slip.Details for the counter text, so the Q_Slip entry must
            // hold a slip before this screen opens.
            StartInspection(reservationSlip);

            ReservationNoTextView.Text = reservationSlip.SlipNo.ToString();
            // Name and unit labels are fixed at two lines and one line with an ellipsis at the
            // end; EnableControls later switches the name to four lines when an article image is
            // shown.
            ArticleNameLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            ArticleUnitLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            ArticleUnitLabel.SetMinLines(1);
            ArticleUnitLabel.SetMaxLines(1);
            ArticleImage.Visibility = ViewStates.Gone;

            // The starting article input mode follows ArticleCodeInputSearch: article code when it
            // is on, barcode otherwise. A fresh ResultSlipDetail then collects what the operator
            // enters for the line.
            try
            {
                // 入力モードを初期化
                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.Barcode;
                resultDetail = new ResultSlipDetail();

                // 実績選択アクティベーション
                NextActivation(ActivityStatus.DetailSelect);

                // ロケーションのみ入荷予定の先頭明細を選択
                targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(
                        helper.LoginStatus, reservationSlip.SlipNo.ToString(), 0,
                        true);

                // The first NextActivation above still works on the empty detail from the field
                // initializer; the server call then fetches the line to inspect, passing detail
                // number 0 and the forward flag. A null answer closes the screen without an error.
                // The second NextActivation chooses location input when locations are in use and
                // the line has a location code, otherwise article input.
                if (targetReservationDetail == null)
                {
                    this.Finish();
                    return;
                }

                // 選択した明細の入荷の次の動作へ
                NextActivation(ActivityStatus.DetailSelect);
            }
            catch (Exception ex)
            {
                // closePage true means that, for errors outside the inspection error list,
                // dismissing the dialog closes the screen.
                ExceptionHandling(ex, true);
            }
        }

        // コントロール設定
        protected override void SetControls()
        {
            // Binds every view from inspection_activity_2, hooks the event handlers, colours the
            // footer buttons and hides the location labels when the warehouse does not use
            // locations. The view fields are null until this runs.
            SetContentView(Resource.Layout.inspection_activity_2);

            // 項目取得
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.headerScrollView);
            CounterLabel = FindViewById<TextView>(Resource.Id.counterLabel);
            ReservationNoTitleTextView = FindViewById<TextView>(Resource.Id.reservationNoTitleTextView);
            ReservationNoTextView = FindViewById<TextView>(Resource.Id.reservationNoTextView);
            GridLayout1 = FindViewById<GridLayout>(Resource.Id.GridLayout1);
            GridLayout2 = FindViewById<GridLayout>(Resource.Id.GridLayout2);
            GridLayout3 = FindViewById<GridLayout>(Resource.Id.GridLayout3);
            GridLayout4 = FindViewById<GridLayout>(Resource.Id.GridLayout4);
            ArticleInfoRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.ArticleInfoRelativeLayout);
            InputSpaceGridLayout = FindViewById<GridLayout>(Resource.Id.InputSpaceGridLayout);
            InputIndicationGridLayout = FindViewById<GridLayout>(Resource.Id.InputIndicationGridLayout);
            InputGridLayout = FindViewById<GridLayout>(Resource.Id.InputGridLayout);
            FooterGridLayout = FindViewById<GridLayout>(Resource.Id.footerGridLayout);

            PickingSelectTextView = FindViewById<TextView>(Resource.Id.pickingSelectTextView);
            ArticleTitleLabel = FindViewById<TextView>(Resource.Id.articleTitleLabel);
            ArticleDispLabel = FindViewById<MultilineTextView>(Resource.Id.articleDispLabel);
            ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.articleCodeLabel);
            ArticleNameLabel = FindViewById<MultilineTextView>(Resource.Id.articleNameLabel);
            ArticleUnitLabel = FindViewById<TextView>(Resource.Id.articleUnitLabel);
            ArticleImage = FindViewById<ImageView>(Resource.Id.articleImage);
            LocationTitleLabel = FindViewById<TextView>(Resource.Id.locationTitleLabel);
            LocationDispLabel = FindViewById<TextView>(Resource.Id.locationDispLabel);
            LocationTitleSpaceLabel = FindViewById<TextView>(Resource.Id.locationTitleSpaceLabel);
            QuantityTitleLabel = FindViewById<TextView>(Resource.Id.quantityTitleLabel);
            QuantityDispLabel = FindViewById<TextView>(Resource.Id.quantityDispLabel);
            TotalQuantityDispLabel = FindViewById<TextView>(Resource.Id.totalQuantityDispLabel);
            InputQuantityDispLabel = FindViewById<TextView>(Resource.Id.inputQuantityDispLabel);
            InspectionDoneTextView = FindViewById<TextView>(Resource.Id.inspectionDoneTextView);
            IndicationSpaceLabel = FindViewById<TextView>(Resource.Id.indicationSpaceLabel);
            IndicationTitleLabel = FindViewById<TextView>(Resource.Id.indicationTitleLabel);
            IndicationDispLabel = FindViewById<TextView>(Resource.Id.indicationDispLabel);
            TotalQuantityInputTitleLabel = FindViewById<TextView>(Resource.Id.totalQuantityInputTitleLabel);
            TotalQuantityInputDispLabel = FindViewById<TextView>(Resource.Id.totalQuantityInputDispLabel);
            InputTitleLabel = FindViewById<TextView>(Resource.Id.inputTitleLabel);
            InputEdit = FindViewById<EditText>(Resource.Id.inputEdit);
            InputScanButton = FindViewById<ImageButton>(Resource.Id.inputScanButton);

            BackImageView = FindViewById<ImageView>(Resource.Id.backImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.backTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.switchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.switchTextView);
            PrevImageView = FindViewById<ImageView>(Resource.Id.prevImageView);
            PrevTextView = FindViewById<TextView>(Resource.Id.prevTextView);
            SkipImageView = FindViewById<ImageView>(Resource.Id.skipImageView);
            SkipTextView = FindViewById<TextView>(Resource.Id.skipTextView);
            SkipTextView2 = FindViewById<TextView>(Resource.Id.skipTextView2);
            AttentionMessageCommonTextView = FindViewById<MultilineTextView>(Resource.Id.attentionMessageCommonTextView);
            AttentionMessageShipmentTextView = FindViewById<MultilineTextView>(Resource.Id.attentionMessageShipmentTextView);
            // 品番の表示/非表示を制御する
            if (!helper.SystemSettings.DisplayArticleCode)
            {
                // Hidden here for the initial layout; EnableControls sets ArticleCodeLabel from
                // the same DisplayArticleCode setting on every step change.
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            }

            // イベントハンドラ設定
            SetEventHandler();

            // 戻る・切替・前へ・スキップボタン
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(PrevImageView, PrevTextView, 3);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            // Enter on the hidden focus target acts as the decide button, but only in detail
            // selection; other actions are marked unhandled so the system processes them normally.
            if (DeviceHasHardwareKeyboard)
            {
                // スキップボタンにEnterキーイベント設定
                SkipTextView2.EditorAction += (s, e) =>
                {
                    if (Services.BhtKey.IsENTKeyEvent(e.Event))
                    {
                        // 実績選択はボタンと同様に処理
                        if (activityStatus == ActivityStatus.DetailSelect)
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

            // 項目固定値をを表示
            DispLabel();
        }

        // イベントハンドラ設定
        private void SetEventHandler()
        {
            // Hooks text, editor, button and touch events. The text, editor and footer button
            // events end in ActivityStatusUpdate with an element name; the scan button goes to the
            // base scan, and touches and the field click only show or hide the keyboard and
            // indication panel.
            foreach (int id in new int[] { Resource.Id.inputEdit })
            {
                EditText inputText = FindViewById<EditText>(id);

                inputText.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
                {
                    // Text set programmatically during ActivityStatusUpdate, such as an Activation
                    // method clearing the field, would otherwise raise EL_TEXT_CHANGE
                    // re-entrantly; the isActivityStatusUpdate flag suppresses it. Changes outside
                    // an update only toggle the scan button.
                    if (!isActivityStatusUpdate)
                        ActivityStatusUpdate(EL_TEXT_CHANGE);
                };
                inputText.EditorAction += (sender, e) =>
                {
                    // IME Done or Next, or the scanner's Enter key, completes the entry; any other
                    // action is left unhandled. Every editor action, handled or not, also restarts
                    // the auto logout timer.
                    if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next ||
                        Services.BhtKey.IsENTKeyEvent(e.Event))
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

            // 読取ボタン
            InputScanButton.Click += ScanButton_Clicked;

            // 戻る・切替・前へ・スキップボタン
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;
            PrevImageView.Click += PrevButton_Clicked;
            PrevTextView.Click += PrevButton_Clicked;
            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;

            // 表示エリア押下によるキーボードクローズ
            HeaderScrollView.Touch += HeaderScrollView_Touch;
            FooterGridLayout.Touch += HeaderScrollView_Touch;
            InputGridLayout.Touch += HeaderScrollView_Touch;

            // 文字入力欄押下によるIndicationの表示、キーボードショー
            InputEdit.Click += InputEdit_Click;
        }

        private void InputEdit_Click(object sender, EventArgs e)
        {
            IndicationVisible(true);
        }

        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            HideKeyboard(InputEdit);
            IndicationVisible(false);
        }

        // ロケーションの入力処理
        private void LocationInputProcess(string inputData, string bartype)
        {
            // LocationInput parses the entry and, in the callback, CheckInputLocation validates it
            // against the target line, passing EnableBlankEnterLocation for blank entries. On
            // success the code is written to both resultDetail and the location label. The OK beep
            // is skipped for scanned input.
            try
            {
                LocationInput(inputData, bartype, (location) =>
                {
                    // ロケーションをチェック
                    CommonFunc.CheckInputLocation(location, targetReservationDetail,
                            helper.SystemSettings.EnableBlankEnterLocation);

                    if (!scanned)
                        DeviceService.Instance.BeepOK();
                    resultDetail.Location.Code.CodeValue = LocationDispLabel.Text = location.Code.CodeValue;
                });
            }
            catch (Exception ex)
            {
                // On failure the field is cleared and location input restarted, then the exception
                // is rethrown so the calling Operation method skips its NextActivation and shows
                // the error.
                InputEdit.Text = "";
                LocationInputActivation();
                throw ex;
            }
        }

        // 品目入力の処理(品番キー)
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            // Runs as async void, so callers never see its exceptions; every failure is handled by
            // the catch here or by the delayed callback, both of which clear the field and
            // quantity label and return to article input.
            try
            {
                // A blank entry is refused unless EnableBlankEnterArticle allows it.
                if (!helper.SystemSettings.EnableBlankEnterArticle && string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力して下さい");
                }

                if (!scanned)
                    DeviceService.Instance.BeepOK();

                // ArticleInputAsync resolves the entry with the current articleInputMode and
                // reports success as a bool; false just clears the field and stays on article
                // input without an error dialog.
                await ArticleInputAsync(inputData, articleInputMode, bartype,
                                    async (result) =>
                                    {
                                        if (!result)
                                        {
                                            InputEdit.Text = "";
                                            ArticleInputActivation();
                                            return;
                                        }

                                        // The entry quantity comes from resultDetail.Quantity when
                                        // the barcode type carries a label quantity or
                                        // ArticleInputITFJANbowlData is set, with 0 treated as 1;
                                        // all other entries count as 1. For example an ITF code
                                        // matching ITFCode2 with ITFPackagedQuantity2 of 24 sets
                                        // resultDetail.Quantity to 24 in
                                        // ArticleKeyCodeInputProcessSub, so InputQuantity becomes
                                        // 24.
                                        if (CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) ||
                                            ArticleInputITFJANbowlData != "")
                                        {
                                            if (resultDetail.Quantity != 0)
                                                InputQuantity = resultDetail.Quantity.Value;
                                            else
                                                InputQuantity = 1;
                                        }
                                        else
                                        {
                                                    InputQuantity = 1;
                                        }
                                                // キーボード非表示
                                                if (this.CurrentFocus != null)
                                        {
                                            InputMethodManager inputMethodMgr = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                                            inputMethodMgr.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                                        }
                                        // 画面表示情報を品目入力画面に戻す
                                        IndicationVisible(false);

                                        if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                                        {
                                            AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                                            AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                                        }
                                        if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                                        {
                                            AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", System.Environment.NewLine);
                                            AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
                                        }

                                        // CheckQuantity runs 200 ms later on the UI thread through
                                        // the handler. Its failures are caught inside the posted
                                        // callback because this method has returned by then; an
                                        // over-quantity error clears the field and quantity label
                                        // and returns to article input.
                                        var handler = new Handler();
                                        Task.Run(async () =>
                                        {
                                            await Task.Delay(200);
                                            handler.Post(() =>
                                            {
                                                try
                                                {
                                                    // 入力数量、合計入力数量チェック
                                                    CheckQuantity();
                                                }
                                                catch (Exception ex)
                                                {
                                                    InputEdit.Text = "";
                                                    InputQuantityDispLabel.Text = "";
                                                    ArticleInputActivation();
                                                    ExceptionHandling(ex);
                                                }
                                            });
                                        });
                                        // The true argument to isEnabledNextEvent is passed right
                                        // after scheduling the check; the Operation methods call
                                        // it without arguments as a gate and ignore an event when
                                        // it returns false.
                                        isEnabledNextEvent(true);
                                    });
            }
            catch (Exception ex)
            {
                InputEdit.Text = "";
                InputQuantityDispLabel.Text = "";
                ArticleInputActivation();
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Applies a decoded QR/GS1 payload to the current line. Lot values are refused when the
        /// warehouse does not use that lot, the barcode must match the target article, and the
        /// payload quantity is parsed with 0 for unreadable text and checked by DecimalCheck. Both
        /// lots are then cleared on resultDetail and afterSetData(true) reports success; every
        /// failure propagates to the caller.
        /// </summary>
        protected override void setQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, CommonInfo.InputMode inputMode, bool checkLot, Action<bool> afterSetData)
        {
            try
            {
                var hiddenUseLot1 = !CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings);
                if (hiddenUseLot1 && qrGs1Data.lot1 != "")
                    throw new Exception(ErrInfo.ErrCode.ERRCODE_future_endpoint1_E_OUTRANGE.ToString());

                var hiddenUseLot2 = !CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings);
                if (hiddenUseLot2 && qrGs1Data.lot2 != "")
                    throw new Exception(ErrInfo.ErrCode.ERRCODE_future_endpoint2_E_OUTRANGE.ToString());

                List<Article> selectedArticleMasterList = new List<Article>();
                // Only the target line's article is considered: the payload barcode is checked
                // against it, and a mismatch raises the not-found code, which ExceptionHandling
                // shows in the inspection error dialog.
                if (CommonFunc.CheckArticleInspectionWorking(qrGs1Data.barcode, inputMode.ToMaui(), targetReservationDetail.Article))
                    selectedArticleMasterList.Add((targetReservationDetail.Article.Clone() as Article));
                else // 品目が見つからなかった
                    throw new Exception(ErrInfo.ErrCode.ERRCODE_targetCommodity_residual_E_NOTFOUND.ToString());
                // 品目入力値をチェック
                CommonFunc.CheckInputArticle(selectedArticleMasterList[0], targetReservationDetail,
                    helper.SystemSettings.EnableBlankEnterArticle, () =>
                    {
                        // Here resultDetail.Article refers to the target line's own Article object
                        // rather than a clone, so the PackagedQuantity assigned below also appears
                        // on targetReservationDetail.Article.
                        resultDetail.Article = targetReservationDetail.Article;
                        var qty = decimal.TryParse(qrGs1Data.quantity, out var d) ? d : 0;
                        DecimalCheck(qty);
                        resultDetail.Quantity = qty;

                        // In ITF mode the matching ITF slot (1, 2 or 3) supplies the packaged
                        // quantity, and also the entry quantity when the payload carried none. For
                        // example a payload without a quantity whose barcode equals ITFCode3, with
                        // ITFPackagedQuantity3 of 6, ends with Quantity 6; a payload quantity of
                        // 10 is kept as 10.
                        if (inputMode == CommonInfo.InputMode.ITFCode)
                        {
                            if (resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
                            {
                                resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                                if (resultDetail.Quantity == 0)
                                    resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity1;
                            }
                            else if (resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
                            {
                                resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                                if (resultDetail.Quantity == 0)
                                    resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity2;
                            }
                            else if (resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
                            {
                                resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                                if (resultDetail.Quantity == 0)
                                    resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity3;
                            }
                        }
                    });

                resultDetail.Lot = "";
                resultDetail.Lot2 = "";

                // Storing the barcode only in ITF mode makes ArticleInputProcess take
                // resultDetail.Quantity as the entry quantity; in other modes that happens only
                // for label-quantity barcode types.
                if (inputMode == CommonInfo.InputMode.ITFCode)
                    ArticleInputITFJANbowlData = qrGs1Data.barcode;
                else
                    ArticleInputITFJANbowlData = "";

                afterSetData(true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        // 品目入力の処理(直接入力)
        protected override void ArticleKeyCodeInputProcessSub(string inputData, CommonInfo.InputMode inputMode)
        {
            // The length limit depends on the mode: 32 by default, 50 for article codes and both
            // JAN bowl modes, and the article name maximum for name input. For example a
            // 40-character entry passes in ArticleCode mode but raises the digit-over error in
            // Barcode mode.
            var articleCodeMaxLength = 32;
            if (inputMode == CommonInfo.InputMode.ArticleCode)
                articleCodeMaxLength = 50;
            else if (inputMode == CommonInfo.InputMode.ArticleName)
                articleCodeMaxLength = Article.MAX_LENGTH_NAME1;
            else if (inputMode == CommonInfo.InputMode.JANbowlCode || inputMode == CommonInfo.InputMode.JANbowlcodeInput)
                articleCodeMaxLength = 50;

            if (inputData.Length > articleCodeMaxLength)
            {
                throw new Exception(ErrInfo.ErrCode.ERRCODE_targetCommodity_condition_E_DIGITOVER.ToString());
            }

            List<Article> selectedArticleMasterList = new List<Article>();
            // A blank entry, when allowed, becomes an empty Article; otherwise the entry must
            // match the target line's article in the given mode. Either way the list holds exactly
            // one article when ArticleSearchCount is set.
            if (helper.SystemSettings.EnableBlankEnterArticle && inputData == "")
            {
                Article blnkArticle = new Article();
                selectedArticleMasterList.Add(blnkArticle);
            }
            else if (CommonFunc.CheckArticleInspectionWorking(inputData, inputMode.ToMaui(), targetReservationDetail.Article))
                selectedArticleMasterList.Add(targetReservationDetail.Article.Clone() as Article);
            else // 品目が見つからなかった
                throw new Exception(ErrInfo.ErrCode.ERRCODE_targetCommodity_residual_E_NOTFOUND.ToString());


            ArticleSearchCount = selectedArticleMasterList.Count;

            // The raw entry is kept in ArticleInputITFJANbowlData for ITF code input and both JAN
            // bowl modes, which later makes ArticleInputProcess use resultDetail.Quantity as the
            // entry quantity.
            if (inputMode == CommonInfo.InputMode.ITFcodeInput || inputMode == CommonInfo.InputMode.JANbowlCode ||
                inputMode == CommonInfo.InputMode.JANbowlcodeInput)
                ArticleInputITFJANbowlData = inputData;
            else
                ArticleInputITFJANbowlData = "";

            // 品目入力値をチェック
            CommonFunc.CheckInputArticle(selectedArticleMasterList[0], targetReservationDetail,
                helper.SystemSettings.EnableBlankEnterArticle,
                () =>
                {
                    // The callback works on a clone of the target article. For ITF code input the
                    // slot whose code equals the entry sets both the packaged quantity and the
                    // entry quantity; JAN bowl input does the same with the JAN bowl slots, and
                    // when none matches the stored data is cleared, so the entry counts as 1
                    // unless the barcode type carries a label quantity. Example: an entry equal to
                    // JANbowlCode2 with JANbowlPackagedQuantity2 of 12 gives Quantity 12.
                    resultDetail.Article = targetReservationDetail.Article.Clone() as Article; // 複製
                    if (inputMode == CommonInfo.InputMode.ITFcodeInput)
                    {
                        if (resultDetail.Article.ITFCode1 == inputData)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                            resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity1;
                        }
                        else if (resultDetail.Article.ITFCode2 == inputData)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                            resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity2;
                        }
                        else if (resultDetail.Article.ITFCode3 == inputData)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                            resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity3;
                        }
                    }
                    else if (inputMode == CommonInfo.InputMode.JANbowlCode || inputMode == CommonInfo.InputMode.JANbowlcodeInput)
                    {
                        if (resultDetail.Article.JANbowlCode1 == inputData)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity1;
                            resultDetail.Quantity = resultDetail.Article.JANbowlPackagedQuantity1;
                        }
                        else if (resultDetail.Article.JANbowlCode2 == inputData)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity2;
                            resultDetail.Quantity = resultDetail.Article.JANbowlPackagedQuantity2;
                        }
                        else if (resultDetail.Article.JANbowlCode3 == inputData)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity3;
                            resultDetail.Quantity = resultDetail.Article.JANbowlPackagedQuantity3;
                        }
                        else
                        {
                            ArticleInputITFJANbowlData = "";
                        }
                    }
                });
        }

        // 数量入力の処理
        private void QuantityInputProcess(string inputData, string bartype)
        {
            // 空の時はエラー音
            try
            {
                // An empty entry, including the one EL_SKIP sends after clearing the field, only
                // sounds the error beep and leaves the step unchanged.
                if (string.IsNullOrEmpty(inputData))
                {
                    DeviceService.Instance.BeepNG();
                    return;
                }

                // QuantityInput parses the entry and hands the value to the callback; inQty stays
                // 0 if the callback is not invoked. The value replaces InputQuantity as one entry,
                // not a new total, and CheckQuantity adds it to TotalQuantity.
                Quantity inQty = 0;
                QuantityInput(inputData, bartype, (qty) =>
                {
                    inQty = qty;
                });
                if (!scanned)
                    DeviceService.Instance.BeepOK();

                InputQuantity = inQty;

                // キーボード非表示
                if (this.CurrentFocus != null)
                {
                    InputMethodManager inputMethodMgr = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                    inputMethodMgr.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                }
                // 画面表示情報を品目入力画面に戻す
                IndicationVisible(false);

                // 入力数量、合計入力数量チェック
                var handler = new Handler();
                // As in ArticleInputProcess, the check is deferred 200 ms onto the UI thread; on
                // failure the quantity label is cleared and quantity input restarted so the
                // operator can enter a smaller value.
                Task.Run(async () =>
                {
                    await Task.Delay(200);
                    handler.Post(() =>
                    {
                        try
                        {
                            CheckQuantity();
                        }
                        catch (Exception ex)
                        {
                            InputQuantityDispLabel.Text = "";
                            QuantityInputActivation();
                            ExceptionHandling(ex);
                        }
                    });
                });
            }
            catch (Exception ex)
            {
                // Failures before the deferral restore quantity input and are rethrown to
                // QuantityInputOperation, which shows the error.
                InputQuantityDispLabel.Text = "";
                QuantityInputActivation();
                throw ex;
            }
        }

        /// <summary>
        /// Rejects an entry that would push the line past its planned quantity, otherwise AddDetail
        /// applies it. Example: planned 10, TotalQuantity 6, InputQuantity 5 gives 11 and raises
        /// the over-count code, shown as an inspection error; InputQuantity 4 gives exactly 10 and
        /// leads to registration. TotalQuantity is unchanged when the check fails.
        /// </summary>
        private void CheckQuantity()
        {
            // 予定数チェック
            if (InputQuantity + TotalQuantity > targetReservationDetail.Quantity)
            {
                throw new Exception(ErrInfo.ErrCode.ERRCODE_schedule_count_E_OVER.ToString());
            }
            else
            {
                AddDetail();
            }
        }
        private void AddDetail()
        {
            // Shows the entry and the running total first, then either registers the line when the
            // sum equals the planned quantity, or adds the entry and returns to article input for
            // the next piece. A failure from RegistHT's server call is shown here and leaves
            // TotalQuantity unchanged.
            try
            {
                // 合計を更新
                InputQuantityDispLabel.Text = InputQuantity.ToString();
                TotalQuantityDispLabel.Text = (TotalQuantity + InputQuantity).ToString();
                // 入力が予定数を満たした場合、登録
                if (targetReservationDetail.Quantity == TotalQuantity + InputQuantity)
                {
                    // RegistHT returns before its delayed follow-up runs, so the total is raised
                    // here first; when the slip is not yet complete, that follow-up later zeroes
                    // it through SlipDetailClear.
                    RegistHT();
                    TotalQuantity += InputQuantity;
                    // 入力が完了しない場合、品目入力画面へ
                }
                else
                {
                    TotalQuantity += InputQuantity;
                    ArticleInputActivation();
                }

                isEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        // 読み取り
        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The keyboard is hidden before the base scan starts.
            HideKeyboard(InputEdit);
            base.ScanButton_Clicked(sender, e);
        }

        // 戻るボタン
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }

        // 切替えボタン(数量入力補助)
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // The shared middle button means next line in detail selection, input mode change in
            // article input and the quantity assist screen in quantity input; in location input
            // and the completion pause it sends nothing.
            if (activityStatus == ActivityStatus.DetailSelect)
            {
                // 次へ
                ActivityStatusUpdate(EL_NEXT);
            }
            else if (activityStatus == ActivityStatus.ArticleInput)
            {
                // 切替え
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            else if (activityStatus == ActivityStatus.QuantityInput)
            {
                // 数量入力補助 
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        // 前へ(指示変更)ボタン
        private void PrevButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_PREV);
        }

        // スキップボタン
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // The same button sends EL_SKIP in the input steps but decides the browsed line with
            // EL_INPUT_COMP in detail selection, matching the label EnableControls gives it.
            string el = EL_SKIP;

            if (activityStatus == ActivityStatus.DetailSelect)
            {
                // 決定
                el = EL_INPUT_COMP;
            }

            ActivityStatusUpdate(el);
        }

        // アクティビティ状態更新
        protected override void ActivityStatusUpdate(string element = "")
        {
            // All events pass through here. The flag set for the duration stops TextChanged from
            // feeding EL_TEXT_CHANGE back in while handlers rewrite the field, and the finally
            // clears it even after an error. InspectionDone has no case, so events during the
            // completion pause are dropped.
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
                ExceptionHandling(ex);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        // 実績選択の画面操作
        private void DetailSelectOperation(string element)
        {
            try
            {
                // Only the decide action is gated by isEnabledNextEvent here; browsing and back
                // are not.
                if (element == EL_INPUT_COMP)
                {
                    if (!isEnabledNextEvent()) return;
                }
                switch (element)
                {
                    // Deciding keeps whichever line was browsed to and starts its first input
                    // step, location or article.
                    case EL_INPUT_COMP:
                        DeviceService.Instance.BeepOK();
                        // 決定時の初期アクティベーション(入力の入力)
                        NextActivation(ActivityStatus.DetailSelect);
                        break;
                    // Next and previous ask the server for the neighbouring line; if there is none
                    // the target and index stay as they were. The screen is then redrawn for the
                    // line now targeted.
                    case EL_NEXT:
                        SkipSlipDetail(true);
                        // 実績選択アクティベーション
                        DetailSelectActivation();
                        break;
                    case EL_PREV:
                        // 前への決定で適切なアクティベーションに戻る
                        SkipSlipDetail(false);
                        // 実績選択アクティベーション
                        DetailSelectActivation();
                        break;
                    // Back undoes the browsing: the snapshot taken on entering detail selection
                    // becomes the target again, the snapshot is reset, and the restored line
                    // resumes at location or article input.
                    case EL_BACK:
                        targetReservationDetail = targetReservationDetail_bak.Clone() as ReservationSlipDetail;
                        DetailIndex = DetailIndex_bak;
                        targetReservationDetail_bak = new ReservationSlipDetail();
                        BackActivation(ActivityStatus.DetailSelect);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }

        }

        // ロケーションの画面操作
        private void LocationInputOperation(string element)
        {
            try
            {
                // Entry completion and skip are gated by isEnabledNextEvent; text changes, scans,
                // previous and back are not.
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent()) return;
                }
                switch (element)
                {
                    // Without a built-in scanner the scan button is shown only while the field is
                    // empty.
                    case EL_TEXT_CHANGE:
                        // スキャナー搭載の場合はスキャンボタンを表示しない
                        if (DeviceHasScanner)
                            break;
                        InputScanButton.Visibility = getVisibility(InputEdit.Text == "", false);
                        break;
                    // A scan or a typed entry is validated first; only when LocationInputProcess
                    // does not throw does the flow advance to article input.
                    case EL_INPUT_SCAN:
                        LocationInputProcess(scanData, barcordType);
                        NextActivation(ActivityStatus.LocationInput);
                        break;
                    case EL_INPUT_COMP:
                        // ロケーションの入力処理
                        LocationInputProcess(InputEdit.Text, "");
                        // 次のアクティベーション
                        NextActivation(ActivityStatus.LocationInput);
                        break;
                    // The previous button, labelled as a change of instruction here, snapshots the
                    // current line and index before detail selection so that back there can
                    // restore them.
                    case EL_PREV:
                        DeviceService.Instance.BeepOK();
                        // 入力モードの初期化
                        targetReservationDetail_bak = targetReservationDetail.Clone() as ReservationSlipDetail;
                        DetailIndex_bak = DetailIndex;
                        DetailSelectActivation();
                        break;
                    // Skip submits an empty location, which passes only if CheckInputLocation
                    // accepts a blank; EnableControls shows the skip button here only when
                    // EnableBlankEnterLocation is on.
                    case EL_SKIP:
                        InputEdit.Text = "";
                        LocationInputProcess(InputEdit.Text, "");
                        // 次のアクティベーション
                        NextActivation(ActivityStatus.LocationInput);
                        break;
                    // Back from location input ends the picking assignment on the server and
                    // closes the screen.
                    case EL_BACK:
                        BackActivation(ActivityStatus.LocationInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        // 品目入力の画面操作
        private void ArticleInputOperation(string element)
        {
            try
            {
                // Entry completion, skip and registration events are gated by isEnabledNextEvent.
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_REGIST)
                {
                    if (!isEnabledNextEvent()) return;
                }
                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        // スキャナー搭載の場合はスキャンボタンを表示しない
                        if (DeviceHasScanner)
                            break;
                        InputScanButton.Visibility = getVisibility(InputEdit.Text == "", false);
                        break;
                    case EL_INPUT_SCAN:
                        ArticleInputProcess(scanData, barcordType);
                        break;
                    case EL_INPUT_COMP:
                        ArticleInputProcess(InputEdit.Text, "");
                        break;
                    // Moves articleInputMode to the next mode, then sets a hint only when the new
                    // mode differs from the default chosen in ActivityInit: barcode while article
                    // code search is the default, article code while barcode is.
                    // ArticleInputActivation redraws the instruction value for the new mode.
                    case EL_INPUT_CHANGE:
                        // 入力モードの設定
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, true).ToXamarin();

                        if (helper.SystemSettings.ArticleCodeInputSearch && articleInputMode == CommonInfo.InputMode.Barcode)
                            InputEdit.Hint = "(" + ItemName.Instance[Items.BarCode] + ")";
                        else if (!helper.SystemSettings.ArticleCodeInputSearch && articleInputMode == CommonInfo.InputMode.ArticleCode)
                            InputEdit.Hint = "(" + ItemName.Instance[Items.ArticleCode] + ")";
                        else
                            InputEdit.Hint = "";
                        // 文字切替後の動作
                        ArticleInputActivation();
                        break;
                    // With quantity already counted for the line, previous returns to quantity
                    // input; otherwise the line and index are snapshotted and detail selection
                    // opens.
                    case EL_PREV:
                        DeviceService.Instance.BeepOK();
                        if (TotalQuantity > 0)
                        {
                            // 数量入力に戻る
                            QuantityInputActivation();
                            break;
                        }
                        else
                        {
                            // 入力モードの初期化
                            targetReservationDetail_bak = targetReservationDetail.Clone() as ReservationSlipDetail;
                            DetailIndex_bak = DetailIndex;
                            DetailSelectActivation();
                        }
                        break;
                    case EL_SKIP:
                        InputEdit.Text = "";
                        ArticleInputProcess(InputEdit.Text, "");
                        break;
                    // Leaving with quantity already counted asks for confirmation: accepting
                    // zeroes the totals and restarts the line at its first step through
                    // BackActivation(DetailSelect), cancelling stays on article input. With
                    // nothing counted, BackActivation(ArticleInput) goes to location input, or
                    // ends picking and closes when the line has no location step.
                    case EL_BACK:
                        if (TotalQuantity > 0)
                        {
                            ShowWarningMessagePopup("警告", "入力中のデータがあります。" + "\r\n" + "破棄しますか？",
                                () =>
                                {
                                    SlipDetailClear();
                                    BackActivation(ActivityStatus.DetailSelect);
                                },
                                () =>
                                {
                                    ArticleInputActivation();
                                });
                        }
                        else
                        {
                            BackActivation(ActivityStatus.ArticleInput);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        // 数量入力の画面操作
        private void QuantityInputOperation(string element)
        {
            try
            {
                // The assist event is gated as well, so a second press is ignored while
                // isEnabledNextEvent reports false.
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST)
                {
                    if (!isEnabledNextEvent()) return;
                }
                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        // スキャナー搭載の場合はスキャンボタンを表示しない
                        if (DeviceHasScanner)
                            break;
                        InputScanButton.Visibility = getVisibility(InputEdit.Text == "", false);
                        break;
                    case EL_INPUT_SCAN:
                        QuantityInputProcess(scanData, barcordType);
                        break;
                    case EL_INPUT_COMP:
                        QuantityInputProcess(InputEdit.Text, "");
                        break;
                    case EL_SKIP:
                        InputEdit.Text = "";
                        QuantityInputProcess(InputEdit.Text, "");
                        break;
                    // Opens the quantity assist screen with the article's packaged quantity and no
                    // transition animation; its answer arrives in OnActivityResult under
                    // RequestCode.QuantityInput.
                    case EL_ASSIST:
                        Intent intent = new Intent(this, typeof(QuantityInputActivity));
                        intent.PutExtra(Intent_PackagedQuantity, resultDetail.Article.PackagedQuantity.ToString());
                        this.StartActivityForResult(intent, (int)RequestCode.QuantityInput);
                        this.OverridePendingTransition(0, 0);
                        break;
                    // Back discards the entry quantity on resultDetail and returns to article
                    // input; TotalQuantity is kept.
                    case EL_BACK:
                        resultDetail.Quantity = 0;
                        BackActivation(ActivityStatus.QuantityInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /*-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.-.*/

        // 次への画面遷移
        private void NextActivation(ActivityStatus status)
        {
            // Picks the step that follows the one given. After detail selection, and after a
            // registration (passed as QuantityInput), the line starts at location input when the
            // warehouse uses locations and the line has a location code, otherwise at article
            // input. Article input has no successor here; it moves on through CheckQuantity and
            // AddDetail.
            switch (status)
            {
                case ActivityStatus.DetailSelect:
                    // 入力指示にロケーションがある場合
                    if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) && targetReservationDetail.Location.Code.CodeValue != "")
                    {
                        // ロケーションの入力
                        LocationInputActivation();
                        break;
                    }

                    // できなければ品目入力
                    ArticleInputActivation();
                    break;

                case ActivityStatus.LocationInput:
                    // 品目入力
                    ArticleInputActivation();
                    break;
                case ActivityStatus.ArticleInput:
                    break;
                case ActivityStatus.QuantityInput:
                    // 入力指示にロケーションがある場合
                    if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) && targetReservationDetail.Location.Code.CodeValue != "")
                    {
                        // ロケーションの入力
                        LocationInputActivation();
                        break;
                    }

                    // できなければ品目入力
                    ArticleInputActivation();
                    break;
            }
        }

        // 戻る画面遷移
        private void BackActivation(ActivityStatus status)
        {
            // Picks the step reached by going back from the one given. LocationInput, and
            // ArticleInput when the line has no location step, end the picking assignment through
            // Shipment_StopPickReservation and close the screen; QuantityInput returns to article
            // input; DetailSelect restarts the line at its first step.
            switch (status)
            {
                case ActivityStatus.DetailSelect:
                    // 前へで戻る場合に遷移
                    if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) && targetReservationDetail.Location.Code.CodeValue != "")
                    {
                        // ロケーションの入力
                        LocationInputActivation();
                        break;
                    }

                    // できなければ品目入力
                    ArticleInputActivation();
                    break;
                case ActivityStatus.LocationInput:
                    // ピッキング中割当を終了する
                    ZSAPIAccess.Shipment_StopPickReservation(helper.LoginStatus, reservationSlip.SlipNo);
                    // 終了
                    this.Finish();
                    break;
                case ActivityStatus.ArticleInput:
                    // 入力指示にロケーションがある場合
                    if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) && targetReservationDetail.Location.Code.CodeValue != "")
                    {
                        // ロケーションの入力
                        LocationInputActivation();
                        break;
                    }
                    // ピッキング中割当を終了する
                    ZSAPIAccess.Shipment_StopPickReservation(helper.LoginStatus, reservationSlip.SlipNo);
                    // 終了
                    this.Finish();
                    break;
                case ActivityStatus.QuantityInput:
                    // 品目入力
                    ArticleInputActivation();
                    break;
            }
        }

        // 実績選択画面遷移
        private void DetailSelectActivation()
        {
            // The step is set before EnableControls, which reads the activityStatus field as well
            // as its argument. Focus is posted to run later on the UI thread, and only
            // hardware-keyboard devices put it on the hidden decide target.
            activityStatus = ActivityStatus.DetailSelect;
            EnableControls(activityStatus);

            // 決定にフォーカスを当てる
            HeaderScrollView.Post(() => {
                if (DeviceHasHardwareKeyboard)
                {
                    SkipTextView2.RequestFocusFromTouch();
                }
            });
        }

        // ロケーションの画面遷移
        private void LocationInputActivation()
        {
            // The field is cleared before the step changes; inside ActivityStatusUpdate the
            // resulting text event is suppressed. Focus moves to the scroll view and then to the
            // field through SetFocusAndHydeKeyboard, with the cursor placed at the end.
            InputEdit.Text = "";
            IndicationVisible(false);
            activityStatus = ActivityStatus.LocationInput;
            EnableControls(activityStatus);

            HeaderScrollView.RequestFocus();
            SetFocusAndHydeKeyboard(InputEdit);
            InputEdit.SetSelection(InputEdit.Text.Length);
        }

        // 品目の画面遷移
        private void ArticleInputActivation()
        {
            // Same sequence as location input; EnableControls fills the instruction panel with the
            // barcode or the article code depending on articleInputMode.
            InputEdit.Text = "";
            IndicationVisible(false);
            activityStatus = ActivityStatus.ArticleInput;
            EnableControls(activityStatus);

            HeaderScrollView.RequestFocus();
            SetFocusAndHydeKeyboard(InputEdit);
            InputEdit.SetSelection(InputEdit.Text.Length);
        }

        // 数量の画面遷移
        private void QuantityInputActivation()
        {
            // activityStatus is set before IndicationVisible(true) below so the panel's total row
            // is shown. The view scrolls to the bottom first; soft-keyboard devices open the panel
            // right away, hardware-keyboard devices leave it closed.
            InputEdit.Text = "";
            IndicationVisible(false);
            activityStatus = ActivityStatus.QuantityInput;
            EnableControls(activityStatus);

            // 下までスクロール
            HeaderScrollView.FullScroll(FocusSearchDirection.Down);

            HeaderScrollView.RequestFocus();
            QuantitySetFocus(InputEdit);

            // ハードキーの場合はソフトキーを表示しない
            if (!DeviceHasHardwareKeyboard)
            {
                IndicationVisible(true);
            }

            InputEdit.SetSelection(InputEdit.Text.Length);
        }

        // 検品完了の画面遷移
        private void InspectionDoneActivation()
        {
            // The field is not cleared here; EnableControls hides the input row and footer, so the
            // screen shows only the completion text until RegistHT's delayed callback moves on.
            activityStatus = ActivityStatus.InspectionDone;
            EnableControls(activityStatus);

            // キーボード非表示
            if (this.CurrentFocus != null)
            {
                InputMethodManager inputMethodMgr = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                inputMethodMgr.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
            }
        }

        // 読み取りの後動作
        protected override void AfterScan(string inputData, string barType = "")
        {
            // The scanned value and barcode type go into the shared fields that the Operation
            // methods read for EL_INPUT_SCAN.
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            // Simple values go into the bundle, with quantities stored as strings; the two detail
            // objects are kept in the application data store instead, so restoring depends on that
            // store still holding them. Displayed totals are saved separately from the numeric
            // ones.
            base.SaveInstanceState(savedInstanceState);

            if (resultDetail.Article != null)
                savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            savedInstanceState.PutString(STATE_Quantity, InputQuantityDispLabel.Text);
            savedInstanceState.PutString(STATE_TotalQuantity, TotalQuantityDispLabel.Text);
            savedInstanceState.PutString(STATE_InputQuantity, InputQuantity.Value.ToString());
            savedInstanceState.PutString(STATE_InputTotalQuantity, TotalQuantity.Value.ToString());
            savedInstanceState.PutInt(STATE_DetailIndex, DetailIndex);
            savedInstanceState.PutInt(STATE_DetailIndex_bak, DetailIndex_bak);
            MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore[STATE_TargetReservationDetail] = targetReservationDetail;
            MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore[STATE_TargetReservationDetail_bak] = targetReservationDetail_bak;
            savedInstanceState.PutBoolean(STATE_IsInspectionCompleted, isInspectionCompleted);
        }

        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            try
            {
                // A completed inspection is not restored: the screen closes before any other state
                // is read.
                isInspectionCompleted = savedInstanceState.GetBoolean(STATE_IsInspectionCompleted, isInspectionCompleted);
                if (isInspectionCompleted)
                {
                    this.Finish();
                    return;
                }
                base.LoadInstanceState(savedInstanceState);
                // Restore UI state with the savedInstanceState.
                ActivityStatus tmpActivityStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
                string tmpArcticleKeycode = savedInstanceState.GetString(STATE_ArticleKeycode, "");

                TotalQuantityDispLabel.Text = savedInstanceState.GetString(STATE_TotalQuantity, TotalQuantityDispLabel.Text);

                var savedInputQty = savedInstanceState.GetString(STATE_InputQuantity, InputQuantity.Value.ToString());
                var savedInputTotlalQty = savedInstanceState.GetString(STATE_InputTotalQuantity, TotalQuantity.Value.ToString());

                decimal d;
                // Each saved quantity string is parsed with 0 as the result when it cannot be
                // read.
                d = 0; decimal.TryParse(savedInputQty, out d); InputQuantity = d;
                InputQuantityDispLabel.Text = savedInstanceState.GetString(STATE_Quantity, InputQuantityDispLabel.Text);

                decimal d2;
                d2 = 0; decimal.TryParse(savedInputTotlalQty, out d2); TotalQuantity = d2;

                reservationSlip = (ShipmentReservationSlip)MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Slip"];
                DetailIndex = savedInstanceState.GetInt(STATE_DetailIndex, DetailIndex);
                DetailIndex_bak = savedInstanceState.GetInt(STATE_DetailIndex_bak, DetailIndex_bak);
                targetReservationDetail = MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore[STATE_TargetReservationDetail] as ReservationSlipDetail;
                targetReservationDetail_bak = MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore[STATE_TargetReservationDetail_bak] as ReservationSlipDetail;

                // The slip is fetched again from the server rather than reused from the store, and
                // the counter is recomputed; a missing slip raises the not-out code, which
                // ExceptionHandling with closePage true turns into closing the screen after the
                // dialog.
                var mdl = ZSAPIAccess.ShipmentReservation_Select(helper.LoginStatus, reservationSlip.SlipNo);
                if (mdl == null)
                {
                    throw new Exception(ErrInfo.ErrCode.ERRCODE_schedule_E_NOTOUT.ToString());
                }
                else
                {
                    reservationSlip = mdl;
                    StartInspection(mdl);
                }

                // For every saved step except article input, the selected article is applied again
                // from its saved key code and its image or name is shown; article input restarts
                // without a selected article.
                if (tmpActivityStatus != ActivityStatus.ArticleInput)
                {
                    SetArticleSelectFix(tmpArcticleKeycode);
                    if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                    {
                        var tmpUrl = CommonFunc.GetArticleImageURL(resultDetail.Article);
                        if (helper.SystemSettings.SearchConditionShowPicture && tmpUrl != "")
                        {
                            //  品名が4行になるので、表示上防止
                            ArticleNameLabel.SetMinLines(4);
                            ArticleNameLabel.SetMaxLines(4);
                            //  品番画像を表示
                            ArticleImage.Visibility = ViewStates.Visible;
                            SetArticleImage(ArticleImage, tmpUrl);
                        }
                        else
                        {
                            //  品番画像を表示しない場合
                            ArticleImage.Visibility = ViewStates.Gone;
                            ArticleImage.SetImageDrawable(null);
                            SetArticleName();
                        }
                    }
                }

                // The saved step is resumed through its Activation method. Quantity input hides
                // the indication panel again after activation, even on soft-keyboard devices. A
                // restore during the completion pause clears the totals and restarts the target
                // line at its first step.
                switch (tmpActivityStatus)
                {
                    case ActivityStatus.DetailSelect:
                        DetailSelectActivation();
                        break;
                    case ActivityStatus.ArticleInput:
                        ArticleInputActivation();
                        break;
                    case ActivityStatus.LocationInput:
                        LocationInputActivation();
                        break;
                    case ActivityStatus.QuantityInput:
                        QuantityInputActivation();
                        IndicationVisible(false);
                        break;
                    case ActivityStatus.InspectionDone:
                        SlipDetailClear();
                        NextActivation(ActivityStatus.DetailSelect);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }

        // ラベル表示：品名
        protected override void SetArticleName()
        {
            // When the target line has no article the name label keeps its current text.
            if (targetReservationDetail.Article != null)
            {
                ArticleNameLabel.Text = targetReservationDetail.Article.ShortNameOrCombinedName;
            }
        }

        // 表示情報を初期化
        private void SlipDetailClear()
        {
            // Resets the counted quantities for the current line and hides the attention messages;
            // it runs when a line is registered, discarded, restored during the completion pause
            // or reloaded after an error. resultDetail itself is not cleared here.
            TotalQuantityDispLabel.Text = "";
            InputQuantityDispLabel.Text = "";
            TotalQuantity = 0;
            InputQuantity = 0;
            AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
            AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
        }

        // 固有エラーハンドリング
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            // Builds the message from the server's error text when GetErrorMessage finds one,
            // otherwise from the inner exception's message or the exception's own. A message that
            // is a known ErrInfo code is replaced by its text, and for the over-count code one
            // term is swapped so the text refers to the allocated quantity.
            ex = ex.ToXamarin();
            // エラーダイアログ表示
            string title = "エラー";
            string errMessage = "";

            // サーバからのエラーメッセージ抽出処理
            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = ((ex.InnerException == null) ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            var errInfo = new ErrInfo();
            var code = ErrInfo.Code(errMessage);
            if (code != ErrInfo.ErrCode.None)
            {
                errMessage = errInfo.Message(code);

                if (ex.Message == ErrInfo.ErrCode.ERRCODE_schedule_count_E_OVER.ToString())
                {
                    errMessage = errMessage.Replace("予定数", "引当数");
                }
            }

            // Nothing is shown once the activity is finishing or destroyed.
            if (this == null || this.IsDestroyed || this.IsFinishing)
            {
                return;
            }

            // 検品エラー以外はメッセージを表示し、トップに戻る
            if (ex.Message == ErrInfo.ErrCode.ERRCODE_alert_E_OVERCOME.ToString() || 
                ex.Message == ErrInfo.ErrCode.ERRCODE_targetCommodity_residual_E_NOTFOUND.ToString() ||
                ex.Message == ErrInfo.ErrCode.ERRCODE_alert_E_LOTCLASSOVER.ToString() ||
                ex.Message == ErrInfo.ErrCode.ErrMismatchItem.ToString() || ex.Message == ErrInfo.ErrCode.ErrMismatchLocation.ToString() ||
                          ex.Message == ErrInfo.ErrCode.ERRCODE_schedule_count_E_OVER.ToString())
            {
                IndicationVisible(false);
                title = "誤 出 荷";
                ShowInspectionErrorMessage(title, errMessage, () => { });
            }
            else
            {
                ShowErrorMessage(title, errMessage, () =>
                {
                    // After dismissal, messages about a second login or a logout from another
                    // device close this screen and open the logout screen. A message saying the
                    // line was already picked reloads the slip, recounts, clears the totals and
                    // restarts with the line returned for detail number 0, closing when there is
                    // none. closePage, or a message saying inspection is already complete, closes
                    // the screen; anything else leaves it open.
                    if (errMessage.Contains("複数同時にログインすることはできません。") ||
                        errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                    {
                        this.Finish();
                        Intent intent = new Intent(this, typeof(LogoutActivity));
                        this.StartActivity(intent);
                    }
                    else if (errMessage.Contains("ピッキング済み"))
                    {
                        // 予定明細を再取得
                        var tmpResSlip = ZSAPIAccess.ShipmentReservation_Select(helper.LoginStatus, reservationSlip.SlipNo);
                        if (tmpResSlip == null)
                        {
                            this.Finish();
                            return;
                        }
                        StartInspection(tmpResSlip);

                        resultDetail = new ResultSlipDetail();
                        SlipDetailClear();
                        targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(
                        helper.LoginStatus, reservationSlip.SlipNo.ToString(), 0,
                        true);

                        if (targetReservationDetail == null)
                        {
                            this.Finish();
                            return;
                        }

                        // 登録直後に取得できなかった場合
                        NextActivation(ActivityStatus.QuantityInput);
                    }
                    else if (closePage || errMessage.Contains("検品完了済み"))
                    {
                        // 画面終了
                        this.Finish();
                    }
                });
            }
        }

        // 登録・完了時
        protected override void RegistHT()
        {
            // Registers the picked line with the server under the progress indicator, beeps and
            // shows the completion view. ShowProgressIndicator is also reset in the finally, so a
            // failing server call does not leave the indicator on; the exception itself propagates
            // to AddDetail.
            try
            {
                ShowProgressIndicator = true;
                var result = ZSAPIAccess.Shipment_PickReservation(helper.LoginStatus, reservationSlip.SlipNo,
                                                            targetReservationDetail.DetailNo, out _);
                ShowProgressIndicator = false;
                DeviceService.Instance.BeepLineEntry();
                // 検品完了の画面遷移
                InspectionDoneActivation();

                // The next step waits 1.5 seconds so the completed-inspection view stays visible.
                // The posted callback runs outside the try of this method, so it handles its own
                // failures.
                new Handler().PostDelayed(() =>
                {
                  try
                  {
                    // 最終明細まで登録したら、実績エントリにする
                    if (result is ShipmentResultSlip)
                    {
                        // 検品完了
                        isInspectionCompleted = true;
                        // A ShipmentResultSlip answer means the whole slip is inspected: the
                        // completion flag is set before the message, so a restore after this point
                        // closes the screen, and dismissing the message closes it too.
                        ShowCompleteMessage("検品完了", "全て検品済です", () =>
                        {
                            this.Finish();
                        }, false);
                    }
                    else // 最終明細でなければ、再度明細取得
                    {
                        // Otherwise the slip is reloaded so the counter includes the line just
                        // registered, the entry state is reset, and the line returned for detail
                        // number 0 with the forward flag becomes the target, with DetailIndex back
                        // at 0 to match. A missing slip or line raises the not-out code, which
                        // closes the screen through ExceptionHandling(ex, true).
                        var tmpResSlip = ZSAPIAccess.ShipmentReservation_Select(helper.LoginStatus, reservationSlip.SlipNo);
                        if (tmpResSlip == null)
                        {
                            throw new Exception(ErrInfo.ErrCode.ERRCODE_schedule_E_NOTOUT.ToString());
                        }
                        else
                        {
                            StartInspection(tmpResSlip);
                        }

                        resultDetail = new ResultSlipDetail();
                        SlipDetailClear();
                        // 先頭検品作業中の行を取得
                        DetailIndex = 0;
                        targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(
                                                    helper.LoginStatus, reservationSlip.SlipNo.ToString(), 0,
                                                  true);
                        if (targetReservationDetail == null)
                        {
                            throw new Exception(ErrInfo.ErrCode.ERRCODE_schedule_E_NOTOUT.ToString());
                        }

                        // The next-event gate is reopened, and NextActivation(QuantityInput)
                        // starts the new line at location or article input.
                        isEnabledNextEvent(true);
                        // 登録直後に取得できなかった場合
                        NextActivation(ActivityStatus.QuantityInput);
                    }
                  }
                  catch (Exception ex)
                  {
                      ExceptionHandling(ex, true);
                  }
                }, 1500);

            }
            finally
            {
                ShowProgressIndicator = false;
            }
        }

        // ファンクションキーイベントのオーバーライド
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 to F4 press the back, switch, previous and skip buttons when they are visible;
            // the down and up pad keys do the same for switch and previous only in detail
            // selection, where they mean next and previous line. These keys return true even when
            // the button is hidden, so they never reach the base handler.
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
                    // 切替え
                    if (SwitchImageView.Visibility == ViewStates.Visible)
                    {
                        SwitchImageView.PerformClick();
                    }
                    return true;
                case Keycode.DpadDown:
                    // 次へ(実績選択時のみ)
                    if (SwitchImageView.Visibility == ViewStates.Visible && activityStatus == ActivityStatus.DetailSelect)
                    {
                        SwitchImageView.PerformClick();
                    }
                    return true;
                case Keycode.F3:
                    // 前へ
                    if (PrevImageView.Visibility == ViewStates.Visible)
                    {
                        PrevImageView.PerformClick();
                    }
                    return true;
                case Keycode.DpadUp:
                    // 前へ(実績選択時のみ)
                    if (PrevImageView.Visibility == ViewStates.Visible && activityStatus == ActivityStatus.DetailSelect)
                    {
                        PrevImageView.PerformClick();
                    }
                    return true;
                case Keycode.F4:
                    // スキップ
                    if (SkipImageView.Visibility == ViewStates.Visible)
                    {
                        SkipImageView.PerformClick();
                    }
                    return true;
                default:
                    return base.OnKeyDown(keyCode, e);
            }
        }

        // 不変項目の表示
        private void DispLabel()
        {
            // The location title and value are hidden when the warehouse does not use locations.
            ArticleTitleLabel.Text = ItemName.Instance[Items.ArticleCode]; // "品目";

            // ロケーション立ち入り不可の場合はロケーション欄を非表示にして品目欄を大きく表示
            if (!CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationTitleSpaceLabel.Visibility = ViewStates.Gone;
                LocationTitleLabel.Visibility = ViewStates.Gone;
                LocationDispLabel.Visibility = ViewStates.Gone;
            }
        }

        // 品目、数量の指示欄を表示
        private void IndicationVisible(bool visible)
        {
            // 入力欄とインディケーターの表示を切り替え
            InputSpaceGridLayout.Visibility = InputIndicationGridLayout.Visibility = getVisibility(visible, false);
            // The total row inside the panel is shown only while the panel is open in quantity
            // input, so callers that open it must set activityStatus first.
            if (visible && activityStatus == ActivityStatus.QuantityInput)
            {
                // 数量入力の場合のみ合計の入力値を表示
                TotalQuantityInputTitleLabel.Visibility = getVisibility(true, false);
                TotalQuantityInputDispLabel.Visibility = getVisibility(true, false);
            }
            else
            {
                TotalQuantityInputTitleLabel.Visibility = getVisibility(false, false);
                TotalQuantityInputDispLabel.Visibility = getVisibility(false, false);
            }
        }

        // 品目表示欄クリア
        private void ArticleDispClear()
        {
            resultDetail.Article = null;
            ArticleDispLabel.Text = "";
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleUnitLabel.Text = "";
            ArticleImage.Visibility = ViewStates.Gone;
            ArticleImage.SetImageDrawable(null);
            AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
            AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
        }

        // ステータスに応じて項目を有効化
        private void EnableControls(ActivityStatus status)
        {
            // Redraws the screen for a step: header, instruction rows, input row, footer labels
            // and which buttons appear. Detail selection shows the selection banner and gives the
            // instruction area a different background from the input steps.
            if (status == ActivityStatus.DetailSelect)
            {
                PickingSelectTextView.Visibility = ViewStates.Visible;
                ReservationNoTitleTextView.Visibility = ViewStates.Invisible;
                ReservationNoTextView.Visibility = ViewStates.Invisible;
                GridLayout2.SetBackgroundDrawable(GetDrawable(Resource.Color.label_1_25));
                GridLayout3.SetBackgroundDrawable(GetDrawable(Resource.Color.label_1_25));
                ArticleInfoRelativeLayout.SetBackgroundDrawable(GetDrawable(Resource.Color.label_1_25));
            }
            else
            {
                PickingSelectTextView.Visibility = ViewStates.Invisible;
                ReservationNoTitleTextView.Visibility = ViewStates.Visible;
                ReservationNoTextView.Visibility = ViewStates.Visible;
                GridLayout2.SetBackgroundDrawable(GetDrawable(Resource.Color.label_input));
                GridLayout3.SetBackgroundDrawable(GetDrawable(Resource.Color.label_input));
                ArticleInfoRelativeLayout.SetBackgroundDrawable(GetDrawable(Resource.Color.label_input));                
            }

            // 下段表示欄
            if (targetReservationDetail.Article.Barcode.CodeValue != "")
            {
                // 項目を設定
                LocationDispLabel.Text = targetReservationDetail.Location.Code.CodeValue;
                // The lower instruction rows are filled only when the target article has a
                // barcode; otherwise they keep their previous text. The quantity shown is the
                // planned quantity of the line.
                QuantityDispLabel.Text = targetReservationDetail.Quantity.ToString();   // 実績数から予定数に変更

                // 品番画像がある場合、境界を調整
                var tmpUrl = CommonFunc.GetArticleImageURL(targetReservationDetail.Article);
                // With the picture setting on and an image URL present, the name gets four lines
                // beside the image; otherwise it gets two lines and no image.
                if (helper.SystemSettings.SearchConditionShowPicture && tmpUrl != "")
                {
                    ArticleNameLabel.SetMinLines(4);
                    ArticleNameLabel.SetMaxLines(4);
                    ArticleImage.Visibility = ViewStates.Visible;
                }
                else
                {
                    ArticleNameLabel.SetMinLines(2);
                    ArticleNameLabel.SetMaxLines(2);
                    ArticleImage.Visibility = ViewStates.Gone;
                    ArticleImage.SetImageDrawable(null);
                }


                // 補足欄を設定
                if (helper.SystemSettings.ArticleCodeInputSearch)
                {
                    // The main article line shows the code used for input by default (article code
                    // when ArticleCodeInputSearch is on, barcode otherwise), and the secondary
                    // line shows the other code.
                    ArticleDispLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                    ArticleCodeLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                }
                else
                {
                    ArticleDispLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                    ArticleCodeLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                }

                // 品目入力欄の補助ラベルをリセット
                if (status == ActivityStatus.ArticleInput)
                {
                    // The hint appears in article input only when articleInputMode differs from
                    // the default set in ActivityInit; the other steps have no hint.
                    if (helper.SystemSettings.ArticleCodeInputSearch && articleInputMode == CommonInfo.InputMode.Barcode)
                        InputEdit.Hint = "(" + ItemName.Instance[Items.BarCode] + ")";
                    else if (!helper.SystemSettings.ArticleCodeInputSearch && articleInputMode == CommonInfo.InputMode.ArticleCode)
                        InputEdit.Hint = "(" + ItemName.Instance[Items.ArticleCode] + ")";
                    else
                        InputEdit.Hint = "";
                }
                else
                {
                    InputEdit.Hint = "";
                }

                // 単位
                ArticleUnitLabel.Text = targetReservationDetail.Article.Unit;

                if (helper.SystemSettings.SearchConditionShowPicture && tmpUrl != "")
                {
                    SetArticleImage(ArticleImage, tmpUrl);
                }
                else
                {
                    // 対象の品目が変わった時のみ表示調整
                    var handler = new Handler();
                    // Without an image the name is set through a handler post from a worker task,
                    // so it is applied on the UI thread after this redraw rather than inside it.
                    Task.Run(() =>
                    {
                        handler.Post(() =>
                        {
                            SetArticleName();
                        });
                    });
                }
            }

            // スキャンボタン
            // スキャナー搭載の場合はスキャンボタンを表示しない
            if (DeviceHasScanner)
                InputScanButton.Visibility = ViewStates.Gone;
            else
                InputScanButton.Visibility = getVisibility(status != ActivityStatus.DetailSelect, false);

            // 入力行
            InputGridLayout.Visibility = getVisibility(activityStatus != ActivityStatus.DetailSelect && activityStatus != ActivityStatus.InspectionDone, false);

            // 補助コード
            ArticleCodeLabel.Visibility = getVisibility(helper.SystemSettings.DisplayArticleCode, false);

            // ロケーション行
            GridLayout4.Visibility = getVisibility(status != ActivityStatus.DetailSelect && status != ActivityStatus.LocationInput, false);

            // フッター 
            FooterGridLayout.Visibility = getVisibility(status != ActivityStatus.InspectionDone, false);

            // 入荷実績登録済
            InspectionDoneTextView.Visibility = getVisibility(status == ActivityStatus.InspectionDone, false);

            // 戻る
            BackTextView.Text = "戻る";
            // The scan button, input row, GridLayout4, footer and completion text above all follow
            // the step; the input row reads the activityStatus field rather than the argument,
            // which the Activation callers keep equal. Back is hidden only during the completion
            // pause.
            BackImageView.Visibility = BackTextView.Visibility = getVisibility(status != ActivityStatus.InspectionDone, true);

            // 切替
            if (activityStatus == ActivityStatus.DetailSelect)
            {
                SwitchTextView.Text = "次へ";
                SwitchImageView.SetImageResource(Resource.Drawable.icon_right);
                // Next is offered while the index is below the open-line count minus one. Example:
                // 5 details with 2 done leave 3 open lines, so next shows for index 0 and 1 and
                // disappears at 2.
                SwitchTextView.Visibility = getVisibility((DetailIndex < reservationSlip.Details.Count - InspectionDoneCount - 1), true);
                SwitchImageView.Visibility = getVisibility((DetailIndex < reservationSlip.Details.Count - InspectionDoneCount - 1), true);
            }
            else if (status == ActivityStatus.ArticleInput)
            {
                if (helper.SystemSettings.DisplayArticleCode)
                {
                    SwitchTextView.Text = "入力切替";
                    SwitchImageView.SetImageResource(Resource.Drawable.icon_convert);
                    // In article input the mode switch is offered only when DisplayArticleCode is
                    // on.
                    SwitchImageView.Visibility = getVisibility((status == ActivityStatus.ArticleInput), true);
                    SwitchTextView.Visibility = getVisibility((status == ActivityStatus.ArticleInput), true);
                }
                else
                {
                    // 切替ボタンを表示しない
                    SwitchImageView.Visibility = getVisibility(false, true);
                    SwitchTextView.Visibility = getVisibility(false, true);
                }
            }
            else if (status == ActivityStatus.QuantityInput)
            {
                // Quantity input turns the switch into the always-visible assist button.
                SwitchTextView.Text = "補助";
                SwitchImageView.SetImageResource(Resource.Drawable.icon_calculator);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                // 切替ボタンを表示しない
                SwitchImageView.Visibility = getVisibility(false, true);
                SwitchTextView.Visibility = getVisibility(false, true);
            }

            // 前へ
            if (activityStatus == ActivityStatus.DetailSelect)
            {
                PrevTextView.Text = "前へ";
                PrevImageView.SetImageResource(Resource.Drawable.icon_left);
                // Previous in detail selection shows for any index above 0. In location input, and
                // in article input for a line without a location, it becomes a change of
                // instruction that needs more than one open line; in article input with counted
                // quantity it returns to quantity input instead, and that check comes first.
                PrevTextView.Visibility = getVisibility((DetailIndex > 0), true);
                PrevImageView.Visibility = getVisibility((DetailIndex > 0), true);
            }
            else if (status == ActivityStatus.LocationInput)
            {
                PrevTextView.Text = "指示変更";
                PrevImageView.SetImageResource(Resource.Drawable.icon_directive);
                PrevTextView.Visibility = getVisibility(reservationSlip.Details.Count - InspectionDoneCount > 1, true);
                PrevImageView.Visibility = getVisibility(reservationSlip.Details.Count - InspectionDoneCount > 1, true);
            }
            else if (status == ActivityStatus.ArticleInput && TotalQuantity > 0)
            {
                PrevTextView.Text = "数量入力";
                PrevImageView.SetImageResource(Resource.Drawable.icon_back);
                PrevTextView.Visibility = getVisibility(true, true);
                PrevImageView.Visibility = getVisibility(true, true);
            }
            else if (status == ActivityStatus.ArticleInput && targetReservationDetail.Location.Code.CodeValue == "")
            {
                PrevTextView.Text = "指示変更";
                PrevImageView.SetImageResource(Resource.Drawable.icon_directive);
                PrevTextView.Visibility = getVisibility(reservationSlip.Details.Count - InspectionDoneCount > 1, true);
                PrevImageView.Visibility = getVisibility(reservationSlip.Details.Count - InspectionDoneCount > 1, true);
            }
            else
            {
                // 前へボタンを表示しない
                PrevTextView.Visibility = getVisibility(false, true);
                PrevImageView.Visibility = getVisibility(false, true);
            }

            // スキップ
            if (activityStatus == ActivityStatus.DetailSelect)
            {
                // In detail selection the skip button becomes the decide button.
                SkipTextView.Text = "決定";
                SkipImageView.SetImageResource(Resource.Drawable.enter_icon);
            }
            else
            {
                SkipTextView.Text = "SKIP";
                SkipImageView.SetImageResource(Resource.Drawable.skip_icon);
            }

            // ハードキーでのフォーカス制御
            if (DeviceHasHardwareKeyboard)
            {
                // The hidden decide target can take focus only in detail selection.
                SkipTextView2.Focusable = SkipTextView2.FocusableInTouchMode = (status == ActivityStatus.DetailSelect);
            }

            //  値が上書きされないように表示ラベルを色付で表示
            LocationTitleLabel.SetBackgroundDrawable(GetDrawable(Resource.Color.function_btn_blue_focus));
            // All three title labels are reset to the inactive colours, then the switch below
            // highlights the one for the current step and copies its title and instruction into
            // the input and indication rows.
            ArticleTitleLabel.SetBackgroundDrawable(GetDrawable(Resource.Color.function_btn_blue_focus));
            QuantityTitleLabel.SetBackgroundDrawable(GetDrawable(Resource.Color.function_btn_blue_focus));
            LocationTitleLabel.SetTextColor(Android.Graphics.Color.Black);
            ArticleTitleLabel.SetTextColor(Android.Graphics.Color.Black);
            QuantityTitleLabel.SetTextColor(Android.Graphics.Color.Black);
            switch (status)
            {
                case ActivityStatus.DetailSelect:
                    // スキップ
                    SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(true, true);
                    break;
                case ActivityStatus.LocationInput:
                    // スキップ
                    SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(helper.SystemSettings.EnableBlankEnterLocation, true);

                    //  値が上書きされないように表示ラベルを色付で表示
                    LocationTitleLabel.SetTextColor(Android.Graphics.Color.White);
                    LocationTitleLabel.SetBackgroundDrawable(GetDrawable(Resource.Color.function_btn_blue));

                    // 入力欄、指示欄の表記
                    IndicationTitleLabel.Text = InputTitleLabel.Text = LocationTitleLabel.Text;
                    IndicationDispLabel.Text = LocationDispLabel.Text;
                    // 入力欄バーコード読取
                    InputEdit.InputType = Android.Text.InputTypes.ClassText;
                    break;
                case ActivityStatus.ArticleInput:
                    // スキップ
                    SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(helper.SystemSettings.EnableBlankEnterArticle, true);

                    //  値が上書きされないように表示ラベルを色付で表示
                    ArticleTitleLabel.SetTextColor(Android.Graphics.Color.White);
                    ArticleTitleLabel.SetBackgroundDrawable(GetDrawable(Resource.Color.function_btn_blue));

                    // 入力欄、指示欄の表記
                    IndicationTitleLabel.Text = InputTitleLabel.Text = ArticleTitleLabel.Text;

                    // The instruction shows the barcode in barcode mode and the article code in
                    // every other mode.
                    if (articleInputMode == CommonInfo.InputMode.Barcode)
                        IndicationDispLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                    else
                        IndicationDispLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;

                    // 入力欄バーコード読取
                    InputEdit.InputType = Android.Text.InputTypes.ClassText;
                    break;
                case ActivityStatus.QuantityInput:
                    // スキップ
                    SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(false, true);

                    //  値が上書きされないように表示ラベルを色付で表示
                    QuantityTitleLabel.SetTextColor(Android.Graphics.Color.White);
                    QuantityTitleLabel.SetBackgroundDrawable(GetDrawable(Resource.Color.function_btn_blue));

                    // 入力欄、指示欄の表記
                    IndicationTitleLabel.Text = QuantityTitleLabel.Text;
                    InputTitleLabel.Text = "数量";
                    IndicationDispLabel.Text = QuantityDispLabel.Text;
                    // The running total is copied into the panel's total row.
                    TotalQuantityInputDispLabel.Text = TotalQuantityDispLabel.Text;
                    // 入力欄バーコード読取
                    InputEdit.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal;
                    break;
                case ActivityStatus.InspectionDone:
                    // 登録完了した場合
                    SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(false, true);
                    break;
            }
        }

        protected override int getScannerTargetItem()
        {
            // Returns a number for the current step through this override: article input gives one
            // value in ArticleCode mode and another in every other mode, location and quantity
            // input each have their own, and detail selection and the completion pause give 0.
            int tmpItem = 0;
            switch (activityStatus)
            {
                case ActivityStatus.ArticleInput:
                    // 品目
                    if (articleInputMode == CommonInfo.InputMode.ArticleCode)
                    {
                        // 直接入力
                        tmpItem = 3;
                    }
                    else
                    {
                        // バーコード入力
                        tmpItem = 2;
                    }
                    break;
                case ActivityStatus.LocationInput:
                    // ロケーション
                    tmpItem = 7;
                    break;
                case ActivityStatus.QuantityInput:
                    //数量
                    tmpItem = 8;
                    break;
            }
            return tmpItem;
        }

        // 開始時のカウント表示
        private void StartInspection(ShipmentReservationSlip slip)
        {
            // Counts the details whose Inspection1DoneDate differs from DateTime.MinValue and
            // shows them over the detail count, each padded to three digits; for example 2 done of
            // 5 shows 002/005. The count also drives the next and previous buttons.
            InspectionDoneCount = 0;
            if (slip != null)
            {
                foreach (var det in slip.Details)
                {
                    if (det.Inspection1DoneDate != DateTime.MinValue) InspectionDoneCount++;
                }
            }
            CounterLabel.Text = InspectionDoneCount.ToString("000") + "/" + slip.Details.Count.ToString("000");
        }

        // 前、次への先読み処理
        private void SkipSlipDetail(bool isFw)
        {
            // Asks the server for the line after (forward) or before the current detail number.
            // Only when one exists are the index and target moved together, so reaching either end
            // leaves both unchanged; entered quantities are not touched.
            var tmpSlipDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(helper.LoginStatus, reservationSlip.SlipNo.ToString(), targetReservationDetail.DetailNo, isFw);
            if (tmpSlipDetail != null)
            {
                if (isFw)
                {
                    DetailIndex++;
                }
                else
                {
                    DetailIndex--;
                }

                targetReservationDetail = tmpSlipDetail;
            }
        }
    }
}
