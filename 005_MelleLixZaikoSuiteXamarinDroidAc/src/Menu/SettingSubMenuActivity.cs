/*
 * Shows a settings submenu titled by the "MenuName" intent extra. When the name is the
 * initial-header-value menu, it lists entries that open the initial supplier and initial customer
 * setting screens; for any other name the list is empty. Rows are cloned from a template TextView,
 * and on BHT devices with a hardware keyboard they get full-width number prefixes. Number keys 1
 * to 9 pick rows. When a child screen opened with SlipInput returns, this screen closes with
 * Result.Ok. The back buttons, the toolbar Home item and back-like keys close it with a slide
 * animation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Xamarin.Common;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using Exception = System.Exception;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu
{
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SettingSubMenuActivity : AbstractActivity
    {
		/// <summary>
		/// Set from the intent in SetControls; it decides which menu entries are built.
		/// </summary>
		protected string MenuName = "";
        // UIコントロール

        private LinearLayout menuListLayout;
        private ImageView titlebackButtonImage;
        // フッターメニュー
        private ImageView backButtonImage;
        private TextView backButtonText;
        private TextView warehouseNameLabel;
        private TextView accountNameLabel;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // Any return from a screen opened with SlipInput closes this submenu with
                // Result.Ok, whatever the child's result code.
                RequestCode reqCode = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);
                if (reqCode.Equals(RequestCode.SlipInput))
                {
                    SetResult(Result.Ok, Intent);
                    Finish();
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex, false);
            }
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.SettingSubMenuActivity);

            warehouseNameLabel = FindViewById<TextView>(Resource.Id.warehouseNameLabel);
            accountNameLabel = FindViewById<TextView>(Resource.Id.accountNameLabel);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            // UIControlの設定
            TextView titleTextView = FindViewById<TextView>(Resource.Id.titleTextView); // タイトル文字列
            MenuName = Intent.GetStringExtra("MenuName");
            titleTextView.Text = MenuName;

            menuListLayout = FindViewById<LinearLayout>(Resource.Id.menuListLayout); // 表示するリスト

            TextView itemTemplete = FindViewById<TextView>(Resource.Id.menuItemTemplete); // リストアイテム
            // orgParam is the template's own LayoutParameters object and is passed to every row,
            // so the height change below applies to all rows.
            ViewGroup.LayoutParams orgParam = itemTemplete.LayoutParameters;
            if (DeviceIsBHT && DeviceHasHardwareKeyboard)
            {
                // 高さ修正
                orgParam.Height = (int)Resources.GetDimension(Resource.Dimension.menuItemHeight_Small);
            }

            // Each entry pairs a row label with the click handler that opens its screen.
            List<Tuple<string, EventHandler>> menus = new List<Tuple<string, EventHandler>>();
            ApplicationEditionType editionType = ApplicationDefinition.Edition.Type;

            if (MenuName == "実績ヘッダ初期値")
            {
                // 実績ヘッダ初期値
                menus.Add(new Tuple<string, EventHandler>("仕入先", (s, e) =>
                {
                    // Rows are disabled for a second, so a second tap in that time does not start
                    // another screen.
                    menuDisableTemporary();
                    Intent intent = new Intent(this, typeof(Setting.InitialSupplierSettingActivity));
                    // Opening with SlipInput makes OnActivityResult close this submenu when the
                    // setting screen returns.
                    StartActivityForResult(intent, (int)RequestCode.SlipInput);
                    OverridePendingTransition(0, 0);
                }));
                menus.Add(new Tuple<string, EventHandler>("出荷先", (s, e) =>
                {
                    menuDisableTemporary();
                    Intent intent = new Intent(this, typeof(Setting.InitialCustomerSettingActivity));
                    StartActivityForResult(intent, (int)RequestCode.SlipInput);
                    OverridePendingTransition(0, 0);
                }));
            }

            menuListLayout.RemoveAllViews();
            int i = 0;
            foreach (Tuple<string, EventHandler> info in menus)
            {
                TextView btn = cloneItem(itemTemplete);
                btn.Text = info.Item1;
                if (DeviceIsBHT && DeviceHasHardwareKeyboard)
                {
                    // HWKeyつきBHT
                    btn.Text = ((char)('１' + i)) + "." + btn.Text;
                }
                btn.Click += info.Item2;
                menuListLayout.AddView(btn, orgParam);
                i++;
            }

            // The first row takes focus; without a hardware keyboard the focus is cleared again.
            if (menuListLayout.ChildCount > 0)
            {
                menuListLayout.GetChildAt(0).RequestFocus();

                if (!DeviceHasHardwareKeyboard)
                    menuListLayout.GetChildAt(0).ClearFocus();
            }

            // フッターメニューの設定
            warehouseNameLabel.Visibility = ViewStates.Gone;
            accountNameLabel.Visibility = ViewStates.Gone;

            titlebackButtonImage = FindViewById<ImageView>(Resource.Id.titlebackButtonImage);
            backButtonImage = FindViewById<ImageView>(Resource.Id.backButtonImage);
            backButtonText = FindViewById<TextView>(Resource.Id.backButtonText);

            titlebackButtonImage.Click += BackButton_Clicked;
            backButtonImage.Click += BackButton_Clicked;
            backButtonText.Click += BackButton_Clicked;
            SetFooterMenuBackColor(backButtonImage, backButtonText, 1);
        }

        /// <summary>
        /// Copies only the appearance and focusability; the layout parameters are supplied when the
        /// row is added.
        /// </summary>
        private TextView cloneItem(TextView baseItem)
        {
            TextView newItem = new TextView(this);
            newItem.SetTextColor(baseItem.TextColors);
            newItem.Background = baseItem.Background.GetConstantState().NewDrawable().Mutate();
            newItem.SetTextSize(Android.Util.ComplexUnitType.Px, baseItem.TextSize);
            newItem.SetPadding(
                baseItem.PaddingLeft,
                baseItem.PaddingTop,
                baseItem.PaddingRight,
                baseItem.PaddingBottom);
            newItem.Gravity = baseItem.Gravity;

            newItem.Focusable = baseItem.Focusable;
            return newItem;
        }
        /// <summary>
        /// Each row is disabled and re-enabled 1000 ms later by its own posted callback; v is
        /// declared inside the loop, so each callback captures its own row.
        /// </summary>
        private void menuDisableTemporary()
        {
            for (int i = 0; i < menuListLayout.ChildCount; i++)
            {
                View v = menuListLayout.GetChildAt(i);
                v.Enabled = false;
                new Handler().PostDelayed(() =>
                {
                    v.Enabled = true;
                }, 1000);
            }
        }


        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The toolbar's Home item closes the screen with the same slide animation as the
                // back button.
                case Android.Resource.Id.Home:  //ActionBarのbackなら
                    Finish();
                    OverridePendingTransition(Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_out_bottom);
                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void LogoutButton_Clicked(object sender, System.EventArgs e)
        {
            Finish();

            // ログアウト処理
            Intent logoutIntent = new Intent(this, typeof(Login.LogoutActivity));
            StartActivity(logoutIntent);
        }

        private void BackButton_Clicked(object sender, System.EventArgs e)
        {
            // 戻るボタンでメニューに戻る
            Finish();
                OverridePendingTransition(Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_out_bottom);
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                // 戻る扱い
                case Keycode.Back:
                case Keycode.DpadLeft:
                case Keycode.Escape:
                case Keycode.F1:
                    backButtonImage.PerformClick();
                    return true;
            }

            // Num1 maps to row 0; for example, Num2 picks the second row. GetChildAt returns null
            // for a key with no row, and the key goes on to base handling.
            if (Keycode.Num1 <= keyCode && keyCode <= Keycode.Num9)
            {
                // 数字キー
                View view = menuListLayout.GetChildAt(keyCode - Keycode.Num1);
                if (view != null)
                {
                    view.RequestFocus();
                    // Blocks for at most 500 ms while a background task polls until the row has
                    // focus, then sends Enter and clicks the row.
                    Task.Run(() =>
                    {
                        while (!view.HasFocus) { }
                    }).Wait(500);
                    DispatchKeyEvent(new KeyEvent(e.Action, Keycode.Enter));
                    view.PerformClick();
                    return true;
                }
            }
            return base.OnKeyDown(keyCode, e);
        }

    }
}
