/*
 * Shows a tappable list of partners taken from the shared data store under "Q_List" and returns
 * the code of the one chosen. The launching intent's mode integer picks suppliers, customers or
 * receivers and sets the title. SetControls binds the views and copies the stored list into
 * partnerSearchResultList. dispPartners, called from ActivityInit, caps that list at 30 and builds
 * one row per partner from hidden template views. Tapping a row returns the code as
 * Intent_PartnerCode with Result.Ok; the back button or F1 closes the screen without setting a
 * result.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Xamarin.Common;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using Exception = System.Exception;
using ApplicationStore = MelleLix.ZaikoSuite.Framework.Application;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp
{
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class PartnerSelectActivity : AbstractActivity
    {
        /// <summary>
        /// The integer intent extra is cast straight to this enum, so 0 is Supplier, 1 Customer and
        /// 2 Receiver.
        /// </summary>
        public enum Mode { Supplier, Customer, Receiver }
        private Mode operatingMode = Mode.Supplier;

        /// <summary>
        /// Holds suppliers, customers or receivers alike through their common Partner type.
        /// </summary>
        private List<Partner> partnerSearchResultList = new List<Partner>();

        private LinearLayout ArticleListLayout;
        private TextView TitleTextView;
        private TextView CounterTextView;
        /// <summary>
        /// Hidden row template; each new row copies its focusability, background and layout
        /// parameters.
        /// </summary>
        private RelativeLayout ArticleItemLayoutTemplete;


        /// <summary>
        /// Hidden label templates supply the text size, colours, background, gravity and layout
        /// rules for the labels in each row.
        /// </summary>
        private MultilineTextView KeyCodeLabelTemplete;
        private MultilineTextView ArticleCodeLabelTemplete;
        private MultilineTextView ArticleNameLabelTemplete;

        private ImageView ArticleImageTemplete;

        private ImageView BackImageView;
        private TextView BackTextView;



        protected override void OnCreate(Bundle savedInstanceState)
        {
            // A missing extra gives 0, which is Supplier mode.
            operatingMode = (Mode)Intent.GetIntExtra(Intent_Mode, 0);

            base.OnCreate(savedInstanceState);
        }


        protected override void ActivityInit()
        {
            base.ActivityInit();

            dispPartners();
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.PartnerSelectActivity);
            // UIControlの設定
            TitleTextView = FindViewById<TextView>(Resource.Id.TitleTextView); // タイトル文字列
            CounterTextView = FindViewById<TextView>(Resource.Id.CounterTextView);

            ArticleListLayout = FindViewById<LinearLayout>(Resource.Id.ArticleListLayout); // 表示一覧
            ArticleItemLayoutTemplete = FindViewById<RelativeLayout>(Resource.Id.ArticleItemLayoutTemplete); // 雛形

            KeyCodeLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.KeyCodeLabelTemplete);
            ArticleCodeLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabelTemplete);
            ArticleNameLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.ArticleNameLabelTemplete);

            ArticleImageTemplete = FindViewById<ImageView>(Resource.Id.ArticleImageTemplete);
            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);

            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;

            // フッターボタンの設定
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);


            if (operatingMode == Mode.Supplier)
            {
                TitleTextView.Text = ItemName.Instance[Items.Supplier] + "選択";

                // "Q_List" must hold a list of the type that matches the mode, or the cast throws
                // InvalidCastException. When it is null, the list stays empty and dispPartners
                // throws.
                if (ApplicationStore.Instance.DataStore["Q_List"] != null)
                {
                    List<Supplier> partnerlist = (List<Supplier>)ApplicationStore.Instance.DataStore["Q_List"];
                    partnerlist.ForEach(partner =>
                    {
                        partnerSearchResultList.Add(partner);
                    });
                }

            }
			else if (operatingMode == Mode.Customer)
            {
                TitleTextView.Text = ItemName.Instance[Items.Customer] + "選択";

				if (ApplicationStore.Instance.DataStore["Q_List"] != null)
				{
					List<Customer> partnerlist = (List<Customer>)ApplicationStore.Instance.DataStore["Q_List"];
					partnerlist.ForEach(partner =>
					{
						partnerSearchResultList.Add(partner);
					});
				}
			}
			else
			{
				// Any mode other than Supplier or Customer, out-of-range values included, is
				// treated as Receiver.
				TitleTextView.Text = ItemName.Instance[Items.Receiver] + "選択";

				if (ApplicationStore.Instance.DataStore["Q_List"] != null)
				{
					List<Receiver> partnerlist = (List<Receiver>)ApplicationStore.Instance.DataStore["Q_List"];
					partnerlist.ForEach(partner =>
					{
						partnerSearchResultList.Add(partner);
					});
				}
				
            }
        }

        private void BackButton_Clicked(object sender, System.EventArgs e)
        {
            Finish();
        }




        private void dispPartners()
        {
            // An empty list throws an ApplicationException whose message says there is nothing to
            // select.
            int count = partnerSearchResultList.Count;
            if (count == 0)
                throw new ApplicationException("選択できる情報がありません");

            // BHTでのリストは30件まで表示
            int removecount = count - 30;
            if (removecount > 0)
            {
                partnerSearchResultList.RemoveRange(30, removecount);
                CounterTextView.SetTextColor(Android.Graphics.Color.Red);
            }
            CounterTextView.Text = partnerSearchResultList.Count.ToString() + "件";

            // リスト行登録処理
            ArticleListLayout.RemoveAllViews();

            foreach (Partner partner in partnerSearchResultList)
            {
                RelativeLayout newArticleLayout = createNewItem(partner);
                ArticleListLayout.AddView(newArticleLayout, ArticleItemLayoutTemplete.LayoutParameters);
            }
        }

        /// <summary>
        /// Builds one row in code from the templates. Each background is copied through its
        /// constant state and Mutate, so the row gets its own drawable instead of sharing state
        /// with the template.
        /// </summary>
        private RelativeLayout createNewItem(Partner partner)
        {
            RelativeLayout newArticleLayout = new RelativeLayout(this);
            newArticleLayout.Focusable = ArticleItemLayoutTemplete.Focusable;
            newArticleLayout.Background = ArticleItemLayoutTemplete.Background.GetConstantState().NewDrawable().Mutate();
            // The handler captures this row's partner and passes its code to onSelectPartner.
            newArticleLayout.Click += (s, e) =>
            {
                onSelectPartner(partner.Code.CodeValue);
            };

            MultilineTextView KeyCodeLabel = new MultilineTextView(this);
            // The label needs an Id because RelativeLayout rules name views by Id; the name label
            // below is anchored to it.
            KeyCodeLabel.Id = KeyCodeLabel.JniIdentityHashCode;
            KeyCodeLabel.Text = partner.Code.CodeValue;
            KeyCodeLabel.SetTextSize(Android.Util.ComplexUnitType.Px, KeyCodeLabelTemplete.TextSize);
            KeyCodeLabel.SetTextColor(KeyCodeLabelTemplete.TextColors);
            KeyCodeLabel.Background = KeyCodeLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
            KeyCodeLabel.Gravity = KeyCodeLabelTemplete.Gravity;

            RelativeLayout.LayoutParams keyCodeParam = new RelativeLayout.LayoutParams(KeyCodeLabelTemplete.LayoutParameters);
            newArticleLayout.AddView(KeyCodeLabel, keyCodeParam);

            // ---- ↑ID作成のためにいったんスタックしました ----

            MultilineTextView ArticleNameLabel = new MultilineTextView(this);
            ArticleNameLabel.Text = partner.ShortNameOrCombinedName;
            ArticleNameLabel.SetTextSize(Android.Util.ComplexUnitType.Px, ArticleNameLabelTemplete.TextSize);
            ArticleNameLabel.SetTextColor(ArticleNameLabelTemplete.TextColors);
            ArticleNameLabel.Background = ArticleNameLabelTemplete.Background.GetConstantState().NewDrawable().Mutate();
            ArticleNameLabel.Ellipsize = ArticleNameLabelTemplete.Ellipsize;
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);

            RelativeLayout.LayoutParams articleNameParam = new RelativeLayout.LayoutParams(ArticleNameLabelTemplete.LayoutParameters);
            // The Below rule copied from the template points at the template's anchor, so it is
            // replaced with one that points at this row's code label.
            articleNameParam.RemoveRule(LayoutRules.Below);
            articleNameParam.AddRule(LayoutRules.Below, KeyCodeLabel.Id);
            newArticleLayout.AddView(ArticleNameLabel, articleNameParam);

            return newArticleLayout;
        }
        /// <summary>
        /// Reuses the activity's own launching Intent as the result data, with the code added.
        /// </summary>
        private void onSelectPartner(string code)
        {
            DeviceService.Instance.BeepOK();
            Intent.PutExtra(Intent_PartnerCode, code);
            SetResult(Result.Ok, Intent);
            Finish();
        }



        /// <summary>
        /// F1 acts as the back button only while that button is visible, but the key is consumed
        /// either way.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible)
                        BackImageView.PerformClick();
                    return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

    }
}
