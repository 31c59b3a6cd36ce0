/*
 * Shows a list of messages from the application data store under "Q_MessageList", one row per
 * message: its title, then a code line and a name line for each of its articles. SetControls reads
 * the Intent extras and sets up the footer for one of two modes. In confirm mode (ToConfirm true)
 * the 戻る button reports Canceled and the 登録 button reports Ok. Otherwise only Back is shown, and
 * it reports Ok. ActivityInit builds the rows by copying text size, colours, background, gravity
 * and layout parameters from template views in MessageNoticeView2, and the F1 and F4 hardware keys
 * press whichever footer button applies.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.Framework;
using static MelleLix.ZaikoSuite.Maui.Common.CommonInfo;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using GridLayout = AndroidX.GridLayout.Widget.GridLayout;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity
{
    [Activity(
        Label = "",
        Theme = "@style/MainTheme",
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustPan
        )]
    public class MessageNoticeActivity2 : AbstractActivity
    {
        /// <summary>
        /// Intent extra keys that callers use to configure the notice when they start this
        /// activity.
        /// </summary>
        public const string Intent_NoticeType = "NoticeType";
        public const string Intent_Title = "Title";
        public const string Intent_Content = "Content";
        public const string Intent_ToConfirm = "ToConfirm";

        public enum MessageNoticeType
        {
            /// <summary>
            /// Used as the notice type when the caller passes no NoticeType extra.
            /// </summary>
            StockMinus,
        }

        #region "内部変数"
        private MessageNoticeType noticeType;
        private string title;
        /// <summary>
        /// Chooses between confirm mode (two answers) and notice mode (a single Back button); it
        /// drives the footer, key handling and state restore.
        /// </summary>
        private bool toConfirm;

        private RelativeLayout RootLayout;
        private TextView TitleTextView;
        private ScrollView ArticleListScrollView;
        private LinearLayout ArticleListLayout;
        /// <summary>
        /// Its LayoutParameters are reused for every row added in ActivityInit.
        /// </summary>
        private RelativeLayout ArticleItemLayoutTemplete;
        /// <summary>
        /// Row titles copy their styling from this view; it is only read, never filled with data.
        /// </summary>
        private MultilineTextView TitleTemplete;
        /// <summary>
        /// Each row's article-line view copies its styling and layout parameters from this view.
        /// </summary>
        private MultilineTextView ArticleLabelTemplete;

        private GridLayout FooterLayout;
        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView AnswerNoImageView;
        private TextView AnswerNoTextView;
        private ImageView AnswerYesImageView;
        private TextView AnswerYesTextView;
        #endregion

        #region "イベントハンドラ"
        protected override void SetControls()
        {
            SetContentView(Resource.Layout.MessageNoticeView2);
            RootLayout = FindViewById<RelativeLayout>(Resource.Id.RootLayout);
            TitleTextView = FindViewById<TextView>(Resource.Id.TitleTextView);
            ArticleListScrollView = FindViewById<ScrollView>(Resource.Id.ArticleListScrollView);
            ArticleListLayout = FindViewById<LinearLayout>(Resource.Id.ArticleListLayout);
            ArticleItemLayoutTemplete = FindViewById<RelativeLayout>(Resource.Id.ArticleItemTemplete);
            TitleTemplete = FindViewById<MultilineTextView>(Resource.Id.TitleLabelTextView);
            ArticleLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.ArticleLabelTextView);

            FooterLayout = FindViewById<GridLayout>(Resource.Id.FooterLayout);
            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            AnswerNoImageView = FindViewById<ImageView>(Resource.Id.AnswerNoImageView);
            AnswerNoTextView = FindViewById<TextView>(Resource.Id.AnswerNoTextView);
            AnswerYesImageView = FindViewById<ImageView>(Resource.Id.AnswerYesImageView);
            AnswerYesTextView = FindViewById<TextView>(Resource.Id.AnswerYesTextView);


            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            AnswerNoImageView.Click += AnswerNoButton_Clicked;
            AnswerNoTextView.Click += AnswerNoButton_Clicked;
            AnswerYesImageView.Click += AnswerYesButton_Clicked;
            AnswerYesTextView.Click += AnswerYesButton_Clicked;

            // The int extra is cast straight to the enum, and StockMinus is the default when the
            // extra is absent.
            noticeType = (MessageNoticeType)Intent.GetIntExtra(MessageNoticeActivity2.Intent_NoticeType, (int)MessageNoticeType.StockMinus);
            title = Intent.GetStringExtra(MessageNoticeActivity2.Intent_Title);
            // If the caller does not set ToConfirm, the screen opens in notice mode.
            toConfirm = Intent.GetBooleanExtra(MessageNoticeActivity2.Intent_ToConfirm, false);
            TitleTextView.Background = GetDrawable(Resource.Color.common_title_default);
            TitleTextView.SetTextColor(GetColorStateList(Resource.Color.common_title_text_default));
            TitleTextView.SetTextSize(Android.Util.ComplexUnitType.Px, Resources.GetDimension(Resource.Dimension.HeaderTitleFontSize));
            TitleTextView.SetTypeface(TitleTextView.Typeface, TypefaceStyle.Bold);
            AnswerNoTextView.Text = "戻る";
            AnswerNoImageView.SetImageResource(Resource.Drawable.normal_menu_clear);
            AnswerYesTextView.Text = "登録";
            AnswerYesImageView.SetImageResource(Resource.Drawable.normal_menu_registration);
            TitleTextView.Text = title;
            // In confirm mode Back is removed and the No and Yes buttons stay visible.
            if (toConfirm)
            {
                BackImageView.Visibility = ViewStates.Gone;
                BackTextView.Visibility = ViewStates.Gone;
            }
            else
            {
                // In notice mode No is Gone, so it gives up its place in the grid, while Yes is
                // only Invisible, so it keeps its place and the footer layout does not shift;
                // OnKeyDown checks this visibility, so F4 does nothing in this mode.
                AnswerNoImageView.Visibility = ViewStates.Gone;
                AnswerNoTextView.Visibility = ViewStates.Gone;
                AnswerYesImageView.Visibility = ViewStates.Invisible;
                AnswerYesTextView.Visibility = ViewStates.Invisible;
            }
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(AnswerNoImageView, AnswerNoTextView, 1);
            SetFooterMenuBackColor(AnswerYesImageView, AnswerYesTextView, 4);
        }

        protected override void ActivityInit()
        {
            base.ActivityInit();

            // The stored value must be a List<MessageInfo>; a value of any other type becomes null
            // here and the loop below throws.
            var MessageInfoList = Framework.Application.Instance.DataStore["Q_MessageList"] as List<MessageInfo>;
            // Clears the list before filling it, so calling ActivityInit again rebuilds the rows
            // instead of adding them twice.
            ArticleListLayout.RemoveAllViews();
            foreach (var o in MessageInfoList)
            {
                RelativeLayout itemLayout = createNewItem(o);
                ArticleListLayout.AddView(itemLayout, ArticleItemLayoutTemplete.LayoutParameters);
            }
            // Starts the rebuilt list at its top.
            ArticleListScrollView.ScrollTo(0, 0);
        }

        /// <summary>
        /// Builds one row as a RelativeLayout with the message title and, below it, a single text
        /// view that holds two lines for each article.
        /// </summary>
        private RelativeLayout createNewItem(MessageInfo messageResult)
        {
            RelativeLayout retLayout = new RelativeLayout(this);
            //Title
            MultilineTextView newTitle = new MultilineTextView(this);
            // The new view needs a non-zero id so that the article view's Below rule can refer to
            // it; the id only has to be unique within this row.
            newTitle.Id = newTitle.JniIdentityHashCode;
            newTitle.Text = messageResult.title;
            newTitle.SetTextSize(Android.Util.ComplexUnitType.Px, TitleTemplete.TextSize);
            newTitle.SetTextColor(TitleTemplete.TextColors);
            // A new, mutated drawable is taken from the template's constant state, so a change to
            // one row's background does not affect the template or other rows.
            newTitle.Background = TitleTemplete.Background.GetConstantState().NewDrawable().Mutate();
            newTitle.Gravity = TitleTemplete.Gravity;
            // The layout parameters are copied from the template and then get the list row margins
            // on both sides.
            RelativeLayout.LayoutParams titleParams = new RelativeLayout.LayoutParams(TitleTemplete.LayoutParameters);
            titleParams.LeftMargin = (int)Resources.GetDimension(Resource.Dimension.ListRowMargin);
            titleParams.RightMargin = (int)Resources.GetDimension(Resource.Dimension.ListRowMargin);
            retLayout.AddView(newTitle, titleParams);

            string articleCodeString = "";
            foreach (var article in messageResult.articles)
            {
                // The system setting chooses between the article code and the barcode. Each
                // article adds its code and its name, each ending in a newline, so two articles
                // give four lines.
                articleCodeString += (helper.SystemSettings.ArticleCodeInputSearch) ? article.ArticleCode.CodeValue + System.Environment.NewLine : article.Barcode.CodeValue + System.Environment.NewLine;
                articleCodeString += article.ShortNameOrCombinedName + System.Environment.NewLine;
            }
            MultilineTextView newArticleCode = new MultilineTextView(this);
            newArticleCode.Id = newArticleCode.JniIdentityHashCode;
            newArticleCode.Text = articleCodeString;
            newArticleCode.SetTextSize(Android.Util.ComplexUnitType.Px, ArticleLabelTemplete.TextSize);
            newArticleCode.SetTextColor(ArticleLabelTemplete.TextColors);
            newArticleCode.Background = ArticleLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
            newArticleCode.Gravity = ArticleLabelTemplete.Gravity;
            RelativeLayout.LayoutParams articleCodeParams = new RelativeLayout.LayoutParams(ArticleLabelTemplete.LayoutParameters);
            // The copied parameters still carry the template's Below and LeftOf rules, which point
            // at template views. They are removed so the view is placed only under this row's own
            // title.
            articleCodeParams.RemoveRule(LayoutRules.Below);
            articleCodeParams.RemoveRule(LayoutRules.LeftOf);
            articleCodeParams.AddRule(LayoutRules.Below, newTitle.Id);
            articleCodeParams.LeftMargin = (int)Resources.GetDimension(Resource.Dimension.ListRowMargin);
            articleCodeParams.RightMargin = (int)Resources.GetDimension(Resource.Dimension.ListRowMargin);
            retLayout.AddView(newArticleCode, articleCodeParams);

            return retLayout;
        }

        /// <summary>
        /// When the activity is rebuilt from saved state in confirm mode, it closes at once with
        /// Canceled and does not ask again.
        /// </summary>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            if (toConfirm)
            {
                SetResult(Result.Canceled, Intent);
                Finish();
            }
        }


        /// <summary>
        /// Back (notice mode) and Yes (confirm mode) both return Ok, and No returns Canceled. Each
        /// passes the starting Intent back as result data, so the caller gets its own extras back.
        /// </summary>
        void BackButton_Clicked(object sender, EventArgs e)
        {
            SetResult(Result.Ok, Intent);
            Finish();
        }
        void AnswerNoButton_Clicked(object sender, EventArgs e)
        {
            SetResult(Result.Canceled, Intent);
            Finish();
        }
        void AnswerYesButton_Clicked(object sender, EventArgs e)
        {
            SetResult(Result.Ok, Intent);
            Finish();
        }
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                // F1 presses the dismiss button that the current mode shows: No in confirm mode,
                // Back in notice mode.
                case Keycode.F1: //右スキャンボタン
                    if (toConfirm)
                    {
                        AnswerNoImageView.PerformClick();
                    }
                    else
                    {
                        BackImageView.PerformClick();
                    }
                    return true;
                // F4 presses Yes only while it is visible, which means only in confirm mode. The
                // key is consumed in either case.
                case Keycode.F4: //左スキャンボタン　未確認警告の場合は登録機能を実行
                    {
                        if (AnswerYesImageView.Visibility == ViewStates.Visible)
                            AnswerYesImageView.PerformClick();
                    }
                    return true;
                default:
                    // Any other key goes to the default handling.
                    return base.OnKeyDown(keyCode, e);
            }
        }

        #endregion
    }
}
