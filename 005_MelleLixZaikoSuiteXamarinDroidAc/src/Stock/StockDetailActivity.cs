/*
 * Shows the stock records for one article as a scrolling list of rows that are built in code, and
 * in the three select modes lets the user pick a row and pass it on. The data comes from one of
 * two places. If DataStore holds "Q_Article", ActivityInit runs SearchStock on a worker thread.
 * Otherwise it reads the earlier search condition and result list from "Q_StockSerchCondition" and
 * "Q_StockList". Each row is built by createNewItem, which copies size, colour, background and
 * layout settings from template views in the layout. The list first shows 20 rows, and
 * addDisplayRow adds 50 more each time the scroll listener fires. The fields ssResult,
 * displayCount, isAddRow, quantityLabelIDList, isUndoneQtyDisp and selectedStock carry state
 * between these steps. A picked stock goes into DataStore as "Q_Stock", after which the screen
 * finishes with Result.Ok, or as "Q_Stock2", after which GeneralChangeActivity is opened.
 */
namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Content.Res;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.OS;
    using Android.Text;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Common;
    using MelleLix.ZaikoSuite.DataModel.Master;
    using MelleLix.ZaikoSuite.DataModel.SearchCondition;
    using MelleLix.ZaikoSuite.DataModel.Slip;
    using MelleLix.ZaikoSuite.DataModel.Stock;
    using MelleLix.ZaikoSuite.Framework;
    using MelleLix.ZaikoSuite.Framework.Definition;
    using MelleLix.ZaikoSuite.Xamarin.Common;
    using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
    using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
    using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Transfer;
    using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
    using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
    using GridLayout = AndroidX.GridLayout.Widget.GridLayout;

    /// <summary>
    /// 在庫参照（明細）画面
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class StockDetailActivity : AbstractActivity
    {
        # region メンバ変数

        /// <summary>
        /// 動作モード(画面遷移した際の遷移先に対するパラメータ)
        /// </summary>
        private Mode operatingMode = Mode.Select;

        /// <summary>
        /// Search condition from the previous screen, replaced in ActivityInit when no "Q_Article"
        /// is given. An empty warehouse code in it makes each row show its own warehouse. An empty
        /// article barcode in it makes each row show its own article.
        /// </summary>
        private StockSearchCondition stockSerchCondition = new StockSearchCondition();

        /// <summary>
        /// Which quantity the rows show: false shows ExistingQuantity and true shows
        /// UnreservedQuantity. dispChange flips it, createNewItem reads it for each new row, and
        /// StockBrouseOperation reads it to decide whether the "remaining quantity" confirmation is
        /// needed.
        /// </summary>
        private bool isUndoneQtyDisp;

        /// <summary>
        /// Ids of the quantity label in every row built so far, in build order. Entry i belongs to
        /// ssResult.Results[i], and dispChange depends on that pairing to rewrite the labels in
        /// place.
        /// </summary>
        private List<int> quantityLabelIDList = new List<int>();

        /// <summary>
        /// Stock list on screen, either taken from DataStore or returned by SearchStock. It is cut
        /// to at most 300 entries before any row is built, and rows read it by index.
        /// </summary>
        private StockSearchResult ssResult;

        /// <summary>
        /// Set when the search condition had no warehouse code. Each row then gets its own
        /// warehouse line in grid row 0, and the single warehouse label in the header is hidden.
        /// </summary>
        private bool detailDisplayWarehouse;

        /// <summary>
        /// Set when the search condition had no article barcode. Each row then carries its own
        /// code, name and image block, and the header article labels are hidden.
        /// </summary>
        private bool detailDisplayArticle;

        /// <summary>
        /// 画面遷移した際の遷移先のモード
        /// </summary>
        public enum Mode
        {
            /// <summary>
            /// 通常
            /// </summary>
            Browse,

            /// <summary>
            /// 転記(数量なし)
            /// </summary>
            Select,

            /// <summary>
            /// 転記(数量あり)
            /// </summary>
            SelectIncludeQuantity,

            /// <summary>
            /// 在庫状態変更
            /// </summary>
            SelectGeneralChange
        }

        /// <summary>
        ///  画面ステータスを格納する列挙型
        /// </summary>
        private enum ActivityStatus
        {
            /// <summary>在庫参照</summary>
            StockBrowse
        }

        /// <summary>
        /// 画面処理のステータスを格納する変数
        /// </summary>
        private ActivityStatus activityStatus;

        /// <summary>
        /// 選択された在庫
        /// </summary>
        private MelleLix.ZaikoSuite.DataModel.Stock.Stock selectedStock;

        /// <summary>
        /// 品目フル情報
        /// </summary>
        private Article article = new Article();

        /// <summary>
        /// Warehouse whose settings the calls to CommonFunc.UseLocation, UseLot1 and UseLot2 read.
        /// Those calls decide the lot and location columns in DispLabel and createNewItem, and the
        /// general-change checks. It stays an empty Warehouse when the search condition had no
        /// warehouse code.
        /// </summary>
        private Warehouse warehouse = new Warehouse();

        #region UI部品

        private TextView CounterTextView;
        private TextView TitleLabel;
        private MultilineTextView WarehouseLabel;
        private MultilineTextView ArticleKeycodeLabel;
        private MultilineTextView ArticleCodeLabel;
        private MultilineTextView ArticleNameLabel;
        private ImageView ArticleImage;
        private TextView WarehouseTitleLabel;
        private TextView ArticleTitleLabel;
        private TextView Lot1TitleLabel;
        private TextView Lot2TitleLabel;
        private TextView LocationTitleLabel;
        private TextView StockStatusTitleLabel;
        private TextView QuantityTitleLabel;
        private LinearLayout DetailLinearLayout;
        private GridLayout TitleGridLayout;
        /// <summary>
        /// The row template and the "Templete"/"Template" views below serve as style sources:
        /// createNewItem copies their text size, colours, background, gravity, padding and layout
        /// parameters into new views. The template grid itself is shown directly only to display
        /// the "no stock" message.
        /// </summary>
        private GridLayout DetailGridLayoutTemplate;
        private ScrollView DetailScrollView;
        private MultilineTextView WarehouseLabelTemplete;
        private RelativeLayout ArticleItemLayoutTemplete;
        private MultilineTextView KeyCodeLabelTemplete;
        private MultilineTextView ArticleCodeLabelTemplete;
        private MultilineTextView ArticleNameLabelTemplete;
        private ImageView ArticleImageTemplete;
        private MultilineTextView Lot1TextView;
        private MultilineTextView Lot2TextView;
        private RelativeLayout LocationRelativeLayout;
        private MultilineTextView LocationTextView;
        private TextView QuantityTextView;
        private TextView UnitTextView;
        private TextView StockStatusTextView;
        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SwitchImageView;
        private TextView SwitchTextView;
        private ImageView CopyImageView;
        private TextView CopyTextView;

        #endregion UI部品

        #endregion メンバ変数

        /// <summary>
        /// onActivityResult
        /// </summary>
        /// <param name="requestCode">リクエストコード</param>
        /// <param name="resultCode">リザルトコード</param>
        /// <param name="data">データ</param>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Any failure here goes to ExceptionHandling with closePage false, so the screen stays
            // open after the error message.
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // Without SystemSettings the rest of the app state is not ready, so the result is
                // ignored.
                if (this.helper.SystemSettings == null)
                {
                    // まだログイン画面から遷移していない場合は何もしない
                    return;
                }

                // Enum.ToObject does not fail on a number with no matching member. Such a value
                // simply matches no case below.
                RequestCode requestCodeEnum = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);

                switch (requestCodeEnum)
                {
                    // When slip input returns, this screen closes as well. Any other request code,
                    // including the GeneralChange one started from StockBrouseOperation, causes no
                    // action here.
                    case RequestCode.SlipInput:
                        // 伝票選択画面またはデータベース作成画面から遷移した債の処理
                        this.Finish();
                        break;
                }
            }
            catch (Exception ex)
            {
                // エラー処理
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        /// <param name="savedInstanceState">App state.</param>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // 動作モードを取得
            operatingMode = (Mode)this.Intent.GetIntExtra(Intent_Mode, (int)Mode.Select);
            // In every select mode the shared "Q_Stock" entry is cleared before the screen is set
            // up. A caller then reads a stock from it only if this screen stores a new one. Browse
            // mode leaves the entry untouched. Mode.Select is the default when the intent carries
            // no mode.
            if (operatingMode == Mode.Select || operatingMode == Mode.SelectIncludeQuantity || operatingMode == Mode.SelectGeneralChange)
            {
                Framework.Application.Instance.DataStore["Q_Stock"] = null;
            }
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Picks the data source, fills the header, then loads or reads the stock list and builds
        /// the first rows. Row building is posted through a Handler created here, so the view work
        /// runs on this thread's looper while SearchStock runs in Task.Run.
        /// </summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();
            // The header name starts at exactly two lines with an ellipsis and no image. The image
            // branch further down widens the name to four lines when a picture will be shown.
            ArticleNameLabel.Ellipsize = TextUtils.TruncateAt.End;
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            ArticleImage.Visibility = ViewStates.Gone;
            // A Handler made with no arguments binds to the current thread's looper. Every
            // handler.Post below therefore moves work from the worker task back onto this thread.
            Handler handler = new Handler();
            try
            {
                // Sets activityStatus to StockBrowse, the only state that ActivityStatusUpdate
                // dispatches on.
                StockBrowseActivation();

                // Article-only entry: the article and warehouse are already known and the stock is
                // searched later. In this branch the detailDisplay flags stay false, so rows leave
                // out the warehouse and article blocks.
                if (Framework.Application.Instance.DataStore["Q_Article"] != null)
                {
                    // 品目検索条件
                    if (Framework.Application.Instance.DataStore["Q_Warehouse"] != null)
                    {
                        // An explicit warehouse from DataStore takes priority. Otherwise the login
                        // warehouse is cloned, so changes here do not touch the login status
                        // object.
                        warehouse = (Warehouse)Framework.Application.Instance.DataStore["Q_Warehouse"];
                    }
                    else
                    {
                        warehouse = helper.LoginStatus.Warehouse.Clone() as Warehouse;
                    }
                    WarehouseLabel.Text = warehouse.ToString();
                    article = (Article)Framework.Application.Instance.DataStore["Q_Article"];
                }
                else
                {
                    // List entry: the previous screen's condition and results are reused as they
                    // are, and no search is made.
                    stockSerchCondition = (StockSearchCondition)Framework.Application.Instance.DataStore["Q_StockSerchCondition"];
                    ssResult = (StockSearchResult)Framework.Application.Instance.DataStore["Q_StockList"];

                    // With a warehouse code the condition's warehouse is cloned. Without one, an
                    // empty Warehouse is used, which is what the lot and location rules then read.
                    if (stockSerchCondition.Warehouse.Code.CodeValue != "")
                    {
                        warehouse = stockSerchCondition.Warehouse.Clone() as Warehouse;
                    }
                    else
                    {
                        warehouse = new Warehouse();
                    }

                    if (ssResult != null && ssResult.ResultCount > 0)
                    {
                        // The header article comes from the first result. When the list spans
                        // articles, detailDisplayArticle below hides that header anyway.
                        article = ssResult.Results[0].Article.Clone() as Article;

                        // With a warehouse condition, all rows share one warehouse, so the first
                        // row's warehouse stands for all in the header.
                        if (stockSerchCondition.Warehouse.Code.CodeValue != "")
                        {
                            WarehouseLabel.Text = ssResult.Results[0].Location.Warehouse.ToString();
                        }
                        else
                        {
                            // With no warehouse condition, the warehouse moves into every row and
                            // the header shows only the column title.
                            detailDisplayWarehouse = true;
                            WarehouseLabel.Visibility = ViewStates.Gone;
                            WarehouseTitleLabel.Visibility = ViewStates.Visible;
                        }

                        // With no barcode condition, the article moves into every row. The
                        // header's key code, code and name labels are hidden and the article
                        // column title is shown.
                        if (stockSerchCondition.ArticleBarcodeEqual.CodeValue == "")
                        {
                            detailDisplayArticle = true;
                            ArticleKeycodeLabel.Visibility = ViewStates.Gone;
                            ArticleCodeLabel.Visibility = ViewStates.Gone;
                            ArticleNameLabel.Visibility = ViewStates.Gone;
                            ArticleTitleLabel.Visibility = ViewStates.Visible;
                        }
                    }
                    else
                    {
                        // With no results, a blank Article keeps the later header code reads
                        // working on an object.
                        article = new Article();
                    }
                }

                // Header texts depend on operatingMode and on the warehouse chosen above, so this
                // call must come after the warehouse is set.
                DispLabel();

                if (!detailDisplayArticle)
                {
                    // ArticleCodeInputSearch swaps the two codes. When it is true the key code
                    // label shows ArticleCode and the second label shows Barcode, and when it is
                    // false the order is reversed. createNewItem applies the same swap to its
                    // rows.
                    if (helper.SystemSettings.ArticleCodeInputSearch)
                    {
                        ArticleKeycodeLabel.Text = article.ArticleCode.CodeValue;
                        ArticleCodeLabel.Text = article.Barcode.CodeValue;
                    }
                    else
                    {
                        ArticleKeycodeLabel.Text = article.Barcode.CodeValue;
                        ArticleCodeLabel.Text = article.ArticleCode.CodeValue;
                    }

                    // The picture is shown only when the setting allows it and the article has a
                    // non-empty image value. In that case the name may grow to four lines beside
                    // the image.
                    var imageBase64 = CommonFunc.GetArticleImageURL(article);

                    if (helper.SystemSettings.SearchConditionShowPicture && imageBase64 != "")
                    {
                        ArticleNameLabel.SetMinLines(2);
                        ArticleNameLabel.SetMaxLines(4);

                        ArticleImage.Visibility = ViewStates.Visible;
                        SetArticleImage2(ArticleImage, imageBase64, null);
                    }
                    else
                    {
                        // Without a picture, the name is set by SetArticleName. The call goes
                        // through Task.Run and handler.Post, so it runs on this thread only after
                        // ActivityInit returns.
                        Task.Run(() =>
                        {
                            handler.Post(new Java.Lang.Runnable(() =>
                            {
                                SetArticleName();
                            }));
                        });
                    }
                }

                // The progress indicator stays on until the finally block below posts
                // ShowProgressIndicator = false, whether the load succeeded or not.
                InitProgressIndicator();
                ShowProgressIndicator = true;
                Task.Run(() =>
                {
                    try
                    {
                        // Only the article-only entry searches. In the list entry, ssResult
                        // already holds the previous screen's results.
                        if (Framework.Application.Instance.DataStore["Q_Article"] != null)
                        {
                            // Searches by the article's barcode. An empty warehouse code is passed
                            // through as is.
                            ssResult = SearchStock(article.Barcode.CodeValue, warehouse.Code.CodeValue);
                        }

                        handler.Post(new Java.Lang.Runnable(() =>
                        {
                            // No stock: the template grid itself is shown, its warehouse line
                            // turned into a red NO_STOCK message at the header key code text size,
                            // and every other template field blanked.
                            if (ssResult.ResultCount <= 0)
                            {
                                var res = Resources;
                                ErrInfo errInfo = new ErrInfo();

                                // 在庫情報がなかったとき
                                DetailLinearLayout.SetDividerDrawable(null);

                                WarehouseLabelTemplete.SetTextColor(Color.Red);
                                WarehouseLabelTemplete.SetTextSize(ComplexUnitType.Px, ArticleKeycodeLabel.TextSize);

                                DetailGridLayoutTemplate.Visibility = ViewStates.Visible;

                                WarehouseLabelTemplete.Text = errInfo.Message(ErrInfo.ErrCode.NO_STOCK);
                                KeyCodeLabelTemplete.Text = "";
                                ArticleCodeLabelTemplete.Text = "";
                                ArticleNameLabelTemplete.Text = "";
                                Lot1TextView.Text = "";
                                Lot1TextView.Text = "";
                                Lot2TextView.Text = "";
                                LocationTextView.Text = "";
                                QuantityTextView.Text = "";
                                UnitTextView.Text = "";
                                StockStatusTextView.Text = "";

                                // In the Zaiko edition with shipment reservation enabled, the
                                // switch button's visibility is set through getVisibility(false,
                                // true) when there is nothing to switch. The same edition and
                                // setting check later sets it with getVisibility(true, true) once
                                // rows exist.
                                if (ApplicationDefinition.Edition.Type == ApplicationEditionType.Zaiko
                                    && helper.SystemSettings.ShipmentReservationEnabled)
                                {
                                    SwitchImageView.Visibility = getVisibility(false, true);
                                    SwitchTextView.Visibility = getVisibility(false, true);
                                }
                            }
                            else
                            {
                                // Caps the list at 300 entries, the same limit SearchStock sends
                                // as MaxRecordCount. For example, 320 results give overflow 20,
                                // RemoveRange(300, 20) keeps entries 0 to 299, and the counter
                                // turns red to flag the cut.
                                int overflow = ssResult.ResultCount - 300;
                                if (overflow > 0)
                                {
                                    ssResult.Results.RemoveRange(300, overflow);
                                    CounterTextView.SetTextColor(Color.Red);
                                }
                                CounterTextView.Text = ssResult.ResultCount.ToString() + "件";

                                // 初回は先頭20件だけ表示させる
                                displayCount = Math.Min(ssResult.ResultCount, 20);

                                List<GridLayout> gridLayouts = new List<GridLayout>();

                                // 初期化する。(明細部を一旦削除)
                                this.DetailLinearLayout.RemoveAllViews();
                                if (ssResult.ResultCount > 0)
                                {
                                    // 在庫情報があったとき
                                    for (int i = 0; i < displayCount; i++)
                                    {
                                        Stock stock = ssResult.Results[i];

                                        // 在庫情報明細部を画面構成XMLに定義された「在庫情報明細（テンプレート）」から新規作成する
                                        var newItem = createNewItem(stock, handler);

                                        // 在庫情報画面の「在庫情報明細」に作成した「在庫情報明細（テンプレート）」を追加
                                        this.DetailLinearLayout.AddView(newItem, DetailGridLayoutTemplate.LayoutParameters);
                                        gridLayouts.Add(newItem);
                                    }
                                }

                                DetailScrollView.ScrollTo(0, 0);

                                // Focusing the first row selects it: in the select modes that
                                // row's focus handler runs OnSelectChange, which stores its stock
                                // and shows the copy button. In Browse mode rows are not
                                // focusable, so the request has no effect.
                                if (gridLayouts.Count > 0)
                                {
                                    var firstGrid = gridLayouts[0];
                                    if (firstGrid is GridLayout && firstGrid.Visibility == ViewStates.Visible)
                                    {
                                        firstGrid.RequestFocus();
                                    }
                                }

                                if (ApplicationDefinition.Edition.Type == ApplicationEditionType.Zaiko
                                    && helper.SystemSettings.ShipmentReservationEnabled)
                                {
                                    SwitchImageView.Visibility = getVisibility(true, true);
                                    SwitchTextView.Visibility = getVisibility(true, true);
                                }
                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                        // A load failure is shown on the UI thread with closePage true, so the
                        // screen closes after the message.
                        RunOnUiThread(() =>
                        {
                            // エラー処理
                            ExceptionHandling(ex, true);
                        });
                    }
                    finally
                    {
                        // Posted in finally so the indicator is cleared even when the search
                        // throws.
                        handler.Post(new Java.Lang.Runnable(() =>
                        {
                            // 入力状態解除
                            ShowProgressIndicator = false;
                        }));
                    }
                });

                // Posted work runs on this Handler's thread only after the current call returns,
                // so SetArticleName sees this new detail object.
                resultDetail = new DataModel.Slip.InventorySlipDetail();
            }
            catch (Exception ex)
            {
                // エラー処理
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// Adds the next block of rows while the user scrolls. It returns at once when every row is
        /// already shown or a previous block is still being added. Otherwise it builds up to 50
        /// more rows on a worker thread and posts them to the list.
        /// </summary>
        private void addDisplayRow()
        {
            try
            {
                // Both guards matter. The first stops indexing past the result list. The second
                // stops the many scroll callbacks of one gesture from starting overlapping loads.
                if (displayCount >= ssResult.ResultCount || isAddRow)
                {
                    return;
                }

                isAddRow = true;

                var _dlg = createProgressDialog("表示処理中", "しばらくお待ちください。");
                _dlg.Show();

                Handler handler = new Handler();
                Task.Run(() =>
                {
                    try
                    {
                        // The start index is taken before displayCount moves, so the loop builds
                        // exactly the new slice.
                        var firstDisplayCount = displayCount;

                        // 50件ずつ追加表示させる
                        displayCount = Math.Min(ssResult.ResultCount, displayCount + 50);

                        List<GridLayout> items = new List<GridLayout>();

                        if (ssResult.ResultCount > 0)
                        {
                            // 在庫情報があったとき
                            for (int i = firstDisplayCount; i < displayCount; i++)
                            {
                                Stock stock = ssResult.Results[i];

                                // 在庫情報明細部を画面構成XMLに定義された「在庫情報明細（テンプレート）」から新規作成する
                                var newItem = createNewItem(stock, handler);

                                items.Add(newItem);
                            }

                            // add時にクラッシュするので、UIスレッドで処理する。
                            handler.Post(new Java.Lang.Runnable(() =>
                            {
                                // 在庫情報画面の「在庫情報明細」に作成した「在庫情報明細（テンプレート）」を追加
                                foreach (var item in items)
                                {
                                    this.DetailLinearLayout.AddView(item, DetailGridLayoutTemplate.LayoutParameters);
                                }
                            }));
                        }
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    finally
                    {
                        // The dialog closes in finally, so it does not stay open when building a
                        // row fails.
                        _dlg.Dismiss();

                        // 指を離してすぐ次のスクロールができないように、少し遅延
                        handler.PostDelayed(() =>
                        {
                            isAddRow = false;
                        }, 1000);
                    }
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True while a block of rows is loading, and for one second after it finishes.
        /// </summary>
        private bool isAddRow;

        /// <summary>
        /// Number of ssResult entries already built as rows. Rows always cover entries 0 to
        /// displayCount - 1.
        /// </summary>
        private int displayCount;

        /// <summary>
        /// Builds one row as a 5-column, 4-row grid. Row 0 is an optional warehouse line across all
        /// five columns. Row 1 is the article block, which is empty unless detailDisplayArticle is
        /// set. Row 2 holds lot 1 in columns 0 to 1 and lot 2 in columns 2 to 4. Row 3 holds the
        /// location, the quantity in columns 1 to 2, the unit and the status. Every view copies its
        /// look from the matching template view, and the quantity label's id is recorded for
        /// dispChange.
        /// </summary>
        private GridLayout createNewItem(Stock stock, Handler handler)
        {
            // 行テンプレートにクリック時処理、IDを動的に指定するのは困難なのでここでコードを記述
            GridLayout newItem = new GridLayout(this);
            // Only the select modes make rows focusable. Focus is how a row is chosen, so Browse
            // rows cannot be selected or copied.
            if (operatingMode == Mode.Select || operatingMode == Mode.SelectIncludeQuantity || operatingMode == Mode.SelectGeneralChange)
            {
                newItem.Clickable = true;
                newItem.Focusable = true;
                newItem.FocusableInTouchMode = true;
                newItem.Background = GetDrawable(Resource.Drawable.orange_focus_selector_ripple);
                // The lambda captures this row's stock, so focusing the row selects exactly the
                // entry it was built from.
                newItem.FocusChange += (s, e) =>
                {
                    OnSelectChange(e, s as View, stock);
                };

                // 選択時にENTキー押下で転記ボタンを押下できるようにする
                newItem.KeyPress += (s, e) =>
                {
                    if (BhtKey.IsENTKeyEvent(e.Event))
                    {
                        CopyImageView.PerformClick();
                    }
                    else
                    {
                        e.Handled = false;
                    }
                };
            }
            newItem.LayoutParameters = new GridLayout.LayoutParams()
            {
                Width = ViewGroup.LayoutParams.MatchParent,
                Height = ViewGroup.LayoutParams.WrapContent
            };

            // カラム数およびライン数指定
            newItem.ColumnCount = 5;
            newItem.RowCount = 4;

            #region 倉庫部
            if (detailDisplayWarehouse)
            {
                // 「倉庫ラベル」画面部品を動的に生成
                var warehouseLabel = new MultilineTextView(this)
                {
                    Text = stock.Location.Warehouse.ToString()
                };
                // Each built view gets an id so that RelativeLayout rules can refer to it and
                // FindViewById can find it again later.
                warehouseLabel.Id = warehouseLabel.JniIdentityHashCode;
                warehouseLabel.SetTextSize(ComplexUnitType.Px, WarehouseLabelTemplete.TextSize);
                warehouseLabel.SetTextColor(WarehouseLabelTemplete.TextColors);
                // Copying the constant state and calling Mutate gives this view its own drawable.
                // Changing it then cannot change the template's background or another row's.
                warehouseLabel.Background = WarehouseLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
                warehouseLabel.Gravity = WarehouseLabelTemplete.Gravity;

                GridLayout.LayoutParams newLayoutParams1 = new GridLayout.LayoutParams(WarehouseLabelTemplete.LayoutParameters);
                newLayoutParams1.LeftMargin = (int)this.Resources.GetDimension(Resource.Dimension.side_margin);
                // The spec reads start, size, alignment and weight: row 0, one row tall, columns 0
                // to 4.
                newLayoutParams1.RowSpec = GridLayout.InvokeSpec(0, 1, GridLayout.FillAlignment, 1f);
                newLayoutParams1.ColumnSpec = GridLayout.InvokeSpec(0, 5, GridLayout.FillAlignment, 0f);
                newItem.AddView(warehouseLabel, newLayoutParams1);
            }
            #endregion 倉庫

            #region 品目部
            var articleLayout = new RelativeLayout(this);
            articleLayout.Focusable = ArticleItemLayoutTemplete.Focusable;
            articleLayout.SetPadding(ArticleItemLayoutTemplete.PaddingLeft, ArticleItemLayoutTemplete.PaddingTop, ArticleItemLayoutTemplete.PaddingRight, ArticleItemLayoutTemplete.PaddingBottom);

            GridLayout.LayoutParams newLayoutParams = new GridLayout.LayoutParams(ArticleItemLayoutTemplete.LayoutParameters);
            // Without a warehouse line the article block starts the row, so it gets a small top
            // margin instead.
            if (!detailDisplayWarehouse)
            {
                newLayoutParams.TopMargin = (int)this.Resources.GetDimension(Resource.Dimension.margin_small);
            }
            newLayoutParams.RowSpec = GridLayout.InvokeSpec(1, 1, GridLayout.FillAlignment, 1f);
            newLayoutParams.ColumnSpec = GridLayout.InvokeSpec(0, 5, GridLayout.FillAlignment, 0f);
            newItem.AddView(articleLayout, newLayoutParams);

            // The per-row article block mirrors the header: an optional image on the right and
            // three stacked labels to its left.
            if (detailDisplayArticle)
            {
                var imageLabel = new ImageView(this);
                imageLabel.Id = imageLabel.JniIdentityHashCode;
                imageLabel.SetScaleType(ArticleImageTemplete.GetScaleType());
                imageLabel.Background = ArticleImageTemplete.Background.GetConstantState().NewDrawable().Mutate();
                imageLabel.SetPadding(ArticleImageTemplete.PaddingLeft, ArticleImageTemplete.PaddingTop, ArticleImageTemplete.PaddingRight, ArticleImageTemplete.PaddingBottom);
                imageLabel.Visibility = ViewStates.Gone;

                RelativeLayout.LayoutParams imageLayoutParams = new RelativeLayout.LayoutParams(ArticleImageTemplete.LayoutParameters);
                // Rules taken from the template are removed before new ones are added, because the
                // template's rules point at the template's ids, not at this row's views.
                imageLayoutParams.RemoveRule(LayoutRules.Below);
                imageLayoutParams.RemoveRule(LayoutRules.AlignParentRight);
                imageLayoutParams.AddRule(LayoutRules.AlignParentRight, 1);
                imageLayoutParams.LeftMargin = (int)this.Resources.GetDimension(Resource.Dimension.margin_large);
                imageLayoutParams.RightMargin = (int)this.Resources.GetDimension(Resource.Dimension.margin_extra_small);
                articleLayout.AddView(imageLabel, imageLayoutParams);
                var imageBase64 = CommonFunc.GetArticleImageURL(stock.Article);

                // The image is shown under the same two conditions as the header image in
                // ActivityInit: a non-empty image value and the picture setting turned on.
                if (imageBase64 != "" && helper.SystemSettings.SearchConditionShowPicture)
                {
                    imageLabel.Visibility = ViewStates.Visible;
                    SetArticleImage2(imageLabel, imageBase64, handler);
                }

                // 品目カラム1部
                var articleInfo1Label = new MultilineTextView(this)
                {
                    Text = helper.SystemSettings.ArticleCodeInputSearch ? stock.Article.ArticleCode.CodeValue : stock.Article.Barcode.CodeValue,
                };
                articleInfo1Label.Id = articleInfo1Label.JniIdentityHashCode;
                articleInfo1Label.SetTextSize(ComplexUnitType.Px, KeyCodeLabelTemplete.TextSize);
                articleInfo1Label.SetTextColor(KeyCodeLabelTemplete.TextColors);
                articleInfo1Label.Background = KeyCodeLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
                articleInfo1Label.Gravity = KeyCodeLabelTemplete.Gravity;

                RelativeLayout.LayoutParams newRelativeLayoutParams1 = new RelativeLayout.LayoutParams(KeyCodeLabelTemplete.LayoutParameters);
                newRelativeLayoutParams1.RemoveRule(LayoutRules.Below);
                newRelativeLayoutParams1.RemoveRule(LayoutRules.LeftOf);
                newRelativeLayoutParams1.AddRule(LayoutRules.LeftOf, imageLabel.Id);
                articleLayout.AddView(articleInfo1Label, newRelativeLayoutParams1);

                // 品目カラム2部
                var articleInfo2Label = new MultilineTextView(this)
                {
                    Text = helper.SystemSettings.ArticleCodeInputSearch ? stock.Article.Barcode.CodeValue : stock.Article.ArticleCode.CodeValue,
                };
                articleInfo2Label.Id = articleInfo2Label.JniIdentityHashCode;
                articleInfo2Label.SetTextSize(ComplexUnitType.Px, ArticleCodeLabelTemplete.TextSize);
                articleInfo2Label.SetTextColor(ArticleCodeLabelTemplete.TextColors);
                articleInfo2Label.Background = ArticleCodeLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
                articleInfo2Label.Visibility = ArticleCodeLabelTemplete.Visibility;
                RelativeLayout.LayoutParams newRelativeLayoutParams2 = new RelativeLayout.LayoutParams(ArticleCodeLabelTemplete.LayoutParameters);
                newRelativeLayoutParams2.RemoveRule(LayoutRules.Below);
                newRelativeLayoutParams2.RemoveRule(LayoutRules.LeftOf);
                newRelativeLayoutParams2.AddRule(LayoutRules.Below, articleInfo1Label.Id);
                newRelativeLayoutParams2.AddRule(LayoutRules.LeftOf, imageLabel.Id);
                articleLayout.AddView(articleInfo2Label, newRelativeLayoutParams2);

                // 品目カラム3部
                var articleInfo3Label = new MultilineTextView(this)
                {
                    Text = stock.Article.ShortNameOrCombinedName
                };
                articleInfo3Label.Id = articleInfo3Label.JniIdentityHashCode;
                articleInfo3Label.SetTextSize(ComplexUnitType.Px, ArticleNameLabelTemplete.TextSize);
                articleInfo3Label.SetTextColor(ArticleNameLabelTemplete.TextColors);
                articleInfo3Label.Background = ArticleNameLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
                articleInfo3Label.Ellipsize = ArticleNameLabelTemplete.Ellipsize;
                // A shown image leaves room for a taller name: two to four lines with the image,
                // one to two without it.
                articleInfo3Label.SetMinLines(imageLabel.Visibility == ViewStates.Visible ? 2 : 1);
                articleInfo3Label.SetMaxLines(imageLabel.Visibility == ViewStates.Visible ? 4 : 2);

                RelativeLayout.LayoutParams newRelativeLayoutParams3 = new RelativeLayout.LayoutParams(ArticleNameLabelTemplete.LayoutParameters);
                newRelativeLayoutParams3.RemoveRule(LayoutRules.Below);
                newRelativeLayoutParams3.RemoveRule(LayoutRules.LeftOf);
                newRelativeLayoutParams3.AddRule(LayoutRules.Below, articleInfo2Label.Id);
                newRelativeLayoutParams3.AddRule(LayoutRules.LeftOf, imageLabel.Id);
                articleLayout.AddView(articleInfo3Label, newRelativeLayoutParams3);
            }
            #endregion 品目

            #region ロット１
            var lot1Label = new TextView(this);
            lot1Label.Id = lot1Label.JniIdentityHashCode;
            lot1Label.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            lot1Label.SetTextSize(ComplexUnitType.Px, Lot1TextView.TextSize);
            lot1Label.SetTextColor(Lot1TextView.TextColors);
            lot1Label.Background = Lot1TextView.Background.GetConstantState().NewDrawable().Mutate();
            lot1Label.Gravity = Lot1TextView.Gravity;

            GridLayout.LayoutParams newLayoutParams4 = new GridLayout.LayoutParams(Lot1TextView.LayoutParameters);
            newLayoutParams4.LeftMargin = (int)this.Resources.GetDimension(Resource.Dimension.side_margin); // 結合画面と幅を合わせる
            newLayoutParams4.RowSpec = GridLayout.InvokeSpec(2, 1, GridLayout.FillAlignment, 1f);
            // Column weights come from integer resources, so the column widths can be tuned in
            // resources for each screen size.
            newLayoutParams4.ColumnSpec = GridLayout.InvokeSpec(0, 2, GridLayout.FillAlignment, Resources.GetInteger(Resource.Integer.stockDetailLot1Weight));
            newItem.AddView(lot1Label, newLayoutParams4);
            #endregion ロット１

            #region ロット２
            var lot2Label = new TextView(this);
            lot2Label.Id = lot2Label.JniIdentityHashCode;
            lot2Label.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            lot2Label.SetTextSize(ComplexUnitType.Px, Lot2TextView.TextSize);
            lot2Label.SetTextColor(Lot2TextView.TextColors);
            lot2Label.Background = Lot2TextView.Background.GetConstantState().NewDrawable().Mutate();
            lot2Label.Gravity = Lot2TextView.Gravity;

            GridLayout.LayoutParams newLayoutParams5 = new GridLayout.LayoutParams(Lot2TextView.LayoutParameters);
            newLayoutParams5.RowSpec = GridLayout.InvokeSpec(2, 1, GridLayout.FillAlignment, 1f);
            newLayoutParams5.ColumnSpec = GridLayout.InvokeSpec(2, 3, GridLayout.FillAlignment, Resources.GetInteger(Resource.Integer.stockDetailLot2Weight));
            newItem.AddView(lot2Label, newLayoutParams5);
            #endregion ロット２

            #region ロケ
            var locationLayout = new RelativeLayout(this);
            locationLayout.Focusable = LocationRelativeLayout.Focusable;
            locationLayout.SetPadding(LocationRelativeLayout.PaddingLeft, LocationRelativeLayout.PaddingTop, LocationRelativeLayout.PaddingRight, LocationRelativeLayout.PaddingBottom);

            GridLayout.LayoutParams newLayoutParams6 = new GridLayout.LayoutParams(LocationRelativeLayout.LayoutParameters);
            newLayoutParams6.LeftMargin = (int)this.Resources.GetDimension(Resource.Dimension.side_margin);
            newLayoutParams6.RowSpec = GridLayout.InvokeSpec(3, 1, GridLayout.FillAlignment, 1f);
            newLayoutParams6.ColumnSpec = GridLayout.InvokeSpec(0, 1, GridLayout.FillAlignment, Resources.GetInteger(Resource.Integer.stockDetailLocationWeight));
            newItem.AddView(locationLayout, newLayoutParams6);

            var locationLabel = new TextView(this);
            locationLabel.Id = locationLabel.JniIdentityHashCode;
            locationLabel.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            locationLabel.SetTextSize(ComplexUnitType.Px, LocationTextView.TextSize);
            locationLabel.SetTextColor(LocationTextView.TextColors);
            locationLabel.Background = LocationTextView.Background.GetConstantState().NewDrawable().Mutate();
            locationLabel.Gravity = LocationTextView.Gravity;

            locationLayout.AddView(locationLabel);

            #endregion ロケ

            #region ロット・ロケの表示内容を決める

            // Picks the lot and location texts with the same case split as DispLabel, so the
            // values line up under the header titles. For a location-managed warehouse, lot 1 goes
            // in the first column if lot 1 is used, with lot 2 in the second if it is used too,
            // otherwise lot 2 moves into the first column. For a warehouse without location
            // management, both lots go in the lot columns, and a single lot goes into the location
            // column.
            bool useLot = false;
            String lot1 = "";
            String lot2 = "";
            String location = "";
            if (CommonFunc.UseLocation(warehouse, helper.SystemSettings))
            {
                if (CommonFunc.UseLot1(warehouse, helper.SystemSettings))
                {
                    useLot = true;
                    lot1 = stock.Lot;
                    lot2 = CommonFunc.UseLot2(warehouse, helper.SystemSettings) ? stock.Lot2 : "";
                }
                else if (CommonFunc.UseLot2(warehouse, helper.SystemSettings))
                {
                    useLot = true;
                    lot1 = stock.Lot2;
                }
                location = stock.Location.ToString();

                // In the select modes a row at the article's standard location gets a
                // blue-bordered background on its location label.
                if ((operatingMode == Mode.Select || operatingMode == Mode.SelectIncludeQuantity || operatingMode == Mode.SelectGeneralChange)
                    && stock.Article.StandardLocation.Code.CodeValue == stock.Location.Code.CodeValue)
                {
                    locationLabel.Background = GetDrawable(Resource.Drawable.blue_bordered_white);
                }
            }
            else
            {
                // ロケーション管理を行わない倉庫の場合
                if (CommonFunc.UseLot1(warehouse, helper.SystemSettings) && CommonFunc.UseLot2(warehouse, helper.SystemSettings))
                {
                    useLot = true;
                    lot1 = stock.Lot;
                    lot2 = stock.Lot2;
                }
                else if (CommonFunc.UseLot1(warehouse, helper.SystemSettings))
                {
                    location = stock.Lot;
                }
                else if (CommonFunc.UseLot2(warehouse, helper.SystemSettings))
                {
                    location = stock.Lot2;
                }
            }
            // With no lot in use, both lot labels are removed from the layout, so grid row 2 takes
            // no space.
            if (!useLot)
            {
                lot1Label.Visibility = lot2Label.Visibility = ViewStates.Gone;
            }
            lot1Label.Text = lot1;
            lot2Label.Text = lot2;
            locationLabel.Text = location;
            #endregion ロット・ロケの表示内容を決める

            #region 在庫数
            // 「在庫数量値ラベル」画面部品を動的に生成
            var quantityLabel = new TextView(this)
            {
                Text = isUndoneQtyDisp ? Convert.ToString(stock.UnreservedQuantity) : Convert.ToString(stock.ExistingQuantity)
            };
            quantityLabel.Id = quantityLabel.JniIdentityHashCode;
            quantityLabel.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            quantityLabel.SetTextSize(ComplexUnitType.Px, QuantityTextView.TextSize);
            quantityLabel.SetTextColor(QuantityTextView.TextColors);
            quantityLabel.Background = QuantityTextView.Background.GetConstantState().NewDrawable().Mutate();
            quantityLabel.Visibility = QuantityTextView.Visibility;
            quantityLabel.Gravity = QuantityTextView.Gravity;

            GridLayout.LayoutParams newLayoutParams7 = new GridLayout.LayoutParams(QuantityTextView.LayoutParameters);
            newLayoutParams7.RightMargin = (int)this.Resources.GetDimension(Resource.Dimension.row_side_margin);
            newLayoutParams7.RowSpec = GridLayout.InvokeSpec(3, 1, GridLayout.FillAlignment, 1f);
            newLayoutParams7.ColumnSpec = GridLayout.InvokeSpec(1, 2, GridLayout.FillAlignment, Resources.GetInteger(Resource.Integer.stockDetailQuantityWeight));
            newItem.AddView(quantityLabel, newLayoutParams7);

            // Ids are added in the order rows are built, which is the same order as
            // ssResult.Results. dispChange depends on that order.
            quantityLabelIDList.Add(quantityLabel.Id);

            var unitLabel = new TextView(this)
            {
                Text = stock.Article.Unit
            };
            unitLabel.Id = unitLabel.JniIdentityHashCode;
            unitLabel.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            unitLabel.SetTextSize(ComplexUnitType.Px, UnitTextView.TextSize);
            unitLabel.SetTextColor(UnitTextView.TextColors);
            unitLabel.Background = UnitTextView.Background.GetConstantState().NewDrawable().Mutate();
            unitLabel.Visibility = UnitTextView.Visibility;
            unitLabel.Gravity = UnitTextView.Gravity;

            GridLayout.LayoutParams newLayoutParams8 = new GridLayout.LayoutParams(UnitTextView.LayoutParameters);
            newLayoutParams8.RowSpec = GridLayout.InvokeSpec(3, 1, GridLayout.FillAlignment, 1f);
            newLayoutParams8.ColumnSpec = GridLayout.InvokeSpec(3, 1, GridLayout.FillAlignment, Resources.GetInteger(Resource.Integer.stockDetailUnitWeight));
            newItem.AddView(unitLabel, newLayoutParams8);
            #endregion 在庫数

            #region 在庫状態
            var statusLabel = new TextView(this)
            {
                Text = Convert.ToString(stock.Status)
            };
            statusLabel.Id = statusLabel.JniIdentityHashCode;
            locationLabel.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            statusLabel.SetTextSize(ComplexUnitType.Px, StockStatusTextView.TextSize);
            statusLabel.SetTextColor(StockStatusTextView.TextColors);
            statusLabel.Background = StockStatusTextView.Background.GetConstantState().NewDrawable().Mutate();
            statusLabel.Visibility = StockStatusTextView.Visibility;
            statusLabel.Gravity = StockStatusTextView.Gravity;

            // A status whose code differs from "00" gets a background in the status's own RGB
            // colour. Status "00" keeps the template background.
            if (stock.Status.Code.CodeValue != "00")
            {
                statusLabel.SetBackgroundColor(new Color(stock.Status.ColorR, stock.Status.ColorG, stock.Status.ColorB));
            }

            GridLayout.LayoutParams newLayoutParams9 = new GridLayout.LayoutParams(StockStatusTextView.LayoutParameters);
            newLayoutParams9.RowSpec = GridLayout.InvokeSpec(3, 1, GridLayout.FillAlignment, 1f);
            newLayoutParams9.ColumnSpec = GridLayout.InvokeSpec(4, 1, GridLayout.FillAlignment, Resources.GetInteger(Resource.Integer.stockDetailStockStatusWeight));
            newLayoutParams9.RightMargin = (int)this.Resources.GetDimension(Resource.Dimension.right_margin);
            newItem.AddView(statusLabel, newLayoutParams9);
            #endregion 在庫状態

            return newItem;
        }

        /// <summary>
        /// Fills the header name from the shared article. It does so only when resultDetail has an
        /// article.
        /// </summary>
        protected override void SetArticleName()
        {
            if (resultDetail.Article != null)
            {
                ArticleNameLabel.Text = article.ShortNameOrCombinedName;
            }
        }


        /// <summary>
        /// UIコントロールの設定
        /// </summary>
        protected override void SetControls()
        {
            // 他のコントロールにデータを設定
            SetContentView(Resource.Layout.Screen153);

            // 下記画面部品にコントロール属性を適用（XMLに表示する数値や文字列を指定する）
            // 在庫参照（明細）画面に「該当件数ラベル」が存在する場合
            CounterTextView = FindViewById<TextView>(Resource.Id.CounterTextView);
            TitleLabel = FindViewById<TextView>(Resource.Id.TitleLabel);

            WarehouseLabel = FindViewById<MultilineTextView>(Resource.Id.WarehouseLabel);
            ArticleKeycodeLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleKeycodeLabel);
            ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabel);
            ArticleNameLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleNameLabel);
            ArticleImage = FindViewById<ImageView>(Resource.Id.ArticleImage);

            WarehouseTitleLabel = FindViewById<TextView>(Resource.Id.WarehouseTitleLabel);
            ArticleTitleLabel = FindViewById<TextView>(Resource.Id.ArticleTitleLabel);
            Lot1TitleLabel = FindViewById<TextView>(Resource.Id.Lot1TitleLabel);
            Lot2TitleLabel = FindViewById<TextView>(Resource.Id.Lot2TitleLabel);
            LocationTitleLabel = FindViewById<TextView>(Resource.Id.LocationTitleLabel);
            StockStatusTitleLabel = FindViewById<TextView>(Resource.Id.StockStatusTitleLabel);
            QuantityTitleLabel = FindViewById<TextView>(Resource.Id.QuantityTitleLabel);
            TitleGridLayout = FindViewById<GridLayout>(Resource.Id.TitleGridLayout);

            DetailLinearLayout = FindViewById<LinearLayout>(Resource.Id.DetailLinearLayout);
            DetailGridLayoutTemplate = FindViewById<GridLayout>(Resource.Id.DetailGridLayoutTemplate);


            DetailScrollView = FindViewById<ScrollView>(Resource.Id.DetailScrollView);
            ArticleItemLayoutTemplete = FindViewById<RelativeLayout>(Resource.Id.ArticleItemLayoutTemplete);

            // テンプレート用PhysicalStockDetailのコントロール取得
            WarehouseLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.WarehouseLabelTemplete);

            KeyCodeLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.KeyCodeLabelTemplate);
            ArticleCodeLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabelTemplate);
            ArticleNameLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.ArticleNameLabelTemplate);
            ArticleImageTemplete = FindViewById<ImageView>(Resource.Id.ArticleImageTemplete);

            Lot1TextView = FindViewById<MultilineTextView>(Resource.Id.Lot1TextView);
            Lot2TextView = FindViewById<MultilineTextView>(Resource.Id.Lot2TextView);

            LocationRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.LocationRelativeLayout);
            LocationTextView = FindViewById<MultilineTextView>(Resource.Id.LocationTextView);

            QuantityTextView = FindViewById<TextView>(Resource.Id.QuantityTextView);
            UnitTextView = FindViewById<TextView>(Resource.Id.UnitTextView);

            StockStatusTextView = FindViewById<TextView>(Resource.Id.StockStatusTextView);

            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.SwitchTextView);
            CopyImageView = FindViewById<ImageView>(Resource.Id.CopyImageView);
            CopyTextView = FindViewById<TextView>(Resource.Id.CopyTextView);

            // Switch starts with the getVisibility(false, true) state until ActivityInit knows
            // whether there is stock. Copy starts invisible, still taking its space, until a row
            // gets focus in OnSelectChange.
            SwitchImageView.Visibility = getVisibility(false, true);
            SwitchTextView.Visibility = getVisibility(false, true);
            CopyImageView.Visibility = ViewStates.Invisible;
            CopyTextView.Visibility = ViewStates.Invisible;

            // 詳細用品目キーコード非表示
            if (!helper.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            }

            // 画面部品にイベントハンドラを適用
            SetEventHandler();

            // フッターメニュー
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(CopyImageView, CopyTextView, 4);
        }

        /// <summary>
        /// イベントハンドラの設定
        /// </summary>
        private void SetEventHandler()
        {
            this.BackImageView.Click += BackButton_Clicked;
            this.BackTextView.Click += BackButton_Clicked;
            this.SwitchImageView.Click += SwitchButton_Clicked;
            this.SwitchTextView.Click += SwitchButton_Clicked;
            this.CopyImageView.Click += CopyButton_Clicked;
            this.CopyTextView.Click += CopyButton_Clicked;

            DetailScrollView.SetOnScrollChangeListener(new MyScrollListener(() =>
            {
                addDisplayRow();
            }));
        }

        /// <summary>
        /// 戻るボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント</param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Goes through ActivityStatusUpdate so the back button takes the same gated path as
            // the other footer buttons.
            ActivityStatusUpdate(EL_BACK);
        }

        /// <summary>
        /// 切替ボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント</param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_INPUT_CHANGE); // 引当数量と在庫数の切り替え処理を行う
        }

        /// <summary>
        /// 転記ボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント</param>
        private void CopyButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_INPUT_COMP); // 転記時の処理を行う
        }

        /// <summary>
        /// 画面状態遷移
        /// </summary>
        /// <param name="element">押下した要素</param>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                this.isActivityStatusUpdate = true;
                switch (this.activityStatus)
                {
                    case ActivityStatus.StockBrowse:        // 在庫参照時
                        StockBrouseOperation(element);
                        break;
                }
            }
            catch (Exception e)
            {
                ExceptionHandling(e);
            }
            finally
            {
                this.isActivityStatusUpdate = false;
            }
        }

        /// <summary>
        /// 在庫参照で発生するイベントに関する処理
        /// </summary>
        /// <param name="element">押下した要素</param>
        private void StockBrouseOperation(string element)
        {
            try
            {
                // 許可されない操作は何もしない
                if (element == EL_INPUT_COMP || element == EL_BACK)
                {
                    // 伝票選択、データベース作成は先立って行われなければならない処理が行われていない場合（戻るボタンではない一部の処理を対象とする）
                    if (!this.isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                if (element == EL_INPUT_COMP) // 転記
                {
                    // Copy with no focused row raises an error message, and the screen stays open.
                    if (selectedStock == null)
                    {
                        throw new Exception("在庫が選択されていません。");
                    }
                }
                else if (element == EL_INPUT_CHANGE) // 切替
                {
                    dispChange(isUndoneQtyDisp);
                    return;
                }
                else if (element == EL_BACK)        // 戻る
                {
                    // 前画面に戻る
                    this.Finish();
                    return;
                }
                else
                {
                    return;
                }

                // 引当処理の場合、指定位置からの出庫ではないと引当できない
                if (selectedStock.Location.IsConsignment)
                {
                    throw new Exception(selectedStock.Location.ToString() + "の在庫は" + (operatingMode == Mode.SelectGeneralChange ? "指定" : "転記") + "できません。");
                }
                // General change also rejects stock that does not fit the warehouse's settings: a
                // lot value for a lot the warehouse does not use, a location code in a warehouse
                // without location management, or no unreserved quantity. The exception text is
                // the error-code name, which ExceptionHandling can map back to a coded message
                // through ErrInfo.Code.
                if (operatingMode == Mode.SelectGeneralChange)
                {
                    // 在庫状態変更の場合にロットやロケーションの項目チェックを行う
                    if ((!CommonFunc.UseLot1(warehouse, helper.SystemSettings) && selectedStock.Lot != "") || (!CommonFunc.UseLot2(warehouse, helper.SystemSettings) && selectedStock.Lot2 != ""))
                    {
                        throw new Exception(ErrInfo.ErrCode.GNRCHG_LOT.ToString()); // ロットは0件検索が発生したときですでにチェックしているが、場合分けを行う
                    }
                    if (!CommonFunc.UseLocation(warehouse, helper.SystemSettings) && selectedStock.Location.LocationCode.CodeValue != "")
                    {
                        throw new Exception(ErrInfo.ErrCode.GNRCHG_LOC.ToString()); // ロットは0件検索が発生したときですでにチェックしているが、場合分けを行う
                    }
                    if (selectedStock.UnreservedQuantity <= 0)
                    {
                        throw new Exception(ErrInfo.ErrCode.GNRCHG_QTY0.ToString());
                    }
                }

                // In the quantity-carrying modes, while the list shows existing quantity and it
                // differs from the unreserved quantity, the user must confirm that the remaining
                // quantity will be copied. For example, existing 10 and unreserved 7 asks first,
                // while equal values, or a list already showing remaining quantity, go straight
                // on. Plain Select never asks.
                if ((operatingMode == Mode.SelectIncludeQuantity || operatingMode == Mode.SelectGeneralChange)
                    && (!isUndoneQtyDisp && selectedStock.ExistingQuantity != selectedStock.UnreservedQuantity))
                {
                    // 在庫量が残数より大きかった場合確認させる
                    ShowComfirmMessagePopup("確認", "数量には残数が転記されます。", () =>
                    {
                        DeviceService.Instance.BeepOK();
                        if (operatingMode == Mode.SelectGeneralChange)
                        {
                            // General change passes the stock through "Q_Stock2" and opens
                            // GeneralChangeActivity as a child, so this screen stays open under
                            // it.
                            Framework.Application.Instance.DataStore["Q_Stock2"] = selectedStock;
                            Intent intent = new Intent(this, typeof(GeneralChangeActivity));
                            this.StartActivityForResult(intent, (int)RequestCode.GeneralChange);
                            this.OverridePendingTransition(0, 0);
                        }
                        else
                        {
                            // The other select modes return the stock through "Q_Stock", set
                            // Result.Ok and finish.
                            Framework.Application.Instance.DataStore["Q_Stock"] = selectedStock;
                            this.SetResult(Result.Ok);
                            this.Finish();
                            // Blocks the calling thread for 300 ms after Finish is requested.
                            Task.Delay(300).Wait();
                        }
                    });
                }
                else
                {
                    DeviceService.Instance.BeepOK();
                    if (operatingMode == Mode.SelectGeneralChange)
                    {
                        Framework.Application.Instance.DataStore["Q_Stock2"] = selectedStock;
                        Intent intent = new Intent(this, typeof(GeneralChangeActivity));
                        this.StartActivityForResult(intent, (int)RequestCode.GeneralChange);
                        this.OverridePendingTransition(0, 0);
                    }
                    else
                    {
                        Framework.Application.Instance.DataStore["Q_Stock"] = selectedStock;
                        this.SetResult(Result.Ok);
                        this.Finish();
                        Task.Delay(300).Wait();
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandling(e);
            }
        }

        /// <summary>
        /// Flips the quantity display. The argument is the current state: true switches to existing
        /// quantity with the normal header colours, and false switches to remaining quantity with a
        /// different header background, black titles and a "(残)" prefix. Only rows already built
        /// are rewritten, by walking quantityLabelIDList in step with ssResult.Results.
        /// </summary>
        private void dispChange(bool undQtyDisp)
        {
            Resources res = Resources;

            int i = 0;

            TextView quantityLabel;
            if (undQtyDisp)
            {
                isUndoneQtyDisp = false;

                TitleGridLayout.Background = GetDrawable(Resource.Drawable.row_header_back);
                WarehouseTitleLabel.SetTextColor(Color.White);
                ArticleTitleLabel.SetTextColor(Color.White);
                Lot1TitleLabel.SetTextColor(Color.White);
                Lot2TitleLabel.SetTextColor(Color.White);
                LocationTitleLabel.SetTextColor(Color.White);
                QuantityTitleLabel.SetTextColor(Color.White);
                StockStatusTitleLabel.SetTextColor(Color.White);
                QuantityTitleLabel.Text = ItemName.Instance[Items.ExistingQuantity];

                foreach (var id in quantityLabelIDList)
                {
                    quantityLabel = FindViewById<TextView>(id);
                    // The counter i pairs the k-th recorded id with Results[k]. This holds because
                    // rows are always built from index 0 upward without gaps.
                    quantityLabel.Text = Convert.ToString(ssResult.Results[i].ExistingQuantity);
                    i++;
                }
            }
            else
            {
                isUndoneQtyDisp = true;

                TitleGridLayout.Background = GetDrawable(Resource.Drawable.match_app_bar_back);
                WarehouseTitleLabel.SetTextColor(Color.Black);
                ArticleTitleLabel.SetTextColor(Color.Black);
                Lot1TitleLabel.SetTextColor(Color.Black);
                Lot2TitleLabel.SetTextColor(Color.Black);
                LocationTitleLabel.SetTextColor(Color.Black);
                QuantityTitleLabel.SetTextColor(Color.Black);
                StockStatusTitleLabel.SetTextColor(Color.Black);
                QuantityTitleLabel.Text = "(残)" + ItemName.Instance[Items.ExistingQuantity];

                foreach (var id in quantityLabelIDList)
                {
                    quantityLabel = FindViewById<TextView>(id);
                    quantityLabel.Text = Convert.ToString(ssResult.Results[i].UnreservedQuantity);
                    i++;
                }
            }
        }

        /// <summary>
        /// 在庫参照処理
        /// </summary>
        private void StockBrowseActivation()
        {
            this.activityStatus = ActivityStatus.StockBrowse;
        }

        /// <summary>
        /// 例外処理
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="closePage">ページを閉じるかどうか</param>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            string title = "エラー";
            string errMessage = "";

            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = ((ex.InnerException == null) ? ex.Message : ex.InnerException.Message) + errMessage; // まだ引数に意味合いの記載がない場合は暫定
            }
            ErrInfo errInfo = new ErrInfo();
            ErrInfo.ErrCode errNo = ErrInfo.Code(errMessage);
            if (errNo != 0)
            {
                errMessage = errInfo.Message(errNo);
            }
            ShowErrorMessage(title, errMessage, () =>
            {
                // A message about multiple or remote logins always finishes this screen and opens
                // the logout screen, whatever closePage says.
                if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    // ログアウト処理の場合（複数ログイン、他端末など）
                    this.Finish();
                    Intent nextPage = new Intent(this, typeof(Login.LogoutActivity));
                    this.StartActivity(nextPage);
                }
                else
                {
                    if (closePage)
                    {
                        this.Finish();
                    }
                }
            });
        }

        /// <summary>
        /// 端末クラスへの登録処理を行う
        /// </summary>
        protected override void RegistHT()
        {
            // 基本的に回収するためなにもしない 
        }

        /// <summary>
        /// keyCodeCameraButton_DownHandler
        /// </summary>
        /// <param name="keyCode">キーコード</param>
        /// <param name="e">イベント</param>
        /// <returns>成否</returns>
        public override Boolean OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                case Keycode.F1:
                    // 戻る処理
                    if (this.BackImageView.Visibility == ViewStates.Visible)
                    {
                        this.BackImageView.PerformClick();
                    }
                    return true; // キーイベント取得：活性・非活性を問わずキー操作によるメニュー移行を行わない
                case Keycode.F2:
                    // 切替処理
                    if (this.SwitchImageView.Visibility == ViewStates.Visible)
                    {
                        this.SwitchImageView.PerformClick();
                    }
                    return true; // キーイベント取得：活性・非活性を問わずキー操作によるメニュー移行を行わない
                case Keycode.F4:
                    // 転記ボタン
                    if (this.CopyImageView.Visibility == ViewStates.Visible)
                    {
                        this.CopyImageView.PerformClick();
                    }
                    return true; // キーイベント取得：活性・非活性を問わずキー操作によるメニュー移行を行わない
                default:
                    return base.OnKeyDown(keyCode, e);
            }
        }

        /// <summary>
        /// 画面表示の設定
        /// </summary>
        private void DispLabel()
        {
            // 状態遷移文言
            if (operatingMode == Mode.SelectGeneralChange)
            {
                // General change gets an extra prefix only when the warehouse manages locations.
                TitleLabel.Text = (CommonFunc.UseLocation(warehouse, helper.SystemSettings) ? "移動＆" : "") + "在庫状態変更";
            }
            else
            {
                TitleLabel.Text = "在庫参照（詳細）";
            }

            // 部品文言
            QuantityTitleLabel.Text = ItemName.Instance[Items.ExistingQuantity];
            string lot1 = "";
            string lot2 = "";
            string location = "";
            if (CommonFunc.UseLocation(warehouse, helper.SystemSettings))
            {
                if (CommonFunc.UseLot1(warehouse, helper.SystemSettings))
                {
                    lot1 = ItemName.Instance[Items.Lot];
                    lot2 = CommonFunc.UseLot2(warehouse, helper.SystemSettings) ? ItemName.Instance[Items.Lot2] : "";
                }
                else if (CommonFunc.UseLot2(warehouse, helper.SystemSettings))
                {
                    lot1 = ItemName.Instance[Items.Lot2];
                }
                location = ItemName.Instance[Items.Location];
            }
            else
            {
                // ロケーション管理を行わない倉庫の場合
                if (CommonFunc.UseLot1(warehouse, helper.SystemSettings) && CommonFunc.UseLot2(warehouse, helper.SystemSettings))
                {
                    lot1 = ItemName.Instance[Items.Lot];
                    lot2 = ItemName.Instance[Items.Lot2];
                }
                else if (CommonFunc.UseLot1(warehouse, helper.SystemSettings))
                {
                    // Without location management a single lot's name goes into the location
                    // column title, as createNewItem does with the lot value.
                    location = ItemName.Instance[Items.Lot];
                }
                else if (CommonFunc.UseLot2(warehouse, helper.SystemSettings))
                {
                    location = ItemName.Instance[Items.Lot2];
                }
            }
            // Both lot titles are removed when neither lot is shown, matching the rows, which
            // remove their lot labels in the same case.
            if ((lot1 == "") && (lot2 == ""))
            {
                Lot1TitleLabel.Visibility = Lot2TitleLabel.Visibility = ViewStates.Gone;
            }
            Lot1TitleLabel.Text = lot1;
            Lot2TitleLabel.Text = lot2;
            LocationTitleLabel.Text = location;
            CopyTextView.Text = (operatingMode == Mode.SelectGeneralChange) ? "決定" : "転記";
        }

        /// <summary>
        /// 在庫検索
        /// </summary>
        /// <param name="articleKeycode">品目キーコード</param>
        /// <param name="warehouseCode">倉庫コード</param>
        /// <returns>結果</returns>
        private StockSearchResult SearchStock(string articleKeycode, string warehouseCode)
        {
            // 在庫検索
            StockSearchCondition condition = new StockSearchCondition();
            condition.Warehouse.Code.CodeValue = warehouseCode;
            // 300 here matches the 300-entry cap applied in ActivityInit.
            condition.MaxRecordCount = 300;
            // The first parameter is used as an exact-match barcode, and ActivityInit passes the
            // article's Barcode value.
            condition.ArticleBarcodeEqual = new ArticleBarcode(articleKeycode);
            StockSearchResult result = ZSAPIAccess.Stock_Search(helper.LoginStatus, condition);
            return result;
        }

        /// <summary>
        /// 要素お押下
        /// </summary>
        /// <param name="e">イベント</param>
        /// <param name="view">ビュー</param>
        /// <param name="stock">在庫</param>
        private void OnSelectChange(View.FocusChangeEventArgs e, View view, Stock stock)
        {
            if (e.HasFocus)
            {
                selectedStock = stock;
                if (CopyImageView.Visibility != ViewStates.Visible &&
                    (operatingMode == Mode.Select || operatingMode == Mode.SelectIncludeQuantity || operatingMode == Mode.SelectGeneralChange))
                {
                    CopyImageView.Visibility = ViewStates.Visible;
                    CopyTextView.Visibility = ViewStates.Visible;
                }
            }
        }
    }
}
