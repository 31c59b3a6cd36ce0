/*
 * Shows the warehouses the signed-in account may work in; once one is picked, it stores it on
 * helper.LoginStatus and opens the main menu. SetControls binds the views and handlers.
 * ActivityInit reads those views, fills the header, builds warehouseList and opens the picker at
 * once. The list holds the account's membership warehouses in their own order when it has any,
 * otherwise every warehouse the server returns. Mode sets the back footer: hidden in Ninushi mode,
 * labelled メニュー in Menu mode, and in Login mode the back action also starts LogoutActivity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login
{
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class WarehouseSelectActivity : AbstractActivity
    {
        /// <summary>
        /// Read from the Intent_Mode int extra. NinushiSelectActivity opens this screen with
        /// Ninushi.
        /// </summary>
        public enum Mode
        {
            Login,
            Ninushi,
            Menu
        }
        private Mode mode;

        private EditText WarehouseDispText = null;
        private TextView ninushiNameLabel = null;
        private TextView accountNameLabel = null;
        /// <summary>
        /// The picker rows are built from this list in the same order, so a dialog row index
        /// selects the warehouse directly.
        /// </summary>
        private List<Warehouse> warehouseList = new List<Warehouse>();
        private ImageButton changeButton = null;
        ImageView BackImageView = null;
        ImageView SwitchImageView = null;
        TextView BackTextView = null;
        TextView SwitchTextView = null;

        protected override void ActivityInit()
        {
            // A missing extra reads as 0, which is Mode.Login.
            mode = (Mode)Intent.GetIntExtra(Intent_Mode, 0);

            // Without the shipper option, this label keeps whatever visibility the layout gives
            // it.
            if (helper.LoginStatus.Subscription.IsNinushiOptionValid)
            {
                ninushiNameLabel.Visibility = ViewStates.Visible;
                ninushiNameLabel.Text = helper.LoginStatus.Subscription.WarehouseCompanyName + "：" + helper.LoginStatus.Subscription.NinushiName;
                ninushiNameLabel.SetMinLines(1);
                ninushiNameLabel.SetMaxLines(1);
            }
            accountNameLabel.Text = helper.LoginStatus.Account.ToString();
            accountNameLabel.SetMinLines(1);
            accountNameLabel.SetMaxLines(1);

            // The full list is fetched on every initialisation, even when only membership
            // warehouses end up shown.
            var localList = ZSAPIAccess.Warehouse_GetList(helper.LoginStatus, false, false);     //ここでlist情報を保持する。
            if (helper.LoginStatus.Account.MembershipWarehouse.Count > 0)
            {
                List<Warehouse> newlist = new List<Warehouse>();
                // For example, membership codes B, A, X against a full list A, B, C give B, A. X
                // is dropped and C is never offered.
                foreach (var mw in helper.LoginStatus.Account.MembershipWarehouse)
                {
                    // MembershipWarehouse is rebuilt in the account's own order from the full
                    // list. A code missing from the full list is skipped.
                    var matched = localList.FirstOrDefault(n => n.WarehouseCode.CodeValue == mw.WarehouseCode.CodeValue);
                    if (matched != null)
                    {
                        newlist.Add(matched);
                    }
                }
                // The rebuilt list replaces the account's own MembershipWarehouse, and
                // warehouseList refers to that same list object.
                helper.LoginStatus.Account.MembershipWarehouse = newlist;
                warehouseList = helper.LoginStatus.Account.MembershipWarehouse;
            }
            else
            {
                warehouseList = localList;
            }

            // getVisibility receives false only in Ninushi mode. OnKeyDown checks the resulting
            // visibility before letting F1 act.
            BackImageView.Visibility = BackTextView.Visibility = getVisibility(mode != Mode.Ninushi, true); //商品管理系はログアウトできないので見えなくする

            // Login and Ninushi both read 戻る; only Menu reads メニュー.
            if (mode == Mode.Menu)
            {
                BackTextView.Text = "メニュー";
            }
            else
            {
                BackTextView.Text = "戻る";
            }

            // Opens the picker right away; the null arguments are never read by the handler.
            WarehoseList_Show(null, null);
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.Warehouse_Select_Layout);

            ninushiNameLabel = FindViewById<TextView>(Resource.Id.ninushiNameLabel);
            accountNameLabel = FindViewById<TextView>(Resource.Id.Account_Name);
            WarehouseDispText = FindViewById<EditText>(Resource.Id.CellBarcodeText);
            BackImageView = FindViewById<ImageView>(Resource.Id.Back_ImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.Back_TextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.Switch_ImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.Switch_TextView);
            changeButton = FindViewById<ImageButton>(Resource.Id.ChangeBtn);

            SetEventHandler();

            SetFooterMenuBackColor(BackImageView, BackTextView, 1); //戻るは青色のままで変更なし
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);

            if (DeviceHasHardwareKeyboard)
            {
                // With a hardware keyboard, the change button takes focus once attached, so keys
                // have a target without a touch.
                changeButton.ViewAttachedToWindow += (s, e) =>
                {
                    changeButton.FocusableInTouchMode = true;
                    changeButton.RequestFocusFromTouch();
                };
            }
        }

        private void SetEventHandler()
        {
            // Tapping the field, the switch footer or the change button reopens the same picker.
            WarehouseDispText.Click += WarehoseList_Show;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += WarehoseList_Show;
            SwitchTextView.Click += WarehoseList_Show;
            changeButton.Click += WarehoseList_Show;
        }

        //倉庫一覧
        private void WarehoseList_Show(object sender, object e)
        {
            List<string> warehouseNameList = new List<string>();
            // Each row's text is the warehouse's ToString, in warehouseList order.
            warehouseList.ForEach(w => { warehouseNameList.Add(w.ToString()); });

            string[] cs = warehouseNameList.ToArray();

            AlertDialog.Builder builder = new AlertDialog.Builder(this, Resource.Style.DialogCustomTheme);
            builder.SetTitle($"倉庫を選択して下さい");
            builder.SetItems(cs, (send, ee) => { Warehouse_Selected(send, ee); });
            // Cancel only closes the dialog; nothing is stored.
            builder.SetNegativeButton("キャンセル", (s, a) => { return; });
            AlertDialog alertDialog = builder.Create();
            alertDialog.ListView.Divider = GetDrawable(Resource.Color.zaiko_grey);
            alertDialog.ListView.DividerHeight = 1;
            // Only the row views the list holds as children when the show event fires get the
            // bordered background.
            alertDialog.ShowEvent += (ds, de) =>
            {
                for (int i = 0; i < alertDialog.ListView.ChildCount; i++)
                {
                    alertDialog.ListView.GetChildAt(i).Background = GetDrawable(Resource.Drawable.ImageSelector_Menu); //枠線入れ
                }
            };
            alertDialog.Show();
        }

        private void Warehouse_Selected(object sender, DialogClickEventArgs e)
        {
            // ダイアログを閉じた時にEDITTEXTへフォーカスが飛ぶのでSleepで誤魔化す
            Thread.Sleep(400);

            // e.Which is the tapped row index, which matches warehouseList because the rows were
            // built from it in order.
            Warehouse selectedwarehouse = warehouseList[e.Which];
            // Only the session warehouse is set; the account's Warehouse field is left as it was.
            helper.LoginStatus.Warehouse = selectedwarehouse;

            // Finishing before starting MainMenuActivity means the back action from the menu will
            // not return to this picker.
            this.Finish();
            var intent = new Intent(this, typeof(MainMenuActivity));
            StartActivity(intent);
            this.OverridePendingTransition(0, 0);   //画面遷移時アニメーションを切る
        }

        private void BackButton_Clicked(object sender, object e)
        {
            // In Menu and Ninushi modes the back action only closes this screen; Login mode also
            // starts LogoutActivity.
            Finish();
            if (mode == Mode.Login)
            {
                var intent = new Intent(this, typeof(LogoutActivity));

                StartActivity(intent);
            }
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 acts only while the back footer is visible, so in Ninushi mode it falls through
            // to the base handling. F2 always reopens the picker.
            if (keyCode == Keycode.F1)//戻る
            {
                if (BackImageView.Visibility == ViewStates.Visible)
                {
                    BackImageView.PerformClick();
                    return true;
                }
            }
            else if (keyCode == Keycode.F2)//進む
            {
                SwitchImageView.PerformClick();
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }
    }
}
