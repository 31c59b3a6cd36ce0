/*
 * Runs the shipment inspection screen. The operator works through one indication slip by entering
 * an article, then lot 1, lot 2, location and stock status where they are in use, and finally a
 * quantity that is registered against one slip detail. Every text change, editor action, scan,
 * footer button and F1–F4 key goes through ActivityStatusUpdate to the Operation method for the
 * current activityStatus. Each step's Activation method sets that state, focus and visible
 * controls through EnableControls. As values are entered, the CheckInput methods re-query the
 * slip's details and narrow detailList, and Detailfixed locks targetIndicationDetail once a single
 * detail remains or quantity entry is reached. RegistProcess posts the result and then either
 * closes the screen when the slip is completed or keeps the detail locked for further entries, and
 * SaveInstanceState and LoadInstanceState carry that state across recreation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Content.PM;
using Android.Views.InputMethods;
using Android.Views;
using Android.Widget;
using GridLayout = AndroidX.GridLayout.Widget.GridLayout;
using Android.Graphics.Drawables;
using Android.Text;

using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using static MelleLix.ZaikoSuite.Xamarin.Common.ErrInfo;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using static MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
    /// <summary>
	/// 出荷検品画面
	/// </summary>
	[Activity(
        Label = "",
        Theme = "@style/MainTheme",
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustPan
    ) ]
    public class ShipmentInspectionActivity : AbstractActivity
    {
        #region インナークラス

        /// <summary>
        /// 画面で使用する各種状態
        /// </summary>
        private enum ActivityStatus
        {
            /// <summary>
            /// 品目入力
            /// </summary>
            ArticleInput,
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
            QuantityInput,
            /// <summary>
            /// 予定数不足確認
            /// </summary>
            StockQuantityCheck,
        }

        #endregion

        #region プライベート変数

        /// <summary>
        /// 出荷指示伝票情報
        /// </summary>
        private ShipmentIndicationSlip indicationSlip = null;
        /// <summary>
        /// 作業中指示伝票明細情報リスト
        /// </summary>
        private List<ShipmentIndicationSlipDetail> detailList = null;
        /// <summary>
        /// 現在の状態
        /// </summary>
        private ActivityStatus activityStatus = ActivityStatus.LocationInput;

        /// <summary>
        /// のパッケージ数量を保持(ラベル)
        /// </summary>
        private string labelPackageQuantityString = "";
        /// <summary>
        /// のパッケージ数量を保持(ラベル、GS1でロットで数量変更する場合)
        /// </summary>
        private string labelPackageQuantityStringLotInput = "";
        /// <summary>
        /// 検品伝票明細(検品対象の伝票明細)
        /// </summary>
        private IndicationSlipDetail targetIndicationDetail = new IndicationSlipDetail();
        /// <summary>
        /// 指示伝票明細Noを保持
        /// </summary>
        private int targetIndicationDetailNo = 0;
        /// <summary>
        /// 出荷検品作業状況
        /// </summary>
        private ResultWorkingStatus workingStatus = (ResultWorkingStatus)(-1);
        /// <summary>
        /// 検品伝票の開始時間
        /// </summary>
        private DateTime startTime = DateTime.MinValue;
        /// <summary>
        /// 検品開始フラグ
        /// </summary>
        private bool isInspectionWorking = false;

        #endregion

        #region ユーザーコントロール変数
        /// <summary>
        /// カウンター
        /// </summary>
        private TextView CounterLabel;
        /// <summary>
        /// 見出し領域を囲むスクロールビュー
        /// </summary>
        private ScrollView HeaderScrollView;
        /// <summary>
        /// 見出し領域 品目・JANコード・品目名行のグリッドレイアウト
        /// </summary>
        private GridLayout GridLayout1;
        /// <summary>
        /// 見出し領域 ロット1コード行のグリッドレイアウト
        /// </summary>
        private GridLayout GridLayout2;
        /// <summary>
        /// 見出し領域 ロット2コード行のグリッドレイアウト
        /// </summary>
        private GridLayout GridLayout3;
        /// <summary>
        /// 見出し領域 ロケーション行のグリッドレイアウト
        /// </summary>
        private GridLayout GridLayout4;
        /// <summary>
        /// 在庫状態 行のグリッドレイアウト
        /// </summary>
        private GridLayout StockStatusGridLayout;
        /// <summary>
        /// 品目情報リレイティブレイアウト
        /// </summary>
        private RelativeLayout ArticleInfoRelativeLayout;

        /// <summary>
        /// ロケーション 空ラベル
        /// </summary>
        private TextView LocationTitleSpaceLabel;
        /// <summary>
        /// ロケーション タイトルラベル
        /// </summary>
        private TextView LocationTitleLabel;
        /// <summary>
        /// ロケーション 編集欄
        /// </summary>
        private EditText LocationEdit;
        /// <summary>
        /// ロケーション 表示ラベル
        /// </summary>
        private TextView LocationDispLabel;
        /// <summary>
        /// 品目 タイトルラベル
        /// </summary>
        private TextView ArticleTitleLabel;
        /// <summary>
        /// 品目 編集欄
        /// </summary>
        private EditText ArticleEdit;
        /// <summary>
        /// 品目 表示ラベル
        /// </summary>
        private MultilineTextView ArticleDispLabel;
        /// <summary>
        /// 品目入力モード
        /// </summary>
        private TextView ArticleInputModeLabel;
        /// <summary>
        /// 品目入力モードのダミー
        /// </summary>
        private TextView ArticleInputModeDammyLabel;
        /// <summary>
        /// 品目 コードラベル
        /// </summary>
        private MultilineTextView ArticleCodeLabel;
        /// <summary>
        /// 品目 名称ラベル
        /// </summary>
        private MultilineTextView ArticleNameLabel;
        /// <summary>
        /// 品目 単位ラベル
        /// </summary>
        private TextView ArticleUnitLabel;
        /// <summary>
        /// 品目 画像
        /// </summary>
        private ImageView ArticleImage;
        /// <summary>
        /// ロット1 空ラベル
        /// </summary>
        private TextView Lot1TitleSpaceLabel;
        /// <summary>
        /// ロット1 タイトルラベル
        /// </summary>
        private TextView Lot1TitleLabel;
        /// <summary>
        /// ロット1 編集欄
        /// </summary>
        private EditText Lot1Edit;
        /// <summary>
        /// ロット1 表示ラベル
        /// </summary>
        private MultilineTextView Lot1DispLabel;
        /// <summary>
        /// ロット2 空ラベル
        /// </summary>
        private TextView Lot2TitleSpaceLabel;
        /// <summary>
        /// ロット2 タイトルラベル
        /// </summary>
        private TextView Lot2TitleLabel;
        /// <summary>
        /// ロット2 編集欄
        /// </summary>
        private EditText Lot2Edit;
        /// <summary>
        /// ロット2 表示ラベル
        /// </summary>
        private MultilineTextView Lot2DispLabel;

        /// <summary>
        /// 在庫状態 空ラベル
        /// </summary>
        private TextView StockStatusTitleSpaceLabel;
        /// <summary>
        /// 在庫状態 タイトルラベル
        /// </summary>
        private TextView StockStatusTitleLabel;
        /// <summary>
        /// 在庫状態 編集欄
        /// </summary>
        private EditText StockStatusEdit;
        /// <summary>
        /// 在庫状態 表示ラベル
        /// </summary>
        private TextView StockStatusDispLabel;

        /// <summary>
        /// 数量タイトルラベル
        /// </summary>
        private TextView QuantityTitleLabel;
        /// <summary>
        /// 数量編集欄
        /// </summary>
        private EditText QuantityEdit;
        /// <summary>
        /// 数量表示ラベル
        /// </summary>
        private TextView QuantityDispLabel;

        /// <summary>
        /// 合計数量 空ラベル
        /// </summary>
        private TextView TotalQuantitySpaceTextLabel;
        /// <summary>
        /// 合計数量 タイトルラベル
        /// </summary>
        private TextView TotalQuantityTitleTextLabel;
        /// <summary>
        /// 合計数量 表示ラベル
        /// </summary>
        private TextView TotalQuantityDispLabel;
        /// <summary>
        /// 指示数量表示ラベル
        /// </summary>
        private TextView IndicationQuantityDispLabel;

        /// <summary>
        /// マイナス在庫メッセージ表示ラベル
        /// </summary>
        private TextView StockMinusLabel;

        /// <summary>
        /// ロケーション 入力ボタン
        /// </summary>
        private ImageButton LocationScanButton;
        /// <summary>
        /// 品目 入力ボタン
        /// </summary>
        private ImageButton ArticleScanButton;
        /// <summary>
        /// ロット1 入力ボタン
        /// </summary>
        private ImageButton Lot1ScanButton;
        /// <summary>
        /// ロット2 入力ボタン
        /// </summary>
        private ImageButton Lot2ScanButton;
        /// <summary>
        /// 数量 入力ボタン
        /// </summary>
        private ImageButton QuantityScanButton;

        /// <summary>
        /// フッターメニュー「戻る」ボタン用ImageView
        /// </summary>
        private ImageView BackImageView;
        /// <summary>
        /// フッターメニュー「戻る」ボタン用TextView
        /// </summary>
        private TextView BackTextView;
        /// <summary>
        /// フッターメニュー「切替」ボタン用ImageView
        /// </summary>
        private ImageView SwitchImageView;
        /// <summary>
        /// フッターメニュー「切替」ボタン用TextView
        /// </summary>
        private TextView SwitchTextView;
        /// <summary>
        /// フッターメニュー「済」ボタン用ImageView
        /// </summary>
        private ImageView DoneImageView;
        /// <summary>
        /// フッターメニュー「済」ボタン用TextView
        /// </summary>
        private TextView DoneTextView;
        /// <summary>
        /// フッターメニュー「SKIP」ボタン用ImageView
        /// </summary>
        private ImageView SkipImageView;
        /// <summary>
        /// フッターメニュー「SKIP」ボタン用TextView
        /// </summary>
        private TextView SkipTextView;

        /// <summary>
        /// フォーカスを強制的にフッターメニューにするテンポラリのテキストボックス
        /// </summary>
        TextView SkipTextView2;

        /// <summary>
        /// 注意メッセージ(共通)
        /// </summary>
        MultilineTextView AttentionMessageCommonTextView;
        /// <summary>
        /// 注意メッセージ(出荷)
        /// </summary>
        MultilineTextView AttentionMessageShipmentTextView;
        #endregion

        #region OnActivityResult
        /// <summary>
        /// Receives results from the three child screens this activity opens: article selection,
        /// stock browsing and the quantity helper, told apart by the request code. Each branch
        /// writes the returned values into resultDetail and the fields, re-runs the matching
        /// CheckInput method so detailList matches the chosen values, and moves to the next input
        /// step. Any exception from a branch is caught at the bottom, where the current step is
        /// re-activated so focus and footer buttons are consistent before the error dialog appears.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                // The base class handles the result first; the branches below run only while
                // system settings are still loaded.
                base.OnActivityResult(requestCode, resultCode, data);

                //get_out対策
                if (helper.SystemSettings == null)
                    return;

                // The raw request code is converted to the RequestCode enum; a code with no case
                // below falls out of the switch and changes nothing.
                var Requestcode = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);
                switch (Requestcode)
                {
                    // Article selection only counts when the child returned Ok with the key-code
                    // extra; a cancelled selection leaves the screen as it was.
                    // SetArticleSelectFix loads the chosen article into resultDetail, and every
                    // later check reads its barcode from there.
                    case RequestCode.ArticleSelect:
                        if (resultCode == Result.Ok && data.HasExtra(Intent_Keycode))
                        {
                            //バーコード・品目コード入力なし
                            SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));

                            // CheckInputArticle narrows detailList to the open details of this
                            // article before it calls the lambda, so the lot checks inside work on
                            // the narrowed list. If the article is not on the slip or differs from
                            // the locked detail, it throws and nothing below runs.
                            CheckInputArticle(resultDetail.Article, () =>
                            {
                                //QR・GS1入力時はロットも確認
                                if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                                {
                                    // For QR or GS1 input the lots were read from the same label,
                                    // so they are validated at once. Lot 1 is checked before lot 2
                                    // because CheckInputLot2 builds its query with
                                    // resultDetail.Lot.
                                    if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                    {
                                        CheckInputLot1(resultDetail.Lot);
                                    }
                                    if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                    {
                                        CheckInputLot2(resultDetail.Lot2);
                                    }
                                }
                            });

                            // DispArticle puts the article code and barcode into the field and the
                            // code label, swapped by the code-search setting, and shows the unit.
                            DispArticle();

                            //注意メッセージ
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                            {
                                // Attention texts store line breaks as the literal marker
                                // "[CRLF]", which is turned into real newlines. The views are only
                                // made visible here; ArticleDispClear is what hides them again.
                                AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = Android.Views.ViewStates.Visible;
                            }
                            if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                            {
                                // The shipment-specific attention text follows the same rule under
                                // its own setting, so both messages can be shown at once.
                                AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageShipmentTextView.Visibility = Android.Views.ViewStates.Visible;
                            }

                            // The name label grows to four lines when an image is shown beside it
                            // and shrinks back to two otherwise, and the image is cleared so a
                            // previous article's picture cannot remain.
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                var imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);
                                // An image is shown only when pictures are enabled and the article
                                // yields a non-empty image URL; either condition failing takes the
                                // two-line layout.
                                if (helper.SystemSettings.SearchConditionShowPicture && (imageURL != ""))
                                {
                                    // 画像表示
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4);
                                    ArticleImage.Visibility = Android.Views.ViewStates.Visible;
                                    SetArticleImage(ArticleImage, imageURL);
                                }
                                else
                                {
                                    // 画像非表示
                                    ArticleNameLabel.SetMaxLines(2);
                                    ArticleNameLabel.SetMinLines(2);
                                    ArticleImage.Visibility = Android.Views.ViewStates.Gone;
                                    ArticleImage.SetImageDrawable(null);
                                }
                            }

                            //入力後、入力可能な場合は次ステータスへ遷移
                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))      //QR&GS1
                            {
                                // A QR or GS1 label already carried the lots, so both lot steps
                                // are skipped and the next step is the first one in use among
                                // location, stock status and quantity.
                                Lot1Edit.Text = resultDetail.Lot;                //Lot
                                Lot2Edit.Text = resultDetail.Lot2;               //Lot2

                                // Stock status is an input step whenever the setting makes it
                                // selectable or the slip is not a Normal slip; the same test gates
                                // that step throughout this class.
                                if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))             //ロケーション
                                {
                                    LocationInputActivation();
                                }
                                else if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                                    || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)    //在庫状態
                                {
                                    StockStatusInputActivation();
                                }
                                else
                                {
                                    QuantityInputActivation();                  //数量
                                }
                            }
                            else                             //通常(バーコード)
                            {
                                // For a plain barcode the flow advances to the first step in use,
                                // in the fixed order lot 1, lot 2, location, stock status,
                                // quantity.
                                if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))  // ロット1
                                {
                                    Lot1InputActivation();
                                }
                                else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))             // ロット2
                                {
                                    Lot2InputActivation();
                                }
                                else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))             // ロケーション
                                {
                                    LocationInputActivation();
                                }
                                else if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                                    || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)   //在庫状態
                                {
                                    StockStatusInputActivation();
                                }
                                else                                                // 数量
                                {
                                    QuantityInputActivation();
                                }
                            }
                            //choice画面離脱対応
                            Framework.Application.Instance.DataStore["Q_List"] = null;

                        }
                        break;

                    // Stock browsing passes the picked stock row back through the application
                    // DataStore under "Q_Stock" rather than the intent, so this branch does not
                    // look at resultCode; a null row or one with an empty article barcode is
                    // ignored.
                    case RequestCode.StockBrowse:
                        DataModel.Stock.Stock stock = Framework.Application.Instance.DataStore["Q_Stock"] as DataModel.Stock.Stock;
                        if (stock != null && stock.Article.Barcode.CodeValue != "")
                        {
                            // CheckStockBrowse first rejects values that contradict the locked
                            // detail and then narrows detailList by each field in use; if it
                            // throws, none of the fields below are filled.
                            CheckStockBrowse(stock.Lot, stock.Lot2, stock.Location, stock.Status);
                            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // The indication's own lot wins when it has one; the stock row's
                                // lot is used only when the indication left it blank. For example
                                // indication lot "" and stock lot "B2" gives "B2", written to both
                                // resultDetail and the field.
                                Lot1Edit.Text = resultDetail.Lot = (targetIndicationDetail.Lot != "" ? targetIndicationDetail.Lot : stock.Lot);
                            }
                            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2Edit.Text = resultDetail.Lot2 = (targetIndicationDetail.Lot2 != "" ? targetIndicationDetail.Lot2 : stock.Lot2);
                            }
                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                // Same rule for the location: the indication's location code if
                                // set, otherwise the code of the stock row's location.
                                LocationEdit.Text = resultDetail.Location.Code.CodeValue = (targetIndicationDetail.Location.Code.CodeValue != "" ? targetIndicationDetail.Location.Code.CodeValue : stock.Location.Code.CodeValue);

                            }
                            if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                                || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                            {
                                // Code and name of the stock status are both copied from the stock
                                // row, but only when the stock status step is in use.
                                resultDetail.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                                StockStatusEdit.Text = resultDetail.StockStatus.Name = stock.Status.Name;
                            }

                            // With a hardware keyboard the quantity step is entered directly.
                            // Otherwise the switch waits 100 ms on a worker task and posts back
                            // through a Handler created here on the UI thread, because views may
                            // only be touched from that thread.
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
                                    handler.Post(QuantityInputActivation);
                                });
                            }
                        }
                        break;

                    // The quantity helper returns its total as a string extra. With a hardware
                    // keyboard the quantity step is activated even after a cancel, and the value
                    // is only written on Ok. The whole text is selected so the next keystroke
                    // replaces it.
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
                            // Without a hardware keyboard both the activation and the value are
                            // applied after a 100 ms delay on the UI thread, and only when the
                            // helper returned Ok with a total; a cancel leaves the current step
                            // untouched.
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
                                            // This code runs later from the posted callback,
                                            // outside the try that wraps the method, so its own
                                            // exceptions are caught and reported here.
                                            try
                                            {
                                                QuantityInputActivation();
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
                //出荷検品の場合
                if (ex.Message == ErrCode.ERR_RESULT.ToString()
                    && detailList != null
                    && detailList.Count == 1)
                {
                    // ERR_RESULT means the remaining detail has nothing left to inspect; when
                    // exactly one detail was left, detailList is emptied so the next step does not
                    // keep working with that finished detail.
                    detailList = new List<ShipmentIndicationSlipDetail>();
                }
                // Re-entering the current step restores the focus, the field and label swaps and
                // the footer buttons for that state before ExceptionHandling shows its dialog.
                if (activityStatus == ActivityStatus.ArticleInput)             //品目入力
                {
                    ArticleInputActivation();
                }
                else if (activityStatus == ActivityStatus.Lot1Input)            //ロット1入力
                {
                    Lot1InputActivation();
                }
                else if (activityStatus == ActivityStatus.Lot2Input)            //ロット2入力
                {
                    Lot2InputActivation();
                }
                else if (activityStatus == ActivityStatus.LocationInput)        //ロケーション入力
                {
                    LocationInputActivation();
                }
                else if (activityStatus == ActivityStatus.StockStatusInput)        //在庫状態入力
                {
                    StockStatusInputActivation();
                }
                else if (activityStatus == ActivityStatus.QuantityInput)        //数量入力
                {
                    QuantityInputActivation();
                }
                else if (activityStatus == ActivityStatus.StockQuantityCheck)   //数量不足確認
                {
                    StockQuantityCheckActivation();
                }
                ExceptionHandling(ex);
            }

        }
        #endregion

        #region Activity初期化
        /// <summary>
        /// Runs once the controls exist. It takes the slip the previous screen put into the
        /// DataStore under "Q_Slip", fills the progress counter and records the server's current
        /// time as startTime, which every later registration sends with its detail.
        /// </summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();

            //伝票情報取得
            indicationSlip = (ShipmentIndicationSlip)Framework.Application.Instance.DataStore["Q_Slip"];
            StartInspection(indicationSlip);
            // startTime comes from the server rather than the device clock, and it is saved and
            // restored across recreation with the rest of the state.
            startTime = ZSAPIAccess.Helper_GetSystemDateTime(helper.LoginStatus);


            // Both article labels end with an ellipsis when the text is too long; the name keeps
            // two lines until an image is shown.
            ArticleNameLabel.Ellipsize = TextUtils.TruncateAt.End;
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);

            ArticleUnitLabel.Ellipsize = TextUtils.TruncateAt.End;
            ArticleUnitLabel.SetMinLines(1);
            ArticleUnitLabel.SetMaxLines(1);

            ArticleImage.Visibility = Android.Views.ViewStates.Gone;

            // On a Normal slip the stock status row is either a selectable field or hidden
            // entirely, depending on the setting. InputTypes.Null keeps the field from taking
            // typed text; its value is set by code and held by the text-change handling of the
            // stock status step.
            if (indicationSlip.SlipType == ShipmentIndicationSlipType.Normal)
            {
                if(helper.SystemSettings.ShipmentNormalStockStatusSelectable)
                {
                    StockStatusEdit.InputType = InputTypes.Null;
                }
                else
                {
                    StockStatusTitleSpaceLabel.Visibility = Android.Views.ViewStates.Gone;
                    StockStatusTitleLabel.Visibility = Android.Views.ViewStates.Gone;
                    StockStatusDispLabel.Visibility = Android.Views.ViewStates.Gone;
                    StockStatusEdit.Visibility = Android.Views.ViewStates.Gone;
                }
            }
            else if (indicationSlip.SlipType == ShipmentIndicationSlipType.Logi)
            {
                // A Logi slip marks the screen title with a suffix and always keeps the stock
                // status field, again without typed input.
                FindViewById<TextView>(Resource.Id.SearchSlipNoTitleTextView).Text += "（倉庫間）";
                StockStatusEdit.InputType = InputTypes.Null;
            }

            try
            {
                // 品目コード入力モード初期化
                if (helper.SystemSettings.ArticleCodeInputSearch)  // 品目コード検索時
                {
                    // With code search, article entry starts in BarcodePlural, the mode in which
                    // Enter and Skip use the article code; otherwise it starts in Barcode mode.
                    // The switch button cycles through further modes later.
                    articleInputMode = InputMode.BarcodePlural;
                }
                else
                {
                    articleInputMode = InputMode.Barcode;
                }
                // 検索結果情報の初期化
                resultDetail = new ResultSlipDetail();

                // 品目入力画面起動
                ArticleInputActivation();

            }
            catch (Exception e)
            {
                // Passing true makes the error dialog close the screen, since the screen cannot
                // work without its slip.
                ExceptionHandling(e, true);
            }
        }

        /// <summary>
        /// 画面部品生成処理。
        /// </summary>
        protected override void SetControls()
        {
            // LayoutをActivityにセット
            SetContentView(Resource.Layout.ShipmentInspection);

            // 各部品の初期化
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.HeaderScrollView);
            // Each view is looked up once from the ShipmentInspection layout and kept in a field;
            // the rest of the class only changes visibility, text and backgrounds through these
            // references.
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
            StockStatusDispLabel = FindViewById<TextView>(Resource.Id.StockStatusDispLabel);
            StockStatusEdit = FindViewById<EditText>(Resource.Id.StockStatusEdit);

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
            SkipTextView2 = FindViewById<TextView>(Resource.Id.SkipTextView2);

            AttentionMessageCommonTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageCommonTextView);
            AttentionMessageShipmentTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageShipmentTextView);

            // Every frame starts in the normal colour; EnableControls later switches frames to the
            // change colour when no detail is locked or the locked detail leaves that value open.
            GridLayout1.SetBackgroundResource(Resource.Color.frame_normal);
            ArticleInfoRelativeLayout.SetBackgroundResource(Resource.Color.frame_normal);
            GridLayout2.SetBackgroundResource(Resource.Color.frame_normal);
            GridLayout3.SetBackgroundResource(Resource.Color.frame_normal);
            GridLayout4.SetBackgroundResource(Resource.Color.frame_normal);

            if (!helper.SystemSettings.DisplayArticleCode)
            {
                // 品目出力はコードは非表示
                ArticleCodeLabel.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                // 品目出力はコードは表示
                ArticleInputModeDammyLabel.Visibility = Android.Views.ViewStates.Gone;
            }

            //Lot,serial入力初期化
            Lot1Edit.InputType = Android.Text.InputTypes.ClassText;
            // Lot fields take plain text; the location field takes plain text with the
            // email-address variation added to its input type.
            Lot2Edit.InputType = Android.Text.InputTypes.ClassText;
            LocationEdit.InputType = Android.Text.InputTypes.ClassText | InputTypes.TextVariationEmailAddress;

            //イベント設定
            SetEventHandler();

            //フッターメニュー
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            // Footer buttons are coloured by position, 1 to 4 from left to right as Back, Switch,
            // Done and Skip.
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(DoneImageView, DoneTextView, 3);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);
            // On hardware-keyboard devices the hidden SkipTextView2 receives focus in the
            // stock-minus check, where EnableControls makes it focusable. Enter there acts like
            // the Continue button; any other key is left unhandled so normal processing continues.
            if (DeviceHasHardwareKeyboard)
            {
                SkipTextView2.EditorAction += (s, e) =>
                {
                    if (Services.BhtKey.IsENTKeyEvent(e.Event))
                    {
                        if (activityStatus == ActivityStatus.StockQuantityCheck)
                        {
                            //SKIP
                            SkipButton_Clicked(s, e);
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }
                };
            }

            //ラベルの表示設定
            DispLabel();

        }

        /// <summary>
        /// イベントをセットする
        /// </summary>
        private void SetEventHandler()
        {
            //入力欄のイベント設定
            int[] resourceID = { Resource.Id.ArticleEdit, Resource.Id.Lot1Edit, Resource.Id.Lot2Edit, Resource.Id.LocationEdit, Resource.Id.StockStatusEdit, Resource.Id.QuantityEdit};
            // The same two handlers go on all six input fields; ActivityStatusUpdate picks the
            // Operation method by activityStatus, so an event is acted on by the current step's
            // method whichever field raised it.
            foreach (int id in resourceID)
            {
                var edit = FindViewById<EditText>(id);
                edit.TextChanged += (sender, e) =>
                {
                    // Text set by code during an ActivityStatusUpdate call would otherwise trigger
                    // a nested update; the flag is set for the duration of that call and cleared
                    // in its finally block. Text changes made outside such a call, for example
                    // from OnActivityResult, still arrive as EL_TEXT_CHANGE.
                    if (!isActivityStatusUpdate)
                    {
                        ActivityStatusUpdate(EL_TEXT_CHANGE);
                    }
                };
                edit.EditorAction += (sender, e) =>
                {
                    // Done, Next and the BHT Enter key all complete the field. The auto-logout
                    // timer is reset on every editor action, handled or not.
                    if(e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || Services.BhtKey.IsENTKeyEvent(e.Event)) 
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
            

            //スキャンボタンイベント
            ArticleScanButton.Click += ScanButton_Clicked;
            Lot1ScanButton.Click += ScanButton_Clicked;
            Lot2ScanButton.Click += ScanButton_Clicked;
            LocationScanButton.Click += ScanButton_Clicked;
            QuantityScanButton.Click += ScanButton_Clicked;

            //フッターメニューイベント
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;
            DoneImageView.Click += DoneButton_Clicked;
            DoneTextView.Click += DoneButton_Clicked;
            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;

            // Touching the header hides the keyboard that may have opened over the article field.
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }

        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            //品目入力欄でキーボードが開いてスクロールされた時にキーボードを非表示にする
            HideKeyboard(ArticleEdit);
        }
        #endregion
        
        #region 画面入力処理

        /// <summary>
        /// 品目入力処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        private async void ArticleInputProcess(string inputData,string bartype)
        {
            // Handles an article typed or scanned in the article step. ArticleInputAsync resolves
            // the article and reports success through its callback; on success the article is
            // shown and the flow moves to the first step in use. An empty input throws a plain
            // message, which the catch below shows after clearing the field.
            try
            {
                // 品目入力
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力して下さい");
                }
                // The OK beep is played here only when the inherited scanned flag is false.
                if (scanned == false)
                {
                    DeviceService.Instance.BeepOK();
                }
                // On a false result the field is cleared and the article step restarted; on true
                // the article is shown unless TransitionKeyCodeInput returns true, in which case
                // nothing is filled here.
                await ArticleInputAsync(inputData, articleInputMode, bartype,(flag) =>
                {
                    if (!flag)
                    {
                        ArticleEdit.Text = "";
                        ArticleInputActivation();
                    }
                    else 
                    {
                        if (!TransitionKeyCodeInput())   // 品目画面は離脱したか
                        {
                            // Only a resolved article with a barcode is displayed; a blank article
                            // left by a multiple-hit search shows nothing here.
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                var imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);
                                if (helper.SystemSettings.SearchConditionShowPicture
                                    && (imageURL != ""))
                                {
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4);
                                    ArticleImage.Visibility = Android.Views.ViewStates.Visible;
                                }
                                else
                                {
                                    ArticleNameLabel.SetMaxLines(2);
                                    ArticleNameLabel.SetMinLines(2);
                                    ArticleImage.Visibility = Android.Views.ViewStates.Gone;
                                    ArticleImage.SetImageDrawable(null);
                                }

                                //品目コード表示
                                if (helper.SystemSettings.ArticleCodeInputSearch)
                                {
                                    // With code search the article code goes into the field and
                                    // display label and the barcode into the code label; without
                                    // it the two are swapped.
                                    ArticleDispLabel.Text = ArticleEdit.Text = GetArticleCode();

                                    ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
                                }
                                else
                                {
                                    ArticleDispLabel.Text = ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;

                                    ArticleCodeLabel.Text = GetArticleCode();
                                }

                                //注意メッセージ
                                if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                                {
                                    AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                    AttentionMessageCommonTextView.Visibility = Android.Views.ViewStates.Visible;
                                }
                                if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                                {
                                    AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                                    AttentionMessageShipmentTextView.Visibility = Android.Views.ViewStates.Visible;
                                }

                                if (helper.SystemSettings.SearchConditionShowPicture
                                    && (imageURL != ""))
                                {
                                    // 画像表示
                                    SetArticleImage(ArticleImage, imageURL);
                                }

                                //ラベルに記された梱包数量を抽出
                                if (CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) && resultDetail.Quantity != 0)
                                {
                                    //ラベルに記された値は非表示
                                    labelPackageQuantityString = resultDetail.Quantity.ToStringHT();
                                    resultDetail.Quantity = 0;
                                }
                                else
                                {
                                    //ラベルに記された値はなし
                                    labelPackageQuantityString = "";
                                }

                                //入力後、入力可能な場合は次ステータスへ遷移
                                if (CommonFunc.IsQRorGS1Input(ArticleBarType))      //QR&GS1
                                {
                                    Lot1Edit.Text = resultDetail.Lot;                //Lot
                                    Lot2Edit.Text = resultDetail.Lot2;               //Lot2

                                    if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))    //ロケーション
                                    {
                                        LocationInputActivation();
                                    }
                                    else if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                                        || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)                                    //在庫状態
                                    {
                                        StockStatusInputActivation();
                                    }
                                    else
                                    {
                                        QuantityInputActivation();                  //数量
                                    }
                                }
                                else                            //通常(バーコード)
                                {
                                    if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))                                      // ロット1
                                    {
                                        Lot1InputActivation();
                                    }
                                    else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))                                 // ロット2
                                    {
                                        Lot2InputActivation();
                                    }
                                    else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))                             // ロケーション
                                    {
                                        LocationInputActivation();
                                    }
                                    else if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                                        || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)                                    //在庫状態
                                    {
                                        StockStatusInputActivation();
                                    }
                                    else                                        // 数量
                                    {
                                        QuantityInputActivation();
                                    }
                                }
                            }
                        }
                        // Re-arms the inherited event gate that each Operation method tests with
                        // isEnabledNextEvent(false) before acting on completion events; it runs
                        // for both the success and the failure result.
                        isEnabledNextEvent(true);
                    };
                });
            }
            catch (Exception ex)
            {
                // A synchronous failure clears the field, restarts the article step and shows the
                // error.
                ArticleEdit.Text = "";
                ArticleInputActivation();
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// QRコード検索候補取得(検品開始時)
        /// </summary>
        /// <param name="qrGs1Data">QRコード解析後のデータ</param>
        /// <param name="inputMode">QRコードデータ</param>
        /// <param name="checkLot">検索条件にロットを付与するか</param>
        protected override void setQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, CommonInfo.InputMode inputMode, bool checkLot, Action<bool> afterSetData)
        {
            // Turns a decoded QR or GS1 label into resultDetail values. A label carrying a lot the
            // warehouse does not use is rejected first. The label's barcode is then searched: no
            // hit is an error, a single hit must be on the slip, and several hits leave the
            // article blank while keeping the lots and quantity. afterSetData reports true when
            // the values are stored and false after a reported failure.
            try
            {
                //ロット使用する設定でQRからロットなし（逆パターン）→入らない
                if(!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && qrGs1Data.lot1 != "")
                {
                    // A label with a lot 1 cannot be taken when lot 1 is not in use for this
                    // warehouse.
                    throw new Exception(ErrCode.ERR_LOT1_NO_ACCEPT.ToString());
                }

                if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && qrGs1Data.lot2 != "" )
                {
                    // Same rule for lot 2.
                    throw new Exception(ErrCode.ERR_LOT2_NO_ACCEPT.ToString());
                }

                //QRコードから品目有無検索
                List<Article> result = CommonFunc.GetArticle(helper.LoginStatus, qrGs1Data.barcode, inputMode.ToMaui(), helper.SystemSettings);
                switch (result.Count)
                {
                    case 0:
                        // The article is blanked before the error so later code sees no article
                        // from this label.
                        resultDetail.Article = new Article();
                        throw new Exception(ErrCode.ERR_QRGS1_ARTICLE.ToString());

                    case 1:
                        //品目が指示に含まれるか確認
                        CheckInputArticle(result[0], () =>
                        {
                            resultDetail.Article = result[0];

                            // A quantity that does not parse, or is absent, becomes 0, which
                            // ArticleInputProcess treats as "no label quantity". For example "24"
                            // gives 24 and an empty string gives 0.
                            decimal.TryParse(qrGs1Data.quantity, out decimal articleQuantity);

                            DecimalCheck(articleQuantity);

                            resultDetail.Quantity = articleQuantity;

                            // ITFコードに対応する入数を設定
                            if (inputMode == CommonInfo.InputMode.ITFplural)
                            {
                                // When the barcode is one of the article's three ITF codes, the
                                // matching pack quantity becomes PackagedQuantity; with no match
                                // the article's own value stays.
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

                        //エラーなしであれば明細を格納
                        string chkLot = qrGs1Data.lot1 ?? "";
                        string chkLot2 = qrGs1Data.lot2 ?? "";
                        // With checkLot each lot goes through LotInputSub and is validated against
                        // the slip, lot 1 first and lot 2 inside its callback. resultDetail.Lot is
                        // stored before lot 2 is checked because CheckInputLot2 filters by it.
                        if (checkLot)
                        {
                            // LotInputSub receives the lot read from the label and hands back the
                            // value to use; an empty string is passed as its third argument for
                            // both lots.
                            LotInputSub(LotID.Lot1, chkLot, "", (lot1) =>
                            {
                                try
                                {
                                    //指示にあるロットか
                                    CheckInputLot1(lot1);

                                    resultDetail.Lot = lot1;

                                    // Lot 2 is handled only after lot 1 was accepted, so a
                                    // rejected lot 1 never reaches this callback.
                                    LotInputSub(LotID.Lot2, chkLot2, "", (lot2) =>
                                    {
                                        try
                                        {
                                            //指示にあるロットか
                                            CheckInputLot2(lot2);

                                            resultDetail.Lot2 = lot2;

                                            if (inputMode == CommonInfo.InputMode.ITFplural)
                                            {
                                                // ArticleInputITFJANbowlData remembers the label
                                                // barcode only for ITF input; a non-empty value lets
                                                // EnableControls show the code label even when
                                                // article codes are hidden.
                                                ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                            }
                                            else
                                            {
                                                ArticleInputITFJANbowlData = "";
                                            }

                                            // Reaching this point means the article, both lots and
                                            // the quantity are stored and checked against the
                                            // slip.
                                            afterSetData(true);
                                        }
                                        catch (Exception e)
                                        {
                                            // A failed lot check reports false to the caller and
                                            // then shows the error, so the caller can reset its
                                            // field first.
                                            afterSetData(false);
                                            ExceptionHandling(e);
                                        }
                                    });
                                }
                                catch (Exception e)
                                {
                                    afterSetData(false);
                                    ExceptionHandling(e);
                                }
                            });
                        }
                        else
                        {
                            // Without checkLot the lots are stored as read, without checking them
                            // against the slip.
                            resultDetail.Lot = chkLot;
                            resultDetail.Lot2 = chkLot2;

                            if (inputMode == CommonInfo.InputMode.ITFplural)
                            {
                                ArticleInputITFJANbowlData = qrGs1Data.barcode;
                            }
                            else
                            {
                                ArticleInputITFJANbowlData = "";
                            }

                            afterSetData(true);
                        }

                        break;
                    // Several articles share this barcode, so none is chosen here;
                    // ArticleSearchCount keeps the hit count and the article stays blank. The lots
                    // still go through LotInputSub but are not checked against the slip, since
                    // detailList cannot be narrowed without an article.
                    default:    // 複数品目検索対象の場合
                        ArticleSearchCount = result.Count;
                        resultDetail.Article = new Article();
                        if (checkLot)
                        {
                            // Label lots read as null are treated as blank, as in the single-hit
                            // case.
                            string multiLot = qrGs1Data.lot1 ?? "";
                            string multiLot2 = qrGs1Data.lot2 ?? "";
                            LotInputSub(LotID.Lot1, multiLot, "", (lot1) =>
                            {
                                try
                                {
                                    LotInputSub(LotID.Lot2, multiLot2, "", (lot2) =>
                                    {
                                        resultDetail.Lot = lot1;
                                        resultDetail.Lot2 = lot2;

                                        // Same quantity parsing as in the single-hit case; the
                                        // value is kept so the label quantity survives until the
                                        // article is chosen.
                                        decimal.TryParse(qrGs1Data.quantity, out decimal getQuantity);

                                        DecimalCheck(getQuantity);

                                        resultDetail.Quantity = getQuantity;

                                        if (inputMode == CommonInfo.InputMode.ITFplural)
                                        {
                                            ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                        }
                                        else
                                        {
                                            ArticleInputITFJANbowlData = "";
                                        }

                                        afterSetData(true);
                                    });
                                }
                                catch (Exception e)
                                {
                                    afterSetData(false);
                                    ExceptionHandling(e);
                                }
                            });
                        }
                        else
                        {
                            // Without checkLot the quantity is still parsed and stored, and the
                            // lots are left as they are in resultDetail.
                            decimal.TryParse(qrGs1Data.quantity, out decimal getQuantity);

                            DecimalCheck(getQuantity);

                            resultDetail.Quantity = getQuantity;

                            if (inputMode == CommonInfo.InputMode.ITFplural)
                            {
                                ArticleInputITFJANbowlData = qrGs1Data.barcode;
                            }
                            else
                            {
                                ArticleInputITFJANbowlData = "";
                            }

                            afterSetData(true);
                        }

                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 品目キー（コード・バーコード・JANコード・ITFコード）入力処理サブ
        /// </summary>
        protected override void ArticleKeyCodeInputProcessSub(string inputData, CommonInfo.InputMode inputMode)
        {
            // 入力チェック
            int chkLen = 32;
            // Maximum input length per mode: 32 by default, 50 for BarcodePlural and the JAN-bowl
            // modes, and the article name length for NamePlural. For example a 40-character value
            // passes in BarcodePlural but fails with ERR_ARTICLE_LEN in Barcode mode.
            if (inputMode == InputMode.BarcodePlural)        // 品目コード検索時
            {
                chkLen = 50;
            }
            else if (inputMode == InputMode.NamePlural)   // 品目名検索時
            {
                chkLen = Article.MAX_LENGTH_NAME1;
            }
            else if (inputMode == InputMode.JANbowl || inputMode == InputMode.JANbowlPlural)      // JANボール検索時
            {
                chkLen = 50;
            }
            if (inputData.Length > chkLen)
            {
                // The length check comes before any search, so an over-long value never reaches
                // the server.
                throw new Exception(ErrCode.ERR_ARTICLE_LEN.ToString());
            }

            // 品目検索
            List<Article> result = CommonFunc.GetArticle(helper.LoginStatus, inputData, inputMode.ToMaui(), helper.SystemSettings);
            // No hit is an error; the hit count is kept for the base class's later handling of
            // multiple hits.
            if (result.Count == 0)
            {
                throw new Exception(ErrCode.ERR_ARTICLE.ToString());
            }

            ArticleSearchCount = result.Count;

            // ITF and JAN-bowl input is remembered so the code label can be shown for it; any
            // other mode clears the marker.
            if (inputMode == InputMode.ITF || inputMode == InputMode.JANbowl || inputMode == InputMode.JANbowlPlural)
            {
                ArticleInputITFJANbowlData = inputData;
            }
            else
            {
                ArticleInputITFJANbowlData = "";
            }

            // Only a single hit is checked against the slip here; several hits are left for the
            // article selection screen.
            if(result.Count == 1)
            {
                CheckInputArticle(result[0], () =>
                {
                    resultDetail.Article = result[0];

                    // ITFコード/JANボールコードに対応する入数を設定
                    if (inputMode == InputMode.ITF)
                    {
                        // Same pack-quantity lookup as for labels, by whichever of the three ITF
                        // codes equals the input.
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
                    else if (inputMode == InputMode.JANbowl || inputMode == InputMode.JANbowlPlural)
                    {
                        // For JAN-bowl input the matching pack quantity is used; when none of the
                        // three JAN-bowl codes equals the input, the marker is cleared again so
                        // the code label is not forced visible.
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

        /// <summary>
        /// ロット1入力処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        private void Lot1InputProcess(string inputData, string bartype, Action<bool> afterInput)
        {
            // Lot1Input parses the entry and calls back with lot 1, lot 2 and whether the entry
            // was a GS1 code carrying both lots. The first callback validates and stores the
            // values and then calls afterInput with that flag; the second callback clears the
            // field and keeps focus in it.
            try
            {
                Lot1Input(inputData, bartype, (lot1, lot2, isGS1Input) =>
                {
                    try
                    {
                        //指示にあるロットか
                        CheckInputLot1(lot1);

                        // For GS1 the lot 1 value is stored before lot 2 is checked, because
                        // CheckInputLot2 filters by resultDetail.Lot.
                        if (isGS1Input)
                        {
                            resultDetail.Lot = lot1;

                            //指示にあるロットか
                            CheckInputLot2(lot2);
                        }

                        // Same beep rule as for the article: only when the scanned flag is false.
                        if (scanned == false)
                        {
                            DeviceService.Instance.BeepOK();
                        }
                        // A lot already held in resultDetail, for example one filled from the
                        // locked detail by Detailfixed, is kept and shown; the entered lot is only
                        // stored when resultDetail.Lot is blank.
                        if (resultDetail.Lot == "")
                        {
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
                                // The GS1 code's lot 2 is shown the same way, so the lot 2 step
                                // can be skipped with its field already filled.
                                Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot2;
                            }
                            else
                            {
                                Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2;
                            }

                            // A GS1 lot label can also carry a quantity; it is moved into
                            // labelPackageQuantityStringLotInput, which DispQuantity prefers over
                            // the article label's value, and resultDetail.Quantity goes back to 0.
                            if (resultDetail.Quantity != 0)
                            {
                                //ラベルに記された値は非表示
                                labelPackageQuantityStringLotInput = resultDetail.Quantity.ToStringHT();
                                resultDetail.Quantity = 0;
                            }
                        }

                        // The caller uses the flag to skip the lot 2 step when lot 2 already came
                        // from the GS1 code.
                        afterInput(isGS1Input);
                    }
                    catch (Exception e)
                    {
                        // A rejected lot clears both the field and resultDetail.Lot and restarts
                        // the lot 1 step.
                        resultDetail.Lot = Lot1Edit.Text = "";
                        Lot1InputActivation();
                        ExceptionHandling(e);
                    }
                    
                }, () => 
                {
                    // Used by Lot1Input when the entry is refused inside it: the step is kept and
                    // only the field is emptied.
                    Lot1Edit.Text = "";
                    Lot1Edit.RequestFocus();
                });
            }
            catch (Exception e)
            {
                // A synchronous failure does the same reset and rethrows, so the calling Operation
                // method reports it.
                resultDetail.Lot = Lot1Edit.Text = "";
                Lot1InputActivation();
                throw e;
            }
        }

        /// <summary>
        /// ロット2入力処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            try
            {
                // Same pattern as lot 1 for lot 2 alone; CheckInputLot2 validates it together with
                // the lot 1 already stored.
                Lot2Input(inputData, bartype, (lot2) => 
                {
                    try
                    {
                        //指示にあるロットか
                        CheckInputLot2(lot2);

                        if (scanned == false)
                        {
                            DeviceService.Instance.BeepOK();
                        }
                        // As with lot 1, a lot 2 already held in resultDetail wins over the
                        // entered value.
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
                    catch (Exception e)
                    {
                        // A rejected lot 2 clears the field and resultDetail.Lot2 and restarts the
                        // lot 2 step, leaving lot 1 as entered.
                        resultDetail.Lot2 = Lot2Edit.Text = "";
                        Lot2InputActivation();
                        ExceptionHandling(e);
                    }
                });
            }
            catch (Exception e)
            {
                resultDetail.Lot2 = Lot2Edit.Text = "";
                Lot2InputActivation();
                throw e;
            }
        }

        /// <summary>
        /// ロケーション入力処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        private void LocationInputProcess(string inputData, string bartype)
        {
            try
            {
                // LocationInput resolves the input to a location and calls back;
                // CheckInputLocation rejects a location that differs from the locked detail's or
                // does not exist in the warehouse, and narrows detailList. Only then is the code
                // stored and displayed.
                LocationInput(inputData, bartype, (Location location) => 
                {
                    CheckInputLocation(location);

                    if (scanned == false)
                    {
                        DeviceService.Instance.BeepOK();
                    }
                    // The code is written to the display label, the field and resultDetail
                    // together, so they cannot disagree after a valid entry.
                    LocationDispLabel.Text = LocationEdit.Text = resultDetail.Location.Code.CodeValue = location.Code.CodeValue;
                }, false);
            }
            catch (Exception e)
            {
                // On failure the location step is restarted and the exception rethrown, so the
                // caller does not advance to the next step.
                LocationInputActivation();
                throw e;
            }
        }

        /// <summary>
        /// 在庫状態入力処理
        /// </summary>
        private void StockStatusInputProcess()
        {
            try
            {
                DeviceService.Instance.BeepOK();
            }
            catch
            {
                resultDetail.StockStatus.Code.CodeValue = "";
                StockStatusInputActivation();
                throw;
            }
        }

        /// <summary>
        /// 数量入力処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        private void QuantityInputProcess(string inputData, string bartype)
        {
            // Validates the entered quantity against the locked detail and either registers it,
            // asks about an excess, or switches to the stock-minus check. An empty entry beeps and
            // stays in the step.
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    DeviceService.Instance.BeepNG();
                    return;
                }
                // 予定数量取得
                Quantity inQty = 0;

                // QuantityInput parses the entry and hands the value back through the callback; if
                // it never calls back, inQty stays 0 and the zero check below stops the
                // registration.
                QuantityInput(inputData, bartype, (decimal qty) => 
                {
                    inQty = qty;
                });

                // The field is rewritten with the parsed value in Quantity's own format.
                QuantityDispLabel.Text = QuantityEdit.Text = inQty.ToString();

                // A locked detail with nothing left to inspect cannot take more; the outer catch
                // restores the quantity step before the error is reported.
                if (targetIndicationDetail.UndoneRealQuantity <= 0)
                {
                    // 検品指示に対する結果がありません
                    throw new Exception(ErrCode.ERR_RESULT.ToString());
                }

                // A zero quantity is not registered; it only beeps and the step stays open.
                if (inQty == 0)
                {
                    // 数量が0の場合は確認なし
                    DeviceService.Instance.BeepNG();
                    return;
                }

                // From here on resultDetail carries the quantity that the registration sends.
                resultDetail.Quantity = inQty;

                //在庫状態が固定の場合は、00で設定
                if (!helper.SystemSettings.ShipmentNormalStockStatusSelectable
                    && indicationSlip.SlipType == ShipmentIndicationSlipType.Normal)
                {
                    // When the stock status step is not in use, the result carries the fixed code
                    // "00".
                    resultDetail.StockStatus.Code.CodeValue = "00";
                }

                // A quantity above the remaining amount is an error unless excess is allowed, in
                // which case the operator has to confirm it.
                if (inQty > targetIndicationDetail.UndoneRealQuantity)
                {
                    // 超過を許可しない設定の場合はエラー
                    if (!helper.SystemSettings.ShipmentInspectionAllowExcessQuantity)
                    {
                        throw new Exception(ErrCode.ERR_ALLOW_EXCEEDED_QUANTITY.ToString());
                    }
                    // The new total is the amount already done plus this entry. For example
                    // indicated 10 with 4 remaining means 6 done; entering 7 gives 7 + 10 − 4 =
                    // 13.
                    Quantity totalNum = inQty + targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity;
                   
                    var msg = "";
                    // Three wordings: the running total against the indicated quantity when totals
                    // are displayed; the entry against the indicated quantity when nothing is done
                    // yet, that is remaining equals indicated; otherwise the entry against the
                    // remaining quantity.
                    if (helper.SystemSettings.InspectionDisplayTotalQuantity)
                    {
                        msg = "合計数が指示数を超過しています。\r\n\r\n";
                        msg += "合計数:" + totalNum.ToString() + "\r\n";
                        msg += "指示数:" + IndicationQuantityDispLabel.Text + "\r\n\r\n";
                        msg += "登録しますか？";
                    }
                    else if (targetIndicationDetail.UndoneRealQuantity == targetIndicationDetail.Quantity)
                    {
                        // Example for this case: indicated 10, remaining 10, entry 12 shows the
                        // indicated 10 and the entry 12.
                        msg = "数量が指示数を超過しています。\r\n\r\n";
                        msg += "指示数:" + IndicationQuantityDispLabel.Text + "\r\n";
                        msg += "数量" + "\u3000:" + inQty.ToString() + "\r\n\r\n";
                        msg += "登録しますか？" ;
                    }
                    else
                    {
                        // Example for this case: indicated 10, remaining 4, entry 7 shows
                        // remaining 4, indicated 10 and entry 7.
                        msg = "数量が残数を超過しています。\r\n\r\n";
                        msg += "残数:" + targetIndicationDetail.UndoneRealQuantity.ToString() + "\u3000指示数:" + IndicationQuantityDispLabel.Text + "\r\n";
                        msg += "数量:" + inQty.ToString() + "\r\n\r\n";
                        msg += "登録しますか？";
                    }
                    // Confirming continues with force set, which is passed on to the registration;
                    // declining returns to the quantity step.
                    ShowWarningMessage("数量超過", msg
                        , () => 
                        {
                            ConfirmQuantity(true);
                        }
                        ,() =>
                        {
                            QuantityInputActivation();
                        }
                    );
                }
                else
                {
                    // A quantity within the remaining amount continues without force.
                    ConfirmQuantity(false);
                }
            }
            catch (Exception e)
            {
                // Any failure returns to quantity entry and is rethrown for the Operation method
                // to report.
                QuantityInputActivation();
                throw e;
            }
        }
        
        /// <summary>
        /// 数量入力後、在庫マイナス確認
        /// </summary>
        private void ConfirmQuantity(bool force)
        {
            // When the stock check reports a shortfall, the registration is held back and the
            // stock-minus confirmation state is entered, whose Continue button registers with
            // force; otherwise the entry is registered at once with the force value passed in.
            if (CommonFunc.CheckStockMinus(helper.LoginStatus,resultDetail, helper.SystemSettings))
            {
                if (scanned == false)
                {
                    DeviceService.Instance.BeepOK();
                }

                // キーボードを消す
                if (CurrentFocus != null)
                {
                    // The keyboard is hidden so the warning and footer at the bottom of the screen
                    // are not covered.
                    InputMethodManager iManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                    iManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
                }

                //予定数不足確認画面に遷移
                StockQuantityCheckActivation();
            }
            else
            {
                RegistProcess(force);
            }
        }
        #endregion

        #region コントロールイベント
        /// <summary>
        /// 「入力ボタン」イベント処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            //キーボードが開いているときにカメラを起動するとカメラ画面にキーボードが表示されてカメラの入力動作を阻害するので非表示にする
            HideKeyboard(ArticleEdit);
            // The base class handles the actual scan once the keyboard is out of the way.
            base.ScanButton_Clicked(sender, e);
        }

        /// <summary>
        /// 「切替」イベント処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // The Switch button means something different in each step: cycling the article input
            // mode, browsing stock in the lot and location steps, or opening the quantity helper.
            // Other states ignore it.
            if (activityStatus == ActivityStatus.ArticleInput)         //品目入力
            {
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            else if (activityStatus == ActivityStatus.Lot1Input
                    || activityStatus == ActivityStatus.Lot2Input
                    || activityStatus == ActivityStatus.LocationInput)     //ロット1,2,ロケーション入力
            {
                DeviceService.Instance.BeepOK();

                // 照会画面へ遷移
                var intent = new Intent(this, typeof(StockDetailActivity));
                // The stock screen receives the warehouse and the current article through the
                // application DataStore; its pick comes back under "Q_Stock" and is handled in
                // OnActivityResult's StockBrowse branch.
                Framework.Application.Instance.DataStore["Q_Warehouse"] = helper.LoginStatus.Warehouse;
                Framework.Application.Instance.DataStore["Q_Article"] = resultDetail.Article;
                StartActivityForResult(intent, (int)RequestCode.StockBrowse);
                // Passing 0 for both animations switches screens without a transition.
                OverridePendingTransition(0, 0);
            }
            else if (activityStatus == ActivityStatus.QuantityInput)        //数量入力
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        /// <summary>
        /// 「戻る」イベント処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Back is handled by each step's Operation method, which decides how far to step back.
            ActivityStatusUpdate(EL_BACK);
        }

        /// <summary>
        /// 「済」イベント処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DoneButton_Clicked(object sender, EventArgs e)
        {
            // In the lot and location steps Done runs the step's helper, a date picker for lots or
            // the recommended location; everywhere else it sends EL_REGIST, which the article step
            // turns into a shortage confirmation.
            if (activityStatus == ActivityStatus.Lot1Input
                || activityStatus == ActivityStatus.Lot2Input
                || activityStatus == ActivityStatus.LocationInput)         //ロット1,2,ロケーション入力
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
            else
            {
                ActivityStatusUpdate(EL_REGIST);
            }
        }

        /// <summary>
        /// 「SKIP」イベント処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // In the stock-minus check the Skip button is labelled Continue and completes the
            // check, which registers the entry with force.
            string element = EL_SKIP;
            if(activityStatus == ActivityStatus.StockQuantityCheck)
            {
                element = EL_INPUT_COMP;
            }
            ActivityStatusUpdate(element);
        }

        /// <summary>
        /// 画面ステータス（各入力完了及びボタン押下）更新
        /// </summary>
        /// <param name="element">引き金となった画面部品</param>
        protected override void ActivityStatusUpdate(string element = "")
        {
            // Single dispatch point for every event: it forwards the event name to the Operation
            // method of the current step. The flag suppresses text-change events caused by the
            // handlers' own writes and is cleared in finally, so an exception cannot leave events
            // suppressed.
            try
            {
                isActivityStatusUpdate = true;
                switch (activityStatus)
                {

                    case ActivityStatus.ArticleInput:                   //品目入力
                        ArticleInputOperation(element);
                        break;

                    case ActivityStatus.Lot1Input:                      //ロット1入力
                        Lot1InputOperation(element);
                        break;

                    case ActivityStatus.Lot2Input:                      //ロット2入力
                        Lot2InputOperation(element);
                        break;

                    case ActivityStatus.LocationInput:                  //ロケーション入力
                        LocationInputOperation(element);
                        break;

                    case ActivityStatus.StockStatusInput:                  //在庫状態入力
                        StockStatusInputOperation(element);
                        break;

                    case ActivityStatus.QuantityInput:                  //数量入力
                        QuantityInputOperation(element);
                        break;

                    case ActivityStatus.StockQuantityCheck:             //数量不足確認
                        StockQuantityCheckOperation(element);
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions that escape an Operation method are reported here instead of reaching
                // the event source.
                ExceptionHandling(e);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        /// <summary>
        /// 画面ステータス（品目入力）更新
        /// </summary>
        private void ArticleInputOperation(string element)
        {
            try
            {
                // Completion, skip and register events are dropped while the inherited event gate
                // is closed, so a repeated Enter or a scan arriving during processing is not
                // handled twice.
                if ((element == EL_INPUT_COMP || element == EL_SKIP || element == EL_REGIST) && !isEnabledNextEvent(false))
                {
                    return;
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:

                        // Without a hardware scanner the scan button shows only while the field is
                        // empty.
                        if (DeviceHasScanner)
                        {
                            // ハードウェアスキャナーがあるデバイスでは何もしない
                        }
                        else
                        {
                            // スキャンボタン表示
                            ArticleScanButton.Visibility = base.getVisibility(ArticleEdit.Text == "", false);
                        }

                        break;

                    case EL_INPUT_SCAN:                     // 入力（スキャン）
                        // A scan uses the shared scanData and barcordType set by AfterScan.
                        ArticleInputProcess(scanData,barcordType);
                        break;

                    case EL_INPUT_COMP:                     // 入力（アクションキー）
                        // Pressing Enter on an empty field while a detail is in progress re-enters
                        // that detail's article, as its article code in BarcodePlural mode and as
                        // its barcode otherwise.
                        if (isInspectionWorking && ArticleEdit.Text == "")
                        {
                            if (articleInputMode == InputMode.BarcodePlural)
                            {
                                ArticleEdit.Text = targetIndicationDetail.Article.ArticleCode.CodeValue;
                                ArticleEdit.SetSelection(ArticleEdit.Text.Length);
                            }
                            else
                            {
                                ArticleEdit.Text = targetIndicationDetail.Article.Barcode.CodeValue;
                            }
                        }
                        // Typed input passes an empty barcode type, which ArticleInputProcess
                        // hands on to ArticleInputAsync.
                        ArticleInputProcess(ArticleEdit.Text, "");
                        break;

                    case EL_INPUT_CHANGE:                   // 入力（切替）
                        // The next mode depends on whether article codes are displayed; the mode
                        // label and field are refreshed and the step restarted.
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, true).ToXamarin();
                        DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
                        ArticleInputActivation();
                        break;

                    // Skip is offered in the article step only while a detail is in progress, so
                    // it takes the article from the locked detail, using the same code or barcode
                    // choice as Enter on an empty field.
                    case EL_SKIP:                           // 入力（SKIP）
                        if (articleInputMode == InputMode.BarcodePlural)
                        {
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
                        // Done in the article step is offered only while a detail is in progress
                        // and shortages are allowed. The dialog shows either the running total or
                        // the remaining quantity against the indicated one.
                        var msg = "";
                        if (helper.SystemSettings.InspectionDisplayTotalQuantity)
                        {
                            msg = "合計数が不足しています。\r\n\r\n";
                            msg += "合計数:" + TotalQuantityDispLabel.Text + "\r\n";
                            msg += "指示数:" + IndicationQuantityDispLabel.Text + "\r\n\r\n";
                            msg += "検品済にしますか？";
                        }
                        else
                        {
                            msg = "数量が不足しています。\r\n\r\n";
                            msg += "残数:" + TotalQuantityDispLabel.Text + "\u3000指示数:" + IndicationQuantityDispLabel.Text + "\r\n\r\n";
                            msg += "検品済にしますか？";
                        }
                        ShowWarningMessage("数量不足",msg
                            ,()=>
                            {
                                // Confirming registers the locked detail as done short without a
                                // quantity.
                                RegistProcess(false, true);
                            }
                            ,()=>
                            {
                                // Declining keeps the detail locked and restarts article entry.
                                ArticleInputActivation();
                            }                            
                        );
                        break;

                    // Back while a detail is in progress abandons it: everything entered and the
                    // lock are cleared and article entry starts fresh. Back with nothing in
                    // progress closes the screen.
                    case EL_BACK:                           // 戻る
                        if (isInspectionWorking)
                        {
                            DeviceService.Instance.BeepNG();

                            SlipDetailClear();
                            ArticleInputActivation();
                        }
                        else
                        {
                            Finish();
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                ExceptionHandling(e);
            }
        }

        /// <summary>
        /// 画面ステータス（ロット1入力）更新
        /// </summary>
        private void Lot1InputOperation(string element)
        {
            try
            {
                // Same gate as the article step for completion and skip; the date helper is not
                // gated here.
                if ((element == EL_INPUT_COMP || element == EL_SKIP) && !isEnabledNextEvent(false))
                {
                    return;
                }

                // Shared by scan, Enter, Skip and the date helper. The value comes from the field
                // for Enter and the helper, from the last scan for a scan, and is blank for Skip.
                // After a valid lot the flow moves to lot 2 unless it came from a GS1 code, then
                // to the first of location, stock status and quantity in use.
                Action<string> commonProcess = (el) => 
                {
                    string inputed = "";
                    string bartype = "";
                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        inputed = Lot1Edit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        inputed = scanData;
                        bartype = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {
                        // Skip empties the field and passes a blank lot, which CheckInputLot1
                        // accepts only when blank entry is allowed or the locked detail has no
                        // lot.
                        Lot1Edit.Text = "";
                    }

                    Lot1InputProcess(inputed, bartype,(isGS1Input) => 
                    {
                        if (!isGS1Input && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))  // ロット2
                        {
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))                                  // ロケーション
                        {
                            LocationInputActivation();
                        }
                        //在庫状態表示設定--START--
                        else if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                                  || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation();
                        }
                        //在庫状態表示設定--END--
                        else                                            // 数量
                        {
                            QuantityInputActivation();
                        }
                    });
                };

                switch (element)
                {
                    case EL_TEXT_CHANGE:

                        if (DeviceHasScanner)
                        {
                            // ハードウェアスキャナーがあるデバイスでは何もしない
                        }
                        else
                        {
                            // スキャンボタン表示
                            Lot1ScanButton.Visibility = base.getVisibility(Lot1Edit.Text == "", false);
                        }

                        break;

                    case EL_INPUT_SCAN:                 // 入力（スキャン）
                    case EL_INPUT_COMP:                 // 入力（アクションキー）
                    case EL_SKIP:                       // 入力（SKIP）
                        // Scan, Enter and Skip differ only in where the lot value comes from, so
                        // they share the common processing.
                        commonProcess(element);
                        break;
                    case EL_ASSIST:                     // 補助
                        DeviceService.Instance.BeepOK();
                        HideKeyboard(Lot1Edit);
                        // The date helper writes the chosen date into the lot field and then runs
                        // the common processing; its callback runs outside this method's try, so
                        // exceptions are caught inside it.
                        LotDateSelect(Lot1Edit, helper.SystemSettings.DateFormatingLot1, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception e)
                            {
                                ExceptionHandling(e);
                            }
                        });
                        break;

                    case EL_BACK:                       // 戻る

                        // Back clears the lot. With a detail in progress the field shows the
                        // locked lot again; otherwise the article display is cleared as well, and
                        // article entry restarts.
                        resultDetail.Lot = Lot1Edit.Text = "";

                        if (isInspectionWorking)
                        {
                            Lot1Edit.Text = targetIndicationDetail.Lot;
                        }
                        else
                        {
                            ArticleDispClear();
                        }
                        ArticleInputActivation();

                        break;
                }
            }
            catch (Exception e)
            {
                ExceptionHandling(e);
            }
        }

        /// <summary>
        /// 画面ステータス（ロット2入力）更新
        /// </summary>
        private void Lot2InputOperation(string element)
        {
            try
            {
                if ((element == EL_INPUT_COMP || element == EL_SKIP) && !isEnabledNextEvent(false))
                {
                    return;
                }
                // Same as the lot 1 step, except that a valid lot 2 always continues to location,
                // stock status or quantity.
                Action<string> commonProcess = (el) => 
                {
                    string inputed = "";
                    string bartype = "";
                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        inputed = Lot2Edit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        inputed = scanData;
                        bartype = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {
                        // Skip passes a blank lot 2, accepted only under the blank-entry setting
                        // or when the locked detail has no lot 2.
                        Lot2Edit.Text = "";
                    }

                    Lot2InputProcess(inputed, bartype,() => 
                    {
                        if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))                                //ロケーション
                        {
                            LocationInputActivation();
                        }
                        //在庫状態表示設定--START--
                        else if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                                || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation();
                        }
                        //在庫状態表示設定--END--
                        else                                                        // 数量
                        {
                            QuantityInputActivation();
                        }
                    });
                };

                switch (element)
                {
                    case EL_TEXT_CHANGE:

                        if (DeviceHasScanner)
                        {
                            // ハードウェアスキャナーがあるデバイスでは何もしない
                        }
                        else
                        {
                            // スキャンボタン表示
                            Lot2ScanButton.Visibility = base.getVisibility(Lot2Edit.Text == "", false);
                        }

                        break;

                    case EL_INPUT_SCAN:                 // 入力（スキャン）
                    case EL_INPUT_COMP:                 // 入力（アクションキー）
                    case EL_SKIP:                       // 入力（SKIP）
                        commonProcess(element);
                        break;

                    case EL_ASSIST:                     // 補助
                        DeviceService.Instance.BeepOK();
                        HideKeyboard(Lot2Edit);
                        LotDateSelect(Lot2Edit, helper.SystemSettings.DateFormatingLot2, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception e)
                            {
                                ExceptionHandling(e);
                            }
                        });
                        break;

                    case EL_BACK:                       // 戻る
                        // Back clears lot 2 and, with a detail in progress, shows the locked lot 2
                        // again.
                        resultDetail.Lot2 = Lot2Edit.Text = "";

                        if (isInspectionWorking)
                        {
                            Lot2Edit.Text = targetIndicationDetail.Lot2;
                        }

                        if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))  // ロット1
                        {
                            // If lot 1 is in use it is cleared too and the lot 1 step is
                            // re-entered with isBack set, which rebuilds detailList from the
                            // article alone when no detail is locked.
                            resultDetail.Lot = Lot1Edit.Text = "";

                            //ロット1へ戻る
                            Lot1InputActivation(true);
                        }
                        else
                        {
                            //倉庫ロット使用しない場合
                            if (!isInspectionWorking)
                            {
                                ArticleDispClear();
                            }
                            // With no lot 1 the flow returns to the article; without a detail in
                            // progress the article display is cleared first.
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                ExceptionHandling(e);
            }
        }

        /// <summary>
        /// 画面ステータス（ロケーション入力）更新
        /// </summary>
        private void LocationInputOperation(string element)
        {
            try
            {
                // Every input path calls LocationInputProcess and then opens stock status or
                // quantity; when the location is rejected the process rethrows, the activation is
                // skipped and the catch below shows the error.
                if ((element == EL_INPUT_COMP || element == EL_SKIP) && !isEnabledNextEvent(false))
                {
                    return;
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:

                        if (DeviceHasScanner)
                        {
                            // ハードウェアスキャナーがあるデバイスでは何もしない
                        }
                        else
                        {
                            // スキャンボタン表示
                            LocationScanButton.Visibility = base.getVisibility(LocationEdit.Text == "", false);
                        }

                        break;

                    case EL_INPUT_SCAN:                 // 入力（スキャン）

                        // A scanned location passes its barcode type; typed input passes an empty
                        // one.
                        LocationInputProcess(scanData, barcordType);
                        //在庫状態表示設定--START--
                        if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                                || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        //在庫状態表示設定--END--
                        break;

                    case EL_INPUT_COMP:                 // 入力（アクションキー）

                        LocationInputProcess(LocationEdit.Text, "");
                        //在庫状態表示設定--START--
                        if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                               || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        //在庫状態表示設定--END--
                        break;

                    case EL_ASSIST:                     // 補助
                        // The helper in this step enters the article's recommended location; Done
                        // only offers it when that location is not blank.
                        LocationInputProcess(resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        //在庫状態表示設定--START--
                        if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                               || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        //在庫状態表示設定--END--
                        break;

                    case EL_SKIP:                       // 入力（SKIP）
                        // Skip enters the locked detail's location while a detail is in progress
                        // and a blank value otherwise.
                        LocationEdit.Text = isInspectionWorking ? targetIndicationDetail.Location.Code.CodeValue : "";
                        LocationInputProcess(LocationEdit.Text, "");
                        //在庫状態表示設定--START--
                        if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                               || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        //在庫状態表示設定--END--
                        break;

                    case EL_BACK:                       // 戻る
                        // Back clears the location, or restores the locked one while a detail is
                        // in progress, then returns to the previous step in use. After a QR or GS1
                        // article label both lots came from that label, so the flow goes back to
                        // article entry and clears them.
                        LocationEdit.Text = "";

                        if (isInspectionWorking)
                        {
                            LocationEdit.Text = targetIndicationDetail.Location.Code.CodeValue;
                        }

                        if (CommonFunc.IsQRorGS1Input(ArticleBarType))      //QR&GS1
                        {
                            //品目入力へ戻る
                            //倉庫ロット使用しない場合
                            if (!isInspectionWorking)
                            {
                                ArticleDispClear();
                            }
                            resultDetail.Lot = Lot1Edit.Text = "";
                            resultDetail.Lot2 = Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        else if (Lot1BarType != (int)CommonInfo.BarcodeType.GS1128Format)              //GS1以外かつロット1のみロットシリアルの場合、スキップ
                        {
                            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))      // ロット2
                            {
                                //ロット2へ戻る
                                resultDetail.Lot2 = Lot2Edit.Text = "";
                                // Passing true makes the lot 2 step rebuild detailList from lot 1
                                // or the article when no detail is locked.
                                Lot2InputActivation(true);
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                //ロット1へ戻る
                                resultDetail.Lot = Lot1Edit.Text = "";
                                resultDetail.Lot2 = Lot2Edit.Text = "";
                                Lot1InputActivation(true);
                            }
                            else
                            {
                                //倉庫ロット使用しない場合
                                if (!isInspectionWorking)
                                {
                                    ArticleDispClear();
                                }
                                ArticleInputActivation();
                            }
                        }
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            //ロット1へ戻る
                            resultDetail.Lot = Lot1Edit.Text = "";
                            resultDetail.Lot2 = Lot2Edit.Text = "";
                            // Both lots are cleared because a GS1 lot 1 code fills lot 2 as well
                            // and will do so again.
                            Lot1InputActivation(true);
                        }
                        else
                        {
                            //倉庫ロット使用しない場合
                            if (!isInspectionWorking)
                            {
                                ArticleDispClear();
                            }
                            ArticleInputActivation();
                        }

                        break;
                }
            }
            catch (Exception e)
            {
                ExceptionHandling(e);
            }
        }

        /// <summary>
        /// 画面ステータス（在庫状態入力）更新
        /// </summary>
        private void StockStatusInputOperation(string element)
        {
            try
            {
                if ((element == EL_INPUT_COMP || element == EL_SKIP) && !isEnabledNextEvent(false))
                {
                    return;
                }

                switch (element)
                {
                    case EL_INPUT_COMP:
                    case EL_SKIP:
                        // The selected status is looked up by its displayed name among the
                        // narrowed details, and that detail's stock status object, code and name,
                        // is stored in resultDetail.
                        resultDetail.StockStatus = detailList.Find(d => d.StockStatus.Name == StockStatusEdit.Text).StockStatus;
                        DeviceService.Instance.BeepOK();
                        // Quantity entry always locks a detail through Detailfixed, so the status
                        // chosen here goes with the detail that will be registered.
                        QuantityInputActivation();
                        break;
                    case EL_BACK:
                        // Back clears the status and returns to the previous step in use:
                        // location, then article for QR or GS1 labels, lot 2 after a non-GS1 lot
                        // 1, lot 1, and finally article.
                        resultDetail.StockStatus.Code.CodeValue = "";
                        StockStatusEdit.Text = StockStatusDispLabel.Text = "";
                        if (isInspectionWorking)
                        {
                            StockStatusEdit.Text = targetIndicationDetail.StockStatus.Name;
                        }
                        if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))       //ロケーション
                        {
                            LocationInputActivation(true);
                        }
                        else
                        {
                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))      //QR&GS1
                            {
                                //品目入力へ戻る
                                //倉庫ロット使用しない場合
                                if (!isInspectionWorking)
                                {
                                    ArticleDispClear();
                                }
                                resultDetail.Lot = Lot1Edit.Text = "";
                                resultDetail.Lot2 = Lot2Edit.Text = "";
                                ArticleInputActivation();
                            }
                            else if (Lot1BarType != (int)CommonInfo.BarcodeType.GS1128Format && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))      // ロット2
                            {
                                resultDetail.Lot2 = Lot2Edit.Text = "";
                                Lot2InputActivation(true);
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                //ロット1へ戻る
                                resultDetail.Lot = Lot1Edit.Text = "";
                                resultDetail.Lot2 = Lot2Edit.Text = "";
                                Lot1InputActivation(true);
                            }
                            else
                            {
                                //倉庫ロット使用しない場合
                                if (!isInspectionWorking)
                                {
                                    ArticleDispClear();
                                }
                                ArticleInputActivation();
                            }
                        }
                        break;
                    case EL_TEXT_CHANGE:
                        // The field cannot be edited by typing: any change is overwritten with the
                        // value held in the display label, which only code updates.
                        StockStatusEdit.Text = StockStatusDispLabel.Text;

                        break;

                }
            }
            catch (Exception e)
            {
                ExceptionHandling(e);
            }
        }
        /// <summary>
        /// 画面ステータス（数量入力）更新
        /// </summary>
        private void QuantityInputOperation(string element)
        {
            try
            {
                // In this step the quantity helper is gated along with completion and skip, so it
                // cannot be opened twice while an event is being handled.
                if ((element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST) && !isEnabledNextEvent(false))
                {
                    return;
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:

                        if (DeviceHasScanner)
                        {
                            // ハードウェアスキャナーがあるデバイスでは何もしない
                        }
                        else
                        {
                            // スキャンボタン表示
                            QuantityScanButton.Visibility = base.getVisibility(QuantityEdit.Text == "", false);
                        }

                        break;

                    case EL_INPUT_SCAN:                 // 入力（スキャン）
                        // A scanned quantity passes its barcode type so QuantityInput can read it
                        // from the code.
                        QuantityInputProcess(scanData, barcordType);
                        break;

                    case EL_INPUT_COMP:                 // 入力（アクションキー）
                        QuantityInputProcess(QuantityEdit.Text, "");
                        break;

                    case EL_ASSIST:                     // 補助
                        // The helper is given the article's pack quantity; its total returns
                        // through OnActivityResult under RequestCode.QuantityInput.
                        Intent intent = new Intent(this, typeof(QuantityInputActivity));
                        intent.PutExtra(Intent_PackagedQuantity, resultDetail.Article.PackagedQuantity.ToString());
                        StartActivityForResult(intent, (int)RequestCode.QuantityInput);
                        OverridePendingTransition(0, 0);
                        break;

                    case EL_BACK:                       // 戻る
                        // Back discards the quantity and goes to the stock status step when it is
                        // in use, otherwise to the previous step in use as in the stock status
                        // step's Back.
                        QuantityEdit.Text = "";
                        resultDetail.Quantity = 0;
                        //在庫状態表示設定--START--
                        if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                                || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))                 // ロケーション
                            {
                                LocationInputActivation(true);
                            }
                            else if (CommonFunc.IsQRorGS1Input(ArticleBarType))      //QR&GS1
                            {
                                //品目入力へ戻る
                                //倉庫ロット使用しない場合
                                if (!isInspectionWorking)
                                {
                                    ArticleDispClear();
                                }
                                resultDetail.Lot = Lot1Edit.Text = "";
                                resultDetail.Lot2 = Lot2Edit.Text = "";
                                ArticleInputActivation();
                            }
                            else if (Lot1BarType != (int)CommonInfo.BarcodeType.GS1128Format && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))      // ロット2
                            {
                                resultDetail.Lot2 = Lot2Edit.Text = "";
                                Lot2InputActivation(true);
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                //ロット1へ戻る
                                resultDetail.Lot = Lot1Edit.Text = "";
                                resultDetail.Lot2 = Lot2Edit.Text = "";
                                Lot1InputActivation(true);
                            }
                            else
                            {
                                //倉庫ロット使用しない場合
                                if (!isInspectionWorking)
                                {
                                    ArticleDispClear();
                                }
                                ArticleInputActivation();
                            }
                        }
                        //在庫状態表示設定--END--
                        break;

                    case EL_REGIST:                     // 登録
                        // A register event here only restarts article entry; nothing is registered
                        // from this step by it.
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception e)
            {
                ExceptionHandling(e);
            }
        }

        /// <summary>
        /// 画面ステータス（数量登録確認）更新
        /// </summary>
        private void StockQuantityCheckOperation(string element)
        {
            // Only two events matter here: Back returns to quantity entry and Continue registers.
            // Continue is gated like completion events in the other steps.
            if (element == EL_INPUT_COMP && !isEnabledNextEvent(false))
            {
                return;
            }

            try
            {
                switch (element)
                {
                    case EL_BACK:                       // 戻る
                        // Back returns to quantity entry with an empty field; it sets the state
                        // directly instead of calling QuantityInputActivation, so no label
                        // quantity is pre-filled and Detailfixed is not run again.
                        QuantityEdit.Text = "";
                        activityStatus = ActivityStatus.QuantityInput;
                        SetFocusAndHydeKeyboard(QuantityEdit);
                        EnableControls(activityStatus);
                        QuantityEdit.SetSelection(QuantityEdit.Text.Length);
                        break;

                    case EL_INPUT_COMP:                 // 登録
                        // Registration after the stock-minus warning always passes force.
                        RegistProcess(true);
                        break;
                }
            }
            catch (Exception e)
            {
                ExceptionHandling(e);
            }
        }
        #endregion

        #region 画面ステータス遷移

        /// <summary>
        /// 品目入力処理に遷移します。
        /// </summary>
        private void ArticleInputActivation()
        {
            //検品中のみ
            if (isInspectionWorking)
            {
                //検品中の品目情報を保持
                if (articleInputMode == InputMode.BarcodePlural)
                {
                    // With a detail in progress the hint shows the article being worked on, as the
                    // article code in BarcodePlural mode and as the barcode of the last entry
                    // otherwise.
                    ArticleEdit.Hint = targetIndicationDetail.Article.ArticleCode.CodeValue;
                }
                else
                {
                    ArticleEdit.Hint = resultDetail.Article.Barcode.CodeValue;
                }

                //品目コードの保持
                var keyword = resultDetail.Article.Barcode.CodeValue;

                // A fresh resultDetail drops the previous entry's lots, location, quantity and
                // stock status; only the article barcode is carried over.
                resultDetail = new ResultSlipDetail();
                resultDetail.Article.Barcode.CodeValue = keyword;

                ArticleEdit.Text = "";
                //検品中の予定情報を保持
                resultDetail.Lot = Lot1Edit.Text = targetIndicationDetail.Lot;
                resultDetail.Lot2 = Lot2Edit.Text = targetIndicationDetail.Lot2;

                LocationEdit.Text = targetIndicationDetail.Location.Code.CodeValue;
                // The ITF or JAN-bowl marker is cleared, so the code label falls back to the
                // display setting until a new code is entered.
                ArticleInputITFJANbowlData = "";
            }
            else
            {
                //検品中以外は初期化
                targetIndicationDetailNo = 0;
                // With nothing in progress the lock is released and all entry state starts empty.
                targetIndicationDetail = new IndicationSlipDetail();

                ArticleEdit.Hint = "";
                Lot1Edit.Text = "";
                Lot2Edit.Text = "";

                // The name label returns to its two-line layout because no image belongs to an
                // empty entry.
                ArticleNameLabel.SetMinLines(2);
                ArticleNameLabel.SetMaxLines(2);

                resultDetail = new ResultSlipDetail();
            }
            // The state has to be set before EnableControls, which shows and hides controls by it.
            activityStatus = ActivityStatus.ArticleInput;
            SetFocusAndHydeKeyboard(ArticleEdit);
            EnableControls(activityStatus);
            // The mode label and field reflect the current articleInputMode on every entry into
            // this step.
            DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
            ArticleEdit.SetSelection(ArticleEdit.Text.Length);
        }

        /// <summary>
        /// ロット1入力処理に遷移します。
        /// </summary>
        private void Lot1InputActivation(bool isBack = false)
        {
            // Re-entering lot 1 drops any quantity taken from a GS1 lot label, since that lot will
            // be entered again.
            labelPackageQuantityStringLotInput = "";
            activityStatus = ActivityStatus.Lot1Input;

            if (isInspectionWorking)
            {
                // 指定された検品伝票の指示が何件あるか
                Detailfixed(detailList.Count);

                // With a detail in progress Detailfixed keeps or refreshes the lock and the field
                // shows the locked lot.
                Lot1Edit.Text = targetIndicationDetail.Lot;
            }
            else
            {
                // Coming back from a later step with no detail locked, detailList is rebuilt from
                // the article alone so lot narrowing starts again from the article's details.
                if (isBack)
                {
                    //品目へ戻る
                    CheckInputArticle(resultDetail.Article, () => { });
                }

                // 指定された検品伝票の指示が何件あるか
                Detailfixed(detailList.Count);

                // Without a locked detail both lot fields start empty, since a GS1 lot 1 code may
                // fill lot 2 again.
                Lot1Edit.Text = "";
                Lot2Edit.Text = "";
            }

            SetFocusAndHydeKeyboard(Lot1Edit);
            Lot1Edit.SetSelection(Lot1Edit.Text.Length);
            EnableControls(activityStatus);
        }

        /// <summary>
        /// ロット2入力処理に遷移します。
        /// </summary>
        private void Lot2InputActivation(bool isBack = false)
        {
            // Lot 2 activation follows the same pattern; going back rebuilds detailList from lot 1
            // when it is in use, otherwise from the article.
            activityStatus = ActivityStatus.Lot2Input;

            if (isInspectionWorking)
            {
                // 指定された検品伝票の指示が何件あるか
                Detailfixed(detailList.Count);

                Lot2Edit.Text = targetIndicationDetail.Lot2;
            }
            else
            {
                if (isBack)
                {
                    if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))   // ロット1
                    {
                        //ロット1へ戻る
                        CheckInputLot1(resultDetail.Lot);
                    }
                    else
                    {
                        //品目へ戻る
                        CheckInputArticle(resultDetail.Article, () => { });
                    }
                }

                // 指定された検品伝票の指示が何件あるか
                Detailfixed(detailList.Count);

                Lot2Edit.Text = "";
            }
            SetFocusAndHydeKeyboard(Lot2Edit);
            Lot2Edit.SetSelection(Lot2Edit.Text.Length);
            EnableControls(activityStatus);
        }

        /// <summary>
        /// ロケーション入力処理に遷移します。
        /// </summary>
        private void LocationInputActivation(bool isBack = false)
        {
            // Going back rebuilds detailList from the nearest earlier step in use: lot 2, lot 1,
            // or the article.
            activityStatus = ActivityStatus.LocationInput;

            if (isInspectionWorking)
            {
                // 指定された検品伝票の指示が何件あるか
                Detailfixed(detailList.Count);

                // While a detail is in progress its location is shown, so Enter alone confirms it.
                LocationEdit.Text = targetIndicationDetail.Location.Code.CodeValue;
            }
            else
            {
                if (isBack)
                {
                    if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))       // ロット2
                    {
                        //ロット2へ戻る
                        CheckInputLot2(resultDetail.Lot2);
                    }
                    else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        //ロット1へ戻る
                        CheckInputLot1(resultDetail.Lot);
                    }
                    else
                    {
                        //品目へ戻る
                        CheckInputArticle(resultDetail.Article, () => { });
                    }
                }

                // 指定された検品伝票の指示が何件あるか
                Detailfixed(detailList.Count);

                LocationEdit.Text = "";
            }

            SetFocusAndHydeKeyboard(LocationEdit);
            LocationEdit.SetSelection(LocationEdit.Text.Length);
            EnableControls(activityStatus);
        }

        /// <summary>
        /// 在庫状態入力処理に遷移します。
        /// </summary>
        private void StockStatusInputActivation(bool isBack = false)
        {
            // In this state Detailfixed always locks the first entry of detailList when the stock
            // status step is in use.
            activityStatus = ActivityStatus.StockStatusInput;

            if (isInspectionWorking)
            {
                // 指定された検品伝票の指示が何件あるか
                Detailfixed(detailList.Count);

                // While a detail is in progress its status is preselected in both the field and
                // the label.
                StockStatusEdit.Text = StockStatusDispLabel.Text = targetIndicationDetail.StockStatus.Name;
            }
            else
            {
                if (isBack)
                {
                    // Going back rebuilds detailList from the nearest earlier step in use:
                    // location, lot 2, lot 1, or the article.
                    if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))       //ロケーション
                    {
                        //ロケーションへ戻る
                        CheckInputLocation(resultDetail.Location);
                    }
                    else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))       // ロット2
                    {
                        //ロット2へ戻る
                        CheckInputLot2(resultDetail.Lot2);
                    }
                    else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))   // ロット1
                    {
                        //ロット1へ戻る
                        CheckInputLot1(resultDetail.Lot);
                    }
                    else
                    {
                        //倉庫ロット使用しない場合
                        //品目へ戻る
                        CheckInputArticle(resultDetail.Article, () => { });
                    }
                }

                // 指定された検品伝票の指示が何件あるか
                Detailfixed(detailList.Count);

                // Without a lock the first narrowed detail's status name is preselected.
                StockStatusEdit.Text = StockStatusDispLabel.Text = detailList[0].StockStatus.Name;
            }

            SetFocusAndHydeKeyboard(StockStatusEdit);
            EnableControls(activityStatus);
        }
        /// <summary>
        /// 数量入力処理に遷移します。
        /// </summary>
        private void QuantityInputActivation()
        {
            // The label quantity is pre-filled first. Setting the state before Detailfixed is
            // required, because Detailfixed always locks the first narrowed detail in the quantity
            // state, which gives the registration a detail number.
            DispQuantity();

            activityStatus = ActivityStatus.QuantityInput;

            // 指定された検品伝票の指示が何件あるか
            Detailfixed(detailList.Count);

            // QuantitySetFocus handles focus for the quantity field.
            QuantitySetFocus(QuantityEdit);
            EnableControls(activityStatus);

            // The whole value is selected so typing replaces it.
            QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
        }

        /// <summary>
        /// 予定数不足確認処理に遷移します。
        /// </summary>
        private void StockQuantityCheckActivation()
        {
            // Enters the stock-minus confirmation; EnableControls shows the warning label and
            // relabels Skip as Continue.
            activityStatus = ActivityStatus.StockQuantityCheck;

            EnableControls(activityStatus);

            // The scroll is posted so it runs after the layout pass; it scrolls the header to the
            // bottom. With a hardware keyboard focus moves to the hidden field whose Enter key
            // continues.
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

        #region その他操作
        /// <summary>
        /// スキャンして取得した値を処理する
        /// </summary>
        /// <param name="inputData">スキャンした値</param>
        protected override void AfterScan(string inputData, string barType = "")
        {
            // The scan value and its barcode type are kept in shared fields, which the current
            // step's Operation method reads for EL_INPUT_SCAN.
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }
        #endregion

        #region 状態保存/復元

        /// <summary>
        /// Activityの状態を保存する。
        /// </summary>
        /// <param name="outState"></param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            // Saves what is needed to rebuild the screen after recreation. Lot, location, status
            // and quantity are taken from the display labels, which EnableControls keeps equal to
            // the fields.
            base.SaveInstanceState(savedInstanceState);

            if (resultDetail.Article != null)
            {
                // The article can be null after ArticleDispClear, in which case no article key is
                // saved and restore reads an empty default.
                savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
            }

            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            savedInstanceState.PutString(STATE_LocationDispLabel, LocationDispLabel.Text);
            savedInstanceState.PutString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            savedInstanceState.PutString(STATE_Lot2DispLabel, Lot2DispLabel.Text);

            savedInstanceState.PutString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);
            savedInstanceState.PutString(STATE_StockStatusCode, resultDetail.StockStatus.Code.CodeValue);

            // Both label quantities are saved so the quantity field is pre-filled the same way
            // after restore.
            savedInstanceState.PutString(STATE_LabelPackageQuantity, labelPackageQuantityString);                   //ラベルから抽出したパッケージ数量(バーコード部分)
            savedInstanceState.PutString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);   //ラベルから抽出したパッケージ数量(ロット入力)
            savedInstanceState.PutString(STATE_Quantity, QuantityDispLabel.Text);
            savedInstanceState.PutInt(STATE_TargetIndicationDetailNo, targetIndicationDetailNo);
            // startTime is stored as text and parsed back with DateTime.TryParse, both in the
            // current culture.
            savedInstanceState.PutString(STATE_StartTime, startTime.ToString());
            savedInstanceState.PutBoolean(STATE_IsInspectionWorking, isInspectionWorking);
            // The locked detail object goes into the application DataStore instead of the bundle.
            Framework.Application.Instance.DataStore[STATE_TargetIndicationDetail] = targetIndicationDetail;
            savedInstanceState.PutInt(STATE_WorkingStatus, (int)workingStatus);
        }

        /// <summary>
        /// Activityの状態を復元する。
        /// </summary>
        /// <param name="outState"></param>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            try
            {
                // A completed slip is not restored: the screen closes before the base restore
                // runs.
                workingStatus = (ResultWorkingStatus)savedInstanceState.GetInt(STATE_WorkingStatus, (int)workingStatus);
                if (workingStatus == ResultWorkingStatus.Completed)
                {
                    Finish();
                    return;
                }

                base.LoadInstanceState(savedInstanceState);

                // A missing key falls back to the current value of the field being restored.
                ActivityStatus restoreActivityStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
                string keycode = savedInstanceState.GetString(STATE_ArticleKeycode, "");
                // The lots, status and location are written straight into resultDetail and the
                // fields; when a key is missing the current label text is used as the default.
                resultDetail = resultDetail ?? new ResultSlipDetail();
                resultDetail.Lot = Lot1Edit.Text = savedInstanceState.GetString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
                resultDetail.Lot2 = Lot2Edit.Text = savedInstanceState.GetString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
                resultDetail.StockStatus.Code.CodeValue = savedInstanceState.GetString(STATE_StockStatusCode, "");
                // Only the status name goes into the field; the code was restored separately into
                // resultDetail.
                StockStatusEdit.Text = savedInstanceState.GetString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);
                resultDetail.Location.Code.CodeValue = LocationEdit.Text = savedInstanceState.GetString(STATE_LocationDispLabel, LocationDispLabel.Text);
                labelPackageQuantityString = savedInstanceState.GetString(STATE_LabelPackageQuantity, labelPackageQuantityString);
                labelPackageQuantityStringLotInput = savedInstanceState.GetString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);

                targetIndicationDetailNo = savedInstanceState.GetInt(STATE_TargetIndicationDetailNo, targetIndicationDetailNo);
                // If the saved time does not parse, TryParse leaves startTime at
                // DateTime.MinValue.
                DateTime.TryParse(savedInstanceState.GetString(STATE_StartTime, startTime.ToString()), out startTime);
                isInspectionWorking = savedInstanceState.GetBoolean(STATE_IsInspectionWorking, isInspectionWorking);
                // The as cast yields null when the DataStore entry is missing or not an
                // IndicationSlipDetail.
                targetIndicationDetail = Framework.Application.Instance.DataStore[STATE_TargetIndicationDetail] as IndicationSlipDetail;

                // The slip is read again from the server so the counter and remaining quantities
                // reflect registrations made meanwhile; a slip that no longer exists closes the
                // screen through the catch below.
                ShipmentIndicationSlip slip = ZSAPIAccess.ShipmentIndication_Select(helper.LoginStatus, indicationSlip.SlipNo);
                if (slip == null)
                {
                    throw new Exception(ErrCode.ERR_DATA_NOT_FOUND.ToString());
                }
                indicationSlip = slip;
                StartInspection(slip);

                // The article is reloaded only when entry had passed the article step or a detail
                // was in progress; otherwise article entry simply starts empty.
                if (restoreActivityStatus != ActivityStatus.ArticleInput || isInspectionWorking)
                {
                    // The saved barcode reloads the article into resultDetail before the display
                    // and checks below read it.
                    SetArticleSelectFix(keycode);
                    DispArticle();

                    // Same image and attention-message display as after a normal article entry;
                    // without an image the name is set here directly.
                    if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                    {
                        var imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);
                        if (helper.SystemSettings.SearchConditionShowPicture
                            && (imageURL != ""))
                        {
                            ArticleNameLabel.SetMinLines(4);
                            ArticleNameLabel.SetMaxLines(4);
                            ArticleImage.Visibility = Android.Views.ViewStates.Visible;
                            SetArticleImage(ArticleImage, imageURL);
                        }
                        else
                        {
                            ArticleImage.Visibility = Android.Views.ViewStates.Gone;
                            ArticleImage.SetImageDrawable(null);
                            SetArticleName();
                        }
                        if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                        {
                            AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                            AttentionMessageCommonTextView.Visibility = Android.Views.ViewStates.Visible;
                        }
                        if (helper.SystemSettings.HT_AttentionMessageShipmentEnabled && resultDetail.Article.AttentionMessageShipment != "")
                        {
                            AttentionMessageShipmentTextView.Text = resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                            AttentionMessageShipmentTextView.Visibility = Android.Views.ViewStates.Visible;
                        }
                    }
                }

                // detailList is not saved, so each target step first replays the check of the step
                // before it to narrow the list again. For example restoring into location entry
                // with only lot 1 in use re-runs CheckInputLot1 with the saved lot.
                switch (restoreActivityStatus)
                {
                    case ActivityStatus.ArticleInput:                   // 品目入力へ
                        ArticleInputActivation();
                        break;

                    case ActivityStatus.Lot1Input:                      // ロット1入力へ
                        CheckInputArticle(resultDetail.Article, () => { });
                        // Lot 1 entry only needs the article's details, so only the article check
                        // is replayed.
                        Lot1InputActivation();
                        break;

                    case ActivityStatus.Lot2Input:                      // ロット2入力へ
                        if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            //ロット1へ戻る
                            CheckInputLot1(resultDetail.Lot);
                        }
                        else
                        {
                            //品目へ戻る
                            CheckInputArticle(resultDetail.Article, () => { });
                        }
                        Lot2InputActivation();
                        break;

                    case ActivityStatus.LocationInput:                  // ロケーション入力へ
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
                    case ActivityStatus.StockStatusInput:                  // 在庫状態入力へ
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

                        StockStatusInputActivation();
                        break;
                    case ActivityStatus.QuantityInput:                  // 数量入力へ
                        // When the stock status step is in use, all fields are re-checked at once
                        // through CheckStockBrowse; otherwise the last step in use before quantity
                        // is replayed.
                        if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                            || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            CheckStockBrowse(resultDetail.Lot, resultDetail.Lot2, resultDetail.Location, resultDetail.StockStatus);
                        }
                        else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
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

                    case ActivityStatus.StockQuantityCheck:             // 数量不足確認へ
                        if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                            || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            CheckStockBrowse(resultDetail.Lot, resultDetail.Lot2, resultDetail.Location, resultDetail.StockStatus);
                        }
                        else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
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
                        // In the stock-minus check the saved quantity is put back into
                        // resultDetail, since Continue registers it; a value that does not parse
                        // becomes 0.
                        QuantityEdit.Text = savedInstanceState.GetString(STATE_Quantity, QuantityDispLabel.Text);
                        decimal.TryParse(QuantityEdit.Text, out decimal getQuantity);
                        resultDetail.Quantity = getQuantity;
                        StockQuantityCheckActivation();
                        break;
                }
            }
            catch (Exception e)
            {
                // Any failure during restore closes the screen after its error dialog.
                ExceptionHandling(e, true);
            }
        }
        #endregion

        #region 各種共通処理
        /// <summary>
        /// 規定外のキーイベント（BHTトリガー対応）
        /// </summary>
        /// <param name="keyCode"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 to F4 act as the four footer buttons, but only when the button is visible; these
            // keys are always consumed, so a hidden button's key does nothing. Other keys go to
            // the base class.
            switch (keyCode)
            {
                case Keycode.F1:
                    // 戻る
                    if (BackImageView.Visibility == Android.Views.ViewStates.Visible)
                    {
                        // PerformClick runs the same handler as a tap, so keys and taps share one
                        // path.
                        BackImageView.PerformClick();
                    }
                    return true;

                case Keycode.F2:
                    // 切替え
                    if (SwitchImageView.Visibility == Android.Views.ViewStates.Visible)
                    {
                        SwitchImageView.PerformClick();
                    }
                    return true;

                case Keycode.F3:
                    // 済
                    if (DoneImageView.Visibility == Android.Views.ViewStates.Visible)
                    {
                        DoneImageView.PerformClick();
                    }
                    return true;

                case Keycode.F4:
                    // Skip
                    if (SkipImageView.Visibility == Android.Views.ViewStates.Visible)
                    {
                        SkipImageView.PerformClick();
                    }
                    return true;

                default:
                    return base.OnKeyDown(keyCode, e);
            }
        }

        /// <summary>
        /// ラベルの表示設定
        /// </summary>
        private void DispLabel()
        {
            // Titles come from the shared item-name table. Rows for location, lot 1 and lot 2 that
            // the warehouse does not use are hidden for good; EnableControls only toggles the
            // fields of rows in use.
            ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
            Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
            Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];


            // 倉庫ロケーション
            if (!CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationTitleSpaceLabel.Visibility = Android.Views.ViewStates.Gone;
                LocationTitleLabel.Visibility = Android.Views.ViewStates.Gone;
                LocationDispLabel.Visibility = Android.Views.ViewStates.Gone;
                LocationEdit.Visibility = Android.Views.ViewStates.Gone;
                LocationScanButton.Visibility = Android.Views.ViewStates.Gone;
            }

            // ロット1
            if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1TitleSpaceLabel.Visibility = Android.Views.ViewStates.Gone;
                Lot1TitleLabel.Visibility = Android.Views.ViewStates.Gone;
                Lot1DispLabel.Visibility = Android.Views.ViewStates.Gone;
                Lot1Edit.Visibility = Android.Views.ViewStates.Gone;
                Lot1ScanButton.Visibility = Android.Views.ViewStates.Gone;
            }

            // ロット2
            if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2TitleSpaceLabel.Visibility = Android.Views.ViewStates.Gone;
                Lot2TitleLabel.Visibility = Android.Views.ViewStates.Gone;
                Lot2DispLabel.Visibility = Android.Views.ViewStates.Gone;
                Lot2Edit.Visibility = Android.Views.ViewStates.Gone;
                Lot2ScanButton.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// 品目情報を表示エリアに表示
        /// </summary>
        private void DispArticle()
        {
            // Same code and barcode swap as after article entry, without touching the display
            // label, which EnableControls copies from the field.
            if (helper.SystemSettings.ArticleCodeInputSearch)  // 品目コード検索時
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
        /// 品目情報を消も
        /// </summary>
        private void ArticleDispClear()
        {
            // resultDetail.Article becomes null here, which SetArticleName checks for. The label
            // quantities and the ITF or JAN-bowl marker are cleared too, so nothing from the
            // previous article pre-fills the next quantity.
            resultDetail.Article = null;
            ArticleEdit.Text = "";
            // The code label gets a full-width space rather than an empty string.
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleUnitLabel.Text = "";
            ArticleImage.Visibility = Android.Views.ViewStates.Gone;
            ArticleImage.SetImageDrawable(null);

            labelPackageQuantityString = "";
            labelPackageQuantityStringLotInput = "";
            ArticleInputITFJANbowlData = "";
            AttentionMessageCommonTextView.Visibility = Android.Views.ViewStates.Gone;
            AttentionMessageShipmentTextView.Visibility = Android.Views.ViewStates.Gone;
        }

        /// <summary>
        /// 数量入力部分を表示
        /// </summary>
        private void DispQuantity()
        {
            // The quantity from a GS1 lot label is preferred over the one from the article label.
            // For example article label "12" and lot label "24" gives 24; an empty lot value gives
            // 12; both empty leave the field empty.
            QuantityEdit.Text = (!string.IsNullOrEmpty(labelPackageQuantityStringLotInput) ? labelPackageQuantityStringLotInput : labelPackageQuantityString);
        }

        /// <summary>
        /// ステータス毎のコントロール表示
        /// </summary>
        /// <param name="status"></param>
        private void EnableControls(ActivityStatus status)
        {
            // 入力最後(復元用)
            ArticleDispLabel.Text = ArticleEdit.Text;
            Lot1DispLabel.Text = Lot1Edit.Text;
            Lot2DispLabel.Text = Lot2Edit.Text;
            LocationDispLabel.Text = LocationEdit.Text;
            StockStatusDispLabel.Text = StockStatusEdit.Text;

            // A non-numeric quantity parses to 0 and is shown as 0 in the display label.
            if (!string.IsNullOrEmpty(QuantityEdit.Text))
            {
                decimal.TryParse(QuantityEdit.Text, out decimal getQuantity);
                Quantity quan = getQuantity;
                QuantityDispLabel.Text = quan.ToString();
            }
            else
            {
                QuantityDispLabel.Text = QuantityEdit.Text;
            }

            // Devices with a scanner never show scan buttons; others show only the button of the
            // current step.
            if (DeviceHasScanner)
            {
                // ハードウェアスキャナがあるデバイスではスキャンボタンを表示しない
                ArticleScanButton.Visibility = ViewStates.Gone;
                Lot1ScanButton.Visibility = ViewStates.Gone;
                Lot2ScanButton.Visibility = ViewStates.Gone;
                LocationScanButton.Visibility = ViewStates.Gone;
                QuantityScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                ArticleScanButton.Visibility = getVisibility(status == ActivityStatus.ArticleInput, false);
                Lot1ScanButton.Visibility = getVisibility(status == ActivityStatus.Lot1Input, false);
                Lot2ScanButton.Visibility = getVisibility(status == ActivityStatus.Lot2Input, false);
                LocationScanButton.Visibility = getVisibility(status == ActivityStatus.LocationInput, false);
                QuantityScanButton.Visibility = getVisibility(status == ActivityStatus.QuantityInput, false);
            }

            // The code label follows the display setting and, in article entry, shows only while a
            // detail is in progress.
            if (helper.SystemSettings.DisplayArticleCode)  // 品目出力はコードは表示
            {
                ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput || isInspectionWorking, false);
            }
            else // 品目出力はコードは非表示
            {
                // When codes are hidden the label still appears for ITF or JAN-bowl input, and the
                // dummy and name labels take its place in the article row.
                if (ArticleInputITFJANbowlData != "")   // 外部ITFor外部JANbowl入力品目コード表示
                {
                    ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput || isInspectionWorking, false);
                }
                else
                {
                    ArticleCodeLabel.Visibility = Android.Views.ViewStates.Gone;
                }
                ArticleInputModeDammyLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput && !isInspectionWorking, false);
                ArticleNameLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput || isInspectionWorking, false);
            }

            ArticleInputModeLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput, false);

            // The warning label shows only in the stock-minus check; its text is set on every
            // call.
            StockMinusLabel.Visibility = getVisibility(status == ActivityStatus.StockQuantityCheck, false);
            StockMinusLabel.Text = "在庫マイナス！";


            // In the stock-minus check the Skip button reads Continue, matching
            // SkipButton_Clicked, which turns it into completion there.
            BackTextView.Text = "戻る";
            if (status == ActivityStatus.StockQuantityCheck)
            {
                SkipTextView.Text = "続行";
            }
            else
            {
                SkipTextView.Text = "SKIP";
            }

            // 切替
            if (status == ActivityStatus.ArticleInput)
            {
                // Switch cycles the input mode in article entry only when article codes are
                // displayed; in the lot and location steps it opens stock browsing; in quantity
                // entry it opens the helper; elsewhere it is hidden.
                if (helper.SystemSettings.DisplayArticleCode)
                {
                    //品目出力 品目動作:選択処理時
                    SwitchTextView.Text = "入力切替";
                    SwitchImageView.SetImageResource(Resource.Drawable.enterswitch);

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
                
                    //ロット１、ロット2、場所
                    SwitchTextView.Text = "在庫";
                    SwitchImageView.SetImageResource(Resource.Drawable.stock);
                    SwitchImageView.Visibility = Android.Views.ViewStates.Visible;
                    SwitchTextView.Visibility = Android.Views.ViewStates.Visible;
                
            }
            else if (status == ActivityStatus.QuantityInput)
            {
                SwitchTextView.Text = "補助";
                SwitchImageView.SetImageResource(Resource.Drawable.mlist);
                SwitchImageView.Visibility = Android.Views.ViewStates.Visible;
                SwitchTextView.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                SwitchImageView.Visibility = getVisibility(false, true);
                SwitchTextView.Visibility = getVisibility(false, true);
            }

            // 済

            if (status == ActivityStatus.ArticleInput && isInspectionWorking && helper.SystemSettings.SIAllowShortageQuantity)
            {
                // Done is offered for a shortage only in article entry with a detail in progress
                // and shortages allowed; for lot entry when that lot's date helper is enabled; for
                // location entry when the article has a recommended location; it is hidden
                // otherwise.
                DoneTextView.Text = "済";
                DoneImageView.SetImageResource(Resource.Drawable.complete);
                DoneImageView.Visibility = getVisibility(true, true);
                DoneTextView.Visibility = getVisibility(true, true);
            }
            else if (status == ActivityStatus.Lot1Input && helper.SystemSettings.UseDateInputHelperForLot1
               || status == ActivityStatus.Lot2Input && helper.SystemSettings.UseDateInputHelperForLot2)
            {
                DoneTextView.Text = "日付入力";
                DoneImageView.SetImageResource(Resource.Drawable.calendarbt);
                DoneImageView.Visibility = Android.Views.ViewStates.Visible;
                DoneTextView.Visibility = Android.Views.ViewStates.Visible;
            }
            else if (status == ActivityStatus.LocationInput && !string.IsNullOrEmpty(resultDetail.Article?.StandardLocation?.Code.CodeValue))
            {
                // The null-conditional chain treats a missing article or location as no
                // recommendation.
                DoneTextView.Text = "推奨ロケ";
                DoneImageView.SetImageResource(Resource.Drawable.locationbt);
                DoneImageView.Visibility = getVisibility(true, true);
                DoneTextView.Visibility = getVisibility(true, true);
            }
            else
            {
                DoneImageView.Visibility = getVisibility(false, true);
                DoneTextView.Visibility = getVisibility(false, true);
            }
            // スキップ
            if ((status == ActivityStatus.ArticleInput && isInspectionWorking) ||
                (status != ActivityStatus.ArticleInput && status != ActivityStatus.QuantityInput))
            {
                // Skip shows in every step except article and quantity entry, and in article entry
                // only while a detail is in progress.
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(true, true);
            }
            else
            {
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(false, true);
            }

            //品目コード
            ArticleEdit.Visibility = getVisibility(status == ActivityStatus.ArticleInput, false);
            ArticleDispLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput, false);

            // ロット1
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1Edit.Visibility = getVisibility(status == ActivityStatus.Lot1Input, false);
                Lot1DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot1Input, false);
            }
            // ロット2
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2Edit.Visibility = getVisibility(status == ActivityStatus.Lot2Input, false);
                Lot2DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot2Input, false);
            }

            // 倉庫ロケーション
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationEdit.Visibility = getVisibility(status == ActivityStatus.LocationInput, false);
                LocationDispLabel.Visibility = getVisibility(status != ActivityStatus.LocationInput, false);
            }

            // 在庫状態
            if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
            {
                // The stock status row is only toggled when that step is in use; otherwise its
                // views keep the state set at start.
                StockStatusEdit.Visibility = getVisibility(status == ActivityStatus.StockStatusInput, false);
                StockStatusDispLabel.Visibility = getVisibility(status != ActivityStatus.StockStatusInput, false);
            }

            // 数量
            QuantityEdit.Visibility = getVisibility(status == ActivityStatus.QuantityInput, false);
            QuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.QuantityInput, false);


            if (DeviceHasHardwareKeyboard)
            {
                // The hidden focus target can take focus only in the stock-minus check.
                SkipTextView2.Focusable =
                    SkipTextView2.FocusableInTouchMode = (status == ActivityStatus.StockQuantityCheck);
            }

            //検品中ならスキャン入力での背景設定
            if (targetIndicationDetailNo > 0)
            {
                //検品中
                Quantity iQty = targetIndicationDetail.Quantity;
                // Quantities of the locked detail: indicated and still open.
                Quantity uQty = targetIndicationDetail.UndoneRealQuantity;

                IndicationQuantityDispLabel.Text = iQty.ToString();

                // With totals displayed the row shows the done amount, indicated minus remaining;
                // for example indicated 10 and remaining 4 shows 6.
                if (helper.SystemSettings.InspectionDisplayTotalQuantity)
                {
                    TotalQuantityTitleTextLabel.Text = "計";
                    TotalQuantityDispLabel.Text = (iQty - uQty).ToString();

                    TotalQuantitySpaceTextLabel.Visibility = getVisibility(true, false);
                    TotalQuantityTitleTextLabel.Visibility = getVisibility(true, false);
                    TotalQuantityDispLabel.Visibility = getVisibility(true, false);
                }
                else
                {
                    TotalQuantityTitleTextLabel.Text = "残";
                    // Otherwise it shows the remaining amount, and only once something has been
                    // done, so for indicated 10 and remaining 10 the row is hidden.
                    TotalQuantityDispLabel.Text = uQty.ToString();

                    bool zan = (iQty - uQty) > 0;
                    TotalQuantitySpaceTextLabel.Visibility = getVisibility(zan, false);
                    TotalQuantityTitleTextLabel.Visibility = getVisibility(zan, false);
                    TotalQuantityDispLabel.Visibility = getVisibility(zan, false);
                }


                // With a detail locked, a row keeps the normal colour when the detail fixes that
                // value and takes the change colour when the detail leaves it blank, so any value
                // is accepted there.
                GridLayout1.SetBackgroundResource(Resource.Color.frame_normal);
                ArticleInfoRelativeLayout.SetBackgroundResource(Resource.Color.frame_normal);
                ArticleDispLabel.SetBackgroundResource(Resource.Drawable.background_border_normal);

                if (targetIndicationDetail.Lot != "")
                {
                    Lot1DispLabel.SetBackgroundResource(Resource.Drawable.background_border_normal);
                    GridLayout2.SetBackgroundResource(Resource.Color.frame_normal);
                }
                else
                {
                    Lot1DispLabel.SetBackgroundResource(Resource.Drawable.background_border_change);
                    GridLayout2.SetBackgroundResource(Resource.Color.frame_change);
                }
                if (targetIndicationDetail.Lot2 != "")
                {
                    Lot2DispLabel.SetBackgroundResource(Resource.Drawable.background_border_normal);
                    GridLayout3.SetBackgroundResource(Resource.Color.frame_normal);
                }
                else
                {
                    Lot2DispLabel.SetBackgroundResource(Resource.Drawable.background_border_change);
                    GridLayout3.SetBackgroundResource(Resource.Color.frame_change);
                }

                if (targetIndicationDetail.Location.Code.CodeValue != "")
                {
                    LocationDispLabel.SetBackgroundResource(Resource.Drawable.background_border_normal);
                    GridLayout4.SetBackgroundResource(Resource.Color.frame_normal);
                }
                else
                {
                    LocationDispLabel.SetBackgroundResource(Resource.Drawable.background_border_change);
                    GridLayout4.SetBackgroundResource(Resource.Color.frame_change);
                }

                // The stock status row is always normal while a detail is locked, since every
                // detail carries a status.
                if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                    || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                {
                    StockStatusDispLabel.SetBackgroundResource(Resource.Drawable.background_border_normal);
                    StockStatusGridLayout.SetBackgroundResource(Resource.Color.frame_normal);
                }


            }
            else
            {
                //通常

                if (helper.SystemSettings.InspectionDisplayTotalQuantity)
                {
                    // With nothing locked no quantities are shown and every row takes the change
                    // colour, since no value has been fixed yet.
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

                GridLayout1.SetBackgroundResource(Resource.Color.frame_change);
                ArticleInfoRelativeLayout.SetBackgroundResource(Resource.Color.frame_change);
                GridLayout2.SetBackgroundResource(Resource.Color.frame_change);
                GridLayout3.SetBackgroundResource(Resource.Color.frame_change);
                GridLayout4.SetBackgroundResource(Resource.Color.frame_change);
                StockStatusGridLayout.SetBackgroundResource(Resource.Color.frame_change);

                ArticleDispLabel.SetBackgroundResource(Resource.Drawable.background_border_change);
                Lot1DispLabel.SetBackgroundResource(Resource.Drawable.background_border_change);
                Lot2DispLabel.SetBackgroundResource(Resource.Drawable.background_border_change);
                LocationDispLabel.SetBackgroundResource(Resource.Drawable.background_border_change);
                StockStatusDispLabel.SetBackgroundResource(Resource.Drawable.background_border_change);
            }
        }

        protected override int getScannerTargetItem()
        {
            // Returns a fixed number for the current step; the article step picks one of two
            // numbers by input mode, and stock status entry and the stock-minus check return 0.
            int returnValue = 0;
            switch (activityStatus)
            {
                case ActivityStatus.ArticleInput:
                    // 品目入力
                    if(articleInputMode == InputMode.BarcodePlural)
                    {
                        returnValue = 3;
                    }
                    else
                    {
                        returnValue = 2;
                    }
                    break;
                case ActivityStatus.Lot1Input:
                    // ロット1入力
                    returnValue = 5;
                    break;
                case ActivityStatus.Lot2Input:
                    // ロット2入力
                    returnValue = 6;
                    break;
                case ActivityStatus.LocationInput:
                    // ロケーション入力
                    returnValue = 7;
                    break;
                case ActivityStatus.QuantityInput:
                    // 数量入力
                    returnValue = 8;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// 検品開始
        /// </summary>
        /// <param name="result"></param>
        private void StartInspection(ShipmentIndicationSlip slip)
        {
            // Counts the slip's details that are done or done short and shows them against the
            // total, three digits each. For example 5 of 12 shows "005/012".
            int completeCount = 0;

            if (slip != null)
            {
                foreach (ShipmentIndicationSlipDetail d in slip.Details)
                {
                    if (d.IsDone || d.IsShortageDone)
                    {
                        completeCount++;
                    }
                }
            }

            // カウンター
            CounterLabel.Text = completeCount.ToString("000") + "/" + slip.Details.Count.ToString("000");
            
        }

        /// <summary>
        /// 品目入力済で問題ないかチェック
        /// </summary>
        private void CheckInputArticle(Article article, Action postProcess)
        {
            // When a detail is locked and names an article barcode, any other barcode is rejected;
            // the comparison ignores case.
            if (targetIndicationDetailNo > 0 && string.Compare(article.Barcode.CodeValue, targetIndicationDetail.Article.Barcode.CodeValue, true) != 0 && targetIndicationDetail.Article.Barcode.CodeValue != "")
            {
                // 品目に対する入力がありません
                throw new Exception(ErrCode.ERR_INPUT_ARTICLE.ToString());
            }
            SlipDetailSearchCondition cond = new SlipDetailSearchCondition();
            cond.SlipNo = indicationSlip.SlipNo.ToString();
            cond.KeyCode = article.Barcode.CodeValue;
            // The slip's details for this barcode are fetched from the server and then narrowed to
            // open ones; postProcess runs only after detailList is replaced.
            List <ShipmentIndicationSlipDetail> list = ZSAPIAccess.ShipmentIndication_SearchDetail2(helper.LoginStatus, cond);
            detailList = DetailExtractionKeyCode(list, article.Barcode.CodeValue);
            postProcess();
        }
        /// <summary>
        /// ロット1入力済で問題ないかチェック
        /// </summary>
        private void CheckInputLot1(string lot1)
        {
            try
            {
                // With blank entry allowed, an empty lot 1 passes against any locked lot. For
                // example locked lot "A1": input "a1" passes because case is ignored, input ""
                // passes only with the setting on, and "B1" fails with ERR_INPUT_LOT1.
                bool EnableBlankEnterLot1 = helper.SystemSettings.EnableBlankEnterLot1;

                if (targetIndicationDetailNo > 0)
                {
                    if (string.Compare(lot1, targetIndicationDetail.Lot, true) != 0 && targetIndicationDetail.Lot != ""
                        && !(lot1 == "" && EnableBlankEnterLot1))    // ロットは完全一致
                    {
                        // ロット1に対する入力がありません
                        throw new Exception(ErrCode.ERR_INPUT_LOT1.ToString());
                    }
                }

                List<ShipmentIndicationSlipDetail> list;

                SlipDetailSearchCondition cond = new SlipDetailSearchCondition();
                cond.SlipNo = indicationSlip.SlipNo.ToString();
                cond.KeyCode = resultDetail.Article.Barcode.CodeValue;
                // A blank lot under the blank-entry setting is sent as null instead of as a lot
                // value.
                cond.Lot1 = (lot1 == "" && EnableBlankEnterLot1) ? null : lot1;

                list = ZSAPIAccess.ShipmentIndication_SearchDetail2(helper.LoginStatus, cond);
                // DetailExtractionLot1 narrows the returned details again on the device, with the
                // same blank rules.
                detailList = DetailExtractionLot1(list, lot1);

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// ロット2入力済で問題ないかチェック
        /// </summary>
        private void CheckInputLot2(string lot2)
        {
            try
            {
                // The query also filters by resultDetail.Lot, so lot 1 has to be stored before lot
                // 2 is checked; each blank lot becomes null when its blank-entry setting is on.
                bool EnableBlankEnterLot1 = helper.SystemSettings.EnableBlankEnterLot1;
                bool EnableBlankEnterLot2 = helper.SystemSettings.EnableBlankEnterLot2;

                if (targetIndicationDetailNo > 0)
                {
                    if (string.Compare(lot2, targetIndicationDetail.Lot2, true) != 0 && targetIndicationDetail.Lot2 != ""
                        && !(lot2 == "" && EnableBlankEnterLot2))    // ロットは完全一致
                    {
                        throw new Exception(ErrCode.ERR_INPUT_LOT2.ToString());
                    }
                }
                List<ShipmentIndicationSlipDetail> list;

                SlipDetailSearchCondition cond = new SlipDetailSearchCondition();
                cond.SlipNo = indicationSlip.SlipNo.ToString();
                cond.KeyCode = resultDetail.Article.Barcode.CodeValue;
                cond.Lot1 = (resultDetail.Lot == "" && EnableBlankEnterLot1) ? null : resultDetail.Lot;
                cond.Lot2 = (lot2 == "" && EnableBlankEnterLot2) ? null : lot2;

                list = ZSAPIAccess.ShipmentIndication_SearchDetail2(helper.LoginStatus, cond);
                detailList = DetailExtractionLot2(list, lot2);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// ロケーション入力済で問題ないかチェック
        /// </summary>
        private void CheckInputLocation(Location location)
        {
            try
            {
                // A location other than the locked detail's is rejected, ignoring case; a locked
                // detail with no location accepts any.
                if (targetIndicationDetailNo > 0)
                {
                    if (string.Compare(location.Code.CodeValue, targetIndicationDetail.Location.Code.CodeValue, true) != 0 && targetIndicationDetail.Location.Code.CodeValue != "")      // ロケーションは完全一致
                    {
                        // ロケーションに対する入力がありません
                        throw new Exception(ErrCode.ERR_INPUT_LOCATION.ToString());
                    }
                }

                // The location then has to exist in the login warehouse.
                if (ZSAPIAccess.Location_Select(helper.LoginStatus, helper.LoginStatus.Warehouse.Code as WarehouseCode, location.Code as LocationCode) == null)
                {
                    // ロケーションが見つかりません
                    throw new Exception(ErrCode.ERR_LOCATION.ToString());
                }

                bool EnableBlankEnterLot1 = helper.SystemSettings.EnableBlankEnterLot1;
                bool EnableBlankEnterLot2 = helper.SystemSettings.EnableBlankEnterLot2;

                List<ShipmentIndicationSlipDetail> list;

                // The query filters by lots and location, with blank lots turned into null as in
                // the lot checks.
                SlipDetailSearchCondition cond = new SlipDetailSearchCondition();
                cond.SlipNo = indicationSlip.SlipNo.ToString();
                cond.KeyCode = resultDetail.Article.Barcode.CodeValue;
                cond.Lot1 = (resultDetail.Lot == "" && EnableBlankEnterLot1) ? null : resultDetail.Lot;
                cond.Lot2 = (resultDetail.Lot2 == "" && EnableBlankEnterLot2) ? null : resultDetail.Lot2;
                cond.LocationCode = location.Code.CodeValue;

                list = ZSAPIAccess.ShipmentIndication_SearchDetail2(helper.LoginStatus, cond);
                detailList = DetailExtractionLocation(list, location.Code.CodeValue);

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// 在庫照会入力済で問題ないかチェック
        /// </summary>
        private void CheckStockBrowse(string lot1, string lot2, Location location,StockStatus status)
        {
            try
            {
                // Validates a stock pick in one go. With a detail locked, each field in use must
                // match the locked detail under the same rules as the separate checks; the stock
                // status must match even when the locked status is blank.
                bool EnableBlankEnterLot1 = helper.SystemSettings.EnableBlankEnterLot1;
                bool EnableBlankEnterLot2 = helper.SystemSettings.EnableBlankEnterLot2;

                if (targetIndicationDetailNo > 0)
                {
                    if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && string.Compare(lot1, targetIndicationDetail.Lot, true) != 0 && targetIndicationDetail.Lot != ""
                        && !(lot1 == "" && EnableBlankEnterLot1))    // ロットは完全一致
                    {
                        // ロット1に対する入力がありません
                        throw new Exception(ErrCode.ERR_INPUT_LOT1.ToString());
                    }

                    if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && string.Compare(lot2, targetIndicationDetail.Lot2, true) != 0 && targetIndicationDetail.Lot2 != ""
                    && !(lot2 == "" && EnableBlankEnterLot2))    // ロットは完全一致
                    {
                        throw new Exception(ErrCode.ERR_INPUT_LOT2.ToString());
                    }

                    if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) && string.Compare(location.Code.CodeValue, targetIndicationDetail.Location.Code.CodeValue, true) != 0 && targetIndicationDetail.Location.Code.CodeValue != "")      // ロケーションは完全一致
                    {
                        // ロケーションに対する入力がありません
                        throw new Exception(ErrCode.ERR_INPUT_LOCATION.ToString());
                    }

                    if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                            || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)    //在庫状態
                    {
                        if (string.Compare(status.Code.CodeValue, targetIndicationDetail.StockStatus.Code.CodeValue, true) != 0)      // 在庫状態
                        {
                            // 在庫状態に対する入力がありません
                            throw new Exception(ErrCode.ERR_INPUT_STOCK_STATUS.ToString());
                        }
                    }
                }

                List<ShipmentIndicationSlipDetail> list = new List<ShipmentIndicationSlipDetail>();

                // The filter grows stage by stage, and each stage in use re-queries and narrows
                // detailList, so the last stage in use decides the result.
                SlipDetailSearchCondition cond = new SlipDetailSearchCondition();
                cond.SlipNo = indicationSlip.SlipNo.ToString();
                cond.KeyCode = resultDetail.Article.Barcode.CodeValue;

                // The lot 1 value is set even when lot 1 is not in use, so it also applies to the
                // later queries.
                cond.Lot1 = (lot1 == "" && EnableBlankEnterLot1) ? null : lot1;
                if(CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    list = ZSAPIAccess.ShipmentIndication_SearchDetail2(helper.LoginStatus, cond);
                    detailList = DetailExtractionLot1(list, lot1);
                }

                cond.Lot2 = (lot2 == "" && EnableBlankEnterLot2) ? null : lot2;
                if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    list = ZSAPIAccess.ShipmentIndication_SearchDetail2(helper.LoginStatus, cond);
                    detailList = DetailExtractionLot2(list, lot2);
                }
               
                cond.LocationCode = location.Code.CodeValue;
                if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    list = ZSAPIAccess.ShipmentIndication_SearchDetail2(helper.LoginStatus, cond);
                    detailList = DetailExtractionLocation(list, location.Code.CodeValue);
                }

                //在庫状態表示設定--START--
                if (helper.SystemSettings.ShipmentNormalStockStatusSelectable
                        || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)    //在庫状態
                {
                    // The status stage filters by code on the server and then keeps only exact
                    // code matches.
                    cond.StockStatusCode = status.Code.CodeValue;
                    list = ZSAPIAccess.ShipmentIndication_SearchDetail2(helper.LoginStatus, cond);
                    detailList = DetailExtractionStockStatus(list, status.Code.CodeValue);
                }
                //在庫状態表示設定--END--

            }
            catch (Exception)
            {
                // When no detail is locked a failed check leaves detailList empty instead of
                // holding a list from an earlier check.
                if (targetIndicationDetailNo == 0)
                {
                    detailList = new List<ShipmentIndicationSlipDetail>();
                }
                throw;
            }

        }


        /// <summary>
        /// 指定された伝票明細が何件あるか
        /// </summary>
        /// <param name="detailListCount">指定された件数</param>
        private void Detailfixed(int detailListCount)
        {
            //明細が1件に確定したら検品対象とする
            if (detailListCount == 1 ||
                ((helper.SystemSettings.ShipmentNormalStockStatusSelectable
                || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal) && activityStatus == ActivityStatus.StockStatusInput) ||//在庫状態入力のとき
                activityStatus == ActivityStatus.QuantityInput)
            {
                // Locks the first entry of detailList when exactly one detail remains, in the
                // stock status step when that step is in use, and always in quantity entry. For
                // example three details left at quantity entry lock the first of them. Callers set
                // activityStatus before calling, which this test relies on.
                targetIndicationDetail = new IndicationSlipDetail();

                // The detail number is stored both in the lock and in targetIndicationDetailNo,
                // which the checks, EnableControls and registration test with > 0.
                targetIndicationDetail.DetailNo = targetIndicationDetailNo = detailList[0].DetailNo;
                targetIndicationDetail.Article = detailList[0].Article;
                targetIndicationDetail.Lot = detailList[0].Lot;
                targetIndicationDetail.Lot2 = detailList[0].Lot2;
                targetIndicationDetail.Location = detailList[0].Location;
                targetIndicationDetail.StockStatus = detailList[0].StockStatus;
                targetIndicationDetail.Quantity = detailList[0].Quantity;
                targetIndicationDetail.UndoneRealQuantity = detailList[0].UndoneRealQuantity;

                //品目名を取得する
                if (!helper.SystemSettings.SearchConditionShowPicture
                    || CommonFunc.GetArticleImageURL(resultDetail.Article) == ""
                    || ArticleNameLabel.Text != "")
                {
                    // The name is refreshed unless pictures are enabled, the article has an image
                    // URL and the name label is still empty.
                    SetArticleName();
                }
                ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;


                // With blank entry allowed, empty lot fields are filled with the locked detail's
                // lots, so the registration carries the detail's lots.
                if (Lot1Edit.Text == "" && helper.SystemSettings.EnableBlankEnterLot1)
                {
                    Lot1Edit.Text = resultDetail.Lot = targetIndicationDetail.Lot;
                }

                if (Lot2Edit.Text == "" && helper.SystemSettings.EnableBlankEnterLot2)
                {
                    Lot2Edit.Text = resultDetail.Lot2 = targetIndicationDetail.Lot2;
                }

            }
            else
            {
                // More than one detail remains: a lock taken before this entry is released unless
                // a detail is in progress.
                if(!isInspectionWorking && targetIndicationDetailNo > 0)
                {
                    targetIndicationDetailNo = 0;
                    targetIndicationDetail = new IndicationSlipDetail();
                }

                //品目名を取得する
                SetArticleName();
                // Name and unit come from the locked detail if one is still held, else from the
                // entered article.
                if (targetIndicationDetailNo > 0)
                {
                    ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;
                }
                else
                {
                    ArticleUnitLabel.Text = resultDetail.Article.Unit;
                }
                
            }
        }

        /// <summary>
        /// 品目名を表示
        /// </summary>
        protected override void SetArticleName()
        {
            // Prefers the locked detail's article name; with no article in resultDetail, for
            // example after ArticleDispClear, the label is left as it is.
            if (resultDetail.Article != null)
            {
                if (targetIndicationDetailNo > 0)
                {
                    ArticleNameLabel.Text = targetIndicationDetail.Article.ShortNameOrCombinedName;
                    return;
                }
                ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
            }
        }


        /// <summary>
        /// 同一品目コードのリストの抽出
        /// </summary>
        /// <param name="list">伝票情報リスト</param>
        /// <param name="keyCode">伝票情報リストを絞り込むためのキー</param>
        /// <returns></returns>
        private List<ShipmentIndicationSlipDetail> DetailExtractionKeyCode(List<ShipmentIndicationSlipDetail> list, string keyCode)
        {
            // Keeps the details whose article barcode matches, ignoring case. No match means the
            // article is not on the slip. A single match is returned as long as it is still open;
            // with several matches only the open ones are returned, and none open means everything
            // is already done. For example three matches with one done return two.
            List<ShipmentIndicationSlipDetail> stockList = new List<ShipmentIndicationSlipDetail>();
            List<ShipmentIndicationSlipDetail> rtnList = new List<ShipmentIndicationSlipDetail>();
            int chk = list.Count;
            foreach (ShipmentIndicationSlipDetail stk in list)
            {
                if (string.Compare(stk.Article.Barcode.CodeValue, keyCode, true) == 0)         // 品目に限定
                {
                    stockList.Add(stk);
                    if (!stk.IsDone && !stk.IsShortageDone)
                    {
                        rtnList.Add(stk);   //未検品のみ
                    }
                }
            }
            if (stockList.Count == 0)
            {
                // 品目が指示にありません
                throw new Exception(ErrCode.ERR_ARTICLE.ToString());
            }

            if (stockList.Count == 1)
            {
                // 1件のみで未検品がない場合は、全検品済み
                if(rtnList.Count == 0)
                {
                    throw new Exception(ErrCode.ERR_RESULT.ToString());
                }
                return stockList;
            }
            if (rtnList.Count == 0)
            {
                throw new Exception(ErrCode.ERR_RESULT.ToString());
            }
            return rtnList;
        }

        /// <summary>
        /// 同一ロット1のリストの抽出
        /// </summary>
        /// <param name="list">伝票情報リスト</param>
        /// <param name="lot1">伝票情報リストを絞り込むためのロット1</param>
        /// <returns></returns>
        private List<ShipmentIndicationSlipDetail> DetailExtractionLot1(List<ShipmentIndicationSlipDetail> list, string lot1)
        {
            List<ShipmentIndicationSlipDetail> stockList = new List<ShipmentIndicationSlipDetail>();
            List<ShipmentIndicationSlipDetail> rtnList = new List<ShipmentIndicationSlipDetail>();
            int chk = list.Count;
            bool EnableBlankEnterLot1 = helper.SystemSettings.EnableBlankEnterLot1;
            foreach (ShipmentIndicationSlipDetail stk in list)
            {
                // A detail matches when its lot equals the input ignoring case, when its own lot
                // is blank so it accepts any lot, or when blank entry is allowed and the input is
                // blank.
                if (string.Compare(stk.Lot, lot1, true) == 0 || stk.Lot == "" || (EnableBlankEnterLot1 && lot1 == ""))
                {
                    stockList.Add(stk);
                    if (!stk.IsDone && !stk.IsShortageDone)
                    {
                        rtnList.Add(stk);   //未検品のみ
                    }
                }
            }
            // Same counting as for articles: no match rejects the lot, and a lone open match or
            // all open matches are returned.
            if (stockList.Count == 0)
            {
                // ロット1に対する入力がありません
                throw new Exception(ErrCode.ERR_INPUT_LOT1.ToString());
            }

            if (stockList.Count == 1)
            {
                // 1件のみで未検品がない場合は、全検品済み
                if (rtnList.Count == 0)
                {
                    throw new Exception(ErrCode.ERR_RESULT.ToString());
                }
                return stockList;
            }
            if (rtnList.Count == 0)
            {
                throw new Exception(ErrCode.ERR_RESULT.ToString());
            }
            return rtnList;
        }
        /// <summary>
        /// 同一ロット2のリストの抽出
        /// </summary>
        /// <param name="list">伝票情報リスト</param>
        /// <param name="lot2">伝票情報リストを絞り込むためのロット2</param>
        /// <returns></returns>
        private List<ShipmentIndicationSlipDetail> DetailExtractionLot2(List<ShipmentIndicationSlipDetail> list, string lot2)
        {
            List<ShipmentIndicationSlipDetail> stockList = new List<ShipmentIndicationSlipDetail>();
            List<ShipmentIndicationSlipDetail> rtnList = new List<ShipmentIndicationSlipDetail>();
            int chk = list.Count;
            bool EnableBlankEnterLot2 = helper.SystemSettings.EnableBlankEnterLot2;
            foreach (ShipmentIndicationSlipDetail stk in list)
            {
                // Same as lot 1, using lot 2 and its blank-entry setting.
                if (string.Compare(stk.Lot2, lot2, true) == 0 || stk.Lot2 == "" || (EnableBlankEnterLot2 && lot2 == ""))
                {
                    stockList.Add(stk);
                    if (!stk.IsDone && !stk.IsShortageDone)
                    {
                        rtnList.Add(stk);   //未検品のみ
                    }
                }
            }
            if (stockList.Count == 0)
            {
                // ロット2に対する入力がありません
                throw new Exception(ErrCode.ERR_INPUT_LOT2.ToString());
            }

            if (stockList.Count == 1)
            {
                // 1件のみで未検品がない場合は、全検品済み
                if (rtnList.Count == 0)
                {
                    throw new Exception(ErrCode.ERR_RESULT.ToString());
                }
                return stockList;
            }
            if (rtnList.Count == 0)
            {
                throw new Exception(ErrCode.ERR_RESULT.ToString());
            }
            return rtnList;
        }
        /// <summary>
        /// 同一ロケーションのリストの抽出
        /// </summary>
        /// <param name="list">伝票情報リスト</param>
        /// <param name="location">伝票情報リストを絞り込むためのロケーション</param>
        /// <returns></returns>
        private List<ShipmentIndicationSlipDetail> DetailExtractionLocation(List<ShipmentIndicationSlipDetail> list, string location)
        {
            List<ShipmentIndicationSlipDetail> stockList = new List<ShipmentIndicationSlipDetail>();
            List<ShipmentIndicationSlipDetail> rtnList = new List<ShipmentIndicationSlipDetail>();
            int chk = list.Count;
            foreach (ShipmentIndicationSlipDetail stk in list)
            {
                // A detail with a blank location accepts any location.
                if (string.Compare(stk.Location.LocationCode.CodeValue, location, true) == 0 || stk.Location.LocationCode.CodeValue == "")
                {
                    stockList.Add(stk);
                    if (!stk.IsDone && !stk.IsShortageDone)
                    {
                        rtnList.Add(stk);   //未検品のみ
                    }
                }
            }
            if (stockList.Count == 0)
            {
                // ロケーションに対する入力がありません
                throw new Exception(ErrCode.ERR_INPUT_LOCATION.ToString());
            }

            if (stockList.Count == 1)
            {
                // 1件のみで未検品がない場合は、全検品済み
                if (rtnList.Count == 0)
                {
                    throw new Exception(ErrCode.ERR_RESULT.ToString());
                }
                return stockList;
            }
            if (rtnList.Count == 0)
            {
                throw new Exception(ErrCode.ERR_RESULT.ToString());
            }
            // A single open detail at this location is returned as it is.
            if (rtnList.Count == 1)
            {
                // ロケーションで絞り込んで、1件に絞れたので、そのまま明細情報を表示対象にする。
                return rtnList;
            }
            // Several open details at one location are reduced to the first on a Normal slip;
            // other slip types keep them all.
            if (indicationSlip.SlipType == ShipmentIndicationSlipType.Normal)   //通常伝票の場合は先頭の1件
            {
                return rtnList.Take(1).ToList();
            }
           
            return rtnList;
        }

        /// <summary>
        /// 同一在庫状態のリストの抽出
        /// </summary>
        /// <param name="list">伝票情報リスト</param>
        /// <param name="stockStatusCode">伝票情報リストを絞り込むための在庫状態コード</param>
        /// <returns></returns>
        private List<ShipmentIndicationSlipDetail> DetailExtractionStockStatus(List<ShipmentIndicationSlipDetail> list, string stockStatusCode)
        {
            List<ShipmentIndicationSlipDetail> stockList = new List<ShipmentIndicationSlipDetail>();
            List<ShipmentIndicationSlipDetail> rtnList = new List<ShipmentIndicationSlipDetail>();
            int chk = list.Count;
            foreach (ShipmentIndicationSlipDetail stk in list)
            {
                // Only matching status codes pass, ignoring case; there is no blank wildcard here.
                if (string.Compare(stk.StockStatus.Code.CodeValue, stockStatusCode, true) == 0)
                {
                    stockList.Add(stk);
                    if (!stk.IsDone && !stk.IsShortageDone)
                    {
                        rtnList.Add(stk);   //未検品のみ
                    }
                }
            }
            if (stockList.Count == 0)
            {
                throw new Exception(ErrCode.ERR_INPUT_STOCK_STATUS.ToString());
            }

            if (stockList.Count == 1)
            {
                if (rtnList.Count == 0)
                {
                    throw new Exception(ErrCode.ERR_RESULT.ToString());
                }
                return stockList;
            }
            if (rtnList.Count == 0)
            {
                throw new Exception(ErrCode.ERR_RESULT.ToString());
            }
            if (rtnList.Count == 1)
            { 
                return rtnList;
            }

            // Several open matches are always reduced to the first, whatever the slip type.
            return rtnList.Take(1).ToList();
        }

        /// <summary>
        /// エラーメッセージとエラーメッセージ出力処理を呼び出し
        /// </summary>
        /// <param name="ex">例外</param>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            // Builds the message and picks the dialog. GetErrorMessage may supply the title and
            // text; otherwise the inner exception's message, or the exception's own, is used,
            // followed by whatever GetErrorMessage left in errMessage.
            string title = "エラー";
            string errMessage = "";
            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            ErrInfo err = new ErrInfo();
            // ErrInfo.Code maps the text to an error code, with None meaning it is not a code
            // name; a known code is replaced by its message text.
            ErrCode errCode = ErrInfo.Code(errMessage);

            if (errCode != ErrCode.None)
            {
                errMessage = err.Message(errCode);
                // For the excess-quantity error the word "予定数" in the text is replaced with "指示数".
                if(ex.Message == ErrCode.ERR_ALLOW_EXCEEDED_QUANTITY.ToString())
                {
                    errMessage = errMessage.Replace("予定数", "指示数");
                }
            }

            // Nothing is shown once the screen is being destroyed or finishing.
            if (this == null || IsDestroyed || IsFinishing)
            {
                return;
            }
            
            // Mismatches against the slip, that is a wrong article, lot, location or status or a
            // disallowed excess, get the dedicated inspection error dialog titled "誤 出 荷";
            // everything else gets a normal error dialog.
            if (ex.Message == ErrCode.ERR_ARTICLE.ToString()
                || ex.Message == ErrCode.ERR_INPUT_ARTICLE.ToString()
                || ex.Message == ErrCode.ERR_INPUT_LOT1.ToString()
                || ex.Message == ErrCode.ERR_INPUT_LOT2.ToString()
                || ex.Message == ErrCode.ERR_INPUT_LOCATION.ToString()
                || ex.Message == ErrCode.ERR_INPUT_STOCK_STATUS.ToString()
                || ex.Message == ErrCode.ERR_ALLOW_EXCEEDED_QUANTITY.ToString())
            {
                title = "誤 出 荷";
                ShowInspectionErrorMessage(title, errMessage, () => { });
            }
            else
            {
                ShowErrorMessage(title, errMessage, () =>
                {
                    // Messages about a duplicate login or a logout from another device close this
                    // screen and open the logout screen; otherwise closePage decides whether the
                    // screen closes after the dialog.
                    if (errMessage.Contains("複数同時にログインすることはできません。") 
                    || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                    {
                        Finish();
                        Intent login_intent = new Intent(this, typeof(Login.LogoutActivity));
                        StartActivity(login_intent);
                    }
                    else if(closePage)
                    {
                        Finish();
                    }
                });
            }

        }
        #endregion

        #region サブ 作業処理
        /// <summary>
        /// 登録処理
        /// </summary>
        private void RegistProcess(bool force, bool shortage = false)
        {
            // Registers the current entry, as a shortage completion or as a normal detail, then
            // either ends the screen when the whole slip is completed or refreshes the slip and
            // continues. Exceptions are not caught here; they reach the calling Operation method's
            // handler.
            ShipmentResultSlip resultSlip;
            if (shortage)
            {
                resultSlip = RegistHT_Shortage();
            }
            else
            {
                resultSlip = RegistHT(force);
            }
            // workingStatus is set by the registration from the returned slip.
            if (workingStatus == ResultWorkingStatus.Completed)
            {
                // A warehouse-transfer result whose target warehouse registers at the same time
                // gets a longer message that also mentions the matching inbound slip and shows the
                // slip number; both dialogs close the screen.
                if (resultSlip != null
                    && resultSlip.SlipType == ShipmentResultSlipType.WarehouseTransfer
                    && ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(helper.SystemSettings, helper.LoginStatus.Warehouse, indicationSlip.TargetWarehouse))
                {
                    ShowCompleteMessage2("検品完了", "全て検品済です\r\n\r\n\r\n対応する倉庫間入荷伝票も\r\n登録します", resultSlip.SlipNo, () =>
                    {
                        Finish();
                    });
                    return;
                }
                ShowCompleteMessage("検品完了", "全て検品済です", () =>
                {
                    Finish();
                },false);
            }
            else
            {
                // Not completed: the slip is re-read so the counter and the locked detail's
                // remaining quantity are current.
                ShipmentIndicationSlip ret = ZSAPIAccess.ShipmentIndication_Select(helper.LoginStatus, indicationSlip.SlipNo);
                if (ret == null)
                {
                    throw new Exception(ErrCode.ERR_DATA_NOT_FOUND.ToString());
                }

                indicationSlip = ret;
                foreach (ShipmentIndicationSlipDetail d in ret.Details)
                {
                    // If the locked detail is now done or done short, all entry is cleared;
                    // otherwise it stays locked with its refreshed quantities and
                    // isInspectionWorking is set, so the next article entry is pre-filled for it.
                    // A detail number not found in the slip changes nothing.
                    if (d.DetailNo == targetIndicationDetailNo)
                    {
                        //全て検品済みだった場合、検品中を初期化する。 
                        if (d.IsDone || d.IsShortageDone)
                        {
                            SlipDetailClear();
                        }
                        else
                        {
                            QuantityEdit.Text = "";
                            targetIndicationDetail = d;
                            isInspectionWorking = true;
                        }
                        break;
                    }
                }
                // The counter is redrawn from the re-read slip and the event gate re-armed before
                // the line-entry beep.
                StartInspection(ret);
                isEnabledNextEvent(true);
                DeviceService.Instance.BeepLineEntry();
                // The article step then pre-fills the locked detail's lots and location, or starts
                // empty.
                ArticleInputActivation();

            }
        }
        private void SlipDetailClear()
        {
            // Clears everything entered and releases the lock, including isInspectionWorking, but
            // leaves targetIndicationDetail itself; ArticleInputActivation replaces it when
            // nothing is in progress.
            ArticleDispClear();

            Lot1Edit.Text = "";
            Lot2Edit.Text = "";
            LocationEdit.Text = "";
            StockStatusEdit.Text = "";
            QuantityEdit.Text = "";

            TotalQuantityDispLabel.Text = "";
            IndicationQuantityDispLabel.Text = "";

            targetIndicationDetailNo = 0;

            resultDetail = new ResultSlipDetail();
            isInspectionWorking = false;

        }
        /// <summary>
        /// 伝票作成
        /// </summary>
        /// <returns></returns>
        private ShipmentResultSlip RegistHT(bool force)
        {
            // Builds the result detail from what was entered plus the indication detail re-read
            // from the server: relation, reason, remark, sales parameters and stock status come
            // from the indication, so the registered stock status is the indication's.
            ShipmentIndicationSlipDetail indDetail = ZSAPIAccess.ShipmentIndication_SelectDetail(helper.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);

            ResultSlipDetail slipDetail = resultDetail as ResultSlipDetail;
            slipDetail.RelatedSlipNo = indDetail.SlipNo;
            slipDetail.RelatedDetailNo = indDetail.DetailNo;

            slipDetail.Reason = indDetail.Reason;
            slipDetail.Remark = indDetail.Remark;

            slipDetail.SalesDetailParams = indDetail.SalesDetailParams;
            slipDetail.StockStatus = indDetail.StockStatus;
            
            var code = slipDetail.Article.Barcode.CodeValue;
            // The article is a clone of the locked detail's article carrying the barcode value
            // that was entered.
            slipDetail.Article = targetIndicationDetail.Article.Clone() as Article;
            slipDetail.Article.Barcode.CodeValue = code;

            // 登録処理
            ShipmentResultSlip slip = ZSAPIAccess.Shipment_AddInspectionDetail(helper.LoginStatus, slipDetail, startTime,force);
            if (slip != null)
            {
                // A null result leaves workingStatus unchanged, so RegistProcess then re-reads the
                // slip instead of finishing.
                workingStatus = slip.WorkingStatus;
            }
            return slip;
        }

        /// <summary>
        /// 数量不足のまま検品済として登録
        /// </summary>
        /// <returns></returns>
        private ShipmentResultSlip RegistHT_Shortage()
        {
            // Marks the locked detail as done short on the server without a quantity; as for a
            // normal registration, the returned slip's status decides whether the screen finishes.
            ShipmentResultSlip slip = ZSAPIAccess.Shipment_AddInspectionDetailShortage(helper.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);
            if (slip != null)
            {
                workingStatus = slip.WorkingStatus;
            }
            return slip;
        }
        #endregion
    }
}
