/*
 * Lists the articles stored under "Q_List" as tappable rows and returns the chosen one's barcode
 * to the caller as an activity result. SetControls loads the list and finds the template views in
 * the layout. dispArticles, run from ActivityInit, trims the list to 30 entries and builds one row
 * per article with createNewItem. That method copies sizes, colors, backgrounds and layout rules
 * from the templates. Tapping a row beeps, puts the barcode into the result intent under
 * Intent_Keycode and closes the page; Back and F1 close it with no result set here.
 */
using System;
using System.Collections.Generic;

using Android.Widget;
using Android.Views;
using Android.Content.PM;
using Android.Text;
using Android.App;
using Android.Runtime;

using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.DataModel.Master;

using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;

using Square.Picasso;
using MelleLix.ZaikoSuite.Xamarin.Common;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp
{
    [Android.App.Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ArticleSelectActivity : AbstractActivity
    {
        /// <summary>
        /// The same list object as the data store entry, since the cast does not copy it, so
        /// trimming it in dispArticles also shortens the stored list.
        /// </summary>
        private List<Article> articleSearchResult;

        private LinearLayout ArticleListLayout;
        private TextView CounterTextView;

        /// <summary>
        /// These template views serve as style and layout sources for the rows that createNewItem
        /// builds in code.
        /// </summary>
        private RelativeLayout ArticleItemLayoutTemplete;
        private MultilineTextView KeyCodeLabelTemplete;
        private MultilineTextView ArticleCodeLabelTemplete;
        private MultilineTextView ArticleNameLabelTemplete;
        private ImageView ArticleImageTemplete;

        private ImageView BackImageView;
        private TextView BackTextView;

        protected override void ActivityInit()
        {
            base.ActivityInit();

            dispArticles();
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.InputHelp_Article);

            articleSearchResult = (List<Article>)Framework.Application.Instance.DataStore["Q_List"];

            CounterTextView = FindViewById<TextView>(Resource.Id.CounterLabel);

            ArticleListLayout = FindViewById<LinearLayout>(Resource.Id.ArticleListLayout);

            ArticleItemLayoutTemplete = FindViewById<RelativeLayout>(Resource.Id.ArticleItemLayoutTemplete);
            KeyCodeLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.KeyCodeLabelTemplete);
            ArticleCodeLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabelTemplete);
            ArticleNameLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.ArticleNameLabelTemplete);
            ArticleImageTemplete = FindViewById<ImageView>(Resource.Id.ArticleImageTemplete);


            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);

            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;

            // Hiding the article code template also hides the second label of every row, because
            // createNewItem copies this Visibility.
            if (!helper.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabelTemplete.Visibility = ViewStates.Gone;
            }
                SetFooterMenuBackColor(BackImageView, BackTextView, 1);
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            this.Finish();
        }

        private void dispArticles()
        {
            // An empty list throws ApplicationException with a no-selectable-articles message
            // rather than showing an empty page.
            if (articleSearchResult.Count == 0) throw new System.ApplicationException("選択できる品目がありません");

            // Only the first 30 articles are shown. With 45 results, overCount is 15 and
            // RemoveRange(30, 15) leaves 30, while the counter turns red to show the list was cut.
            // With 30 or fewer, nothing is removed and the color is left as it is.
            var overCount = articleSearchResult.Count - 30;
            if (overCount > 0)
            {
                articleSearchResult.RemoveRange(30, overCount);
                CounterTextView.SetTextColor(Android.Graphics.Color.Red);
            }


            CounterTextView.Text = articleSearchResult.Count.ToString() + "件";

            // Clearing first keeps rows from piling up if dispArticles runs more than once.
            ArticleListLayout.RemoveAllViews();

            foreach (var item in articleSearchResult)
            {
                RelativeLayout itemLayout = createNewItem(item);

                ArticleListLayout.AddView(itemLayout, ArticleItemLayoutTemplete.LayoutParameters);
            }
        }

        private RelativeLayout createNewItem(Article article)
        {
            var itemBox = new RelativeLayout(this);
            itemBox.Focusable = ArticleItemLayoutTemplete.Focusable;
            // Every drawable copied from a template goes through
            // GetConstantState().NewDrawable().Mutate(), so each row owns its own instance and
            // changing one row's background cannot change the template or another row.
            itemBox.Background = ArticleItemLayoutTemplete.Background.GetConstantState().NewDrawable().Mutate();

            itemBox.Click += (s, e) =>
            {
                // The row always returns the barcode, even when ArticleCodeInputSearch puts the
                // article code on the first label.
                onSelectArticle(article.Barcode.CodeValue);
            };

            var ivThumbnail = new ImageView(this);
            // Rows are built in code, so ids come from JniIdentityHashCode to give sibling views
            // ids that the RelativeLayout rules below can point at.
            ivThumbnail.Id = ivThumbnail.JniIdentityHashCode;
            ivThumbnail.SetScaleType(ArticleImageTemplete.GetScaleType());
            ivThumbnail.Background = ArticleImageTemplete.Background.GetConstantState().NewDrawable().Mutate();
            ivThumbnail.SetPadding(
                 ArticleImageTemplete.PaddingLeft, ArticleImageTemplete.PaddingTop,
                 ArticleImageTemplete.PaddingRight, ArticleImageTemplete.PaddingBottom);
            // The thumbnail is added even when no picture is shown, because each label is placed
            // left of it. It becomes visible only when the article has an image URL and
            // SearchConditionShowPicture is on.
            ivThumbnail.Visibility = ViewStates.Gone;

            itemBox.AddView(ivThumbnail, ArticleImageTemplete.LayoutParameters);

            var articleImageUrl = CommonFunc.GetArticleImageURL(article);
            if (articleImageUrl != "" && helper.SystemSettings.SearchConditionShowPicture)
            {
                ivThumbnail.Visibility = ViewStates.Visible;
                SetArticleImage2(ivThumbnail, articleImageUrl, null);
            }

            var keyCodeLabel = new MultilineTextView(this);
            keyCodeLabel.Id = keyCodeLabel.JniIdentityHashCode;

            // The two code labels swap roles with ArticleCodeInputSearch: when it is on, the
            // article code is on top and the barcode below; otherwise the reverse.
            keyCodeLabel.Text = helper.SystemSettings.ArticleCodeInputSearch ? article.ArticleCode.CodeValue : article.Barcode.CodeValue;
            keyCodeLabel.SetTextSize(Android.Util.ComplexUnitType.Px, KeyCodeLabelTemplete.TextSize);
            keyCodeLabel.SetTextColor(KeyCodeLabelTemplete.TextColors);
            keyCodeLabel.Background = KeyCodeLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
            keyCodeLabel.Gravity = KeyCodeLabelTemplete.Gravity;

            var layout_kecodeLabel = new RelativeLayout.LayoutParams(KeyCodeLabelTemplete.LayoutParameters);
            // The copied parameters keep the template's LeftOf rule, which points at the template
            // image, so it is replaced by one pointing at this row's thumbnail. The labels below
            // do the same for Below, chaining key code, article code and name from top to bottom.
            layout_kecodeLabel.RemoveRule(LayoutRules.LeftOf);
            layout_kecodeLabel.AddRule(LayoutRules.LeftOf, ivThumbnail.Id);

            itemBox.AddView(keyCodeLabel, layout_kecodeLabel);

            var articleCodelabel = new MultilineTextView(this);
            articleCodelabel.Id = articleCodelabel.JniIdentityHashCode;

            articleCodelabel.Text = helper.SystemSettings.ArticleCodeInputSearch ? article.Barcode.CodeValue : article.ArticleCode.CodeValue;
            articleCodelabel.SetTextSize(Android.Util.ComplexUnitType.Px, ArticleCodeLabelTemplete.TextSize);
            articleCodelabel.SetTextColor(ArticleCodeLabelTemplete.TextColors);
            articleCodelabel.Background = ArticleCodeLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
            articleCodelabel.Visibility = ArticleCodeLabelTemplete.Visibility;

            var layout_articleCodelabel = new RelativeLayout.LayoutParams(ArticleCodeLabelTemplete.LayoutParameters);
            layout_articleCodelabel.RemoveRule(LayoutRules.Below);
            layout_articleCodelabel.RemoveRule(LayoutRules.LeftOf);
            layout_articleCodelabel.AddRule(LayoutRules.Below, keyCodeLabel.Id);
            layout_articleCodelabel.AddRule(LayoutRules.LeftOf, ivThumbnail.Id);

            itemBox.AddView(articleCodelabel, layout_articleCodelabel);

            var articleNameLabel = new MultilineTextView(this);

            articleNameLabel.Text = article.ShortNameOrCombinedName;
            articleNameLabel.SetTextSize(Android.Util.ComplexUnitType.Px, ArticleNameLabelTemplete.TextSize);
            articleNameLabel.SetTextColor(ArticleNameLabelTemplete.TextColors);
            articleNameLabel.Background = ArticleNameLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
            articleNameLabel.Ellipsize = ArticleNameLabelTemplete.Ellipsize;
            articleNameLabel.SetMinLines(2);
            // The name gets two to four lines next to a visible thumbnail and exactly two without
            // one.
            articleNameLabel.SetMaxLines(ivThumbnail.Visibility == ViewStates.Visible ? 4 : 2);

            var layout_articleNameLabel = new RelativeLayout.LayoutParams(ArticleNameLabelTemplete.LayoutParameters);
            layout_articleNameLabel.RemoveRule(LayoutRules.Below);
            layout_articleNameLabel.RemoveRule(LayoutRules.LeftOf);
            layout_articleNameLabel.AddRule(LayoutRules.Below, articleCodelabel.Id);
            layout_articleNameLabel.AddRule(LayoutRules.LeftOf, ivThumbnail.Id);

            itemBox.AddView(articleNameLabel, layout_articleNameLabel);


            return itemBox;
        }

        private void onSelectArticle(string keycode)
        {
            DeviceService.Instance.BeepOK();

            // The key code is returned in this activity's own Intent, which SetResult hands back
            // to the caller with Result.Ok.
            this.Intent.PutExtra(Intent_Keycode, keycode);
            SetResult(Result.Ok, this.Intent);

            this.Finish();
        }

        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // F1 acts as the Back button only while that button is visible, and the key is
            // consumed either way, so the base handler never receives it.
            if (keyCode == Keycode.F1)
            {
                if (BackImageView.Visibility == ViewStates.Visible)
                {
                    BackImageView.PerformClick();
                }
                return true;
            }

            return base.OnKeyDown(keyCode, e);
        }
    }
}
