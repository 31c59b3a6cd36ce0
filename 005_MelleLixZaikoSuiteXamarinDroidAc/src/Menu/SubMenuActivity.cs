/*
 * Shows a second-level menu whose title comes from the "MenuName" intent extra, and builds one
 * clickable row for each operation that the system settings, edition and warehouse allow under
 * that menu. SetControls gathers (label, handler) pairs and clones a template row for each, in the
 * order they were added. Rows can be picked by touch or, through OnKeyDown, by number keys and
 * back keys. Every handler disables all rows for a moment and starts its screen with the SlipInput
 * request code. OnActivityResult closes this menu when that screen returns, and Bluetooth
 * permission results continue the label-printing launch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Common;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.LabelPublication;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Transfer;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu
{
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SubMenuActivity : AbstractActivity
    {
        /// <summary>
        /// Menu key from the launching intent; it serves as both the title text and the value that
        /// picks which rows are built.
        /// </summary>
        protected string MenuName = "";
        private LinearLayout menuListLayout;
        private ImageView titlebackButtonImage;
        private ImageView backButtonImage;
        private TextView backButtonText;
        private TextView warehouseNameLabel;
        private TextView accountNameLabel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Only results for the Bluetooth request that included the connect permission are
            // handled here. If only the scan permission was requested, the Contains check fails
            // and the result goes to the base handler.
            if (requestCode == (int)RequestCode.BLUETOOTH_PERMISSION && permissions.Contains(PERMISSION_BLUETOOTH_CONNECT))
            {
                // Only the first grant result is checked; when it is denied, the launch is
                // silently dropped, but the method still returns without calling the base handler.
                if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                {
                    var intent = new Intent(this, typeof(ProductTagActivity));
                    StartActivityForResult(intent, (int)RequestCode.SlipInput);
                    OverridePendingTransition(0, 0);
                }
                return;
            }
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // Enum.ToObject accepts any integer without throwing, so an unknown request code
                // lands in the default branch and is ignored.
                RequestCode _e = (RequestCode)System.Enum.ToObject(typeof(RequestCode), requestCode);
                switch (_e)
                {
                    case RequestCode.SlipInput:
                        // Every screen opened from this menu uses SlipInput, so returning from any
                        // of them closes the submenu as well, whatever its result code.
                        this.Finish();
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        protected override void SetControls()
        {
            // The layout must be set before any FindViewById call below, or those lookups return
            // null.
            SetContentView(Resource.Layout.menulistview_expand);

            this.warehouseNameLabel = FindViewById<TextView>(Resource.Id.warehouseNameLabel);
            this.accountNameLabel = FindViewById<TextView>(Resource.Id.accountNameLabel);

            Android.Views.View _toolbar = this.FindViewById<Android.Views.View>(Resource.Id.toolbar);
            SetSupportActionBar((AndroidX.AppCompat.Widget.Toolbar)_toolbar);

            //タイトル
            TextView _title = this.FindViewById<TextView>(Resource.Id.title_Text);
            // With no "MenuName" extra this is null, and a switch on a null string reaches only
            // the default branch, so no rows are built.
            MenuName = Intent.GetStringExtra("MenuName");
            _title.Text = MenuName;

            //メニューリスト
            this.menuListLayout = FindViewById<LinearLayout>(Resource.Id.menuListLayout);

            //メニュー行のテンプレート
            TextView _rowTemplate = this.FindViewById<TextView>(Resource.Id.rowTemplate);
           
            // This is the template's own layout params object, so the height change below also
            // applies to every generated row that is added with it.
            ViewGroup.LayoutParams lp = _rowTemplate.LayoutParameters;

            if (DeviceIsBHT && DeviceHasHardwareKeyboard)
                lp.Height = (int)this.Resources.GetDimension(Resource.Dimension.row_Height2);
            // The order of Add calls sets the row order, and with it the number key that selects
            // each row in OnKeyDown.
            List<Tuple<string, EventHandler>> _menus = new List<Tuple<string, EventHandler>>();

            // The edition gates the inspection entries: they are added only for Enterprise.
            ApplicationEditionType _editionType = ApplicationDefinition.Edition.Type;

            switch (MenuName)
            {
                case "入荷":
                    // Each entry appears only when its Show setting is on, so a menu can end up
                    // with anywhere from zero to four rows.
                    if (helper.SystemSettings.ShowArrivalResult)
                        _menus.Add(new Tuple<String, EventHandler>("入荷実績", (object s, EventArgs e) =>
                        {
                            menuDisableTemporary();
                            Intent _intent = null;
                            // Three-way choice: a header-input screen tagged as an arrival result
                            // if IsInputHeader says so; otherwise the count-up screen when that
                            // setting and the warehouse both allow it; otherwise the plain
                            // detail-only result screen.
                            if (CommonFunc.IsInputHeader("入荷実績", helper.SystemSettings))
                                _intent = new Intent(this, typeof(ArrivalHeaderActivity)).PutExtra(Intent_SlipType, (int)SlipType.ArrivalResult);
                            else if (helper.SystemSettings.QuantityCountUpArrivalResult && CommonFunc.IsEnabledQuantityCountUp(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                _intent = new Intent(this, typeof(ArrivalResultActivity2)).PutExtra(Intent_OnlyDetailInput, 1);
                            else
                                _intent = new Intent(this, typeof(ArrivalResultActivity)).PutExtra(Intent_OnlyDetailInput, 1);
                            this.StartActivityForResult(_intent, (int)RequestCode.SlipInput);
                            this.OverridePendingTransition(0, 0);
                        }));
                    if (helper.SystemSettings.ShowArrivalInspection && _editionType == ApplicationEditionType.Enterprise)
                        _menus.Add(new Tuple<String, EventHandler>("入荷検品", (object s, EventArgs e) =>
                        {
                            menuDisableTemporary();
                            var _intent = new Intent(this, typeof(ArrivalInspectionHeaderActivity));
                            this.StartActivityForResult(_intent, (int)RequestCode.SlipInput);
                            this.OverridePendingTransition(0, 0);
                        }));
                    if (helper.SystemSettings.ShowArrivalReturn)
                        _menus.Add(new Tuple<String, EventHandler>("入荷返品", (object s, EventArgs e) =>
                        {
                            menuDisableTemporary();
                            Intent _intent = null;
                            // Same header-or-detail choice as the result entry, but with no
                            // count-up variant for returns.
                            if (CommonFunc.IsInputHeader("入荷返品", helper.SystemSettings))
                                _intent = new Intent(this, typeof(ArrivalHeaderActivity)).PutExtra(Intent_SlipType, (int)SlipType.ArrivalReturn);
                            else
                                _intent = new Intent(this, typeof(ArrivalReturnActivity)).PutExtra(Intent_OnlyDetailInput, 1);
                            this.StartActivityForResult(_intent, (int)RequestCode.SlipInput);
                            this.OverridePendingTransition(0, 0);
                        }));
                    if (helper.SystemSettings.ShowArrivalWarehouse)
                        _menus.Add(new Tuple<String, EventHandler>("倉庫間入荷", (object s, EventArgs e) =>
                        {
                            menuDisableTemporary();
                            var _intent = new Intent(this, typeof(ArrivalWarehouseActivity));
                            this.StartActivityForResult(_intent, (int)RequestCode.SlipInput);
                            this.OverridePendingTransition(0, 0);
                        }));
                    break;

                case "出荷":
                    if (helper.SystemSettings.ShowShipmentResult)
                        _menus.Add(new Tuple<String, EventHandler>("出荷実績", (object s, EventArgs e) =>
                        {
                            menuDisableTemporary();
                            Intent _intent = null;
                            // Mirrors the arrival result entry: header screen first, then the
                            // count-up variant, then the plain detail-only screen.
                            if (CommonFunc.IsInputHeader("出荷実績", helper.SystemSettings))
                                _intent = new Intent(this, typeof(ShipmentHeaderActivity)).PutExtra(Intent_SlipType, (int)SlipType.ShipmentResult);
                            else if (helper.SystemSettings.QuantityCountUpShipmentResult && CommonFunc.IsEnabledQuantityCountUp(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                _intent = new Intent(this, typeof(ShipmentResultActivity2)).PutExtra(Intent_OnlyDetailInput, 1);
                            else
                                _intent = new Intent(this, typeof(ShipmentResultActivity)).PutExtra(Intent_OnlyDetailInput, 1);
                            this.StartActivityForResult(_intent, (int)RequestCode.SlipInput);
                            this.OverridePendingTransition(0, 0);
                        }));
                    if (helper.SystemSettings.ShowShipmentInspection && _editionType == ApplicationEditionType.Enterprise)
                        _menus.Add(new Tuple<String, EventHandler>("出荷検品", (object s, EventArgs e) =>
                        {
                            menuDisableTemporary();
                            // The slip type sent to the inspection header screen is chosen by the
                            // ShipmentReservationEnabled setting.
                            Intent intent = new Intent(this, typeof(ShipmentInspectionHeaderActivity)).PutExtra(Intent_SlipType, helper.SystemSettings.ShipmentReservationEnabled ? (int)SlipType.ShipmentResult : (int)SlipType.ShipmentReservation);
                            this.StartActivityForResult(intent, (int)RequestCode.SlipInput);
                            this.OverridePendingTransition(0, 0);
                        }));
                    if (helper.SystemSettings.ShowShipmentReturn)
                        _menus.Add(new Tuple<String, EventHandler>("出荷返品", (object s, EventArgs e) =>
                        {
                            menuDisableTemporary();
                            Intent _intent = null;
                            if (CommonFunc.IsInputHeader("出荷返品", helper.SystemSettings))
                                _intent = new Intent(this, typeof(ShipmentHeaderActivity)).PutExtra(Intent_SlipType, (int)SlipType.ShipmentReturn);
                            else
                                _intent = new Intent(this, typeof(ShipmentReturnActivity)).PutExtra(Intent_OnlyDetailInput, 1);
                            this.StartActivityForResult(_intent, (int)RequestCode.SlipInput);
                            this.OverridePendingTransition(0, 0);
                        }));
                    if (helper.SystemSettings.ShowShipmentWarehouse)
                        _menus.Add(new Tuple<String, EventHandler>("倉庫間出荷", (object s, EventArgs e) =>
                        {
                            menuDisableTemporary();
                            var _intent = new Intent(this, typeof(ShipmentWarehouseHeaderActivity));
                            this.StartActivityForResult(_intent, (int)RequestCode.SlipInput);
                            this.OverridePendingTransition(0, 0);
                        }));
                    break;

                case "在庫参照":
                    // Both stock reference entries are always shown, with no setting checks.
                    _menus.Add(new Tuple<String, EventHandler>("品目別", (object s, EventArgs e) =>
                    {
                        menuDisableTemporary();
                        Intent _intent = new Intent(this, typeof(StockSummarySearchActivity));
                        this.StartActivityForResult(_intent, (int)RequestCode.SlipInput);
                        this.OverridePendingTransition(0, 0);
                    }));
                    _menus.Add(new Tuple<String, EventHandler>("詳細", (object s, EventArgs e) =>
                    {
                        menuDisableTemporary();
                        // The same search screen serves both the detail entry here and the
                        // status-change entry under the transfer menu; the ReferenceType extra
                        // tells them apart.
                        Intent _intent = new Intent(this, typeof(StockDetailSearchActivity)).PutExtra(Intent_SlipType, (int)ReferenceType.Normal);
                        this.StartActivityForResult(_intent, (int)RequestCode.SlipInput);
                        this.OverridePendingTransition(0, 0);
                    }));
                    break;

                case "ツール":
                    _menus.Add(new Tuple<String, EventHandler>("現品票発行", (object s, EventArgs e) =>
                    {
                        menuDisableTemporary();
                        //パーミッション
                        if ((int)Build.VERSION.SdkInt > (int)BuildVersionCodes.R)
                        {
                            var _permissions = new List<string>();

                            var _resultBluetoothConnect = ContextCompat.CheckSelfPermission(this, PERMISSION_BLUETOOTH_CONNECT);
                            if (_resultBluetoothConnect != Permission.Granted)
                            {
                                _permissions.Add(PERMISSION_BLUETOOTH_CONNECT);
                            }

                            var resultBluetoothScan = ContextCompat.CheckSelfPermission(this, PERMISSION_BLUETOOTH_SCAN);
                            if (resultBluetoothScan != Permission.Granted)
                            {
                                _permissions.Add(PERMISSION_BLUETOOTH_SCAN);
                            }

                            if (_permissions.Count > 0)
                            {
                                ActivityCompat.RequestPermissions(this, _permissions.ToArray(), (int)RequestCode.BLUETOOTH_PERMISSION);
                                return;
                            }
                        }
                        var intent = new Intent(this, typeof(ProductTagActivity));
                        this.StartActivityForResult(intent, (int)RequestCode.SlipInput);
                        this.OverridePendingTransition(0, 0);
                    }));
                    break;

                case "設定":
                    _menus.Add(new Tuple<String, EventHandler>("プリンター", (object s, EventArgs e) =>
                    {
                        menuDisableTemporary();
                        Intent _intent = new Intent(this, typeof(PrinterSettingActivity));
                        this.StartActivityForResult(_intent, (int)RequestCode.SlipInput);
                        this.OverridePendingTransition(0, 0);
                    }));
                    break;

                case "振替":
                    // Location move needs both its Show setting and location use for the logged-in
                    // warehouse.
                    if (helper.SystemSettings.ShowLocationMove && CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        _menus.Add(new Tuple<String, EventHandler>("移動", (object s, EventArgs e) =>
                        { 
                            menuDisableTemporary();
                            Intent _intent = new Intent(this, typeof(LocationMoveActivity));
                            this.StartActivityForResult(_intent, (int)RequestCode.SlipInput);
                            this.OverridePendingTransition(0, 0);
                        }));
                    if (helper.SystemSettings.ShowGeneralChange)
                        _menus.Add(new Tuple<String, EventHandler>(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) ? "移動＆在庫状態変更" : "在庫状態変更", (object s, EventArgs e) =>
                        {
                            menuDisableTemporary();
                            Intent _intent = new Intent(this, typeof(StockDetailSearchActivity)).PutExtra(Intent_SlipType, (int)ReferenceType.General);
                            this.StartActivityForResult(_intent, (int)RequestCode.SlipInput);
                            this.OverridePendingTransition(0, 0);
                        }));
                    break;

                default:
                    break;
            }


            //メニューを戻す
            this.menuListLayout.RemoveAllViews();
            //メニュー行生成
            int i = 0;
            foreach (Tuple<String, EventHandler> _menu in _menus)
            {
                // Each row is a fresh TextView styled like the hidden template. The template
                // itself stays out of the list.
                TextView _menuItem = cloneItem(_rowTemplate);
                _menuItem.Text = _menu.Item1;
                if (DeviceIsBHT && DeviceHasHardwareKeyboard)
                    _menuItem.Text = ((char)(65297 + i)).ToString() + "." + _menuItem.Text;
                _menuItem.Click += _menu.Item2;
                this.menuListLayout.AddView(_menuItem, lp);
                i++;
            }

            //フォーカスがある状態でファンクションが動作できるように、最初にフォーカスをあたっておく
            if (this.menuListLayout.ChildCount > 0)
            {
                // On touch-only devices, focus is cleared straight away, so no row stays
                // highlighted.
                this.menuListLayout.GetChildAt(0).RequestFocus();
                if (!DeviceHasHardwareKeyboard)
                    this.menuListLayout.GetChildAt(0).ClearFocus();
            }

            // With the Ninushi option, the top label shows the company and Ninushi names joined by
            // a colon. The account label adds the warehouse only for non-Ninushi roles, for
            // example a warehouse with Name "A" and Code "01" gives "A (01) | " followed by the
            // account text.
            if (helper.LoginStatus.Subscription.IsNinushiOptionValid)
            {
                warehouseNameLabel.Text = helper.LoginStatus.Subscription.WarehouseCompanyName + "：" + helper.LoginStatus.Subscription.NinushiName;
                if (helper.LoginStatus.Account.Role.RoleType == DataModel.Master.RoleType.Ninushi)
                {
                    accountNameLabel.Text = helper.LoginStatus.Account.ToString();
                }
                else
                {
                    accountNameLabel.Text = helper.LoginStatus.Warehouse.Name + " (" + helper.LoginStatus.Warehouse.Code + ")" + " | " + helper.LoginStatus.Account.ToString();
                }
            }
            else
            {
                // Without the option, a Ninushi account has no warehouse line at all; the label is
                // hidden rather than left blank.
                if (helper.LoginStatus.Account.Role.RoleType == DataModel.Master.RoleType.Ninushi)
                {
                    warehouseNameLabel.Visibility = ViewStates.Gone;
                }
                else
                {
                    warehouseNameLabel.Text = helper.LoginStatus.Warehouse.Name + " (" + helper.LoginStatus.Warehouse.Code + ")";

                }
                accountNameLabel.Text = helper.LoginStatus.Account.ToString();
            }

            // Both labels are held to exactly one line.
            warehouseNameLabel.SetMinLines(1);
            warehouseNameLabel.SetMaxLines(1);

            accountNameLabel.SetMinLines(1);
            accountNameLabel.SetMaxLines(1);

            this.titlebackButtonImage = FindViewById<ImageView>(Resource.Id.titleBackButtonImage);

            this.backButtonImage = FindViewById<ImageView>(Resource.Id.backButtonImage);
            this.backButtonText = FindViewById<TextView>(Resource.Id.backButtonText);

            // The title back image and the footer image and text all share one handler, so they
            // behave the same.
            titlebackButtonImage.Click += BackButton_Clicked;
            backButtonImage.Click += BackButton_Clicked;
            backButtonText.Click += BackButton_Clicked;

            SetFooterMenuBackColor(backButtonImage, backButtonText, 1);
        }

        /// <summary>
        /// Copies only the visual and focus properties. Layout params are not copied; the caller
        /// supplies them in AddView.
        /// </summary>
        private TextView cloneItem(TextView baseItem)
        {
            TextView _item = new TextView(this);
            _item.SetTextColor(baseItem.TextColors);
            // The background is a new, mutated drawable rather than the template's, so state
            // changes on one row do not show on others or on the template.
            _item.Background = baseItem.Background.GetConstantState().NewDrawable().Mutate();
            // TextSize is reported in pixels, so the size is set back in pixel units to match
            // exactly.
            _item.SetTextSize(Android.Util.ComplexUnitType.Px, baseItem.TextSize);
            _item.SetPadding(baseItem.PaddingLeft, baseItem.PaddingTop, baseItem.PaddingRight, baseItem.PaddingBottom);
            _item.Gravity = baseItem.Gravity;
            _item.Focusable = baseItem.Focusable;
            return _item;
        }

        /// <summary>
        /// Guards against a double tap opening two screens: every row is disabled, and each one is
        /// re-enabled 1000 ms later by its own delayed post.
        /// </summary>
        private void menuDisableTemporary()
        {
            for (int i = 0; i < this.menuListLayout.ChildCount; i++ )
            {
                // The row variable is declared inside the loop, so each delayed lambda re-enables
                // its own row.
                View row = this.menuListLayout.GetChildAt(i);
                row.Enabled = false;
                new Handler().PostDelayed(() =>  row.Enabled = true , 1000);
            }            
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The action bar home button closes the menu with the same slide animation as the
                // back controls.
                case Android.Resource.Id.Home:
                    this.Finish();
                    this.OverridePendingTransition(Resource.Animation.trans_left_in, Resource.Animation.trans_right_out);
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        //ログイン画面へ遷移する
        private void LogoutButton_Clicked(object sender, EventArgs e)
        {
            this.Finish();
            this.StartActivity(new Intent(this, typeof(LogoutActivity)));
        }
        /// <summary>
        /// Closes the menu with a left-in, right-out slide, matching the direction of going back.
        /// </summary>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            this.Finish();
            this.OverridePendingTransition(Resource.Animation.trans_left_in, Resource.Animation.trans_right_out);
        }

        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                case Keycode c when (Keycode.Num1 <= keyCode && keyCode <= Keycode.Num9):
                    // Subtracting Keycode.Num1 maps key 1 to row index 0 and key 9 to
                    // row 8. A key past the last row yields null from GetChildAt and falls through
                    // to the base handler.
                    View row = this.menuListLayout.GetChildAt(keyCode - Keycode.Num1);
                    if (row != null)
                    {
                        row.RequestFocus();
                        // Polls the row's focus on a worker task and blocks for at most 500 ms.
                        // Wait returns after that time even if focus never arrives.
                        Task.Run(() => { while (!row.HasFocus) { }; }).Wait(500);

                        // An Enter event with the original key's action is sent first, then the
                        // row's click handler runs directly through PerformClick.
                        DispatchKeyEvent(new KeyEvent(e.Action, Keycode.Enter));
                        row.PerformClick();
                        return true;
                    }
                    // A number key with no matching row falls through to the base handler.
                    break;
                case Keycode.Back:
                case Keycode.DpadLeft:
                case Keycode.Escape:
                case Keycode.F1:
                    // Back, left, Escape and F1 all go through the footer back image, which ends
                    // in BackButton_Clicked.
                    backButtonImage.PerformClick();
                    return true;

                default:
                    break;
            }

            return base.OnKeyDown(keyCode, e);

        }

    }
}
