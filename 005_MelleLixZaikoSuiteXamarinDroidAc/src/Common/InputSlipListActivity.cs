/*
 * Lists the lines of an arrival or shipment slip that are kept in the shared data store under
 * "Q_SlipDetailList", and lets the user pick one line to copy back or to delete. ActivityInit
 * reads that list on a worker task, then on the UI thread builds the first 20 rows with
 * createNewItem and fills the line and quantity counter. After that, the scroll listener calls
 * addDisplayRow to append 50 more rows at a time. Each row copies its sizes, colours, backgrounds
 * and layout from template views bound in SetControls. Focusing a row stores it in
 * selectedSlipDetail and shows the delete and copy buttons. Copy puts that line into
 * "Q_SlipDetail" and finishes with OK; delete removes the line from the shared list, renumbers the
 * rest and rebuilds the screen.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Common;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Common
{
    /// <summary>
    /// 伝票明細リスト表示画面クラス
    /// </summary>
    [Android.App.Activity(Label = "", ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/MainTheme", WindowSoftInputMode = SoftInput.AdjustPan)]
    public class InputSlipListActivity : AbstractActivity
    {
        /// <summary>
        /// アクティビティ状態
        /// </summary>
        private enum ActivityStatus
        {
            /// <summary>
            /// The only state this screen has; SelectActivation sets it and ActivityStatusUpdate
            /// routes button events on it.
            /// </summary>
            SlipDetailBrowse
        }
        #region メンバ変数
        /// <summary>
        /// 在庫情報リスト
        /// 　メモリ不足を防ぐため最大300件に制限する。
        /// </summary>
        List<SlipDetail> SlipResultList = new List<SlipDetail>();
        /// <summary>数量ラベルIDリスト</summary>
        List<int> quantityLabelIDList = new List<int>();
        /// <summary>品目マスターデータ</summary>
        Article article = new Article();
        /// <summary>倉庫マスターデータ</summary>
        Warehouse warehouse = new Warehouse();
        /// <summary>動作モード</summary>
        private Mode operatingMode;
        private RelativeLayout HeaderLinearLayout;
        /// <summary>アクティビティ状態</summary>
        private ActivityStatus activityStatus;
        /// <summary>選択済み入出庫伝票明細</summary>
        private SlipDetail selectedSlipDetail;
        #endregion

        /// <summary>動作モード</summary>
        public enum Mode
        {
            /// <summary>共通：参照専用</summary>
            Browse,
            /// <summary>入荷：照会結果</summary>
            ArrivalResult,
            /// <summary>出荷：照会結果</summary>
            ShipmentResult,
        }

        /// <summary>
        /// Shows "lines" or "lines / quantity" for the loaded list, filled at the end of
        /// ActivityInit.
        /// </summary>
        private Android.Widget.TextView CounterTextView;
        private Android.Widget.TextView TitleLabel;
        private LinearLayout DetailLinearLayout;
        /// <summary>
        /// Column header grid whose labels are texted by DispLabel.
        /// </summary>
        private AndroidX.GridLayout.Widget.GridLayout TitleGridLayout;
        /// <summary>
        /// Layout row from the resource; its LayoutParameters are reused for every added row, and
        /// it is shown with blank texts when the list is empty.
        /// </summary>
        private AndroidX.GridLayout.Widget.GridLayout DetailGridLayoutTemplate;
        /// <summary>画像</summary>
        private Android.Widget.ImageView ArticleImage;
        private Android.Widget.TextView WarehouseTitleLabel;
        private Android.Widget.TextView ArticleTitleLabel;
        private Android.Widget.TextView Lot1TitleLabel;
        private Android.Widget.TextView Lot2TitleLabel;
        private Android.Widget.TextView LocationTitleLabel;
        private Android.Widget.TextView StockStatusTitleLabel;
        private Android.Widget.TextView QuantityTitleLabel;
        private ScrollView DetailScrollView;
        /// <summary>
        /// Template views from here down are not filled per line: createNewItem copies their
        /// padding, text size, colours, gravity, background and layout parameters into new views
        /// for every row.
        /// </summary>
        private RelativeLayout ArticleItemLayoutTemplete;
        private MultilineTextView KeyCodeLabelTemplete;
        private MultilineTextView ArticleCodeLabelTemplete;
        private MultilineTextView JanCodeLabelTemplete;
        private MultilineTextView ArticleNameLabelTemplete;
        /// <summary>画像</summary>
        private ImageView ArticleImageTemplete;
        private MultilineTextView Lot1TextView;
        private MultilineTextView Lot2TextView;
        private RelativeLayout LocationRelativeLayout;
        private MultilineTextView LocationTextView;
        private Android.Widget.TextView QuantityTextView;
        private Android.Widget.TextView UnitTextView;
        private Android.Widget.TextView StockStatusTextView;

        /// <summary>
        /// Footer buttons, each as an image and a text view wired to the same handler; F1, F3 and
        /// F4 in OnKeyDown press the back, delete and copy images.
        /// </summary>
        private Android.Widget.ImageView BackImageView;
        private Android.Widget.TextView BackTextView;
        private Android.Widget.ImageView DeleteImageView;
        private Android.Widget.TextView DeleteTextView;
        private Android.Widget.ImageView CopyImageView;
        private Android.Widget.TextView CopyTextView;

        /// <summary>
        /// True while a batch of rows is being built and for one second after it, so addDisplayRow
        /// ignores scroll events in that time.
        /// </summary>
        private bool isAddRow = false;
        /// <summary>
        /// Number of rows already built from SlipResultList, which is also the index of the next
        /// row addDisplayRow will build.
        /// </summary>
        private int displayCount = 0;

        /// <summary>
        /// 直前のアクティビティの動作結果を受け取ります。
        /// </summary>
        /// <param name="requestCode"></param>
        /// <param name="resultCode"></param>
        /// <param name="data"></param>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Closes this list when the slip input screen it opened returns, whatever its result
            // code; other request codes are ignored.
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // Without system settings nothing below is done.
                if (helper.SystemSettings == null)
                    return;

                // Enum.ToObject accepts any int, so a request code with no RequestCode member
                // simply reaches the default branch.
                RequestCode code = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);
                switch (code)
                {
                    case RequestCode.SlipInput:
                        // Finishing here returns the user past this list, so it is not shown again
                        // with a stale selection.
                        Finish();
                        return;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The mode comes from the intent, and ArrivalResult is used when the extra is missing;
            // it is set before base.OnCreate runs.
            operatingMode = (Mode)this.Intent.GetIntExtra(Intent_Mode, (int)Mode.ArrivalResult);
            // 明細が選択されていない状態にする
            if (operatingMode == Mode.ArrivalResult || operatingMode == Mode.ShipmentResult)
            {
                // In both result modes the "Q_Stock" entry is cleared before the base runs.
                Framework.Application.Instance.DataStore["Q_Stock"] = null;
            }
            base.OnCreate(savedInstanceState);
        }
        /// <summary>
        /// Activity処理の開始
        /// </summary>
        protected override void ActivityInit()
        {
            // Rebuilds the whole screen; SlipDetailDelete calls it again after a removal, so every
            // step here must work on a screen that already holds rows.
            base.ActivityInit();
            Handler handler = new Handler();

            try
            {
                // The state must be SlipDetailBrowse before any button reaches
                // ActivityStatusUpdate, which ignores other states.
                SelectActivation();
                InitProgressIndicator();
                ShowProgressIndicator = true;

                // 品目名ラベル
                ArticleTitleLabel.Visibility = ViewStates.Visible;
                // 品目コードラベル
                ArticleCodeLabelTemplete.Visibility = getVisibility(helper.SystemSettings.DisplayArticleCode, false);

                // Reading the list runs off the UI thread; every view change is posted back
                // through handler, which was created on the thread ActivityInit runs on.
                Task.Run(() =>
                {
                    try
                    {
                        if (operatingMode == Mode.ArrivalResult)
                        {
                            // In Browse mode neither branch runs, so SlipResultList keeps whatever
                            // it already holds, an empty list on the first run.
                            if (Framework.Application.Instance.DataStore["Q_SlipDetailList"] != null)
                            {
                                // The list is taken by reference, so SlipResultList and the data
                                // store share one list until it is cut to 300 below.
                                var slipResultList = Framework.Application.Instance.DataStore["Q_SlipDetailList"] as List<SlipDetail>;
                                this.SlipResultList = slipResultList;
                            }
                        }
                        else if (operatingMode == Mode.ShipmentResult)
                        {
                            if (Framework.Application.Instance.DataStore["Q_SlipDetailList"] != null)
                            {
                                var slipResultList = Framework.Application.Instance.DataStore["Q_SlipDetailList"] as List<SlipDetail>;
                                this.SlipResultList = slipResultList;
                            }
                        }

                        handler.Post(() =>
                        {
                            // With no lines, the template row is shown instead of real rows, with
                            // every text cleared and the divider removed.
                            if (SlipResultList.Count <= 0)
                            {
                                var resource = this.Resources;
                                ErrInfo errInfo = new ErrInfo();
                                DetailLinearLayout.RemoveAllViews();
                                DetailLinearLayout.SetDividerDrawable(null);
                                DetailGridLayoutTemplate.Visibility = ViewStates.Visible;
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
                            }
                            else
                            {
                                // Only the first 20 rows are built at once; for example 120 lines
                                // build rows 0 to 19, and the rest come from addDisplayRow in
                                // steps of 50.
                                displayCount = Math.Min(SlipResultList.Count, 20);

                                List<AndroidX.GridLayout.Widget.GridLayout> itemList = new List<AndroidX.GridLayout.Widget.GridLayout>();
                                // Removing old views first makes a rebuild after a delete start
                                // from an empty list.
                                DetailLinearLayout.RemoveAllViews();

                                if (SlipResultList.Count > 0)
                                {
                                    for (int i = 0; i < displayCount; i++)
                                    {
                                        SlipDetail resultData = SlipResultList[i];
                                        AndroidX.GridLayout.Widget.GridLayout item = createNewItem(resultData, handler);
                                        DetailLinearLayout.AddView(item, DetailGridLayoutTemplate.LayoutParameters);
                                        itemList.Add(item);
                                    }
                                }
                                //スクロールの位置を先頭に戻す
                                DetailScrollView.ScrollTo(0, 0);
                                if (itemList.Count > 0)
                                {
                                    // Focusing the first row runs OnSelectChange, which selects
                                    // that line and shows the delete and copy buttons.
                                    var focusView = itemList[0];
                                    if (focusView != null && focusView.Visibility == ViewStates.Visible)
                                    {
                                        focusView.RequestFocus();
                                    }
                                }
                            }
                            // 表示を軽くするためにリストのサイズを削る
                            // The cut is made on a copy, so the slip's own lines beyond 300 stay in
                            // the shared list.
                            var diff = SlipResultList.Count - 300;
                            // Example: 350 lines show 20 rows, the list is cut to 300 and the
                            // counter reads 300 lines; addDisplayRow can then page only up to row
                            // 300.
                            if (diff > 0)
                            {
                                SlipResultList = SlipResultList.GetRange(0, 300);
                            }
                            // Quantities are summed as decimal so a total above Int32.MaxValue can
                            // be caught rather than wrap; for example, quantities 2, 5 and 10 give
                            // 3 lines and 17.
                            var resultCount = SlipResultList.Sum(x => (decimal)x.Quantity);
                            // The line count shown is capped at 999, although after the cut above
                            // the list holds at most 300.
                            var resultLen = Math.Min(SlipResultList.Count, 999);
                            if (SlipResultList.Count > 0
                                && resultCount <= Int32.MaxValue)
                            {
                                CounterTextView.Text = $"{resultLen}行 / {resultCount.ToString(Quantity.DEFAULT_FORMAT)}点";
                            }
                            else
                            {
                                // An empty list or a total above Int32.MaxValue shows the line
                                // count alone.
                                CounterTextView.Text = $"{resultLen}行";
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        // Errors while loading are shown on the UI thread with closePage true, so
                        // the screen closes once the message is dismissed.
                        RunOnUiThread(() =>
                        {
                            ExceptionHandling(ex, true);
                        });
                    }
                    finally
                    {
                        // This post is queued on the same handler after the row-building post, so
                        // the indicator is hidden after the rows have been added.
                        handler.Post(() =>
                        {
                            ShowProgressIndicator = false;
                        });
                    }
                });

                resultDetail = new InventorySlipDetail();

            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// Appends the next batch of up to 50 rows when the scroll listener fires; it does nothing
        /// once every line in SlipResultList has a row.
        /// </summary>
        private void addDisplayRow()
        {
            try
            {
                // The isAddRow check stops a second batch from starting while one is loading or
                // within one second of it.
                if ((displayCount >= SlipResultList.Count) || isAddRow)
                {
                    return;
                }

                isAddRow = true;
                // A progress dialog covers the screen while rows are built.
                ProgressDialog _dlg = createProgressDialog("表示処理中", "しばらくお待ちください。");
                _dlg.Show();
                Handler handler = new Handler();

                Task.Run(() =>
                {
                    try
                    {
                        // Example: with 20 of 120 rows shown, this batch builds rows 20 to 69 and
                        // sets displayCount to 70; the next builds 70 to 119, after which the
                        // guard returns.
                        var startIndex = displayCount;
                        displayCount = Math.Min(SlipResultList.Count, displayCount + 50);

                        List<AndroidX.GridLayout.Widget.GridLayout> items = new List<AndroidX.GridLayout.Widget.GridLayout>();

                        if (SlipResultList.Count > 0)
                        {
                            for (int i = startIndex; i < displayCount; i++)
                            {
                                SlipDetail resultData = SlipResultList[i];
                                AndroidX.GridLayout.Widget.GridLayout item = createNewItem(resultData, handler);
                                items.Add(item);
                            }
                            // All rows built in this batch are added in one UI post, in list
                            // order, after the rows already shown.
                            handler.Post(() =>
                            {
                                foreach (var item in items)
                                {
                                    DetailLinearLayout.AddView(item, DetailGridLayoutTemplate.LayoutParameters);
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
                        // The dialog is dismissed whether the batch succeeded or threw.
                        _dlg.Dismiss();
                        // isAddRow is cleared one second after the batch instead of at once, so
                        // scroll events raised in that second are dropped at the guard.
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
        /// 明細行を生成する
        /// </summary>
        /// <param name="slip">明細</param>
        /// <returns>明細行</returns>
        private AndroidX.GridLayout.Widget.GridLayout createNewItem(SlipDetail slip, Handler handler)
        {
            // Builds one row view for a slip line, with its own copies of the template views; the
            // caller adds it to DetailLinearLayout.
            AndroidX.GridLayout.Widget.GridLayout itemRoot = new AndroidX.GridLayout.Widget.GridLayout(this);
            // Only the result modes make rows selectable; in Browse mode a row takes no focus, so
            // no line can be selected and the delete and copy buttons stay hidden.
            if (operatingMode == Mode.ArrivalResult || operatingMode == Mode.ShipmentResult)
            {
                itemRoot.Clickable = true;
                itemRoot.Focusable = true;
                itemRoot.FocusableInTouchMode = true;
                itemRoot.Background = GetDrawable(Resource.Drawable.editborderwhite2);
                // Gaining focus selects this row's line, and losing it hides the delete and copy
                // buttons (see OnSelectChange).
                itemRoot.FocusChange += (s, e) =>
                {
                    OnSelectChange(e, s as View, slip);
                };
                itemRoot.KeyPress += (s, e) =>
                {
                    // The ENT key on a focused row presses the copy button, which returns the
                    // selected line; any other key is left unhandled so it keeps its normal
                    // effect.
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
            // Row grid is 5 columns by 4 rows. Row 1 holds the item block across all 5 columns and
            // row 2 the lot cells over columns 0 to 1 and 2 to 4. Row 3 holds location in column 0, quantity
            // in columns 1 to 2, unit in column 3 and status in column 4.
            itemRoot.LayoutParameters = new AndroidX.GridLayout.Widget.GridLayout.LayoutParams { Height = ViewGroup.LayoutParams.WrapContent, Width = ViewGroup.LayoutParams.MatchParent };
            // Every cell below places itself by these 5 columns and 4 rows; row 0 is left empty.
            itemRoot.ColumnCount = 5;
            itemRoot.RowCount = 4;

            RelativeLayout articleRoot = new RelativeLayout(this);
            // The item block copies the template's focusability and padding, with a top margin
            // taken from resources.
            articleRoot.Focusable = ArticleItemLayoutTemplete.Focusable;
            articleRoot.SetPadding(ArticleItemLayoutTemplete.PaddingLeft, ArticleItemLayoutTemplete.PaddingTop, ArticleItemLayoutTemplete.PaddingRight, ArticleItemLayoutTemplete.PaddingBottom);
            AndroidX.GridLayout.Widget.GridLayout.LayoutParams articleRootLayoutParam = new AndroidX.GridLayout.Widget.GridLayout.LayoutParams(ArticleItemLayoutTemplete.LayoutParameters);
            articleRootLayoutParam.TopMargin = (int)Resources.GetDimension(Resource.Dimension.detail_master_margin_top);
            articleRootLayoutParam.RowSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(1, 1, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, 1);
            articleRootLayoutParam.ColumnSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(0, 5, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, 0);
            itemRoot.AddView(articleRoot, articleRootLayoutParam);

            ImageView image = new ImageView(this);
            // RelativeLayout rules refer to siblings by Id, so each new view gets a runtime Id
            // from its JNI identity hash before the text views are placed left of the image.
            image.Id = image.JniIdentityHashCode;
            image.SetScaleType(ArticleImageTemplete.GetScaleType());
            // Each background is copied from the template's constant state and mutated, so this
            // row gets its own drawable instance rather than sharing the template's.
            image.Background = ArticleImageTemplete.Background.GetConstantState().NewDrawable().Mutate();
            image.SetPadding(ArticleImageTemplete.PaddingLeft, ArticleImageTemplete.PaddingTop, ArticleImageTemplete.PaddingRight, ArticleImageTemplete.PaddingBottom);
            image.Visibility = ViewStates.Gone;

            RelativeLayout.LayoutParams imageLayoutparams = new RelativeLayout.LayoutParams(ArticleImageTemplete.LayoutParameters);
            // The template's Below and AlignParentRight rules are removed before AlignParentRight
            // is added, so the image sits at the right edge of the item block.
            imageLayoutparams.RemoveRule(LayoutRules.Below);
            imageLayoutparams.RemoveRule(LayoutRules.AlignParentRight);
            imageLayoutparams.AddRule(LayoutRules.AlignParentRight, 1);
            imageLayoutparams.LeftMargin = (int)Resources.GetDimension(Resource.Dimension.image_margin_left);
            imageLayoutparams.RightMargin = (int)Resources.GetDimension(Resource.Dimension.image_margin_right);
            articleRoot.AddView(image, imageLayoutparams);

            //画像が表示設定でかつ、画像データが存在する場合に画像表示を行う
            var imageUrl = CommonFunc.GetArticleImageURL(slip.Article);
            if (imageUrl != "" && helper.SystemSettings.SearchConditionShowPicture)
            {
                image.Visibility = ViewStates.Visible;
                SetArticleImage2(image, imageUrl, handler);
            }

            MultilineTextView keyCodeText = new MultilineTextView(this);
            keyCodeText.Id = keyCodeText.JniIdentityHashCode;
            // With ArticleCodeInputSearch on, the first line holds the article code and the second
            // the barcode; with it off, the two are swapped.
            keyCodeText.Text = (helper.SystemSettings.ArticleCodeInputSearch) ? slip.Article.ArticleCode.CodeValue : slip.Article.Barcode.CodeValue;
            keyCodeText.SetTextSize(ComplexUnitType.Px, this.KeyCodeLabelTemplete.TextSize);
            keyCodeText.SetTextColor(KeyCodeLabelTemplete.TextColors);
            keyCodeText.Background = KeyCodeLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
            keyCodeText.Gravity = KeyCodeLabelTemplete.Gravity;
            RelativeLayout.LayoutParams keyCodeTextLayoutparams = new RelativeLayout.LayoutParams(KeyCodeLabelTemplete.LayoutParameters);
            keyCodeTextLayoutparams.RemoveRule(LayoutRules.Below);
            keyCodeTextLayoutparams.RemoveRule(LayoutRules.LeftOf);
            keyCodeTextLayoutparams.AddRule(LayoutRules.LeftOf, image.Id);
            articleRoot.AddView(keyCodeText, keyCodeTextLayoutparams);

            MultilineTextView articleNameText = new MultilineTextView(this);
            articleNameText.Id = articleNameText.JniIdentityHashCode;
            articleNameText.Text = (helper.SystemSettings.ArticleCodeInputSearch) ? slip.Article.Barcode.CodeValue : slip.Article.ArticleCode.CodeValue;
            articleNameText.SetTextSize(ComplexUnitType.Px, this.ArticleCodeLabelTemplete.TextSize);
            articleNameText.SetTextColor(ArticleCodeLabelTemplete.TextColors);
            articleNameText.Background = ArticleCodeLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
            // The second code line takes the template's visibility, which ActivityInit set from
            // the DisplayArticleCode setting.
            articleNameText.Visibility = ArticleCodeLabelTemplete.Visibility;
            RelativeLayout.LayoutParams articleCodeLayoutparams = new RelativeLayout.LayoutParams(ArticleCodeLabelTemplete.LayoutParameters);
            articleCodeLayoutparams.RemoveRule(LayoutRules.Below);
            articleCodeLayoutparams.RemoveRule(LayoutRules.LeftOf);
            articleCodeLayoutparams.AddRule(LayoutRules.Below, keyCodeText.Id);
            articleCodeLayoutparams.AddRule(LayoutRules.LeftOf, image.Id);
            articleRoot.AddView(articleNameText, articleCodeLayoutparams);

            MultilineTextView articleCodeText = new MultilineTextView(this);
            articleCodeText.Id = articleCodeText.JniIdentityHashCode;
            // The third line holds the article's short or combined name, placed below the second
            // code line.
            articleCodeText.Text = slip.Article.ShortNameOrCombinedName;
            articleCodeText.SetTextSize(ComplexUnitType.Px, this.ArticleNameLabelTemplete.TextSize);
            articleCodeText.SetTextColor(ArticleNameLabelTemplete.TextColors);
            articleCodeText.Background = ArticleNameLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
            articleCodeText.Ellipsize = ArticleNameLabelTemplete.Ellipsize;
            // With an image the name may use 2 to 4 lines, beside the picture's height; without
            // one it uses 1 to 2.
            articleCodeText.SetMinLines((image.Visibility == ViewStates.Visible) ? 2 : 1);
            articleCodeText.SetMaxLines((image.Visibility == ViewStates.Visible) ? 4 : 2);
            RelativeLayout.LayoutParams articleNameLayoutparams = new RelativeLayout.LayoutParams(ArticleNameLabelTemplete.LayoutParameters);
            articleNameLayoutparams.RemoveRule(LayoutRules.Below);
            articleNameLayoutparams.RemoveRule(LayoutRules.LeftOf);
            articleNameLayoutparams.AddRule(LayoutRules.Below, articleNameText.Id);
            articleNameLayoutparams.AddRule(LayoutRules.LeftOf, image.Id);
            articleRoot.AddView(articleCodeText, articleNameLayoutparams);

            TextView lot1Text = new TextView(this);
            lot1Text.Id = lot1Text.JniIdentityHashCode;
            lot1Text.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            lot1Text.SetTextSize(ComplexUnitType.Px, Lot1TextView.TextSize);
            lot1Text.SetTextColor(Lot1TextView.TextColors);
            lot1Text.Background = Lot1TextView.Background.GetConstantState().NewDrawable().Mutate();
            lot1Text.Gravity = Lot1TextView.Gravity;
            AndroidX.GridLayout.Widget.GridLayout.LayoutParams itemlayoutparams = new AndroidX.GridLayout.Widget.GridLayout.LayoutParams(Lot1TextView.LayoutParameters);
            itemlayoutparams.LeftMargin = (int)Resources.GetDimension(Resource.Dimension.quantity_margin_left);
            // The two lot cells share row 2: the first spans columns 0 to 1, the second columns 2
            // to 4, both weighted by weight_lot.
            itemlayoutparams.RowSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(2, 1, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, 1);
            itemlayoutparams.ColumnSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(0, 2, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, Resources.GetInteger(Resource.Integer.weight_lot));
            itemRoot.AddView(lot1Text, itemlayoutparams);

            TextView lot2Text = new TextView(this);
            lot2Text.Id = lot2Text.JniIdentityHashCode;
            lot2Text.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            lot2Text.SetTextSize(ComplexUnitType.Px, this.Lot2TextView.TextSize);
            lot2Text.SetTextColor(this.Lot2TextView.TextColors);
            lot2Text.Background = Lot2TextView.Background.GetConstantState().NewDrawable().Mutate();
            lot2Text.Gravity = Lot2TextView.Gravity;
            itemlayoutparams = new AndroidX.GridLayout.Widget.GridLayout.LayoutParams(Lot2TextView.LayoutParameters);
            itemlayoutparams.RowSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(2, 1, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, 1);
            itemlayoutparams.ColumnSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(2, 3, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, Resources.GetInteger(Resource.Integer.weight_lot));
            itemRoot.AddView(lot2Text, itemlayoutparams);

            // The location cell is a RelativeLayout holding one text view, placed in row 3, column
            // 0.
            RelativeLayout locationRoot = new RelativeLayout(this);
            locationRoot.Focusable = LocationRelativeLayout.Focusable;
            locationRoot.SetPadding(LocationRelativeLayout.PaddingLeft, LocationRelativeLayout.PaddingTop, LocationRelativeLayout.PaddingRight, LocationRelativeLayout.PaddingBottom);
            itemlayoutparams = new AndroidX.GridLayout.Widget.GridLayout.LayoutParams(LocationRelativeLayout.LayoutParameters);
            itemlayoutparams.LeftMargin = (int)Resources.GetDimension(Resource.Dimension.quantity_margin_left);
            itemlayoutparams.RowSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(3, 1, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, 1);
            itemlayoutparams.ColumnSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(0, 1, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, Resources.GetInteger(Resource.Integer.weight_location));
            itemRoot.AddView(locationRoot, itemlayoutparams);

            TextView locationText = new TextView(this);
            locationText.Id = locationText.JniIdentityHashCode;
            locationText.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            locationText.SetTextSize(ComplexUnitType.Px, LocationTextView.TextSize);
            locationText.SetTextColor(LocationTextView.TextColors);
            locationText.Background = LocationTextView.Background.GetConstantState().NewDrawable().Mutate();
            locationText.Gravity = LocationTextView.Gravity;
            locationRoot.AddView(locationText);

            // lot1
            var useLot = false;
            string lot1 = "";
            string lot2 = "";
            string loc = "";
            // With locations in use, the first lot cell holds Lot, or Lot2 when only Lot2 is in
            // use, and the location cell holds the location.
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    useLot = true;
                    lot1 = slip.Lot;
                    lot2 = CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) ? slip.Lot2 : "";
                }
                else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    useLot = true;
                    lot1 = slip.Lot2;
                }
                loc = slip.Location.ToString();
            }
            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings)
                && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                useLot = true;
                lot1 = slip.Lot;
                lot2 = slip.Lot2;
            }
            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                loc = slip.Lot;
            }
            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                loc = slip.Lot2;
            }
            // When no lot cell is filled, both are Gone, so row 2 takes no space.
            if (!useLot)
            {
                lot1Text.Visibility = lot2Text.Visibility = ViewStates.Gone;
            }
            lot1Text.Text = lot1;
            lot2Text.Text = lot2;
            locationText.Text = loc;

            TextView QuantityText = new TextView(this);
            QuantityText.Id = QuantityText.JniIdentityHashCode;
            QuantityText.Text = slip.Quantity.ToString();
            QuantityText.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            QuantityText.SetTextSize(ComplexUnitType.Px, this.QuantityTextView.TextSize);
            QuantityText.SetTextColor(this.QuantityTextView.TextColors);
            QuantityText.Background = QuantityTextView.Background.GetConstantState().NewDrawable().Mutate();
            QuantityText.Visibility = QuantityTextView.Visibility;
            QuantityText.Gravity = QuantityTextView.Gravity;

            itemlayoutparams = new AndroidX.GridLayout.Widget.GridLayout.LayoutParams(QuantityTextView.LayoutParameters);
            itemlayoutparams.RightMargin = (int)Resources.GetDimension(Resource.Dimension.weight_quantity_margin);
            itemlayoutparams.RowSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(3, 1, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, 1);
            itemlayoutparams.ColumnSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(1, 2, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, Resources.GetInteger(Resource.Integer.weight_quantity));
            itemRoot.AddView(QuantityText, itemlayoutparams);
            // The quantity view's Id is recorded in quantityLabelIDList, once per row built.
            quantityLabelIDList.Add(QuantityText.Id);

            TextView unit = new TextView(this);
            unit.Id = unit.JniIdentityHashCode;
            unit.Text = slip.Article.Unit;
            unit.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            unit.SetTextSize(ComplexUnitType.Px, this.UnitTextView.TextSize);
            unit.SetTextColor(this.UnitTextView.TextColors);
            unit.Background = UnitTextView.Background.GetConstantState().NewDrawable().Mutate();
            unit.Visibility = UnitTextView.Visibility;
            unit.Gravity = UnitTextView.Gravity;

            itemlayoutparams = new AndroidX.GridLayout.Widget.GridLayout.LayoutParams(UnitTextView.LayoutParameters);
            itemlayoutparams.RowSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(3, 1, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, 1);
            itemlayoutparams.ColumnSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(3, 1, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, Resources.GetInteger(Resource.Integer.weight_unit));
            itemRoot.AddView(unit, itemlayoutparams);

            TextView stockStatus = new TextView(this);
            stockStatus.Id = stockStatus.JniIdentityHashCode;
            stockStatus.Text = slip.StockStatus.Code.CodeValue;
            stockStatus.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            stockStatus.SetTextSize(ComplexUnitType.Px, this.StockStatusTextView.TextSize);
            stockStatus.SetTextColor(this.StockStatusTextView.TextColors);
            stockStatus.Background = StockStatusTextView.Background.GetConstantState().NewDrawable().Mutate();
            // The status cell's visibility comes from getVisibility(false, true).
            stockStatus.Visibility = getVisibility(false, true);
            stockStatus.Gravity = StockStatusTextView.Gravity;
            // A status code other than "00" colours the status cell with that status's RGB colour;
            // "00" keeps the template background.
            if (slip.StockStatus.Code.CodeValue != "00")
            {
                stockStatus.SetBackgroundColor(new Color(slip.StockStatus.ColorR, slip.StockStatus.ColorG, slip.StockStatus.ColorB));
            }

            itemlayoutparams = new AndroidX.GridLayout.Widget.GridLayout.LayoutParams(StockStatusTextView.LayoutParameters);
            itemlayoutparams.RowSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(3, 1, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, 1);
            itemlayoutparams.ColumnSpec = AndroidX.GridLayout.Widget.GridLayout.InvokeSpec(4, 1, AndroidX.GridLayout.Widget.GridLayout.FillAlignment, Resources.GetInteger(Resource.Integer.weight_status));
            itemlayoutparams.RightMargin = (int)Resources.GetDimension(Resource.Dimension.state_margin_right);
            itemRoot.AddView(stockStatus, itemlayoutparams);

            return itemRoot;

        }

        #region 品目セット
        /// <summary>
        /// 品目無し時のためなにもしない。
        /// </summary>
        protected override void SetArticleName()
        {
        }

        #endregion


        /// <summary>
        /// 画面の項目とコントロールの紐づけ
        /// </summary>
        protected override void SetControls()
        {
            // Binds every named view from the layout; the template views bound here are the
            // sources createNewItem copies from.
            SetContentView(Resource.Layout.InputSlipListActivityLayout);
            CounterTextView = FindViewById<Android.Widget.TextView>(Resource.Id.CounterTextView);
            TitleLabel = FindViewById<Android.Widget.TextView>(Resource.Id.TitleLabel);

            ArticleImage = FindViewById<Android.Widget.ImageView>(Resource.Id.ArticleImage);
            WarehouseTitleLabel = FindViewById<Android.Widget.TextView>(Resource.Id.WarehouseTitleLabel);
            ArticleTitleLabel = FindViewById<Android.Widget.TextView>(Resource.Id.ArticleTitleLabel);
            Lot1TitleLabel = FindViewById<Android.Widget.TextView>(Resource.Id.Lot1TitleLabel);
            Lot2TitleLabel = FindViewById<Android.Widget.TextView>(Resource.Id.Lot2TitleLabel);
            LocationTitleLabel = FindViewById<Android.Widget.TextView>(Resource.Id.LocationTitleLabel);
            StockStatusTitleLabel = FindViewById<Android.Widget.TextView>(Resource.Id.StockStatusTitleLabel);
            QuantityTitleLabel = FindViewById<Android.Widget.TextView>(Resource.Id.QuantityTitleLabel);
            TitleGridLayout = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.TitleGridLayout);

            HeaderLinearLayout = FindViewById<RelativeLayout>(Resource.Id.HeaderLinearLayout);
            DetailLinearLayout = FindViewById<Android.Widget.LinearLayout>(Resource.Id.DetailLinearLayout);
            DetailGridLayoutTemplate = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.DetailGridLayoutTemplate);
            DetailScrollView = FindViewById<ScrollView>(Resource.Id.DetailScrollView);

            ArticleItemLayoutTemplete = FindViewById<RelativeLayout>(Resource.Id.ArticleItemLayoutTemplete);
            KeyCodeLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.KeyCodeLabelTemplete);
            ArticleCodeLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabelTemplete);
            ArticleNameLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.ArticleNameLabelTemplete);
            ArticleImageTemplete = FindViewById<ImageView>(Resource.Id.ArticleImageTemplete);

            Lot1TextView = FindViewById<MultilineTextView>(Resource.Id.Lot1TextView);
            Lot2TextView = FindViewById<MultilineTextView>(Resource.Id.Lot2TextView);
            LocationRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.LocationRelativeLayout);
            LocationTextView = FindViewById<MultilineTextView>(Resource.Id.LocationTextView);
            QuantityTextView = FindViewById<Android.Widget.TextView>(Resource.Id.QuantityTextView);
            UnitTextView = FindViewById<Android.Widget.TextView>(Resource.Id.UnitTextView);
            StockStatusTextView = FindViewById<Android.Widget.TextView>(Resource.Id.StockStatusTextView);

            BackImageView = FindViewById<Android.Widget.ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<Android.Widget.TextView>(Resource.Id.BackTextView);
            DeleteImageView = FindViewById<Android.Widget.ImageView>(Resource.Id.DeleteImageView);
            DeleteTextView = FindViewById<Android.Widget.TextView>(Resource.Id.DeleteTextView);
            CopyImageView = FindViewById<Android.Widget.ImageView>(Resource.Id.CopyImageView);
            CopyTextView = FindViewById<Android.Widget.TextView>(Resource.Id.CopyTextView);

            // Delete and copy start Invisible, not Gone, so they keep their footer space;
            // OnSelectChange shows them when a row takes focus.
            DeleteImageView.Visibility = ViewStates.Invisible;
            DeleteTextView.Visibility = ViewStates.Invisible;
            CopyImageView.Visibility = ViewStates.Invisible;
            CopyTextView.Visibility = ViewStates.Invisible;

            // Handlers are wired once here, before DispLabel sets the header texts.
            SetEventHandler();

            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(DeleteImageView, DeleteTextView, 3);
            SetFooterMenuBackColor(CopyImageView, CopyTextView, 4);

            DispLabel();
        }

        /// <summary>
        /// イベントの初期化
        /// </summary>
        private void SetEventHandler()
        {
            // Image and text of each footer button share one handler, so tapping either does the
            // same.
            this.BackImageView.Click += BackButton_Clicked;
            this.BackTextView.Click += BackButton_Clicked;
            this.DeleteImageView.Click += DeleteButton_Clicked;
            this.DeleteTextView.Click += DeleteButton_Clicked;
            this.CopyImageView.Click += CopyButton_Clicked;
            this.CopyTextView.Click += CopyButton_Clicked;

            // Scrolling the detail list is what pulls further rows in through addDisplayRow.
            DetailScrollView.SetOnScrollChangeListener(new MyScrollListener(() =>
            {
                addDisplayRow();
            }));
        }

        /// <summary>
        /// 戻るボタン押下処理
        /// 画面遷移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Footer clicks only pass an element name, and ActivityStatusUpdate decides what to do
            // with it in the current state.
            ActivityStatusUpdate(EL_BACK);
        }

        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_INPUT_CHANGE);
        }

        private void DeleteButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_DELETE);
        }

        private void CopyButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_INPUT_COMP);
        }

        /// <summary>
        /// イベント処理によるActivity処理をする
        /// </summary>
        /// <param name="element">イベント要素</param>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // isActivityStatusUpdate is true only while this method runs and is cleared in
                // finally, even when the operation throws.
                isActivityStatusUpdate = true;

                switch (this.activityStatus)
                {
                    case ActivityStatus.SlipDetailBrowse:
                        {
                            StockBrouseOperation(element);
                            break;
                        }
                    default:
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

        /// <summary>
        /// 在庫明細一覧画面の操作
        /// </summary>
        /// <param name="element"></param>
        private void StockBrouseOperation(string element)
        {
            try
            {
                // Copy and back first ask isEnabledNextEvent(false) and do nothing if it returns
                // false; delete skips that check.
                if(element == EL_INPUT_COMP || element == EL_BACK)
                {
                    if (!isEnabledNextEvent(false))
                        return;
                }
                switch (element)
                {
                    case EL_INPUT_COMP:
                        {
                            // Copying needs a focused row; without one the exception is shown by
                            // ExceptionHandling and the screen stays open.
                            if (selectedSlipDetail == null)
                            {
                                throw new Exception("明細が選択されていません");
                            }
                            DeviceService.Instance.BeepOK();
                            //ここで返却データリストを入れる
                            Framework.Application.Instance.DataStore["Q_SlipDetail"] = selectedSlipDetail;
                            SetResult(Result.Ok);
                            Finish();
                            // The UI thread is held for 300 ms after Finish is called.
                            Task.Delay(300).Wait();
                            break;
                        }
                    case EL_DELETE:
                        {
                            if (selectedSlipDetail == null)
                            {
                                throw new Exception("明細が選択されていません");
                            }
                            // Deletion waits for the confirmation dialog; only its yes button runs
                            // SlipDetailDelete.
                            ShowWarningDelete(SlipDetailDelete);
                            break;
                        }
                    case EL_BACK:
                        {
                            // Back finishes without calling SetResult, so nothing is put in
                            // "Q_SlipDetail".
                            Finish();
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 切替処理にともなうActivityの起動
        /// </summary>
        private void SelectActivation()
        {
            // Sets the only state that ActivityStatusUpdate handles; ActivityInit calls this
            // first.
            activityStatus = ActivityStatus.SlipDetailBrowse;
        }

        /// <summary>
        /// エラーハンドリング処理
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="closePage"></param>
        protected override void ExceptionHandling(System.Exception ex, bool closePage = false)
        {
            // Shows an error dialog, then on dismissal either goes to the logout screen, closes
            // this screen when closePage is true, or leaves it open.
            string message = "エラー";
            string errMessage = "";

            // APIException
            if (!GetErrorMessage(ex, ref message, ref errMessage))
            {
                // 上記以外
                errMessage = ((ex.InnerException == null) ? ex.Message : ex.InnerException.Message) + errMessage;
            }
            ErrInfo errInfo = new ErrInfo();
            // A text that ErrInfo maps to a known code is replaced by that code's standard
            // message.
            var key = ErrInfo.Code(errMessage);
            if (key != ErrInfo.ErrCode.None)
            {
                errMessage = errInfo.Message(key);
            }

            ShowErrorMessage(message, errMessage, () =>
            {
                // A message containing either checked phrase closes this screen and opens
                // LogoutActivity, whatever closePage says.
                if (errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    //よくわからないが強引に閉じる
                    this.Finish();

                    Intent intent = new Intent(this, typeof(LogoutActivity));
                    this.StartActivity(intent);
                }
                else
                {
                    // Any other error closes the screen only when closePage is true, as for
                    // failures during ActivityInit.
                    if (closePage)
                    {
                        this.Finish();
                    }
                }
            });
        }

        /// <summary>
        /// Empty override: this screen registers nothing here.
        /// </summary>
        override protected void RegistHT()
        {
        }

        /// <summary>
        /// Key down.
        /// </summary>
        /// <returns>The key down.</returns>
        /// <param name="keyCode">Key code.</param>
        /// <param name="e">E.</param>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // F1, F3 and F4 press the back, delete and copy buttons only while they are visible,
            // but are consumed even when hidden, so the base never sees them.
            switch (keyCode)
            {
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible)
                    {
                        BackImageView.PerformClick();
                    }
                    return true;
                case Keycode.F3:
                    if (DeleteImageView.Visibility == ViewStates.Visible)
                    {
                        DeleteImageView.PerformClick();
                    }
                    return true;
                case Keycode.F4:
                    if (CopyImageView.Visibility == ViewStates.Visible)
                    {
                        CopyImageView.PerformClick();
                    }
                    return true;
                default:
                    // All other keys go to the base handling.
                    return base.OnKeyDown(keyCode, e);
            }
        }

        private void DispLabel()
        {
            // The title depends on the mode; Browse mode gets an empty title.
            TitleLabel.Text = (this.operatingMode == Mode.ArrivalResult) ? "入荷実績 - 入力中" : (this.operatingMode == Mode.ShipmentResult) ? "出荷実績 - 入力中" : "";
            this.QuantityTitleLabel.Text = ItemName.Instance[Items.Quantity];
            string lot1 = "";
            string lot2 = "";
            string loc = "";
            // Header titles use the same branches as createNewItem, so each title sits over the
            // value it names; for one lot without locations, that lot's title goes over the
            // location column.
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    lot1 = ItemName.Instance[Items.Lot];
                    lot2 = CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) ? ItemName.Instance[Items.Lot2] : "";
                }
                else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                {
                    lot1 = ItemName.Instance[Items.Lot2];
                }
                loc = ItemName.Instance[Items.Location];
            }
            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings)
                && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                lot1 = ItemName.Instance[Items.Lot];
                lot2 = ItemName.Instance[Items.Lot2];
            }
            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                loc = ItemName.Instance[Items.Lot];
            }
            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                loc = ItemName.Instance[Items.Lot2];
            }
            // When neither lot title is set, both lot title labels are Gone.
            if (lot1 == "" && lot2 == "")
            {
                Lot1TitleLabel.Visibility = Lot2TitleLabel.Visibility = ViewStates.Gone;
            }
            Lot1TitleLabel.Text = lot1;
            Lot2TitleLabel.Text = lot2;
            LocationTitleLabel.Text = loc;
            // The status title is Invisible, keeping its column width in the header.
            StockStatusTitleLabel.Visibility = ViewStates.Invisible;

            DeleteTextView.Text = "削除";
            CopyTextView.Text = "修正";
        }


        /// <summary>
        /// 削除時アラート
        /// </summary>
        /// <param name="okAction"></param>
        protected void ShowWarningDelete(Action okAction)
        {
            // Shows a yes/no dialog that cannot be dismissed by tapping outside or by back, so the
            // user must answer; yes runs okAction and no does nothing.
            DeviceService.Instance.BeepNG();
            AlertDialog.Builder builder = new AlertDialog.Builder(this, Resource.Style.AlertDialogTheme);
            builder.SetTitle("警告");
            builder.SetMessage("選択した品目を削除します。");

            builder.SetPositiveButton("はい", (s, a) =>
            {
                okAction.Invoke();
            });

            builder.SetNegativeButton("いいえ", (s, a) =>
            {
            });
            builder.SetCancelable(false);
            builder.Show();
        }

        private void SlipDetailDelete()
        {
            if (selectedSlipDetail == null)
            {
                // Runs from the dialog's yes button and requires a selected line.
                throw new Exception("明細が選択されていません");
            }

            // After removal the remaining lines are renumbered from 1 in list order. For example,
            // deleting the second of three lines leaves DetailNo 1 and 2. The line is removed from
            // the shared list, not from the copy shown when the slip has more than 300 lines.
            SlipResultList = Framework.Application.Instance.DataStore["Q_SlipDetailList"] as List<SlipDetail> ?? SlipResultList;
            // List.Remove takes out only the first entry equal to the selected line; if none is
            // equal, the list is left as is and is still renumbered.
            SlipResultList.Remove(selectedSlipDetail);
            int i = 0;
            foreach (var vSlip in SlipResultList)
            {
                vSlip.DetailNo = i + 1;
                i++;
            }
            // Rebuilding through ActivityInit reloads the shared list in the result modes and
            // shows the first 20 rows again, with a fresh counter.
            ActivityInit();
        }

        /// <summary>
        /// Tracks the focused row: gaining focus selects its line and shows delete and copy, losing
        /// it hides both buttons.
        /// </summary>
        private void OnSelectChange(Android.Views.View.FocusChangeEventArgs e, View view, SlipDetail stock)
        {
            if (e.HasFocus)
            {
                // The selection is not cleared on focus loss, so selectedSlipDetail keeps the last
                // row that had focus.
                selectedSlipDetail = stock;
                if (this.operatingMode == Mode.ArrivalResult || this.operatingMode == Mode.ShipmentResult)
                {
                    if (this.DeleteImageView.Visibility != ViewStates.Visible)
                    {
                        this.DeleteImageView.Visibility = ViewStates.Visible;
                        this.DeleteTextView.Visibility = ViewStates.Visible;
                    }
                    if (this.CopyImageView.Visibility != ViewStates.Visible)
                    {
                        this.CopyImageView.Visibility = ViewStates.Visible;
                        this.CopyTextView.Visibility = ViewStates.Visible;
                    }
                }
            }
            else
            {
                // Buttons are hidden only in the result modes, the only modes in which rows can
                // take focus.
                if (this.operatingMode == Mode.ArrivalResult || this.operatingMode == Mode.ShipmentResult)
                {
                    if (this.DeleteImageView.Visibility == ViewStates.Visible)
                    {
                        this.DeleteImageView.Visibility = ViewStates.Invisible;
                        this.DeleteTextView.Visibility = ViewStates.Invisible;
                    }
                    if (this.CopyImageView.Visibility == ViewStates.Visible)
                    {
                        this.CopyImageView.Visibility = ViewStates.Invisible;
                        this.CopyTextView.Visibility = ViewStates.Invisible;
                    }
                }
            }
        }
    }
}
