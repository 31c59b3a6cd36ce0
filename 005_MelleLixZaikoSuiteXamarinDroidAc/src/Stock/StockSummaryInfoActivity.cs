/*
 * Shows one stock summary record, taken from the shared application DataStore, as a single article
 * card with a grid of stock quantities. SetControls loads the layout, binds the views, hides
 * sections according to system settings and the edition, and fills the captions. ActivityInit then
 * fills the values through dispArticles. The Back footer item closes the screen. The Skip footer
 * item puts the warehouse and article into the DataStore and opens StockDetailActivity in browse
 * mode. The hardware keys F1 and F4 press these two footer items.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Common;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using Java.Interop;
using System;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock
{
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class StockSummaryInfoActivity : AbstractActivity
    {
        /// <summary>
        /// Assigned in SetControls from the DataStore entry "Q_Stock_Summary". If that entry holds
        /// null, the cast succeeds but dispArticles and SkipButton_Clicked throw
        /// NullReferenceException when they dereference it.
        /// </summary>
        private StockSummary stockSummary = null;

        /// <summary>
        /// These views show the one article this screen displays. Their text and visibility are set
        /// directly in SetControls and dispArticles.
        /// </summary>
        private LinearLayout ArticleListLayout;
        private RelativeLayout ArticleItemLayoutTemplete;
        private MultilineTextView WarehouseLabelTemplete;
        private MultilineTextView KeyCodeLabelTemplete;
        private MultilineTextView ArticleCodeLabelTemplete;
        private MultilineTextView ArticleNameLabelTemplete;
        private ImageView ArticleImageTemplete;
        /// <summary>
        /// Caption views for the quantity grid; SetControls fills them with item names.
        /// </summary>
        private TextView ExistingQuantityTextView;
        private TextView ShipmentIndicatedQuantityTextView;
        private TextView ShipmentReservedQuantityTextView;
        private TextView UnshippableQuantityTextView;
        private TextView ShippableQuantityTextView;
        private TextView ArrivalScheduledQuantityTextView;
        private TextView AvailableQuantityTextView;
        private TextView OrderPointTextView;
        private TextView ArticlUnitTextView;
        /// <summary>
        /// Value views paired with the captions above; dispArticles fills them from stockSummary.
        /// </summary>
        private TextView ExistingQuantityDisplayTextView;
        private TextView ShipmentIndicatedQuantityDisplayTextView;
        private TextView ShipmentReservedQuantityDisplayTextView;
        private TextView UnshippableQuantityDisplayTextView;
        private TextView ShippableQuantityDisplayTextView;
        private TextView ArrivalScheduledQuantityDisplayTextView;
        private TextView AvailableQuantityDisplayTextView;
        private TextView OrderPointDisplayTextView;
        private TextView ArticlUnitDisplayTextView;
        /// <summary>
        /// Grid sections that SetControls hides depending on system settings and the edition.
        /// </summary>
        private AndroidX.GridLayout.Widget.GridLayout ShipmentIndicationGridLayout;
        private AndroidX.GridLayout.Widget.GridLayout ShipmentReservationGridLayout;
        private AndroidX.GridLayout.Widget.GridLayout ArrivalSchaduleGridLayout;
        private AndroidX.GridLayout.Widget.GridLayout AvailableGridLayout;
        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SkipImageView;
        private TextView SkipTextView;

        protected override void ActivityInit()
        {
            // base.ActivityInit runs first. dispArticles reads stockSummary and the bound views,
            // so it must run only after SetControls has assigned them.
            base.ActivityInit();

            dispArticles();
        }

        protected override void SetControls()
        {
            // This must come before every FindViewById call, because those lookups search the
            // content view. Without it they return null and the Click subscriptions below throw.
            SetContentView(MelleLix.ZaikoSuite.Xamarin.Droid.Resource.Layout.activity_stock_summary_info);

            // The cast throws InvalidCastException if the entry holds any type other than
            // StockSummary.
            stockSummary = (StockSummary)MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Stock_Summary"];

            this.ArticleListLayout = FindViewById<LinearLayout>(Resource.Id.articleListLayout);
            this.WarehouseLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.warehouseLabelTemplete);
            this.ArticleItemLayoutTemplete = FindViewById<RelativeLayout>(Resource.Id.articleItemLayoutTemplete);
            this.KeyCodeLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.keyCodeLabelTemplete);
            this.ArticleCodeLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.articleCodeLabelTemplete);
            this.ArticleNameLabelTemplete = FindViewById<MultilineTextView>(Resource.Id.articleNameLabelTemplete);
            this.ArticleImageTemplete = FindViewById<ImageView>(Resource.Id.articleImageTemplete);
            this.ExistingQuantityTextView = FindViewById<TextView>(Resource.Id.ExistingQuantityTextView);
            this.ShipmentIndicatedQuantityTextView = FindViewById<TextView>(Resource.Id.ShipmentIndicatedQuantityTextView);
            this.ShipmentReservedQuantityTextView = FindViewById<TextView>(Resource.Id.ShipmentReservedQuantityTextView);
            this.UnshippableQuantityTextView = FindViewById<TextView>(Resource.Id.UnshippableQuantityTextView);
            this.ShippableQuantityTextView = FindViewById<TextView>(Resource.Id.ShippableQuantityTextView);
            this.ArrivalScheduledQuantityTextView = FindViewById<TextView>(Resource.Id.ArrivalScheduledQuantityTextView);
            this.AvailableQuantityTextView = FindViewById<TextView>(Resource.Id.AvailableQuantityTextView);
            this.OrderPointTextView = FindViewById<TextView>(Resource.Id.OrderPointTextView);
            this.ArticlUnitTextView = FindViewById<TextView>(Resource.Id.ArticlUnitTextView);
            this.ExistingQuantityDisplayTextView = FindViewById<TextView>(Resource.Id.ExistingQuantityDisplayTextView);
            this.ShipmentIndicatedQuantityDisplayTextView = FindViewById<TextView>(Resource.Id.ShipmentIndicatedQuantityDisplayTextView);
            this.ShipmentReservedQuantityDisplayTextView = FindViewById<TextView>(Resource.Id.ShipmentReservedQuantityDisplayTextView);
            this.UnshippableQuantityDisplayTextView = FindViewById<TextView>(Resource.Id.UnshippableQuantityDisplayTextView);
            this.ShippableQuantityDisplayTextView = FindViewById<TextView>(Resource.Id.ShippableQuantityDisplayTextView);
            this.ArrivalScheduledQuantityDisplayTextView = FindViewById<TextView>(Resource.Id.ArrivalScheduledQuantityDisplayTextView);
            this.AvailableQuantityDisplayTextView = FindViewById<TextView>(Resource.Id.AvailableQuantityDisplayTextView);
            this.OrderPointDisplayTextView = FindViewById<TextView>(Resource.Id.OrderPointDisplayTextView);
            this.ArticlUnitDisplayTextView = FindViewById<TextView>(Resource.Id.ArticlUnitDisplayTextView);
            this.ShipmentIndicationGridLayout = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.shipmentIndicationGridLayout);
            this.ShipmentReservationGridLayout = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.shipmentReservationGridLayout);
            this.ArrivalSchaduleGridLayout = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.arrivalSchaduleGridLayout);
            this.AvailableGridLayout = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.availableGridLayout);
            this.BackImageView = FindViewById<ImageView>(Resource.Id.backImageView);
            this.BackTextView = FindViewById<TextView>(Resource.Id.backTextView);
            this.SkipImageView = FindViewById<ImageView>(Resource.Id.skipImageView);
            this.SkipTextView = FindViewById<TextView>(Resource.Id.skipTextView);
            // The image and the text of each footer item share one handler, so tapping either one
            // has the same effect.
            this.BackImageView.Click += BackButton_Clicked;
            this.BackTextView.Click += BackButton_Clicked;
            this.SkipImageView.Click += SkipButton_Clicked;
            this.SkipTextView.Click += SkipButton_Clicked;

            // This only hides the secondary code label. dispArticles still sets its text.
            if (helper.SystemSettings.DisplayArticleCode == false)
            {
                ArticleCodeLabelTemplete.Visibility = ViewStates.Gone;
            }

            // The reservation grid stays visible only when both the reservation setting is on and
            // the PeriodicalInventory function is enabled. For example, with the setting on but
            // the function disabled, the grid is hidden.
            if (helper.SystemSettings.ShipmentReservationEnabled == false || ApplicationDefinition.Edition.IsEnabled(ApplicationFunctionEnum.PeriodicalInventory) == false)
            {
                ShipmentReservationGridLayout.Visibility = ViewStates.Gone;
            }

            // When the PeriodicalInventory function is disabled, this hides three more grids.
            // Together with the check above, all four grids are then gone, whatever the
            // reservation setting says.
            if (ApplicationDefinition.Edition.IsEnabled(ApplicationFunctionEnum.PeriodicalInventory) == false)
            {
                ShipmentIndicationGridLayout.Visibility = ViewStates.Gone;
                ArrivalSchaduleGridLayout.Visibility = ViewStates.Gone;
                AvailableGridLayout.Visibility = ViewStates.Gone;
            }

            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            // The captions come from the ItemName lookup keyed by the Items enum, not from text in
            // the layout.
            ExistingQuantityTextView.Text = ItemName.Instance[Items.ExistingQuantity];
            ShipmentIndicatedQuantityTextView.Text = ItemName.Instance[Items.ShipmentIndicatedQuantity];
            ShipmentReservedQuantityTextView.Text = ItemName.Instance[Items.ShipmentReservedQuantity];
            UnshippableQuantityTextView.Text = ItemName.Instance[Items.UnshippableQuantity];
            ShippableQuantityTextView.Text = ItemName.Instance[Items.ShippableQuantity];
            ArrivalScheduledQuantityTextView.Text = ItemName.Instance[Items.ArrivalScheduledQuantity];
            AvailableQuantityTextView.Text = ItemName.Instance[Items.AvailableQuantity];
            OrderPointTextView.Text = ItemName.Instance[Items.OrderPoint];
            ArticlUnitTextView.Text = ItemName.Instance[Items.Unit];
        }

        private void BackButton_Clicked(object sender, System.EventArgs e)
        {
            // Closes this screen without calling SetResult first.
            this.Finish();
        }

        private void SkipButton_Clicked(object sender, System.EventArgs e)
        {
            DeviceService.Instance.BeepOK();

            // The warehouse and article are passed on through the shared DataStore, overwriting
            // any earlier values under these keys. The intent itself carries only the mode.
            MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Warehouse"] = stockSummary.Warehouse;
            MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Article"] = stockSummary.Article;

            var IntentResult = new Intent(this, typeof(StockDetailActivity));
            // This activity does not override a result handler, so any returned result goes to
            // whatever the base class does with it.
            IntentResult.PutExtra(Intent_Mode, (int)StockDetailActivity.Mode.Browse);

            // Passing 0, 0 to OverridePendingTransition turns off the transition animation for the
            // new screen.
            this.StartActivityForResult(IntentResult, (int)RequestCode.StockBrowse);
            this.OverridePendingTransition(0, 0);
        }

        private void dispArticles()
        {
            // The warehouse is shown through its own ToString.
            WarehouseLabelTemplete.Text = stockSummary.Warehouse.ToString();

            // The two labels always show both codes, one code each. When ArticleCodeInputSearch is
            // true, the key label shows the article code and the secondary label shows the
            // barcode; when it is false, they swap.
            this.KeyCodeLabelTemplete.Text = (helper.SystemSettings.ArticleCodeInputSearch ? stockSummary.Article.ArticleCode.CodeValue : stockSummary.Article.Barcode.CodeValue);
            this.ArticleCodeLabelTemplete.Text = (helper.SystemSettings.ArticleCodeInputSearch ? stockSummary.Article.Barcode.CodeValue : stockSummary.Article.ArticleCode.CodeValue);

            string pictureURL = CommonFunc.GetArticleImageURL(stockSummary.Article);
            // The picture is shown only when the URL is not an empty string and the
            // SearchConditionShowPicture setting is on. Otherwise the image view is removed from
            // the layout.
            if (pictureURL != "" && helper.SystemSettings.SearchConditionShowPicture == true)
            {
                this.ArticleImageTemplete.Visibility = ViewStates.Visible;

                SetArticleImage2(ArticleImageTemplete, pictureURL, null);
            }
            else
            {
                this.ArticleImageTemplete.Visibility = ViewStates.Gone;
            }

            this.ArticleNameLabelTemplete.Text = stockSummary.Article.ShortNameOrCombinedName;
            // The line limits follow the visibility chosen just above. With a picture the name
            // takes 2 to 4 lines; without one it takes 1 to 2 lines. Because of this, these calls
            // must come after the image branch.
            this.ArticleNameLabelTemplete.SetMinLines(this.ArticleImageTemplete.Visibility == ViewStates.Visible ? 2 : 1);
            this.ArticleNameLabelTemplete.SetMaxLines(this.ArticleImageTemplete.Visibility == ViewStates.Visible ? 4 : 2);
            // The values are shown with their default ToString, without grouping or unit
            // formatting. The unit is shown in its own view.
            ExistingQuantityDisplayTextView.Text = stockSummary.ExistingQuantity.ToString();
            ShipmentIndicatedQuantityDisplayTextView.Text = stockSummary.ShipmentIndicatedQuantity.ToString();
            ShipmentReservedQuantityDisplayTextView.Text = stockSummary.ShipmentReservedQuantity.ToString();
            UnshippableQuantityDisplayTextView.Text = stockSummary.UnshippableQuantity.ToString();
            ShippableQuantityDisplayTextView.Text = stockSummary.ShippableQuantity.ToString();
            ArrivalScheduledQuantityDisplayTextView.Text = stockSummary.ArrivalScheduledQuantity.ToString();
            AvailableQuantityDisplayTextView.Text = stockSummary.AvailableQuantity.ToString();
            OrderPointDisplayTextView.Text = stockSummary.Article.OrderPoint.ToString();
            ArticlUnitDisplayTextView.Text = stockSummary.Article.Unit;

            // Only the text length of ShippableQuantity is tested, but the padding is cleared on
            // eight value views, all except the unit. For example, 123456 has six characters, so
            // the padding is cleared; 12345 keeps the padding.
            if (stockSummary.ShippableQuantity.ToString().Length > 5)
            {
                ExistingQuantityDisplayTextView.SetPadding(0, 0, 0, 0);
                ShipmentIndicatedQuantityDisplayTextView.SetPadding(0, 0, 0, 0);
                ShipmentReservedQuantityDisplayTextView.SetPadding(0, 0, 0, 0);
                UnshippableQuantityDisplayTextView.SetPadding(0, 0, 0, 0);
                ShippableQuantityDisplayTextView.SetPadding(0, 0, 0, 0);
                ArrivalScheduledQuantityDisplayTextView.SetPadding(0, 0, 0, 0);
                AvailableQuantityDisplayTextView.SetPadding(0, 0, 0, 0);
                OrderPointDisplayTextView.SetPadding(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// F1 and F4 are always consumed (the method returns true), even when the matching footer
        /// item is hidden. Every other key goes to the base class.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                case Keycode.F1:
                    // PerformClick runs the same Click handler as a tap, so pressing the key
                    // behaves exactly like touching the footer item.
                    if (BackImageView.Visibility == ViewStates.Visible) { BackImageView.PerformClick(); }
                    return true;

                case Keycode.F4:
                    // This goes through SkipButton_Clicked, so the beep, the DataStore updates and
                    // the navigation all happen just as they do for a tap.
                    if (SkipImageView.Visibility == ViewStates.Visible) { SkipImageView.PerformClick(); }
                    return true;
            }

            return base.OnKeyDown(keyCode, e);
        }
    }
}
