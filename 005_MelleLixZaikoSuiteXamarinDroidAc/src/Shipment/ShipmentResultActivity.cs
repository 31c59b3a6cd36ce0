/*
 * Drives a step-by-step handheld screen that records shipment result lines: article, then optional
 * lot 1, lot 2 and location, then stock status and quantity, with a confirmation step when
 * CheckStockMinus reports negative stock. Every input source (edit actions, text changes, scans,
 * footer buttons, function keys and returned activities) becomes an element string passed to
 * ActivityStatusUpdate, which dispatches on activityStatus to one per-step operation method. The
 * *Activation methods set activityStatus, move focus and call EnableControls to redraw visibility
 * and footer labels. AddDetail posts each completed line at once under a shared token, and
 * RegistHT later registers the whole set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
    /// <summary>
    /// Locked to portrait, and AdjustResize makes the layout shrink when the soft keyboard opens,
    /// so the focused edit stays visible. The class holds one line in progress in resultDetail.
    /// Across lines it keeps count, token and locationCodeDefault, and these three are only reset
    /// by the register path in ArticleInputOperation or by a new activity instance.
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ShipmentResultActivity : AbstractActivity
    {
        /// <summary>画面ステータス</summary>
        private enum ActivityStatus
        {
            /// <summary>品目入力</summary>
            ArticleInput,
            /// <summary>ロット1入力</summary>
            Lot1Input,
            /// <summary>ロット2入力</summary>
            Lot2Input,
            /// <summary>ロケ入力</summary>
            LocationInput,
            /// <summary>在庫状態入力</summary>
            StockStatusInput,
            /// <summary>数量入力</summary>
            QuantityInput,
            /// <summary>在庫数量チェック</summary>
            StockQuantityCheck
        }

        /// <summary>画面ステータス</summary>
        private ActivityStatus activityStatus = ActivityStatus.LocationInput;

        /// <summary>個口入力のみモード</summary>
        private bool onlyDetailInput;
        /// <summary>結果伝票初期値格納用</summary>
        private int count = 0;

        /// <summary>ビーフ(点滅)用パッケージ数量文字列</summary>
        private string labelPackageQuantityString = "";
        /// <summary>ロット入力時のビーフ(点滅)用パッケージ数量文字列</summary>
        private string labelPackageQuantityStringLotInput = "";
        /// <summary>在庫数量文字列</summary>
        private string stockQuantityString = "";

        /// <summary>ロケーションコード(DefaultLocation)</summary>
        private string locationCodeDefault = "";
        /// <summary>在庫状態リスト_全部</summary>
        private List<MelleLix.ZaikoSuite.DataModel.Master.StockStatus> stockStatusAllObjectList = new List<MelleLix.ZaikoSuite.DataModel.Master.StockStatus>();

        /// <summary>籠No</summary>
        private string token = "";

        //コントロール
        /// <summary>入力数表示ラベル</summary>
        private TextView CounterLabel;
        /// <summary>ヘッダスクロールビュー</summary>
        private ScrollView HeaderScrollView;

        /// <summary>ロケ入力スペースラベル</summary>
        private TextView LocationTitleSpaceLabel;
        /// <summary>ロケ入力タイトルラベル</summary>
        private TextView LocationTitleLabel;
        /// <summary>ロケ入力エディット</summary>
        private EditText LocationEdit;
        /// <summary>ロケ表示ラベル</summary>
        private TextView LocationDispLabel;

        /// <summary>品目入力モードラベル</summary>
        private TextView ArticleTitleLabel;
        /// <summary>品目入力エディット</summary>
        private EditText ArticleEdit;
        /// <summary>品目入力表示ラベル</summary>
        private MultilineTextView ArticleDispLabel;
        /// <summary>品目入力モード切替表示ラベル</summary>
        private TextView ArticleInputModeLabel;
        /// <summary>品目入力モード切替表示ダミーラベル</summary>
        private TextView ArticleInputModeDammyLabel;
        /// <summary>品コード表示ラベル</summary>
        private MultilineTextView ArticleCodeLabel;
        /// <summary>品目名称表示ラベル</summary>
        private MultilineTextView ArticleNameLabel;
        /// <summary>単位表示ラベル</summary>
        private TextView ArticleUnitLabel;
        /// <summary>品目名称画像</summary>
        private ImageView ArticleImage;

        /// <summary>ロット1入力スペースラベル</summary>
        private TextView Lot1TitleSpaceLabel;
        /// <summary>ロット1入力タイトルラベル</summary>
        private TextView Lot1TitleLabel;
        /// <summary>ロット1入力エディット</summary>
        private EditText Lot1Edit;
        /// <summary>ロット1表示ラベル</summary>
        private MultilineTextView Lot1DispLabel;

        /// <summary>ロット2入力スペースラベル</summary>
        private TextView Lot2TitleSpaceLabel;
        /// <summary>ロット2入力タイトルラベル</summary>
        private TextView Lot2TitleLabel;
        /// <summary>ロット2入力エディット</summary>
        private EditText Lot2Edit;
        /// <summary>ロット2表示ラベル</summary>
        private MultilineTextView Lot2DispLabel;

        /// <summary>数量入力タイトルラベル</summary>
        private TextView QuantityTitleLabel;
        /// <summary>数量入力エディット</summary>
        private EditText QuantityEdit;
        /// <summary>数量表示ラベル</summary>
        private TextView QuantityDispLabel;

        /// <summary>在庫状態入力スペースラベル</summary>
        private TextView StockStatusTitleSpaceLabel;
        /// <summary>在庫状態入力タイトルラベル</summary>
        private TextView StockStatusTitleLabel;
        /// <summary>在庫状態リストスピナー</summary>
        private EditText StockStatusSpinner;
        /// <summary>在庫状態表示ラベル</summary>
        private TextView StockStatusDispLabel;
        /// <summary>品目情報取得ボタン</summary>
        private ImageButton StockStatusChangeButton;

        /// <summary>在庫マイナス表示ラベル</summary>
        private TextView StockMinusLabel;

        /// <summary>ロケーション操作エリアスキャンボタン</summary>
        private ImageButton LocationScanButton;
        /// <summary>品目入力操作エリアスキャンボタン</summary>
        private ImageButton ArticleScanButton;
        /// <summary>ロット1入力操作エリアスキャンボタン</summary>
        private ImageButton Lot1ScanButton;
        /// <summary>ロット2入力操作エリアスキャンボタン</summary>
        private ImageButton Lot2ScanButton;
        /// <summary>数量入力操作エリアスキャンボタン</summary>
        private ImageButton QuantityScanButton;

        /// <summary>戻るボタンイメージビュー</summary>
        private ImageView BackImageView;
        /// <summary>戻るボタンテキストビュー</summary>
        private TextView BackTextView;
        /// <summary>入力切替ボタンイメージビュー</summary>
        private ImageView SwitchImageView;
        /// <summary>入力切替ボタンテキストビュー</summary>
        private TextView SwitchTextView;
        /// <summary>標準ロケボタンイメージビュー</summary>
        private ImageView StdLocationImageView;
        /// <summary>標準ロケボタンテキストビュー</summary>
        private TextView StdLocationTextView;
        /// <summary>SKIPボタンイメージビュー</summary>
        private ImageView SkipImageView;
        /// <summary>SKIPボタンテキストビュー</summary>
        private TextView SkipTextView;
        /// <summary>SKIPボタンテキストビュー（物理キー用）</summary>
        private TextView SkipTextView2;

        /// <summary>品目ご注意共通エリアラベル</summary>
        private MultilineTextView AttentionMessageCommonTextView;
        /// <summary>品目ご注意「結果入力」エリアラベル</summary>
        private MultilineTextView AttentionMessageShipmentTextView;

        /// <summary>アクティビティ結果
        /// （ArticleSelect、PackageBrowse、StockBrowse、QuantityInput）</summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Every branch below touches views and resultDetail. Any exception from handling a
            // returned screen is routed to ExceptionHandling as an error dialog instead of
            // escaping the lifecycle callback.
            try
            {
                // The base handler runs first, before any result is read. This keeps the base
                // class's own result handling ahead of the step changes made here.
                base.OnActivityResult(requestCode, resultCode, data);

                // Every case below reads helper.SystemSettings, so without settings the returned
                // result is dropped and the screen stays in whatever step it was in.
                if (helper.SystemSettings == null)
                {
                    return;
                }

                // Enum.ToObject does not validate the integer, so a request code that matches none
                // of the three cases below simply falls through the switch and nothing happens.
                switch ((RequestCode)Enum.ToObject(typeof(RequestCode), requestCode))
                {
                    // 品目選択区分
                    case RequestCode.ArticleSelect:
                        // Only an OK result that carries the key-code extra is handled. A
                        // cancelled article pick leaves the current step, edits and resultDetail
                        // untouched.
                        if (resultCode == Result.Ok && data.HasExtra(Intent_Keycode))
                        {
                            // SetArticleSelectFix is given the returned key code before
                            // DispArticle, because DispArticle reads resultDetail.Article and the
                            // attention-message checks below dereference it too.
                            SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));

                            DispArticle();

                            // 品目ご注意：「共通」属性
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                            {
                                // The stored text uses the literal marker "[CRLF]" for line
                                // breaks, and each marker is replaced with the platform newline
                                // before display. This branch only ever makes the area visible;
                                // hiding it again is left to ArticleDispClear.
                                AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }
                            // 品目ご注意：「出庫」属性
                            if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                            {
                                // Same conversion for the shipment-specific attention text. Both
                                // areas can be shown at the same time when both settings are on
                                // and both texts are non-empty.
                                AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", System.Environment.NewLine);
                                AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
                            }

                            //品目画像Actibity起動
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                // An empty URL, or the SearchConditionShowPicture setting being
                                // off, takes the else branch. There the image is hidden and the
                                // name label keeps its plain text.
                                string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                                if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                                {
                                    // The name label is widened to four fixed lines so it sits
                                    // beside the picture. ArticleInputActivation sets it back to
                                    // two lines for the next article.
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4);
                                    ArticleImage.Visibility = ViewStates.Visible;
                                    // AkItemImageを表示
                                    SetArticleImage(this.ArticleImage, url);
                                }
                                else
                                {
                                    ArticleImage.Visibility = ViewStates.Gone;
                                    // Clearing the drawable as well as hiding the view keeps the
                                    // previous article's picture from reappearing when the view is
                                    // shown again for an article without one.
                                    ArticleImage.SetImageDrawable(null);
                                    SetArticleName();
                                }
                            }

                            //画面遷移----------
                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                            {
                                // For QR or GS1 article codes, the lot values already decoded into
                                // resultDetail are copied into the edits and both lot steps are
                                // skipped. The next step is then location, else stock status
                                // search, else quantity.
                                Lot1Edit.Text = resultDetail.Lot;
                                Lot2Edit.Text = resultDetail.Lot2;
                                if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    LocationInputActivation();
                                }
                                //在庫状態変更可能
                                else if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                                {
                                    SearchStockTransition();
                                }
                                else
                                {
                                    QuantityInputActivation();
                                }
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // For other codes the first enabled step is chosen in the fixed
                                // order lot 1, lot 2, location, stock status, quantity. The same
                                // chain appears in ArticleInputProcess, and the two must stay in
                                // step.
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
                            //在庫状態変更可能
                            else if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                            {
                                SearchStockTransition();
                            }
                            else
                            {
                                QuantityInputActivation();
                            }

                            // After a successful pick the application-wide DataStore entry
                            // "Q_List" is set to null.
                            MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_List"] = null;

                            if (articleInputMode == CommonInfo.InputMode.OtherCode)
                            {
                                // When the pick was made in OtherCode mode, the mode falls back to
                                // the default chosen by ArticleCodeInputSearch. This is the same
                                // expression ActivityInit uses, so the next article starts in the
                                // normal mode.
                                articleInputMode = (helper.SystemSettings.ArticleCodeInputSearch == false) ? CommonInfo.InputMode.ArticleKeyCode : CommonInfo.InputMode.ItbBarcode;
                            }
                        }
                        break;

                    // 在庫ブラウザから戻り
                    case RequestCode.StockBrowse:
                        // The chosen stock comes back through the DataStore entry "Q_Stock", not
                        // through the intent, and resultCode is not consulted. A null stock or one
                        // with an empty barcode leaves the screen unchanged.
                        var stock = MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Stock"] as MelleLix.ZaikoSuite.DataModel.Stock.Stock;
                        if (stock != null && stock.Article.Barcode.CodeValue != "")
                        {
                            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // Each chained assignment writes the value into both the visible
                                // edit and resultDetail. The later stock search and the detail
                                // that gets posted then see the same lot.
                                Lot1Edit.Text = resultDetail.Lot = stock.Lot;
                            }

                            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2Edit.Text = resultDetail.Lot2 = stock.Lot2;
                            }

                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // The location code is copied only when locations are in use.
                                // Otherwise resultDetail keeps whatever location it had.
                                LocationEdit.Text = resultDetail.Location.Code.CodeValue = stock.Location.Code.CodeValue;
                            }

                            if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                            {
                                // SearchStockTransition rebuilds stockStatusList and already moves
                                // to the quantity or status step. The two lines after it then
                                // overwrite the spinner text and status code with the browsed
                                // stock's own status, so they must run after the search to win
                                // over its default.
                                SearchStockTransition(false);

                                StockStatusSpinner.Text = stock.Status.Name;
                                resultDetail.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                            }

                            // stockQuantityString takes precedence in DispQuantity, so the
                            // quantity field is prefilled with the browsed stock's unreserved
                            // quantity rather than any label quantity.
                            stockQuantityString = stock.UnreservedQuantity.ToStringHT();

                            // 物理キー有り。
                            if (DeviceHasHardwareKeyboard)
                            {
                                // With a hardware keyboard the quantity step is activated
                                // immediately.
                                QuantityInputActivation();
                            }
                            // 物理キー無し。(BHTに付属しているキーボードは物理キーとして認識されない)
                            else
                            {
                                // new Handler() here is created on the UI thread, since activity
                                // results arrive there. The task waits 100 ms on a pool thread and
                                // then posts QuantityInputActivation back through the handler, so
                                // the views are touched only on the UI thread.
                                var handler = new Handler();
                                // setTextだとエディットボックスが更新されない事象に対応
                                Task.Run(async () =>
                                {
                                    var ms = 100;
                                    await Task.Delay(ms);
                                    handler.Post(() =>
                                    {
                                        QuantityInputActivation();
                                    });
                                });
                            }
                        }
                        break;

                    // 補助入力区分
                    case RequestCode.QuantityInput:
                        // 物理キー有り。
                        if (DeviceHasHardwareKeyboard)
                        {
                            // QuantityInputActivation runs first and prefills the field. The
                            // returned total is written afterwards, so the assist screen's value
                            // replaces the prefill.
                            QuantityInputActivation();

                            if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                            {
                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                // The whole text is selected, so the next keypress replaces the
                                // returned total instead of appending to it.
                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                            }
                        }
                        // 物理キー無し。(BHTに付属しているキーボードは物理キーとして認識されない)
                        else
                        {
                            // Without a hardware keyboard, both the step change and the write of
                            // the returned total are deferred by 100 ms and posted to the UI
                            // thread. A cancelled assist screen leaves the state unchanged.
                            var handler = new Handler();
                            try
                            {
                                // setTextだとエディットボックスが更新されない事象に対応
                                Task.Run(async () =>
                                {
                                    int ms = 100;
                                    await Task.Delay(ms);
                                    handler.Post(() =>
                                    {
                                        if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
                                        {
                                            try
                                            {
                                                // The state is set directly instead of calling
                                                // QuantityInputActivation. DispQuantity is therefore
                                                // not run here, and the focus, controls and returned
                                                // total are applied in that order.
                                                activityStatus = ActivityStatus.QuantityInput;
                                                QuantitySetFocus(QuantityEdit);
                                                EnableControls(activityStatus);
                                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                                            }
                                            catch (Exception ex)
                                            {
                                                // The posted lambda runs later, outside the outer
                                                // try, so it needs its own catch to turn failures
                                                // into the standard error dialog.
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
                // This catch covers all three result cases except the code that runs later inside
                // the delayed posts.
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 品目名称設定
        /// </summary>
        protected override void SetArticleName()
        {
            // The null guard lets this be called after ArticleDispClear without failing. The label
            // shows ShortNameOrCombinedName.
            if (resultDetail.Article != null)
            {
                ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
            }
        }

        /// <summary>アクティビティ_初期化</summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();

            // 品目名称
            ArticleNameLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;//末尾省略
            // Equal minimum and maximum line counts give the name label a fixed two-line height,
            // and longer names are cut at the end with an ellipsis.
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);

            // 単位
            ArticleUnitLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;//末尾省略
            // The unit label is fixed to a single line and truncated at the end in the same way.
            ArticleUnitLabel.SetMinLines(1);
            ArticleUnitLabel.SetMaxLines(1);
            
            // 品目画像
            ArticleImage.Visibility = ViewStates.Gone;

            try
            {
                // 品目入力方法(キーコード、品目コード検索の設定では品目コード: ItbBarcode)
                articleInputMode = (helper.SystemSettings.ArticleCodeInputSearch == false) ? CommonInfo.InputMode.ArticleKeyCode : CommonInfo.InputMode.ItbBarcode;

                // 初期画面
                ArticleInputActivation();

                // 在庫状態リスト：全件取得非同期処理
                if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                {
                    // The master list of all stock statuses is loaded on a background thread so
                    // the screen is not blocked. SearchStockTransition uses it only as a fallback
                    // when the stock search returns no statuses, and until the load finishes it is
                    // the empty list set in the field initializer.
                    Task.Run(() =>
                    {
                        try
                        {
                            stockStatusAllObjectList = ZSAPIAccess.StockStatus_GetList(helper.LoginStatus, false);
                        }
                        catch (Exception ex)
                        {
                            // The error dialog must be shown from the UI thread. Passing true
                            // makes ExceptionHandling finish the activity once the dialog is
                            // dismissed.
                            RunOnUiThread(() =>
                            {
                                // 例外表示
                                ExceptionHandling(ex, true);
                            });
                        }
                    });
                }

                // A fresh ResultSlipDetail is created here, so every later step writes into a new,
                // empty line.
                resultDetail = new ResultSlipDetail();
            }
            catch (Exception ex)
            {
                // 例外表示
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// コントロールセット
        /// </summary>
        protected override void SetControls()
        {
            // The layout has to be inflated before any FindViewById call below, or every lookup
            // would find nothing.
            base.SetContentView(Resource.Layout.Shipment_ResultActivity);

            // コントロール取得
            HeaderScrollView = base.FindViewById<ScrollView>(Resource.Id.ShipmentResult_HeaderScrollView);
            CounterLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_CounterLabel);
            ArticleTitleLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_ArticleTitleLabel);
            ArticleEdit = base.FindViewById<EditText>(Resource.Id.ShipmentResult_ArticleEdit);
            ArticleDispLabel = base.FindViewById<MultilineTextView>(Resource.Id.ShipmentResult_ArticleDispLabel);
            ArticleInputModeLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_ArticleInputModeLabel);
            ArticleInputModeDammyLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_ArticleInputModeDammyLabel);
            ArticleCodeLabel = base.FindViewById<MultilineTextView>(Resource.Id.ShipmentResult_ArticleCodeLabel);
            ArticleNameLabel = base.FindViewById<MultilineTextView>(Resource.Id.ShipmentResult_ArticleNameLabel);
            ArticleUnitLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_ArticleUnitLabel);
            ArticleImage = base.FindViewById<ImageView>(Resource.Id.ShipmentResult_ArticleImage);
            Lot1TitleLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_Lot1TitleLabel);
            Lot1Edit = base.FindViewById<EditText>(Resource.Id.ShipmentResult_Lot1Edit);
            Lot1DispLabel = base.FindViewById<MultilineTextView>(Resource.Id.ShipmentResult_Lot1DispLabel);
            Lot2TitleLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_Lot2TitleLabel);
            Lot2Edit = base.FindViewById<EditText>(Resource.Id.ShipmentResult_Lot2Edit);
            Lot2DispLabel = base.FindViewById<MultilineTextView>(Resource.Id.ShipmentResult_Lot2DispLabel);
            LocationTitleLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_LocationTitleLabel);
            LocationEdit = base.FindViewById<EditText>(Resource.Id.ShipmentResult_LocationEdit);
            LocationDispLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_LocationDispLabel);
            Lot1TitleSpaceLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_Lot1TitleSpaceLabel);
            Lot2TitleSpaceLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_Lot2TitleSpaceLabel);
            LocationTitleSpaceLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_LocationTitleSpaceLabel);
            QuantityTitleLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_QuantityTitleLabel);
            QuantityEdit = base.FindViewById<EditText>(Resource.Id.ShipmentResult_QuantityEdit);
            QuantityDispLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_QuantityDispLabel);
            StockStatusTitleSpaceLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_StockStatusTitleSpaceLabel);
            StockStatusTitleLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_StockStatusTitleLabel);
            StockStatusSpinner = base.FindViewById<EditText>(Resource.Id.ShipmentResult_StockStatusSpinner);
            StockStatusDispLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_StockStatusDispLabel);
            StockStatusChangeButton = base.FindViewById<ImageButton>(Resource.Id.ShipmentResult_StockStatusChangeButton);
            StockMinusLabel = base.FindViewById<TextView>(Resource.Id.ShipmentResult_StockMinusLabel);
            ArticleScanButton = base.FindViewById<ImageButton>(Resource.Id.ShipmentResult_ArticleScanButton);
            Lot1ScanButton = base.FindViewById<ImageButton>(Resource.Id.ShipmentResult_Lot1ScanButton);
            Lot2ScanButton = base.FindViewById<ImageButton>(Resource.Id.ShipmentResult_Lot2ScanButton);
            LocationScanButton = base.FindViewById<ImageButton>(Resource.Id.ShipmentResult_LocationScanButton);
            QuantityScanButton = base.FindViewById<ImageButton>(Resource.Id.ShipmentResult_QuantityScanButton);
            BackImageView = base.FindViewById<ImageView>(Resource.Id.ShipmentResult_BackImageView);
            BackTextView = base.FindViewById<TextView>(Resource.Id.ShipmentResult_BackTextView);
            SwitchImageView = base.FindViewById<ImageView>(Resource.Id.ShipmentResult_SwitchImageView);
            SwitchTextView = base.FindViewById<TextView>(Resource.Id.ShipmentResult_SwitchTextView);
            StdLocationImageView = base.FindViewById<ImageView>(Resource.Id.ShipmentResult_StdLocationImageView);
            StdLocationTextView = base.FindViewById<TextView>(Resource.Id.ShipmentResult_StdLocationTextView);
            SkipImageView = base.FindViewById<ImageView>(Resource.Id.ShipmentResult_SkipImageView);
            SkipTextView = base.FindViewById<TextView>(Resource.Id.ShipmentResult_SkipTextView);
            SkipTextView2 = base.FindViewById<TextView>(Resource.Id.ShipmentResult_SkipTextView2);

            // These two areas carry the article's common and shipment attention messages. They are
            // shown per article and hidden again by ArticleDispClear.
            AttentionMessageCommonTextView = base.FindViewById<MultilineTextView>(Resource.Id.ShipmentResult_AttentionMessageCommonTextView); // 品目ご注意：共通
            AttentionMessageShipmentTextView = base.FindViewById<MultilineTextView>(Resource.Id.ShipmentResult_AttentionMessageShipmentTextView); // 品目ご注意：出庫

            // 品コードラベル非表示
            if (helper.SystemSettings.DisplayArticleCode == false)
            {
                // When codes are not displayed, the code label is hidden. Otherwise the dummy
                // spacer next to the mode label is hidden. EnableControls later adjusts both again
                // for each step.
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            }
            else
            {
                ArticleInputModeDammyLabel.Visibility = ViewStates.Gone;
            }

            // 拡張テキスト入力にする(英数字入力可能に)
            Lot1Edit.InputType = InputTypes.ClassText;
            Lot2Edit.InputType = InputTypes.ClassText;
            // The location edit uses plain text class combined with the email-address variation,
            // while the lot edits use plain text only.
            LocationEdit.InputType = (InputTypes.ClassText | InputTypes.TextVariationEmailAddress);

            // イベントハンドラ設定
            SetEventHandler();

            // フッターメニューボタン
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            // The footer positions 1 to 4 follow the same order as the F1 to F4 mapping in
            // OnKeyDown: back, switch, standard location, skip.
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(StdLocationImageView, StdLocationTextView, 3);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            if (DeviceHasHardwareKeyboard)
            {
                // SkipTextView2 exists only for hardware-keyboard devices. EnableControls makes it
                // focusable only in StockQuantityCheck, and StockQuantityCheckActivation focuses
                // it, so ENT there acts as "続行". Other key events are marked unhandled so normal
                // handling continues.
                SkipTextView2.EditorAction += (sender, e) =>
                {
                    if (BhtKey.IsENTKeyEvent(e.Event))
                    {
                        if (activityStatus == ActivityStatus.StockQuantityCheck)
                        {
                            SkipButton_Clicked(sender, e);
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }
                };
            }

            // ラベル表示
            DispLabel();

            // 個口入力のみモード
            onlyDetailInput = (Intent.GetIntExtra(Intent_OnlyDetailInput, 0) == 1);
        }

        /// <summary>
        /// コントロールイベントハンドラ
        /// </summary>
        private void SetEventHandler()
        {
            // The five data-entry edits share identical handlers. The stock status spinner is left
            // out and is driven by its Click handler instead.
            int[] editControlIds = {
                Resource.Id.ShipmentResult_ArticleEdit
                , Resource.Id.ShipmentResult_Lot1Edit
                , Resource.Id.ShipmentResult_Lot2Edit
                , Resource.Id.ShipmentResult_LocationEdit
                , Resource.Id.ShipmentResult_QuantityEdit
            };
            foreach (var cId in editControlIds)
            {
                var control = FindViewById<EditText>(cId);
                // テキスト値変更
                control.TextChanged += (sender, e) =>
                {
                    // isActivityStatusUpdate is true while ActivityStatusUpdate runs. Text changes
                    // made by the operation methods themselves (clearing or prefilling edits)
                    // therefore do not re-enter the state machine, and only changes made outside a
                    // dispatch send EL_TEXT_CHANGE.
                    if (!isActivityStatusUpdate)
                    {
                        ActivityStatusUpdate(EL_TEXT_CHANGE);
                    }
                };
                // エディタアクション
                control.EditorAction += (sender, e) =>
                {
                    // OKボタンもしくは次へボタン (機種により挙動が異なる)
                    if (e.ActionId == ImeAction.Next // >> ActionId:5
                        || e.ActionId == ImeAction.Done // >> ActionId:6
                        || BhtKey.IsENTKeyEvent(e.Event)
                        )
                    {
                        // Next, Done and the device ENT key all count as completing the field,
                        // because devices report the confirm key differently. Any other action is
                        // marked unhandled so the default editor behaviour still runs.
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }
                    // The auto-logout timer is refreshed on every editor action, whether or not it
                    // completed the field.
                    updateAutoLogoutTimer(sender, e);
                };
            }

            // 入力エリアスキャンボタン
            ArticleScanButton.Click += ScanButton_Clicked;
            // All five scan buttons share ScanButton_Clicked, which hides the keyboard before the
            // base handling runs.
            Lot1ScanButton.Click += ScanButton_Clicked;
            Lot2ScanButton.Click += ScanButton_Clicked;
            LocationScanButton.Click += ScanButton_Clicked;
            QuantityScanButton.Click += ScanButton_Clicked;

            // 在庫状態入力エリアボタン
            StockStatusChangeButton.Click += StockStatusChangeButton_Clicked;
            // The spinner is an EditText used as a tap target. Tapping it opens the status list,
            // the same as the "変更" footer button in the status step.
            StockStatusSpinner.Click += StockStatus_ShowList;

            // フッターボタンイベント            
            BackImageView.Click += BackButton_Clicked;
            // Both the image and the text of each footer button are wired to the same handler, so
            // a tap on either part works.
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;
            StdLocationImageView.Click += StdLocationButton_Clicked;
            StdLocationTextView.Click += StdLocationButton_Clicked;
            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;

            // Any touch on the header scroll area hides the soft keyboard, using ArticleEdit's
            // window.
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }

        /// <summary>
        /// ヘッダスクロールビュータッチイベントハンドラ
        /// </summary>
        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            HideKeyboard(ArticleEdit);
        }

        /// <summary>品目入力処理</summary>
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            // Errors thrown before or inside the awaited lookup are caught here. The article
            // fields are cleared and the article edit refocused before the error dialog is shown.
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    // Empty input is turned into an exception, so it goes through the same clear,
                    // refocus and dialog path as a failed lookup.
                    throw new Exception("品目を入力して下さい");
                }

                if (!scanned)
                {
                    // The OK beep is played only when the scanned flag is false.
                    DeviceService.Instance.BeepOK();
                }

                // The callback receives false when the lookup failed. In that case it only clears
                // the article fields and refocuses, so the step stays ArticleInput.
                await ArticleInputAsync(inputData, articleInputMode, bartype, (result) =>
                {
                    // 品目入力エラーの場合何もしない
                    if (!result)
                    {
                        // 品目入力値クリア
                        ArticleDispClear();

                        ArticleEdit.RequestFocus();
                        return;
                    }

                    // 画面遷移キーコード入力以外
                    if (!TransitionKeyCodeInput() && resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                    {
                        // 品目画像Actibity起動
                        string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                        // The picture decision is made up front so the name label's line count is
                        // set before the labels are filled. The image itself is loaded further
                        // down.
                        if (helper.SystemSettings.SearchConditionShowPicture && url != "")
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

                        // 品コードが品目入力値の場合
                        if (helper.SystemSettings.ArticleCodeInputSearch)
                        {
                            //品目入力値
                            ArticleDispLabel.Text = ArticleEdit.Text = GetArticleCode();
                            //品コード
                            ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
                        }
                        // ITB２次元が品目入力値の場合
                        else
                        {
                            //品目入力値
                            ArticleDispLabel.Text = ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                            //品コード
                            ArticleCodeLabel.Text = GetArticleCode();
                        }

                        // 品目ご注意：「共通」属性
                        if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                        {
                            AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                            AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                        }
                        // 品目ご注意：「出庫」属性
                        if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                        {
                            AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", System.Environment.NewLine);
                            AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
                        }

                        //単位
                        ArticleUnitLabel.Text = resultDetail.Article.Unit;

                        // The image is loaded only when it was made visible above. Otherwise
                        // SetArticleName fills the name label.
                        if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                        {
                            // AkItemImageを表示
                            SetArticleImage(this.ArticleImage, url);
                        }
                        else
                        {
                            SetArticleName();
                        }

                        // ビーフ(点滅)パッケージ数量文字列生成
                        if (CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType))
                        {
                            // For label-quantity barcodes, the quantity decoded from the barcode
                            // is moved into labelPackageQuantityString and resultDetail.Quantity
                            // is reset to 0. It becomes only a prefill for the quantity field,
                            // used when no stock or lot-input quantity string is set. A zero
                            // quantity leaves the string unchanged.
                            if (resultDetail.Quantity != 0)
                            {
                                labelPackageQuantityString = resultDetail.Quantity.ToStringHT();
                                resultDetail.Quantity = 0;
                            }
                        }

                        //画面遷移----------
                        if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {
                            // Same routing as the article-select result: QR and GS1 codes already
                            // hold both lots, so lot entry is skipped.
                            Lot1Edit.Text = resultDetail.Lot;
                            Lot2Edit.Text = resultDetail.Lot2;
                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            //在庫状態変更可能
                            else if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                            {
                                SearchStockTransition();
                            }
                            else
                            {
                                QuantityInputActivation();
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
                        //在庫状態変更可能
                        else if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                    }

                    // Reached only when the lookup succeeded, whether or not the step changed. The
                    // early return for a failed lookup skips it.
                    isEnabledNextEvent(true);
                });
            }
            catch (Exception ex)
            {
                // 品目入力値クリア
                ArticleDispClear();

                // Clearing happens before the dialog, so the article edit is empty and focused
                // when the error is dismissed.
                ArticleEdit.RequestFocus();

                ExceptionHandling(ex);
            }
        }

        /// <summary>ロット1入力処理</summary>
        /// <param name="inputData">入力値。</param>
        /// <param name="bartype">BarType。</param>
        /// <param name="afterInput">入力処理後のアクションを任意で指定します。入力値がGS1BarCodeの時は、第一引数がtrueで渡されます。通常は、第一引数はfalseで渡されます。</param>
        private void Lot1InputProcess(string inputData, string bartype, Action<bool> afterInput)
        {
            try
            {
                // Lot1Input reports lot 1, a possible lot 2 and whether the input was GS1 through
                // the first callback. The second callback clears and refocuses the edit when the
                // value is rejected.
                Lot1Input(inputData, bartype, (lot1, lot2, isGS1Input) =>
                {
                    if (!scanned)
                    {
                        DeviceService.Instance.BeepOK();
                    }

                    //1 or 2共通
                    Lot1DispLabel.Text = Lot1Edit.Text = resultDetail.Lot = lot1;

                    //バーコードタイプビーフ(点滅)
                    if (isGS1Input) //バーコードタイプビーフ(点滅)
                    {
                        // A GS1 lot barcode also carries lot 2, which is stored straight away. Any
                        // quantity it carries moves into labelPackageQuantityStringLotInput, which
                        // DispQuantity prefers over the article label quantity.
                        Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot2;

                        //数量
                        if (resultDetail.Quantity != 0)
                        {
                            labelPackageQuantityStringLotInput = resultDetail.Quantity.ToStringHT();
                            resultDetail.Quantity = 0;
                        }
                    }
                    // The GS1 flag is handed to the caller so it can skip the lot 2 step when lot
                    // 2 was already filled here.
                    afterInput(isGS1Input);
                }, () =>
                {
                    Lot1Edit.Text = "";
                    Lot1Edit.RequestFocus();
                });
            }
            catch (Exception ex)
            {
                Lot1Edit.Text = "";
                Lot1Edit.RequestFocus();

                // After the edit is cleared the exception is rethrown, so the calling operation
                // method's catch shows the error and the step stays Lot1Input.
                throw ex;
            }
        }

        /// <summary>ロット2入力処理</summary>
        /// <param name="inputData">入力値。</param>
        /// <param name="bartype">BarType。</param>
        /// <param name="afterInput">入力処理後のアクションを任意で指定します。</param>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            try
            {
                Lot2Input(inputData, bartype, (lot) =>
                {
                    if (!scanned)
                    {
                        DeviceService.Instance.BeepOK();
                    }
                    // The lot 2 value goes into the label, the edit and resultDetail.Lot2 before
                    // afterInput picks the next step.
                    Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot;
                    afterInput();
                });
            }
            catch (Exception ex)
            {
                Lot2Edit.Text = "";
                Lot2Edit.RequestFocus();

                // The exception is rethrown so the caller's catch reports it. The step does not
                // advance because afterInput never ran.
                throw ex;
            }
        }

        /// <summary>ロケーション入力処理</summary>
        private void LocationInputProcess(string inputData, string bartype)
        {
            try
            {
                LocationInput(inputData, bartype, (location) =>
                {
                    if (!scanned)
                    {
                        DeviceService.Instance.BeepOK();
                    }
                    // On success the location code is written to the display label, the edit and
                    // resultDetail.Location together.
                    LocationDispLabel.Text = LocationEdit.Text = resultDetail.Location.Code.CodeValue = location.Code.CodeValue;
                }, true);
            }
            catch (Exception ex)
            {
                // ロケーション入力値クリア
                LocationEdit.Text = "";
                LocationEdit.RequestFocus();

                // Rethrowing matters here because LocationInputOperation moves to the next step
                // right after LocationInputProcess returns. An exception skips that move and
                // leaves the screen on location entry.
                throw ex;
            }
        }

        /// <summary>在庫状態入力処理</summary>
        protected override void StockStatusPicker_Completed(int stockStatusIndex)
        {
            try
            {
                // The chosen index refers to stockStatusList, the list built by the last
                // SearchStockTransition or restored from saved state. Both the spinner text and
                // the status code come from the same entry.
                StockStatusSpinner.Text = stockStatusList[stockStatusIndex].Name;
                resultDetail.StockStatus.Code.CodeValue = stockStatusList[stockStatusIndex].Code.CodeValue;

                // イベント処理
                ActivityStatusUpdate(EL_INPUT_COMP);
            }
            catch (Exception ex)
            {
                // 例外表示
                ExceptionHandling(ex);
            }
        }

        /// <summary>数量入力処理</summary>
        private void QuantityInputProcess(string inputData, string bartype)
        {
            //エディットの値は空欄状態
            bool isErrReset = false;
            try
            {
                // Empty quantity input is rejected with an NG beep only. No dialog is shown and
                // the step stays QuantityInput.
                if (string.IsNullOrEmpty(inputData))
                {
                    DeviceService.Instance.BeepNG();
                    return;
                }

                // Quantity converts implicitly from 0. inQty stays 0 unless QuantityInput's
                // callback has assigned a value by the time it is read below.
                Quantity inQty = 0;

                QuantityInput(inputData, bartype, (qty) =>
                {
                    inQty = qty;
                });

                //数量表示
                QuantityDispLabel.Text = QuantityEdit.Text = inQty.ToString();
                resultDetail.Quantity = inQty;

                if (helper.SystemSettings.ShipmentNormalStockStatusSelectable == false)
                {
                    // When the stock status cannot be chosen, the fixed code "00" is written
                    // before the negative-stock check. That check and the posted detail then
                    // always carry a status code.
                    resultDetail.StockStatus.Code.CodeValue = "00";
                }

                //在庫マイナスチェック
                if (CommonFunc.CheckStockMinus(helper.LoginStatus, resultDetail, helper.SystemSettings))
                {
                    if (!scanned)
                    {
                        DeviceService.Instance.BeepOK();
                    }

                    //キーボード非表示
                    if (this.CurrentFocus != null)
                    {
                        // The keyboard is closed through the focused view's window token before
                        // the confirmation screen appears.
                        var inputManager = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
                        inputManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, HideSoftInputFlags.None);
                    }

                    //在庫マイナス画面へ
                    StockQuantityCheckActivation();
                }
                else
                {
                    AddDetail();
                }
            }
            catch (Exception ex)
            {
                if (!isErrReset)
                {
                    // On failure focus returns to the quantity edit, and the exception is rethrown
                    // to QuantityInputOperation's catch, which shows it.
                    QuantitySetFocus(QuantityEdit);
                }

                throw ex;
            }
        }

        /// <summary>出荷結果詳細追加メソッド</summary>
        private void AddDetail()
        {
            try
            {
                ResultSlipDetail slipDetail = resultDetail as ResultSlipDetail;
                //出荷一時入力伝票情報作成

                Quantity inQty = 0;

                // The quantity is parsed again from QuantityEdit.Text with an empty bar type, so
                // the edit must still hold the confirmed value. BACK from the confirmation step
                // clears it.
                QuantityInput(QuantityEdit.Text, "", (qty) =>
                {
                    inQty = qty;
                });

                slipDetail.Quantity = inQty;
                // A new initial slip is requested for every line. The slip type, customer code and
                // token are filled in afresh each time before the detail is posted.
                var slip = ZSAPIAccess.Shipment_ResultGetInitialSlip(helper.LoginStatus, MelleLix.ZaikoSuite.DataModel.Slip.ResultInputMethod.Mobile);

                //緊急入力区分
                slip.SlipType = DataModel.Slip.ShipmentResultSlipType.Pick;

                string customerCode = Intent.GetStringExtra(Intent_CustomerCode);
                // The customer code from the launching intent is applied only when present and
                // non-empty. Otherwise the slip keeps the value returned by the server.
                if (!String.IsNullOrEmpty(customerCode))
                {
                    slip.Customer.CustomerCode.CodeValue = customerCode;
                }

                //個口処理------------------------------
                //籠No
                if (!String.IsNullOrEmpty(token))
                {
                    // Once a token is known, every later line rebuilds the RegistToken as
                    // subscription ID, account ID and token joined by '&', so all lines share one
                    // token. RegistHT builds the same format.
                    string registToken = $"{helper.LoginStatus.Subscription.ID}&{helper.LoginStatus.Account.ID.CodeValue}&{token}";
                    slip.RegistToken = registToken;
                }
                else
                {
                    // For the first line the token is empty, so it is taken from the server-issued
                    // RegistToken as the third '&'-separated part. For example "S&A&T" yields "T".
                    // Fewer than three parts throws here, which is caught below, and count is not
                    // increased.
                    var split = slip.RegistToken.Split('&');
                    token = split[2];
                }

                //結果詳細追加
                slipDetail.DetailNo = (count + 1);
                ZSAPIAccess.Shipment_ResultAddDetail_Mobile(helper.LoginStatus, slip, slipDetail);

                // 登録数カウンターアップ
                count++;
                //カウンター（ローカル）表示
                var tmp = Math.Min(count, 999);

                CounterLabel.Text = tmp.ToString("000");

                string locCode = locationCodeDefault;
                // The location is cloned before resultDetail is replaced. With the ContinuedEntry
                // setting it can then carry over to the next line and into locationCodeDefault,
                // which LocationInputActivation and SKIP reuse.
                MelleLix.ZaikoSuite.DataModel.Master.Location loc = resultDetail.Location.Clone() as MelleLix.ZaikoSuite.DataModel.Master.Location;
                resultDetail = new ResultSlipDetail();

                //ロケDefault
                if (helper.SystemSettings.HT_LocationDefault == MelleLix.ZaikoSuite.DataModel.Setting.HT_LocationDefault.ContinuedEntry)
                {
                    resultDetail.Location = loc;
                    locationCodeDefault = loc.Code.CodeValue;
                }

                // 共通クリア処理
                ArticleDispClear();

                // These clears run inside ActivityStatusUpdate on both call paths, from
                // QuantityInputProcess and from StockQuantityCheckOperation. The
                // isActivityStatusUpdate guard keeps them from sending EL_TEXT_CHANGE.
                Lot1Edit.Text = "";
                Lot2Edit.Text = "";
                LocationEdit.Text = "";
                StockStatusSpinner.Text = "";
                QuantityEdit.Text = "";

                // ボタン使用可否制御
                isEnabledNextEvent(true);

                DeviceService.Instance.BeepLineEntry();

                // 画面遷移
                ActivityStatusUpdate(EL_REGIST);
            }
            catch (Exception ex)
            {
                // 例外表示
                ExceptionHandling(ex);
            }
        }

        #region イベント定義

        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The article edit's window is used to close the keyboard before the base scan
            // handling starts.
            HideKeyboard(ArticleEdit);
            base.ScanButton_Clicked(sender, e);
        }

        /// <summary>入力切替ボタンイベント</summary>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            //入力変更
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                // The switch button depends on the step. In article entry it cycles the input
                // mode, in lot and location entry it opens stock browsing, in status entry it
                // opens the status list, and in quantity entry it opens the assist screen.
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            //在庫参照
            else if (activityStatus == ActivityStatus.Lot1Input ||
                activityStatus == ActivityStatus.Lot2Input ||
                activityStatus == ActivityStatus.LocationInput)
            {
                DeviceService.Instance.BeepOK();
                //List系が返って来る
                var intent = new Intent(this, typeof(MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock.StockDetailActivity)).PutExtra(Intent_Mode, (int)MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock.StockDetailActivity.Mode.Select);
                MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Warehouse"] = helper.LoginStatus.Warehouse;
                MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Article"] = resultDetail.Article;
                StartActivityForResult(intent, (int)RequestCode.StockBrowse);

                // Passing 0 for both animations makes the screen switch without a transition.
                OverridePendingTransition(0, 0);
            }
            else if (activityStatus == ActivityStatus.StockStatusInput)
            {
                //在庫状態選択
                StockStatus_ShowList(sender, e);
            }
            //補助入力へ
            // フォーカス時の処理が複雑なため別アクティビティで処理を表示するように変更
            else if (activityStatus == ActivityStatus.QuantityInput)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        /// <summary>標準ロケボタンイベント</summary>
        private void StdLocationButton_Clicked(object sender, EventArgs e)
        {
            //ロット入力時は日付入力
            if (activityStatus == ActivityStatus.Lot1Input ||
                activityStatus == ActivityStatus.Lot2Input ||
                activityStatus == ActivityStatus.LocationInput)
            {
                //日付入力(ロット)
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        /// <summary>BACKボタンイベント</summary>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }

        /// <summary>SKIPボタンイベント</summary>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // In article entry the skip button acts as "登録" and is shown only after at least one
            // line has been posted. In StockQuantityCheck it acts as "続行" by sending
            // EL_INPUT_COMP. Everywhere else it sends EL_SKIP.
            string element = EL_SKIP;
                if (activityStatus == ActivityStatus.ArticleInput)
            {
                //個口入力のみの場合はスキップボタン登録(誤操作防止)
                element = EL_REGIST;
            }
            else if (activityStatus == ActivityStatus.StockQuantityCheck)
            {
                element = EL_INPUT_COMP;
            }

            ActivityStatusUpdate(element);
        }

        #endregion

        /// <summary>画面ステータス更新</summary>
        /// <param name="element">バインドエレメント</param>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag stays set for the whole dispatch and is cleared in finally even when an
                // operation throws. Without the reset, every later TextChanged event would be
                // ignored.
                isActivityStatusUpdate = true;
                switch (activityStatus)
                {
                    /// <summary>品目入力</summary>
                    case ActivityStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;
                    /// <summary>ロット1入力</summary>
                    case ActivityStatus.Lot1Input:
                        Lot1InputOperation(element);
                        break;
                    /// <summary>ロット2入力</summary>
                    case ActivityStatus.Lot2Input:
                        Lot2InputOperation(element);
                        break;
                    /// <summary>ロケ入力</summary>
                    case ActivityStatus.LocationInput:
                        LocationInputOperation(element);
                        break;
                    /// <summary>在庫状態入力</summary>
                    case ActivityStatus.StockStatusInput:
                        StockStatusInputOperation(element);
                        break;
                    /// <summary>数量入力</summary>
                    case ActivityStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                    /// <summary>在庫数量チェック</summary>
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

        /// <summary>品目入力_画面ステータス更新</summary>
        /// <param name="element">バインドエレメント</param>
        private void ArticleInputOperation(string element)
        {
            try
            {
                //ボタン使用可否チェック
                if (element == EL_INPUT_COMP ||
                    element == EL_SKIP ||
                    element == EL_REGIST)
                {
                    // 処理継続不可時、以降の処理を行わない
                    if (!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE: //エディット値がプログラムによって変更されたとき
                        if (!DeviceHasScanner)
                        {
                            // Without a built-in scanner, the on-screen scan button is shown only
                            // while the article edit is empty.
                            ArticleScanButton.Visibility = getVisibility(ArticleEdit.Text == "");
                        }
                        break;

                    //品目入力
                    case EL_INPUT_SCAN:
                        // scanData and barcordType were stored by AfterScan just before this
                        // dispatch, so the bar type reaches the lookup. Typed input uses an empty
                        // bar type.
                        ArticleInputProcess(scanData, barcordType);
                        break;

                    //品目入力
                    case EL_INPUT_COMP:
                        ArticleInputProcess(ArticleEdit.Text, "");
                        break;

                    //品目入力変更
                    case EL_INPUT_CHANGE:
                        // The next mode comes from the shared cycle, which also depends on
                        // DisplayArticleCode. The value is converted to the shared type and back.
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode).ToXamarin();
                        DisplayInputMode(articleInputMode,
                            ArticleInputModeLabel,
                            ArticleEdit);

                        // モード切替で【未指定】に切り替え時は非数字モートに設定する
                        if (articleInputMode == MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo.InputMode.OtherCode)
                        {
                            // OtherCode uses plain text input. The other modes use the
                            // visible-password variation.
                            ArticleEdit.InputType = InputTypes.ClassText;
                        }
                        else
                        {
                            ArticleEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationVisiblePassword;
                        }

                        ArticleInputActivation();
                        break;

                    //登録
                    case EL_REGIST:
                        // The OK beep and the reset below happen only if RegistHT returns without
                        // throwing. A failed registration goes to the catch, and all lines and the
                        // token are kept.
                        RegistHT();
                        DeviceService.Instance.BeepRegist();

                        // 個口入力のみ
                        if (onlyDetailInput)
                        {
                            // In only-detail mode the screen stays open for a new set of lines.
                            // Clearing token makes the next AddDetail take a new token from the
                            // server, and clearing count hides the register button again.
                            resultDetail = new ResultSlipDetail();
                            token = "";
                            locationCodeDefault = "";
                            count = 0;
                            CounterLabel.Text = count.ToString("000");

                            // 共通クリア処理
                            ArticleDispClear();

                            // 画面遷移
                            articleInputMode = (helper.SystemSettings.ArticleCodeInputSearch == false) ? CommonInfo.InputMode.ArticleKeyCode : CommonInfo.InputMode.ItbBarcode;
                            ArticleInputActivation();
                        }
                        // 出庫メニュー
                        else
                        {
                            // Otherwise the activity closes once the set is registered.
                            Finish();
                        }
                        break;

                    case EL_BACK: //BACK
                        if (count > 0)
                        {
                            // With lines already posted, BACK goes through ShowWarningDispose with
                            // ArticleInputActivation as its action. With none posted, the screen
                            // simply closes.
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

        /// <summary>ロット1入力_画面ステータス更新</summary>
        /// <param name="element">バインドエレメント</param>
        private void Lot1InputOperation(string element)
        {
            try
            {
                //ボタン使用可否チェック
                if (element == EL_INPUT_COMP ||
                    element == EL_SKIP)
                {
                    // 処理継続不可時、以降の処理を行わない
                    if (!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                // commonProcess picks the value to submit. It uses the edit text for typed input
                // and the date helper, the stored scan data and bar type for scans, and an empty
                // string after clearing the edit for SKIP.
                Action<string> commonProcess = (el) =>
                    {
                        string scanText = "";
                        string bType = "";
                        if (el == EL_INPUT_COMP ||
                            el == EL_ASSIST)
                        {
                            scanText = Lot1Edit.Text;
                        }
                        else if (el == EL_INPUT_SCAN)
                        {
                            scanText = scanData;
                            bType = barcordType;
                        }
                        else if (el == EL_SKIP)
                        {
                            Lot1Edit.Text = "";
                        }

                        Lot1InputProcess(scanText, bType, (isGS1Input) =>
                        {
                            //ロット2なし
                            if (!isGS1Input &&
                                CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2InputActivation();
                            }
                            else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            //在庫状態変更可能
                            else if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                            {
                                SearchStockTransition();
                            }
                            else
                            {
                                QuantityInputActivation();
                            }
                        });
                    };
                switch (element)
                {
                    //エディット値がプログラムによって変更されたとき
                    case EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            // Without a built-in scanner, the lot 1 scan button is shown only
                            // while the edit is empty.
                            Lot1ScanButton.Visibility = getVisibility(Lot1Edit.Text == "");
                        }
                        break;

                    //AfterScan 非同期
                    case EL_INPUT_SCAN:
                    //入力
                    case EL_INPUT_COMP:
                    //未選択時
                    case EL_SKIP:
                        commonProcess(element);
                        break;

                    //日付入力
                    case EL_ASSIST:
                        //ビープ
                        DeviceService.Instance.BeepOK();
                        // The keyboard is closed before the date helper opens. The completion
                        // callback reuses commonProcess with EL_ASSIST, which reads Lot1Edit.Text,
                        // so the helper must have written the date into that edit.
                        HideKeyboard(Lot1Edit);
                        //初期/非表示以外は日付を呼んでくる
                        LotDateSelect(Lot1Edit, helper.SystemSettings.DateFormatingLot1, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                // Failures raised in the date callback, including those rethrown
                                // by Lot1InputProcess, are shown from inside the callback.
                                ExceptionHandling(ex);
                            }
                        });
                        break;

                    //戻る
                    case EL_BACK:
                        // Going back from lot 1 drops the article as well, so the line restarts at
                        // article entry.
                        Lot1Edit.Text = "";

                        // 共通クリア処理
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

        /// <summary>ロット2入力_画面ステータス更新</summary>
        /// <param name="element">バインドエレメント</param>
        private void Lot2InputOperation(string element)
        {
            try
            {
                //ボタン使用可否チェック
                if (element == EL_INPUT_COMP ||
                    element == EL_SKIP)
                {
                    // 処理継続不可時、以降の処理を行わない
                    if (!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                Action<string> commonProcess = (el) =>
                {
                    string scanText = "";
                    string bType = "";
                    if (el == EL_INPUT_COMP ||
                        el == EL_ASSIST) { scanText = Lot2Edit.Text; }
                    else if (el == EL_INPUT_SCAN)
                    {
                        scanText = scanData;
                        bType = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {
                        Lot2Edit.Text = "";
                    }

                    // After lot 2 the order continues location, status search, quantity.
                    Lot2InputProcess(scanText, bType, () =>
                    {
                        if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                    //在庫状態変更可能
                    else if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                    });
                };
                switch (element)
                {
                    //エディット値がプログラムによって変更されたとき
                    case EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            Lot2ScanButton.Visibility = getVisibility(Lot2Edit.Text == "");
                        }
                        break;

                    //AfterScan 非同期
                    case EL_INPUT_SCAN:
                    //入力
                    case EL_INPUT_COMP:
                    //未選択時
                    case EL_SKIP:
                        commonProcess(element);
                        break;

                    //日付入力
                    case EL_ASSIST:
                        //ビープ
                        DeviceService.Instance.BeepOK();
                        // Same date-helper flow as lot 1, using the lot 2 date format setting.
                        HideKeyboard(Lot2Edit);
                        //呼出(スキャンと同じ処理)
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

                    //戻る
                    case EL_BACK:
                        Lot2Edit.Text = "";
                        // BACK from lot 2 clears lot 1 too and returns to lot 1 when it is used.
                        // Otherwise it restarts at article entry.
                        if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
                            Lot1InputActivation();
                        }
                        else
                        {
                            // 共通クリア処理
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

        /// <summary>ロケ入力_画面ステータス更新</summary>
        /// <param name="element">バインドエレメント</param>
        private void LocationInputOperation(string element)
        {
            try
            {
                //ボタン使用可否チェック
                if (element == EL_INPUT_COMP ||
                    element == EL_SKIP)
                {
                    // 処理継続不可時、以降の処理を行わない
                    if (!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE: //エディット値がプログラムによって変更されたとき
                        if (!DeviceHasScanner)
                        {
                            LocationScanButton.Visibility = getVisibility(LocationEdit.Text == "");
                        }
                        break;

                    //スキャンイベント直接入力
                    case EL_INPUT_SCAN:
                        // The step change runs only if LocationInputProcess returns normally. A
                        // rejected location throws into the catch below and the screen stays on
                        // location entry.
                        LocationInputProcess(scanData, barcordType);
                        //在庫状態変更可能
                        if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;

                    //ロケ入力
                    case EL_INPUT_COMP:
                        // Typed input takes the same route, with the status branches written in
                        // reverse order.
                        LocationInputProcess(LocationEdit.Text, "");
                        //在庫状態変更可能
                        if (!helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            QuantityInputActivation();
                        }
                        else
                        {
                            SearchStockTransition();
                        }
                        break;

                    //ロケ標準
                    case EL_ASSIST:
                        // The article's standard location code is submitted as if typed.
                        // EnableControls shows the "推奨ロケ" button only when that code is non-empty.
                        LocationInputProcess(resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        //在庫状態変更可能
                        if (!helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            QuantityInputActivation();
                        }
                        else
                        {
                            SearchStockTransition();
                        }
                        break;

                    //未入力処理
                    case EL_SKIP:
                        if (helper.SystemSettings.HT_LocationDefault == MelleLix.ZaikoSuite.DataModel.Setting.HT_LocationDefault.ContinuedEntry)
                        {
                            // With ContinuedEntry, SKIP resubmits the location of the previous
                            // line. If the last line used "A-01", SKIP submits "A-01". Otherwise
                            // an empty location is submitted.
                            LocationEdit.Text = locationCodeDefault;
                        }
                        else
                        {
                            LocationEdit.Text = "";
                        }
                      
                        LocationInputProcess(LocationEdit.Text, "");
                        if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;

                    //戻る
                    case EL_BACK:
                        LocationEdit.Text = "";
                        //コード入力ならば品目入力画面へ
                        if (CommonFunc.IsQRorGS1Input(ArticleBarType)) //コード入力ならば品目入力画面へ
                        {
                            // 共通クリア処理
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        // ロット２戻り
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2Edit.Text = "";
                            Lot2InputActivation();
                        }
                        // ロット１戻り
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            Lot1InputActivation();
                        }
                        else
                        {
                            // 共通クリア処理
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

        /// <summary>在庫状態入力_画面ステータス更新</summary>
        /// <param name="element">バインドエレメント</param>
        private void StockStatusInputOperation(string element)
        {
            //ボタン使用可否チェック
            if (element == EL_SKIP)
            {
                // 処理継続不可時、以降の処理を行わない
                if (!isEnabledNextEvent(false))
                {
                    return;
                }
            }

            try
            {
                switch (element)
                {
                    //入力
                    case EL_INPUT_COMP:
                        // The status was already stored by StockStatusPicker_Completed, so
                        // completing only moves on to quantity entry.
                        QuantityInputActivation();
                        break;

                    //未選択時
                    case EL_SKIP:
                        DeviceService.Instance.BeepOK();
                        //未選択時にリスト先頭明細情報
                        StockStatusPicker_Completed(0);
                        break;

                    //戻る
                    case EL_BACK:
                        //ロケ入力有りならばロケ入力遷移
                        isLoad = false;
                        StockStatusSpinner.Text = "";
                        resultDetail.StockStatus.Code.CodeValue = "";
                        isLoad = true;

                        // BACK clears the chosen status. It then returns to location entry when
                        // locations are used, otherwise along the same QR, lot 2, lot 1 and
                        // article order as the location step.
                        if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        //QRならば品目入力
                        else if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {
                            // 共通クリア処理
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        // ロット２
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2Edit.Text = "";
                            Lot2InputActivation();
                        }
                        // ロット１
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            Lot1InputActivation();
                        }
                        else
                        {
                            // 共通クリア処理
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

        /// <summary>数量入力_画面ステータス更新</summary>
        /// <param name="element">バインドエレメント</param>
        private void QuantityInputOperation(string element)
        {
            try
            {
                //ボタン使用可否チェック
                if (element == EL_INPUT_COMP ||
                    element == EL_SKIP ||
                    element == EL_ASSIST)
                {
                    // 処理継続不可時、以降の処理を行わない
                    if (!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE: //エディット値がプログラムによって変更されたとき
                        if (!DeviceHasScanner)
                        {
                            // Without a built-in scanner, the quantity scan button is shown only
                            // while the edit is empty.
                            QuantityScanButton.Visibility = getVisibility(QuantityEdit.Text == "");
                        }
                        break;

                    //スキャンイベント直接入力
                    case EL_INPUT_SCAN:
                        QuantityInputProcess(scanData, barcordType);
                        break;

                    //数量入力
                    case EL_INPUT_COMP:
                        QuantityInputProcess(QuantityEdit.Text, "");
                        break;

                    //入力補助画面へ遷移
                    case EL_ASSIST:
                        var intent = new Intent(this, typeof(MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp.QuantityInputActivity));
                        // フッターメニュー「補助」用パッケージ数量情報intent追加
                        intent.PutExtra(Intent_PackagedQuantity, resultDetail.Article.PackagedQuantity.ToString());
                        StartActivityForResult(intent, (int)RequestCode.QuantityInput);

                        OverridePendingTransition(0, 0);
                        break;

                    //戻る
                    case EL_BACK:
                        QuantityEdit.Text = "";
                        // Both the edit and resultDetail.Quantity are reset so a stale quantity
                        // cannot be posted later.
                        resultDetail.Quantity = 0;

                        //在庫状態変更可能
                        if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            // When statuses are selectable, BACK always lands on the status step,
                            // even when SearchStockTransition skipped it.
                            // StockStatusInputActivation also resets the choice to the first entry
                            // of stockStatusList.
                            StockStatusInputActivation();
                        }
                        //ロケ入力有りならばロケ入力遷移
                        else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        //QRならば品目入力
                        else if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {
                            // 共通クリア処理
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        // ロット２
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2Edit.Text = "";
                            Lot2InputActivation();
                        }
                        // ロット１
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            Lot1InputActivation();
                        }
                        else
                        {
                            // 共通クリア処理
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                        break;

                    //完了済み品目入力に戻る
                    case EL_REGIST:
                        // EL_REGIST comes from AddDetail after a line was posted without the
                        // negative-stock check, and it starts the next line.
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>在庫マイナス_状態更新</summary>
        /// <param name="element">バインドエレメント</param>
        private void StockQuantityCheckOperation(string element)
        {
            //ボタン使用可否チェック
            if (element == EL_INPUT_COMP)
            {
                // 処理継続不可時、以降の処理を行わない
                if (!isEnabledNextEvent(false))
                {
                    return;
                }
            }

            try
            {
                switch (element)
                {
                    //戻る
                    case EL_BACK:
                        QuantityEdit.Text = "";
                        // The step is restored directly instead of through
                        // QuantityInputActivation, so DispQuantity does not prefill and the
                        // quantity field stays empty for re-entry.
                        activityStatus = ActivityStatus.QuantityInput;
                        SetFocusAndHydeKeyboard(QuantityEdit);
                        EnableControls(activityStatus);
                        QuantityEdit.SetSelection(QuantityEdit.Text.Length);
                        break;

                    //入力
                    case EL_INPUT_COMP:
                        // Continuing posts the line despite the negative-stock warning and then
                        // starts the next line.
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

        #region 画面遷移
        /// <summary>品目入力活性化</summary>
        private void ArticleInputActivation()
        {
            // Each activation sets the step first and then calls EnableControls with it.
            // Visibility, footer labels and scan buttons are thus always derived from the step
            // being entered.
            activityStatus = ActivityStatus.ArticleInput;
            SetFocusAndHydeKeyboard(ArticleEdit);
            EnableControls(activityStatus);

            // 品目名称
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);

            // 品目入力方法選択ラベル生成(他品目入力中のアイコンを出力)
            this.DisplayInputMode(articleInputMode,
        ArticleInputModeLabel,
        ArticleEdit);
        }

        /// <summary>ロット１入力活性化</summary>
        private void Lot1InputActivation()
        {
            //ビーフ(点滅)のパッケージ数量(ロット入力時)文字列クリア
            labelPackageQuantityStringLotInput = "";

            activityStatus = ActivityStatus.Lot1Input;
            SetFocusAndHydeKeyboard(Lot1Edit);
            EnableControls(activityStatus);
        }

        /// <summary>ロット２入力活性化</summary>
        private void Lot2InputActivation()
        {
            activityStatus = ActivityStatus.Lot2Input;
            SetFocusAndHydeKeyboard(Lot2Edit);
            EnableControls(activityStatus);
        }

        /// <summary>ロケーション入力活性化</summary>
        private void LocationInputActivation()
        {
            //ロケ入力デフォルト有りならばデフォルト値を表示
            if (helper.SystemSettings.HT_LocationDefault == MelleLix.ZaikoSuite.DataModel.Setting.HT_LocationDefault.ContinuedEntry)
            {
                // With ContinuedEntry the edit is prefilled with the last line's location.
                // Otherwise it starts empty.
                LocationEdit.Text = locationCodeDefault;
            }
            else
            {
                LocationEdit.Text = "";
            }

            activityStatus = ActivityStatus.LocationInput;
            SetFocusAndHydeKeyboard(LocationEdit);
            // The cursor is placed after any prefilled code.
            LocationEdit.SetSelection(LocationEdit.Text.Length);
            EnableControls(activityStatus);
        }

        /// <summary>在庫状態入力活性化</summary>
        private void StockStatusInputActivation()
        {
            activityStatus = ActivityStatus.StockStatusInput;
            // 在庫状態リスト（全件）先頭明細情報をデフォルト値に設定
            resultDetail.StockStatus.Code.CodeValue = stockStatusList[0].Code.CodeValue;
            StockStatusSpinner.Text = stockStatusList[0].Name;
            // The keyboard is closed and focus goes to the change button, so the status is picked
            // from the list rather than typed.
            StockStatusSetFocus();
            EnableControls(activityStatus);
        }

        /// <summary>数量入力活性化</summary>
        private void QuantityInputActivation()
        {
            //数量
            DispQuantity();

            activityStatus = ActivityStatus.QuantityInput;
            QuantitySetFocus(QuantityEdit);
            EnableControls(activityStatus);
            // Selecting the whole prefilled value lets a typed quantity replace it directly.
            QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
        }

        /// <summary>在庫数量チェック活性化</summary>
        private void StockQuantityCheckActivation()
        {
            activityStatus = ActivityStatus.StockQuantityCheck;
            // No edit is focused in this step. Only the warning label and the footer change.
            EnableControls(activityStatus);

            // The scroll is posted so it runs after the layout update from EnableControls.
            // Scrolling to the bottom brings the negative-stock label into view, and the hidden
            // ENT target is focused on hardware-keyboard devices.
            HeaderScrollView.Post(new Java.Lang.Runnable(() =>
            {
                HeaderScrollView.FullScroll(Android.Views.FocusSearchDirection.Down);//スクロール

                // 物理キー有り。
                if (DeviceHasHardwareKeyboard)
                {
                    SkipTextView2.RequestFocusFromTouch();
                }
            }));
        }
        #endregion

        /// <summary>
        /// スキャン後の処理（スキャナーでスキャンしたときの、 OnNewIntent から呼ばれる）
        /// </summary>
        /// <param name="inputData">入力値</param>
        /// <param name="barType">Barタイプ（QRの場合、"QR_CODE"が渡されます</param>
        protected override void AfterScan(string inputData, string barType = "")
        {
            // The scan value and bar type are stored in shared fields before the dispatch. Each
            // step's EL_INPUT_SCAN branch reads them from there.
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        #region ハンドリング（アプリケーションが中断されたときの動作）
        /// <summary>状態保存（アプリケーションが中断されたとき用）</summary>
        /// <param name="savedInstanceState">バンドル</param>
        protected override void SaveInstanceState(Android.OS.Bundle savedInstanceState)
        {
            // A Bundle holds only simple values, so stockStatusList is flattened into two parallel
            // string lists of codes and names that LoadInstanceState zips back by index.
            base.SaveInstanceState(savedInstanceState);

            //在庫状態系
            if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
            {
                stockStatusCodeList = new List<string>();
                stockStatusNameList = new List<string>();
                foreach (var item in stockStatusList)
                {
                    stockStatusCodeList.Add(item.Code.CodeValue);
                    stockStatusNameList.Add(item.Name);
                }

                savedInstanceState.PutStringArrayList(STATE_StockStatusCodeList, stockStatusCodeList);
                savedInstanceState.PutStringArrayList(STATE_StockStatusNameList, stockStatusNameList);
            }
            if (resultDetail.Article != null)
            {
                // Only the article's barcode value is saved. LoadInstanceState reloads the full
                // article through SetArticleSelectFix.
                savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
            }

            //品目入力
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);

            // Lot and location are saved from their display labels. EnableControls copies the
            // edits into these labels on every step change.
            savedInstanceState.PutString(STATE_LocationDispLabel, LocationDispLabel.Text);
            //ロケ、画像は別処理
            savedInstanceState.PutString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            savedInstanceState.PutString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            savedInstanceState.PutString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);

            savedInstanceState.PutString(STATE_StockStatusCode, resultDetail.StockStatus.Code.CodeValue);

            //Entryする際はStringじゃないと駄目 ビーフ(点滅)用パッケージ数量文字列
            savedInstanceState.PutString(STATE_LabelPackageQuantity, labelPackageQuantityString);

            // ビーフ(点滅)用ロット入力時にパッケージ数量文字列
            savedInstanceState.PutString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);

            //在庫数量文字列
            savedInstanceState.PutString(STATE_StockQuantityString, stockQuantityString);
            // The quantity display is saved so the negative-stock confirmation can be rebuilt with
            // the same value.
            savedInstanceState.PutString(STATE_Quantity, QuantityDispLabel.Text);


            //結果伝票情報初期値系
            savedInstanceState.PutInt(STATE_Count, count);
            savedInstanceState.PutString(STATE_LocationCodeDefault, locationCodeDefault);
            savedInstanceState.PutString(STATE_Token, token);
        }

        /// <summary>状態ロード（アプリケーションが中断されたとき用）</summary>
        /// <param name="savedInstanceState">バンドル</param>
        protected override void LoadInstanceState(Android.OS.Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);

            // The list is always reset. With selectable statuses off, it stays empty after a
            // restore.
            stockStatusList = new List<MelleLix.ZaikoSuite.DataModel.Master.StockStatus>();
            if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
            {
                stockStatusCodeList = savedInstanceState.GetStringArrayList(STATE_StockStatusCodeList).ToList();
                stockStatusNameList = savedInstanceState.GetStringArrayList(STATE_StockStatusNameList).ToList();
            }

            //品目入力
            var actStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            string articleKeyCode = savedInstanceState.GetString(STATE_ArticleKeycode, "");

            // 画面遷移直前DataStore格納
            if (resultDetail == null)
            {
                resultDetail = new ResultSlipDetail();
            }
            // The saved label texts go into both the edits and resultDetail. When a key is
            // missing, the current label text is used instead.
            resultDetail.Lot = Lot1Edit.Text = savedInstanceState.GetString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            resultDetail.Lot2 = Lot2Edit.Text = savedInstanceState.GetString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            resultDetail.Location.Code.CodeValue = LocationEdit.Text = savedInstanceState.GetString(STATE_LocationDispLabel, LocationDispLabel.Text);
            resultDetail.StockStatus.Code.CodeValue = savedInstanceState.GetString(STATE_StockStatusCode, "");
            labelPackageQuantityString = savedInstanceState.GetString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            labelPackageQuantityStringLotInput = savedInstanceState.GetString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);

            stockQuantityString = savedInstanceState.GetString(STATE_StockQuantityString, stockQuantityString);

            //結果伝票情報初期値系
            count = savedInstanceState.GetInt(STATE_Count, count);

            locationCodeDefault = savedInstanceState.GetString(STATE_LocationCodeDefault, locationCodeDefault);
            token = savedInstanceState.GetString(STATE_Token, token);

            if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
            {
                StockStatusSpinner.Text = savedInstanceState.GetString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);

                if (stockStatusCodeList.Count > 0)
                {
                    // Codes and names were written in the same loop, so entry i of each list
                    // belongs to the same status.
                    for (int i = 0; i < stockStatusCodeList.Count; i++)
                    {
                        MelleLix.ZaikoSuite.DataModel.Master.StockStatus s = new MelleLix.ZaikoSuite.DataModel.Master.StockStatus();
                        s.Code.CodeValue = stockStatusCodeList[i];
                        s.Name = stockStatusNameList[i];
                        stockStatusList.Add(s);
                    }
                }
            }

            // Uses the same cap and "000" format as AddDetail.
            var tmp = Math.Min(count, 999);
            CounterLabel.Text = tmp.ToString("000");

            //品目
            if (actStatus != ActivityStatus.ArticleInput)
            {
                // Outside article entry, the article is reloaded from its saved key code so the
                // later steps and DispArticle have resultDetail.Article set again.
                SetArticleSelectFix(articleKeyCode);
                DispArticle();

                //品目画像Actibity起動
                if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                {
                    string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                    if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                    {
                        ArticleNameLabel.SetMinLines(4);
                        ArticleNameLabel.SetMaxLines(4);
                        ArticleImage.Visibility = ViewStates.Visible;
                        // AkItemImageを表示
                        SetArticleImage(ArticleImage, url);
                    }
                    else
                    {
                        ArticleImage.Visibility = ViewStates.Gone;
                        ArticleImage.SetImageDrawable(null);
                        SetArticleName();
                    }

                    // 品目ご注意：「共通」属性
                    if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                    {
                        AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                        AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                    }
                    // 品目ご注意：「出庫」属性
                    if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                    {
                        AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", System.Environment.NewLine);
                        AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
                    }
                }
            }

            switch (actStatus)
            {
                //ロケ入力
                case ActivityStatus.LocationInput:
                    // LocationInputActivation overwrites LocationEdit with the default or an empty
                    // value, so the location edit does not keep the text restored above.
                    LocationInputActivation();
                    break;

                //品目入力
                case ActivityStatus.ArticleInput:
                    ArticleInputActivation();

                    break;

                //ロット1入力
                case ActivityStatus.Lot1Input:
                    Lot1InputActivation();

                    break;

                //ロット2入力
                case ActivityStatus.Lot2Input:
                    Lot2InputActivation();

                    break;

                //在庫状態入力
                case ActivityStatus.StockStatusInput:
                    StockStatusInputActivation();

                    break;

                //数量入力
                case ActivityStatus.QuantityInput:
                    QuantityInputActivation();

                    break;

                //数量合否チェック
                case ActivityStatus.StockQuantityCheck:
                    // Quantity entry is activated first, then the saved quantity is written over
                    // its prefill, and only then is the confirmation step entered with that value.
                    QuantityInputActivation();

                    QuantityEdit.Text = savedInstanceState.GetString(STATE_Quantity, QuantityDispLabel.Text);
                    StockQuantityCheckActivation();
                    break;

                default:
                    break;
            }
        }
        #endregion


        /// <summary>例外処理（共通）</summary>
        /// <param name="ex">例外オブジェクト</param>
        /// <param name="closePage">true：例外発生に伴う画面閉じる、false：非表示</param>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            //共通部分
            string errType = "エラー";
            // errType defaults to "エラー". GetErrorMessage may replace both strings for recognised
            // errors. For others, the inner exception's message is used when there is one,
            // otherwise the outer message.
            string errMessage = "";

            // ハンドリングされていないエラーメッセージ文言なのかチェック
            if (!GetErrorMessage(ex, ref errType, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            var errInfo = new ErrInfo();
            // When ErrInfo.Code finds a nonzero code in the message, the whole text is replaced by
            // ErrInfo's message for that code.
            var code = ErrInfo.Code(errMessage);
            if (code != 0)
                errMessage = errInfo.Message(code);

            //メッセージダイアログ表示
            ShowErrorMessage(errType, errMessage, () =>
            {
                //二重ログイン?
                if (errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    // For the two session messages checked here, the screen closes and
                    // LogoutActivity starts after the dialog is dismissed. Otherwise the screen
                    // closes only when closePage is true.
                    Finish();
                    var intent = new Intent(this, typeof(MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login.LogoutActivity));
                    StartActivity(intent);
                }
                else if (closePage)
                {
                    Finish();
                }
            });
        }

        /// <summary>登録メソッド</summary>
        protected override void RegistHT()
        {
            // 登録トークン の編集
            string registToken = $"{helper.LoginStatus.Subscription.ID}&{helper.LoginStatus.Account.ID.CodeValue}&{token}";

            //出荷HT結果入力
            ZSAPIAccess.Shipment_ResultAdd_Mobile(helper.LoginStatus, registToken);
        }


        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 to F4 press the matching footer button only while it is visible. The key is
            // consumed in every case, so the base class never sees F1 to F4, even when the button
            // is hidden.
            switch (keyCode)
            {
                case Keycode.F1/*ファンクションキー 1*/:
                    if (BackImageView.Visibility == ViewStates.Visible)
                    {
                        BackImageView.PerformClick();
                    }
                    return true;
                case Keycode.F2/*ファンクションキー 2*/:
                    if (SwitchImageView.Visibility == ViewStates.Visible)
                    {
                        SwitchImageView.PerformClick();
                    }
                    return true;
                case Keycode.F3/*ファンクションキー 3*/:
                    if (StdLocationImageView.Visibility == ViewStates.Visible)
                    {
                        StdLocationImageView.PerformClick();
                    }
                    return true;
                case Keycode.F4/*ファンクションキー 4*/:
                    if (SkipImageView.Visibility == ViewStates.Visible)
                    {
                        SkipImageView.PerformClick();
                    }
                    return true;
            }

            return base.OnKeyDown(keyCode, e);
        }

        #region ユーザーメソッド

        /// <summary>ラベル表示</summary>
        private void DispLabel()
        {
            //リソースから取ってくる
            ArticleTitleLabel.Text = MelleLix.ZaikoSuite.Framework.Definition.ItemName.Instance[MelleLix.ZaikoSuite.Framework.Definition.Items.KeyCode];

            //ロット1
            Lot1TitleLabel.Text = MelleLix.ZaikoSuite.Framework.Definition.ItemName.Instance[MelleLix.ZaikoSuite.Framework.Definition.Items.Lot];

            //ロット2
            Lot2TitleLabel.Text = MelleLix.ZaikoSuite.Framework.Definition.ItemName.Instance[MelleLix.ZaikoSuite.Framework.Definition.Items.Lot2];

            // Rows for features that are not in use are hidden once here. EnableControls changes
            // edit and label visibility only for the features that are used.
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) == false)
            {
                LocationTitleSpaceLabel.Visibility = ViewStates.Gone;
                LocationTitleLabel.Visibility = ViewStates.Gone;
                LocationDispLabel.Visibility = ViewStates.Gone;
                LocationEdit.Visibility = ViewStates.Gone;
                LocationScanButton.Visibility = ViewStates.Gone;
            }

            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) == false)
            {
                Lot1TitleSpaceLabel.Visibility = ViewStates.Gone;
                Lot1TitleLabel.Visibility = ViewStates.Gone;
                Lot1DispLabel.Visibility = ViewStates.Gone;
                Lot1Edit.Visibility = ViewStates.Gone;
                Lot1ScanButton.Visibility = ViewStates.Gone;
            }

            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) == false)
            {
                Lot2TitleSpaceLabel.Visibility = ViewStates.Gone;
                Lot2TitleLabel.Visibility = ViewStates.Gone;
                Lot2DispLabel.Visibility = ViewStates.Gone;
                Lot2Edit.Visibility = ViewStates.Gone;
                Lot2ScanButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>結果表示</summary>
        private void DispArticle()
        {
            //品目入力値
            if (helper.SystemSettings.ArticleCodeInputSearch)
            {
                // Uses the same value swap as ArticleInputProcess: with ArticleCodeInputSearch the
                // edit gets the article code and the code label gets the barcode.
                ArticleEdit.Text = GetArticleCode();
                ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
            }
            //ITB２次元コード
            else
            {
                ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = GetArticleCode();
            }

            //単位
            ArticleUnitLabel.Text = resultDetail.Article.Unit;
        }

        /// <summary>共通クリア処理</summary>
        private void ArticleDispClear()
        {
            //品目結果
            resultDetail.Article = null;
            // Only article-related state is cleared here. Lot, location, status and quantity edits
            // must be cleared by the caller where needed.
            ArticleEdit.Text = "";
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleUnitLabel.Text = "";
            ArticleImage.Visibility = ViewStates.Gone;
            ArticleImage.SetImageDrawable(null);
            labelPackageQuantityString = "";
            labelPackageQuantityStringLotInput = "";
            
            stockQuantityString = "";
            // Clearing ArticleInputITFJANbowlData also decides the code label's visibility in
            // EnableControls when DisplayArticleCode is off.
            ArticleInputITFJANbowlData = "";

            // 品目ご注意エリアを非表示「共通」
            AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
            // 品目ご注意エリアを非表示「出庫」
            AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
        }

        /// <summary>在庫状態フォーカス処理</summary>
        private void StockStatusSetFocus()
        {
            // The soft keyboard is closed first, since the status is chosen from a list.
            if (this.CurrentFocus != null)
            {
                var inputManager = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, HideSoftInputFlags.None);
            }

            StockStatusSpinner.Visibility = ViewStates.Visible;
            StockStatusChangeButton.Visibility = ViewStates.Visible;
            // 物理キー有り。
            if (DeviceHasHardwareKeyboard)
            {
                // On hardware-keyboard devices focus is requested from touch mode, so the change
                // button takes keyboard focus.
                StockStatusChangeButton.RequestFocusFromTouch();
            }
            // 物理キー無し。(BHTに付属しているキーボードは物理キーとして認識されない)
            else
            {
                StockStatusChangeButton.RequestFocus();
            }
         }

        /// <summary>数量表示</summary>
        private void DispQuantity()
        {
            //数量初期値：在庫数量文字列があれば無条件に掛け算格納
            QuantityEdit.Text = (!String.IsNullOrEmpty(stockQuantityString) ? stockQuantityString :
                (!String.IsNullOrEmpty(labelPackageQuantityStringLotInput) ? labelPackageQuantityStringLotInput : labelPackageQuantityString));
        }

        /// <param name="status">現在の画面ステータス</param>
        private void EnableControls(ActivityStatus status)
        {
            //エディット値を表示ラベルへ格納
            ArticleDispLabel.Text = ArticleEdit.Text;
            Lot1DispLabel.Text = Lot1Edit.Text;
            Lot2DispLabel.Text = Lot2Edit.Text;
            LocationDispLabel.Text = LocationEdit.Text;
            if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
            {
                StockStatusDispLabel.Text = StockStatusSpinner.Text;
            }

            if (!String.IsNullOrEmpty(QuantityEdit.Text))
            {
                decimal qty;
                // A TryParse failure leaves qty at 0, so text that is not a number is shown as a
                // zero Quantity. A valid value is shown in Quantity's own format.
                decimal.TryParse(QuantityEdit.Text, out qty);
                Quantity inQty = qty;

                QuantityDispLabel.Text = inQty.ToString();
            }
            else
            {
                QuantityDispLabel.Text = QuantityEdit.Text;
            }

            //スキャンボタン
            if (DeviceHasScanner)
            {
                // With a built-in scanner every scan button is hidden. Otherwise only the current
                // step's scan button is shown.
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

            //品目コード名称系
            if (helper.SystemSettings.DisplayArticleCode)
            {
                // With DisplayArticleCode on, the code label is shown outside article entry. With
                // it off, the label appears only when ITF-14 or JAN data was entered, and the
                // dummy spacer and name label swap by step.
                ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
            }
            else
            {
                // ITF-14/JANコードが入力された場合
                if (ArticleInputITFJANbowlData != "")
                {
                    ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
                }
                else
                {
                    ArticleCodeLabel.Visibility = ViewStates.Gone;
                }

                ArticleInputModeDammyLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
                ArticleNameLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
            }
            ArticleInputModeLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput);

            //在庫マイナス表示
            StockMinusLabel.Visibility = getVisibility(status == ActivityStatus.StockQuantityCheck);
            StockMinusLabel.Text = "在庫マイナス！";

            // FooterMenu
            if (onlyDetailInput && status == ActivityStatus.ArticleInput)
            {
                // In only-detail mode at article entry the back button reads "メニュー", because BACK
                // then leaves the screen.
                BackTextView.Text = "メニュー";
            }
            else
            {
                BackTextView.Text = "戻る";
            }

            // The skip button reads "登録" in article entry, "続行" in the confirmation step and
            // "SKIP" elsewhere, matching the elements SkipButton_Clicked sends.
            if (status == ActivityStatus.ArticleInput)
            {
                //登録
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
                SkipImageView.SetImageResource(Resource.Drawable.ic_menu_confirm);
            }
            else
            {
                SkipImageView.SetImageResource(Resource.Drawable.ic_menu_skip);
            }

            SwitchTextView.Text = "入力切替";
            SwitchImageView.SetImageResource(Resource.Drawable.ic_menu_switch);
            // Switch starts visible only in article entry, as "入力切替". The branches below then
            // relabel and show it for the lot, location, status and quantity steps.
            SwitchImageView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
            SwitchTextView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
            if (status == ActivityStatus.Lot1Input ||
                status == ActivityStatus.Lot2Input ||
                status == ActivityStatus.LocationInput)
            {
                SwitchTextView.Text = "在庫";
                SwitchImageView.SetImageResource(Resource.Drawable.ic_menu_zaiko);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            else if (status == ActivityStatus.StockStatusInput)
            {
                SwitchTextView.Text = "変更";
                SwitchImageView.SetImageResource(Resource.Drawable.ic_menu_change);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            else if (status == ActivityStatus.QuantityInput)
            {
                SwitchTextView.Text = "補助";
                SwitchImageView.SetImageResource(Resource.Drawable.ic_menu_assist);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }

            // The date helper is offered only in the lot step whose helper setting is on.
            if ((status == ActivityStatus.Lot1Input && helper.SystemSettings.UseDateInputHelperForLot1) ||
                (status == ActivityStatus.Lot2Input && helper.SystemSettings.UseDateInputHelperForLot2))
            {
                StdLocationTextView.Text = "日付入力";
                StdLocationImageView.SetImageResource(Resource.Drawable.ic_menu_date);
                StdLocationImageView.Visibility = ViewStates.Visible;
                StdLocationTextView.Visibility = ViewStates.Visible;
            }
            else if (status == ActivityStatus.LocationInput && !string.IsNullOrEmpty(resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
                StdLocationTextView.Text = "推奨ロケ";
                StdLocationImageView.SetImageResource(Resource.Drawable.ic_menu_std_loc);
                StdLocationImageView.Visibility = ViewStates.Visible;
                StdLocationTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                StdLocationImageView.Visibility = StdLocationTextView.Visibility = getVisibility(false, true);
            }

            //在庫状態変更可能
            if (helper.SystemSettings.ShipmentNormalStockStatusSelectable)
            {
                StockStatusTitleLabel.Visibility = ViewStates.Visible;
                StockStatusTitleSpaceLabel.Visibility = ViewStates.Visible;
                StockStatusChangeButton.Visibility = getVisibility(status == ActivityStatus.StockStatusInput);
                StockStatusSpinner.Visibility = getVisibility(status == ActivityStatus.StockStatusInput);
                StockStatusDispLabel.Visibility = getVisibility(status != ActivityStatus.StockStatusInput);
            }
            else
            {
                StockStatusTitleSpaceLabel.Visibility = ViewStates.Gone;
                StockStatusTitleLabel.Visibility = ViewStates.Gone;
                StockStatusChangeButton.Visibility = ViewStates.Gone;
                StockStatusSpinner.Visibility = ViewStates.Gone;
                StockStatusDispLabel.Visibility = ViewStates.Gone;
            }

            // 品目入力は個口入力済なら出す、数量入力では出さない
            if ((status == ActivityStatus.ArticleInput && count <= 0) ||
                status == ActivityStatus.QuantityInput)
            {
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(false, true);
            }
            else
            {
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(true, true);
            }

            //品目
            ArticleEdit.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
            ArticleDispLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);

            //ロット1
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1Edit.Visibility = getVisibility(status == ActivityStatus.Lot1Input);
                Lot1DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot1Input);
            }
            //ロット2
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2Edit.Visibility = getVisibility(status == ActivityStatus.Lot2Input);
                Lot2DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot2Input);
            }

            //ロケ
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationEdit.Visibility = getVisibility(status == ActivityStatus.LocationInput);
                LocationDispLabel.Visibility = getVisibility(status != ActivityStatus.LocationInput);
            }

            //数量
            QuantityEdit.Visibility = getVisibility(status == ActivityStatus.QuantityInput);
            QuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.QuantityInput);

            //物理キー有り。
            if (DeviceHasHardwareKeyboard)
            {
                // The hidden ENT target is focusable only in the confirmation step, so ENT
                // elsewhere never triggers "続行".
                SkipTextView2.Focusable = SkipTextView2.FocusableInTouchMode = (status == ActivityStatus.StockQuantityCheck);
            }
        }

        /// <summary>Scannerビーフ(点滅)イベント列挙(AbstractActivityにハンドリング)</summary>
        protected override int getScannerTargetItem()
        {
            // Returns a target item number per step. Article entry depends on the input mode, and
            // the status and confirmation steps return 0.
            int targetItem = 0;
            switch (activityStatus)
            {
                ///<summary>品目入力</summary>
                case ActivityStatus.ArticleInput:
                    if (articleInputMode == MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo.InputMode.OtherCode)
                    {
                        targetItem = 4;
                    }
                    else if (articleInputMode == MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo.InputMode.ItbBarcode)
                    {
                        targetItem = 3;
                    }
                    else
                    {
                        targetItem = 2;
                    }
                    break;
                ///<summary>ロット1入力</summary>
                case ActivityStatus.Lot1Input:
                    targetItem = 5;
                    break;
                ///<summary>ロット2入力</summary>
                case ActivityStatus.Lot2Input:
                    targetItem = 6;
                    break;
                ///<summary>ロケ入力</summary>
                case ActivityStatus.LocationInput:
                    targetItem = 7;
                    break;
                ///<summary>数量入力</summary>
                case ActivityStatus.QuantityInput:
                    targetItem = 8;
                    break;
            }
            return targetItem;
        }

        /// <summary>在庫状態遷移</summary>
        private void SearchStockTransition(bool isActivation = true)
        {
            // 検索条件作成
            DataModel.SearchCondition.StockSearchCondition condition = new DataModel.SearchCondition.StockSearchCondition();
            // Only lots and location in use are added to the search condition. The stock search is
            // narrowed to what has been entered for this line.
            condition.Warehouse = helper.LoginStatus.Warehouse;
            condition.ArticleBarcodeEqual = resultDetail.Article.Barcode;
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                condition.Lot1Equal = resultDetail.Lot;
            }
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                condition.Lot2Equal = resultDetail.Lot2;
            }
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                condition.LocationCodeEqual = resultDetail.Location.LocationCode;
            }

            // 在庫情報検索
            DataModel.Common.StockSearchResult results = ZSAPIAccess.Stock_Search(helper.LoginStatus, condition);

            // 在庫状態リスト作成
            stockStatusList = new List<MelleLix.ZaikoSuite.DataModel.Master.StockStatus>();
            foreach (var stock in results.Results)
            {
                // One entry is kept per status code. The lot checks are applied again to each
                // result, so only stocks whose used lots equal the entered ones add a status.
                // Results with statuses A, A and B give the list [A, B].
                if (stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue).Count == 0)
                {
                    if ((CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && stock.Lot == resultDetail.Lot) || !CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        if ((CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && stock.Lot2 == resultDetail.Lot2) || !CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            stockStatusList.Add(stock.Status);
                        }
                    }
                }
            }

            // 在庫状態が１つ以上の場合
            if (stockStatusList.Count >= 1)
            {
                // 在庫状態のデフォルトをセット
                resultDetail.StockStatus.Code.CodeValue = stockStatusList[0].Code.CodeValue;
                StockStatusSpinner.Text = stockStatusList[0].Name;
                QuantityInputActivation();
            }
            else
            {
                // With no matching stock, clones of every status from the master list loaded in
                // ActivityInit fill the list, and the status step is opened for a manual choice.
                stockStatusAllObjectList.ForEach(s => stockStatusList.Add(s.Clone() as MelleLix.ZaikoSuite.DataModel.Master.StockStatus));
                this.StockStatusInputActivation();
            }
        }

        #endregion
    }
}
