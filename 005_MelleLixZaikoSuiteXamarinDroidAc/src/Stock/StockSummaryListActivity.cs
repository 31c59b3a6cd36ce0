/*
 * Shows a scrollable list of stock summaries that an earlier screen left in the shared DataStore
 * under "Q_List". The list is capped at 300 entries and rows are added lazily: 20 when the screen
 * opens, then up to 50 more each time the scroll listener fires. Each row is built in code by
 * copying text size, colors, backgrounds, padding and layout parameters from template views
 * declared in the layout. Tapping a row stores that summary under "Q_Stock_Summary" and opens the
 * detail activity. The back button or F1 closes the screen. SetControls must run before
 * dispArticles, because it loads the list and the template views that dispArticles depends on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Xamarin.Common;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock
{
    /// <summary>
    /// Locked to portrait, and the window resizes when the soft keyboard appears.
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class StockSummaryListActivity : AbstractActivity
    {
        /// <summary>
        /// Holds the same list object that sits in the DataStore, because the cast does not copy
        /// it. Trimming it in dispArticles therefore also shortens the stored list.
        /// </summary>
        List<StockSummary> stockSummarySearchResult;

        ScrollView ArticleListScrollView = null;
        LinearLayout ArticleListLayout = null;
        TextView CounterTextView = null;

        #region セクションレイアウト用コントロールの型宣言
        /// <summary>セクションレイアウト用のコントロールです。</summary>
        MultilineTextView WarehouseLabelTemplete = null;
        /// <summary>
        /// Template for the row container; its focusability, background, padding and layout
        /// parameters are applied to every generated row.
        /// </summary>
        RelativeLayout ArticleItemLayoutTemplete = null;
        MultilineTextView KeyCodeLabelTemplete = null;
        MultilineTextView ArticleCodeLabelTemplete = null;
        MultilineTextView ArticleNameLabelTemplete = null;
        ImageView ArticleImageTemplete = null;
        TextView QuantityTitleLabelTemplete = null;
        MultilineTextView QuantityLabelTemplete = null;
        MultilineTextView ArticleUnitLabelTemplete = null;
        #endregion

        // 従来の「戻る」ボタン関連
        ImageView BackImageView = null;
        TextView BackTextView = null;

        /// <summary>
        /// Set while a batch of rows is being built. It is cleared one second after the batch
        /// finishes, so scroll events in that window do not start overlapping batches.
        /// </summary>
        bool isAddRow = false;
        /// <summary>
        /// Number of rows already built or queued from the start of the list. It is always at most
        /// the list's Count.
        /// </summary>
        int displayCount = 0;

        /// <summary>
        /// The list is rendered right after base initialization. This relies on SetControls having
        /// already filled the list and the template fields.
        /// </summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();

            dispArticles();
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.activity_layout_list);

            // Cast straight to List<StockSummary>, so an entry of another type or a missing key
            // fails here before any control is found.
            stockSummarySearchResult = (List<StockSummary>)Framework.Application.Instance.DataStore["Q_List"];

            CounterTextView = FindViewById<TextView>(Resource.Id.activity_textview_count);

            ArticleListScrollView = FindViewById<ScrollView>(Resource.Id.activity_scrollview_articles);
            ArticleListLayout = FindViewById<LinearLayout>(Resource.Id.activity_layout_articles);

            #region セクションレイアウト用コントロールの取得
            WarehouseLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.template_textview_storagelocation);
            ArticleItemLayoutTemplete = FindViewById<RelativeLayout>(Resource.Id.template_relativelayout_articleitem);
            KeyCodeLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.template_textview_keycode);
            ArticleCodeLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.template_textview_articlecode);
            ArticleNameLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.template_textview_articlename);
            ArticleImageTemplete = FindViewById<ImageView>(Resource.Id.template_imageview_articleimage);
            QuantityTitleLabelTemplete = FindViewById<TextView>(Resource.Id.template_textview_quantity_title);
            QuantityLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.template_textview_quantity);
            ArticleUnitLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.template_textview_articleunit);
            // The template's title uses the same localized quantity label that createNewItem puts
            // on every row.
            QuantityTitleLabelTemplete.Text = ItemName.Instance[Items.Quantity];
            #endregion

            #region Findviewをおこなう

            // 「戻る」ボタン関連
            BackImageView = FindViewById<ImageView>(Resource.Id.imageview_back);
            BackTextView = FindViewById<TextView>(Resource.Id.textview_back);

            #endregion

            #region イベントハンドラのセットアップをおこなう

            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            // The callback only forwards to addDisplayRow. That method's own guards ignore calls
            // while a batch is pending or once every row is shown.
            ArticleListScrollView.SetOnScrollChangeListener(new MyScrollListener(() => addDisplayRow()));

            // Hiding the template is enough to hide the code in every row, because createNewItem
            // copies ArticleCodeLabelTemplete.Visibility onto each new label.
            if (!helper.SystemSettings.DisplayArticleCode)
                ArticleCodeLabelTemplete.Visibility = ViewStates.Gone;

            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            #endregion
        }

        /// <summary>
        /// Both the back arrow and its caption call this handler, and F1 reaches it through
        /// OnKeyDown.
        /// </summary>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// An empty result throws instead of showing an empty list. Above 300 entries the list is
        /// cut down and the counter turns red. For example, 450 results become 300, the counter
        /// reads "300件" in red, and 20 rows are built.
        /// </summary>
        private void dispArticles()
        {
            if (stockSummarySearchResult.Count == 0)
                throw new ApplicationException("選択できる在庫がありません");

            //一度に表示する件数を制限する
            int remCount = stockSummarySearchResult.Count - 300;
            if (remCount > 0)
            {
                // RemoveRange(300, remCount) keeps indexes 0–299 and drops the tail from the
                // shared list itself.
                stockSummarySearchResult.RemoveRange(300, remCount);
                CounterTextView.SetTextColor(Android.Graphics.Color.Red);
            }

            CounterTextView.Text = stockSummarySearchResult.Count.ToString() + "件";
            // Only the first 20 rows are built here on the UI thread; addDisplayRow appends the
            // rest in batches.
            displayCount = Math.Min(stockSummarySearchResult.Count, 20);

            // Clears any rows left from an earlier render so the list is not duplicated.
            ArticleListLayout.RemoveAllViews();

            if (stockSummarySearchResult.Count > 0)
            {
                for (int i = 0; i < displayCount; i++)
                {
                    var ss = stockSummarySearchResult[i];
                    var item = createNewItem(ss, null);

                    // Each row reuses the template container's layout parameters when it is added
                    // to the vertical list.
                    ArticleListLayout.AddView(item, ArticleItemLayoutTemplete.LayoutParameters);
                }
            }

            ArticleListScrollView.ScrollTo(0, 0);
        }

        /// <summary>
        /// Appends up to 50 more rows. With 300 entries, displayCount goes 20, 70, 120, 170, 220,
        /// 270 and then 300, so six batches are needed after the first screen. The dialog appears,
        /// the row views are built inside Task.Run, and then one Post adds them to
        /// ArticleListLayout through the Handler.
        /// </summary>
        private void addDisplayRow()
        {
            try
            {
                // Returns at once when every row is already shown or a batch is still running or
                // cooling down.
                if (displayCount >= stockSummarySearchResult.Count || isAddRow)
                    return;

                isAddRow = true;

                //変換中ダイアログを表示
                var _dlg = createProgressDialog("表示処理中", "しばらくお待ちください。");
                _dlg.Show();

                // Handler created here without a Looper argument, so it binds to the calling
                // thread's looper. Both the AddView post and the delayed isAddRow reset run on
                // that thread.
                var handler = new Handler();
                Task.Run(() =>
                {
                    try
                    {

                        // displayCount is advanced before the rows exist. A second call therefore
                        // sees the new value and starts from the right index.
                        var start = displayCount;
                        displayCount = Math.Min(stockSummarySearchResult.Count, displayCount + 50);

                        var items = new List<RelativeLayout>();

                        if (stockSummarySearchResult.Count > 0)
                        {
                            for (int i = start; i < displayCount; i++)
                            {
                                var ss = stockSummarySearchResult[i];
                                var item = createNewItem(ss, handler);
                                items.Add(item);
                            }

                            // Every row of the batch is added in a single posted action, in list
                            // order.
                            handler.Post(() =>
                            {
                                foreach (var item in items)
                                {
                                    ArticleListLayout.AddView(item, ArticleItemLayoutTemplete.LayoutParameters);
                                }
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        _dlg.Dismiss();
                        // The one-second delay keeps isAddRow set after the batch ends. Scroll
                        // events fired by the freshly added rows are therefore ignored rather than
                        // starting the next batch immediately.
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
        /// Builds one row as a RelativeLayout containing a warehouse label, an optional image, the
        /// key code, the article code, the name, and the quantity title, value and unit. Each child
        /// gets an Id from its JniIdentityHashCode so the other children's layout rules can refer
        /// to it. The handler is passed on to the image loader; it is null for the first 20 rows
        /// and the batch's Handler after that.
        /// </summary>
        private RelativeLayout createNewItem(StockSummary ss, Handler handler)
        {
            #region 親 RelativeLayout を作成
            RelativeLayout rl1 = new RelativeLayout(this);
            rl1.Focusable = ArticleItemLayoutTemplete.Focusable;
            // Each background is a new mutated drawable taken from the template's constant state,
            // so state changes on one row do not spread to the template or to other rows.
            rl1.Background = (ArticleItemLayoutTemplete.Background.GetConstantState().NewDrawable()).Mutate();
            rl1.SetPadding(ArticleItemLayoutTemplete.PaddingLeft, ArticleItemLayoutTemplete.PaddingTop, ArticleItemLayoutTemplete.PaddingRight, ArticleItemLayoutTemplete.PaddingBottom);
            // The closure captures this row's summary, so a tap opens exactly the entry the row
            // shows.
            rl1.Click += (s, e) => onSelectStockSummary(ss);
            #endregion

            #region 棚番ラベルを生成する
            MultilineTextView itemWarehouse = new MultilineTextView(this);
            itemWarehouse.Id = itemWarehouse.JniIdentityHashCode;
            itemWarehouse.Text = ss.Warehouse.ToString();
            itemWarehouse.SetTextSize(Android.Util.ComplexUnitType.Px, WarehouseLabelTemplete.TextSize);
            itemWarehouse.SetTextColor(WarehouseLabelTemplete.TextColors);
            itemWarehouse.Background = (WarehouseLabelTemplete.Background.GetConstantState().NewDrawable()).Mutate();
            itemWarehouse.Gravity = WarehouseLabelTemplete.Gravity;
            rl1.AddView(itemWarehouse, WarehouseLabelTemplete.LayoutParameters);
            #endregion

            #region 品目画像を生成する
            ImageView itemImage = new ImageView(this);
            itemImage.Id = itemImage.JniIdentityHashCode;
            itemImage.SetScaleType(ArticleImageTemplete.GetScaleType());
            itemImage.Background = (ArticleImageTemplete.Background.GetConstantState().NewDrawable()).Mutate();
            itemImage.SetPadding(ArticleImageTemplete.PaddingLeft, ArticleImageTemplete.PaddingTop, ArticleImageTemplete.PaddingRight, ArticleImageTemplete.PaddingBottom);
            itemImage.Visibility = ViewStates.Gone;
            // Layout parameters start as a copy of the template's. The Below and AlignParentRight
            // rules are then replaced so they point at this row's warehouse label instead of the
            // template's siblings.
            RelativeLayout.LayoutParams lpItemImage = new RelativeLayout.LayoutParams(ArticleImageTemplete.LayoutParameters);
            lpItemImage.RemoveRule(LayoutRules.Below);
            lpItemImage.RemoveRule(LayoutRules.AlignParentRight);
            lpItemImage.AddRule(LayoutRules.Below, itemWarehouse.Id);
            lpItemImage.AddRule(LayoutRules.AlignParentRight, 1);
            // The image margins come from dimension resources, not from the template.
            lpItemImage.LeftMargin = (int)(this.Resources.GetDimension(Resource.Dimension.activity_list_article_image_margin_left));
            lpItemImage.RightMargin = (int)(this.Resources.GetDimension(Resource.Dimension.activity_list_article_image_margin_right));
            rl1.AddView(itemImage, lpItemImage);
            #endregion

            #region 画像URLがあり、画像表示が有効な場合のみ画像を表示する。
            string imageURL = CommonFunc.GetArticleImageURL(ss.Article);
            // The image stays Gone unless the article has a non-empty image URL and the picture
            // setting is on. This visibility also decides how many lines the name gets further
            // down.
            if (imageURL != "" && helper.SystemSettings.SearchConditionShowPicture)
            {
                itemImage.Visibility = ViewStates.Visible;
                SetArticleImage2(itemImage, imageURL, handler);
            }
            #endregion

            #region キーコードラベルを生成する
            MultilineTextView itemKeyCode = new MultilineTextView(this);
            itemKeyCode.Id = itemKeyCode.JniIdentityHashCode;
            // When ArticleCodeInputSearch is true, the key line shows the article code and the
            // second line shows the barcode. When it is false the two are swapped.
            itemKeyCode.Text = helper.SystemSettings.ArticleCodeInputSearch ? ss.Article.ArticleCode.CodeValue : ss.Article.Barcode.CodeValue;
            itemKeyCode.SetTextSize(Android.Util.ComplexUnitType.Px, KeyCodeLabelTemplete.TextSize);
            itemKeyCode.SetTextColor(KeyCodeLabelTemplete.TextColors);
            itemKeyCode.Background = (KeyCodeLabelTemplete.Background.GetConstantState().NewDrawable()).Mutate();
            itemKeyCode.Gravity = KeyCodeLabelTemplete.Gravity;
            RelativeLayout.LayoutParams lpItemKeyCode = new RelativeLayout.LayoutParams(KeyCodeLabelTemplete.LayoutParameters);
            lpItemKeyCode.RemoveRule(LayoutRules.Below);
            lpItemKeyCode.RemoveRule(LayoutRules.LeftOf);
            lpItemKeyCode.AddRule(LayoutRules.Below, itemWarehouse.Id);
            // The text columns sit left of the image even while it is Gone. RelativeLayout then
            // falls back to the parent edge.
            lpItemKeyCode.AddRule(LayoutRules.LeftOf, itemImage.Id);
            rl1.AddView(itemKeyCode, lpItemKeyCode);
            #endregion

            #region 品番ラベルを生成する
            MultilineTextView itemArticleCode = new MultilineTextView(this);
            itemArticleCode.Id = itemArticleCode.JniIdentityHashCode;
            // Opposite choice from the key code line, so the row shows both codes, one on each
            // line.
            itemArticleCode.Text = helper.SystemSettings.ArticleCodeInputSearch ? ss.Article.Barcode.CodeValue : ss.Article.ArticleCode.CodeValue;
            itemArticleCode.SetTextSize(Android.Util.ComplexUnitType.Px, ArticleCodeLabelTemplete.TextSize);
            itemArticleCode.SetTextColor(ArticleCodeLabelTemplete.TextColors);
            itemArticleCode.Background = (ArticleCodeLabelTemplete.Background.GetConstantState().NewDrawable()).Mutate();
            // Copying the template's visibility is how the DisplayArticleCode setting from
            // SetControls reaches each row.
            itemArticleCode.Visibility = ArticleCodeLabelTemplete.Visibility;
            RelativeLayout.LayoutParams lpItemArticleCode = new RelativeLayout.LayoutParams(ArticleCodeLabelTemplete.LayoutParameters);
            lpItemArticleCode.RemoveRule(LayoutRules.Below);
            lpItemArticleCode.RemoveRule(LayoutRules.LeftOf);
            lpItemArticleCode.AddRule(LayoutRules.Below, itemKeyCode.Id);
            lpItemArticleCode.AddRule(LayoutRules.LeftOf, itemImage.Id);
            rl1.AddView(itemArticleCode, lpItemArticleCode);
            #endregion

            #region 品目名称ラベルを生成する
            MultilineTextView itemArticleName = new MultilineTextView(this);
            itemArticleName.Id = itemArticleName.JniIdentityHashCode;
            itemArticleName.Text = ss.Article.ShortNameOrCombinedName;
            itemArticleName.SetTextSize(Android.Util.ComplexUnitType.Px, ArticleNameLabelTemplete.TextSize);
            itemArticleName.SetTextColor(ArticleNameLabelTemplete.TextColors);
            itemArticleName.Background = (ArticleNameLabelTemplete.Background.GetConstantState().NewDrawable()).Mutate();
            itemArticleName.Ellipsize = ArticleNameLabelTemplete.Ellipsize;

            //画像表示時は2～4行、非表示時は1～2行で表示する
            itemArticleName.SetMinLines(itemImage.Visibility == ViewStates.Visible ? 2 : 1);
            itemArticleName.SetMaxLines(itemImage.Visibility == ViewStates.Visible ? 4 : 2);

            RelativeLayout.LayoutParams lpItemArticleName = new RelativeLayout.LayoutParams(ArticleNameLabelTemplete.LayoutParameters);
            lpItemArticleName.RemoveRule(LayoutRules.Below);
            lpItemArticleName.RemoveRule(LayoutRules.LeftOf);
            lpItemArticleName.AddRule(LayoutRules.Below, itemArticleCode.Id);
            lpItemArticleName.AddRule(LayoutRules.LeftOf, itemImage.Id);
            rl1.AddView(itemArticleName, lpItemArticleName);
            #endregion

            #region 数量ラベルを生成する
            MultilineTextView labelStock = new MultilineTextView(this);
            labelStock.Id = labelStock.JniIdentityHashCode;
            // A full-width space after the label separates it from the quantity value placed to
            // its right.
            labelStock.Text = ItemName.Instance[Items.Quantity] + "　";
            labelStock.SetTextSize(Android.Util.ComplexUnitType.Px, QuantityTitleLabelTemplete.TextSize);
            labelStock.SetTextColor(QuantityTitleLabelTemplete.TextColors);
            labelStock.Background = (QuantityTitleLabelTemplete.Background.GetConstantState().NewDrawable()).Mutate();
            labelStock.Visibility = QuantityTitleLabelTemplete.Visibility;
            RelativeLayout.LayoutParams lpLabelStock = new RelativeLayout.LayoutParams(QuantityTitleLabelTemplete.LayoutParameters);
            lpLabelStock.RemoveRule(LayoutRules.Below);
            lpLabelStock.AddRule(LayoutRules.Below, itemArticleName.Id);
            lpLabelStock.RemoveRule(LayoutRules.AlignParentBottom);
            // The title and the unit label are both pinned to the parent's bottom, so the quantity
            // line stays at the foot of the row even when the image is taller than the text.
            lpLabelStock.AddRule(LayoutRules.AlignParentBottom, 1);
            rl1.AddView(labelStock, lpLabelStock);
            #endregion

            #region 数量欄を生成する
            var ys = ss.ExistingQuantity;

            MultilineTextView itemQuantity = new MultilineTextView(this);
            itemQuantity.Id = itemQuantity.JniIdentityHashCode;
            itemQuantity.Text = ys.ToString();
            itemQuantity.SetTextSize(Android.Util.ComplexUnitType.Px, QuantityLabelTemplete.TextSize);
            itemQuantity.SetTextColor(QuantityLabelTemplete.TextColors);
            itemQuantity.Background = (QuantityLabelTemplete.Background.GetConstantState().NewDrawable()).Mutate();
            itemQuantity.Visibility = QuantityLabelTemplete.Visibility;
            RelativeLayout.LayoutParams lpItemQuantity = new RelativeLayout.LayoutParams(QuantityLabelTemplete.LayoutParameters);
            lpItemQuantity.RemoveRule(LayoutRules.Below);
            lpItemQuantity.RemoveRule(LayoutRules.RightOf);
            lpItemQuantity.AddRule(LayoutRules.Below, itemArticleName.Id);
            // The value sits right of the title, and the unit label is chained right of the value.
            // Together they read as title, number, unit on one line.
            lpItemQuantity.AddRule(LayoutRules.RightOf, labelStock.Id);
            rl1.AddView(itemQuantity, lpItemQuantity);
            #endregion

            #region 単位ラベルを作成して、配置する。
            MultilineTextView itemSuffixLabel = new MultilineTextView(this);
            itemSuffixLabel.Id = itemSuffixLabel.JniIdentityHashCode;
            // A leading space separates the unit from the number.
            itemSuffixLabel.Text = " " + ss.Article.Unit;
            itemSuffixLabel.SetTextSize(Android.Util.ComplexUnitType.Px, ArticleUnitLabelTemplete.TextSize);
            itemSuffixLabel.SetTextColor(ArticleUnitLabelTemplete.TextColors);
            itemSuffixLabel.Background = (ArticleUnitLabelTemplete.Background.GetConstantState().NewDrawable()).Mutate();
            itemSuffixLabel.Visibility = ArticleUnitLabelTemplete.Visibility;
            RelativeLayout.LayoutParams lpItemSuffixLabel = new RelativeLayout.LayoutParams(ArticleUnitLabelTemplete.LayoutParameters);
            lpItemSuffixLabel.RemoveRule(LayoutRules.Below);
            lpItemSuffixLabel.RemoveRule(LayoutRules.RightOf);
            lpItemSuffixLabel.AddRule(LayoutRules.Below, itemArticleName.Id);
            lpItemSuffixLabel.AddRule(LayoutRules.RightOf, itemQuantity.Id);

            lpItemSuffixLabel.RemoveRule(LayoutRules.AlignParentBottom);
            lpItemSuffixLabel.AddRule(LayoutRules.AlignParentBottom, 1);
            rl1.AddView(itemSuffixLabel, lpItemSuffixLabel);
            #endregion

            return rl1;
        }

        /// <summary>
        /// Beeps, hands the chosen summary to the detail screen through the DataStore key
        /// "Q_Stock_Summary", and starts it with no transition animation. This activity is not
        /// finished, so returning comes back to the list.
        /// </summary>
        void onSelectStockSummary(StockSummary stockSummary)
        {
            DeviceService.Instance.BeepOK();
            Framework.Application.Instance.DataStore["Q_Stock_Summary"] = stockSummary;

            var intent = new Intent(this, typeof(StockSummaryInfoActivity));
            StartActivity(intent);
            OverridePendingTransition(0, 0);
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 acts as the back key, but only while the back arrow is visible. The key is
            // reported as handled either way.
            if (keyCode == Keycode.F1)
            {
                if (BackImageView.Visibility == ViewStates.Visible)
                    BackImageView.PerformClick();

                return true;
            }

            // Every other key gets the base class handling.
            return base.OnKeyDown(keyCode, e);
        }

    }
}
