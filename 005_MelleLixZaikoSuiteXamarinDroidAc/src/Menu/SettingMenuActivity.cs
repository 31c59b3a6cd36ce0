/*
 * Builds a settings submenu screen whose title and item list come from the "MenuName" string
 * passed in the starting Intent, and opens printer, QR label or device info screens from it.
 * SetControls clones a template TextView once for each item, wires its click to the item's handler
 * and, on devices treated as BHT with a hardware keyboard, prefixes a number that OnKeyDown maps
 * back to the row. Tapping an item disables every row for one second so repeated taps do not start
 * several screens. On newer Android versions the printer item first asks for Bluetooth permissions
 * and continues in OnRequestPermissionsResult once they are granted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using MelleLix.ZaikoSuite.Framework.Definition;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu
{
    /// <summary>
    /// 各設定メニュー画面
    /// </summary>
    [Android.App.Activity(Label = "", Theme = "@style/MainTheme",
    ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SettingMenuActivity : UIControls.AbstractActivity
    {
        /// <summary>
        /// Filled from the Intent extra in SetControls; it is both the toolbar title and the key
        /// that picks which items are built.
        /// </summary>
        protected string MenuName = "";
        /// <summary>
        /// The container that holds the cloned menu rows; OnKeyDown and menuDisableTemporary index
        /// its children.
        /// </summary>
        private LinearLayout menuListLayout;
        /// <summary>
        /// OnKeyDown clicks this image for every back-style key, so it must be assigned in
        /// SetControls before any key arrives.
        /// </summary>
        private ImageView backButtonImage;
        private TextView backButtonText;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// 設定メニューで必要な権限が許可されたかどうかチェック
        /// </summary>
        /// <param name="requestCode"></param>
        /// <param name="permissions"></param>
        /// <param name="grantResults"></param>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Request code 2 is the one the printer item passes to RequestPermissions. Only a
            // request that includes the connect permission is handled here; every other request
            // goes to the base class.
            if (requestCode == 2 && permissions.Contains(PERMISSION_BLUETOOTH_CONNECT))
            {
                // 権限が許可されたか
                if (grantResults.Length != 0 && grantResults[0] == Android.Content.PM.Permission.Granted)
                {
                    // プリンター設定に遷移
                    Intent intent = new Intent(this, typeof(Setting.PrinterSettingActivity));
                    // Only grantResults[0] is checked. When both permissions were requested, index
                    // 0 is the connect permission, because it is added to the list first.
                    StartActivityForResult(intent, 3);
                    // Zero animations make the switch to the next screen instant.
                    OverridePendingTransition(0, 0);
                }
            }
            else
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        /// <summary>
        /// 設定メニューから別画面に遷移した時の結果格納
        /// </summary>
        /// <param name="requestCode"></param>
        /// <param name="resultCode"></param>
        /// <param name="data"></param>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // Enum.ToObject accepts any integer, including one with no named RequestCode
                // value, so the comparison below simply fails for such codes.
                var rCode = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);

                // 伝票入力→トップメニューを通ってからの復帰時は
                // 設定メニュー2画面もすべて終了させて伝票入力に戻る。
                // そうしないと、再度伝票入力に遷移した際に各メニュー画面等で
                // 表示崩れが起こる
                if (rCode == RequestCode.SlipInput)
                {
                    // Closing this screen hands control back down the stack so the slip input
                    // screen is shown again.
                    Finish();
                }
            }
            catch (Exception e)
            {
                // The false argument is passed through to the shared handler unchanged; any
                // failure while returning is handled there rather than crashing the screen.
                ExceptionHandling(e, false);
            }
        }

        /// <summary>
        /// 画面生成処理
        ///  ※むやみに変更しないでください。変更する場合、BHT2000系の方でも動作確認してください。
        /// </summary>
        protected override void SetControls()
        {
            SetContentView(Resource.Layout.SettingMenu);

            //ツールバー
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar2);
            SetSupportActionBar(toolbar);

            // このメニュー画面名称表示
            TextView ourMenu = FindViewById<TextView>(Resource.Id.mastermenu_text_toolbar);
            // If the extra is missing, GetStringExtra returns null, the switch below matches no
            // case, and the menu stays empty.
            MenuName = Intent.GetStringExtra("MenuName");
            ourMenu.Text = MenuName;

            // メニュー項目選択領域
            menuListLayout = FindViewById<LinearLayout>(Resource.Id.masterMenu_Layout);

            // メニュー項目のベース
            var menuItemBase = FindViewById<TextView>(Resource.Id.mastermenu_list_itemText);
            // The layout parameters of the template item are reused for every clone, so all rows
            // get the template's width and height.
            var itemLayoutParam = menuItemBase.LayoutParameters;

            // メニューの項目
            List<Tuple<string, EventHandler>> buttons = new List<Tuple<string, EventHandler>>
            {
            };

            var edition = ApplicationDefinition.Edition.Type;
            // Only the "設定・確認" menu has items. Any other name leaves the list empty, and no rows
            // are added.
            switch (MenuName)
            {
                case "設定・確認":
                    buttons.Add(new Tuple<string, EventHandler>("プリンター", delegate (object s, EventArgs e) {
                        // プリンター選択
                        menuDisableTemporary();
                        // SDK levels above 30 need the runtime Bluetooth connect and scan
                        // permissions. Older versions go straight to the printer screen.
                        if ((int)Build.VERSION.SdkInt > 30)
                        {
                            // Android 12以降は、Bluetoothの個別の権限が必要
                            List<string> permissions = new List<string>();
                            var permission = ContextCompat.CheckSelfPermission(this, PERMISSION_BLUETOOTH_CONNECT);
                            if (permission != Android.Content.PM.Permission.Granted)
                            {
                                permissions.Add(PERMISSION_BLUETOOTH_CONNECT);
                            }
                            permission = ContextCompat.CheckSelfPermission(this, PERMISSION_BLUETOOTH_SCAN);
                            if (permission != Android.Content.PM.Permission.Granted)
                            {
                                permissions.Add(PERMISSION_BLUETOOTH_SCAN);
                            }

                            // When anything is missing, the handler returns here, and the printer
                            // screen is opened later from OnRequestPermissionsResult.
                            if (permissions.Count > 0)
                            {
                                ActivityCompat.RequestPermissions(this, permissions.ToArray(), 2);
                                return;
                            }
                        }

                        var intent = new Intent(this, typeof(Setting.PrinterSettingActivity));
                        StartActivityForResult(intent, 3);
                        OverridePendingTransition(0, 0);
                    } ));

                    buttons.Add(new Tuple<string, EventHandler>("QRコード現品票", delegate (object s, EventArgs e) {
                        // QRコード設定選択
                        menuDisableTemporary();
                        var intent = new Intent(this, typeof(Setting.QRLabelSettingActivity));
                        StartActivityForResult(intent, 3);
                        OverridePendingTransition(0, 0);
                    } ));

                    buttons.Add(new Tuple<string, EventHandler>("デバイス情報", delegate (object s, EventArgs e) {
                        // デバイス情報選択
                        menuDisableTemporary();
                        var intent = new Intent(this, typeof(Setting.DeviceInfoActivity));
                        StartActivityForResult(intent, 3);
                        OverridePendingTransition(0, 0);
                    } ));
                    break;

                default:
                    break;
            }

            // Clearing the container first removes whatever the layout file placed in it, so only
            // the generated rows remain.
            menuListLayout.RemoveAllViews();
            int num = 0;
            foreach (var entry in buttons)
            {
                // Each row is a new TextView styled like the template, not the template itself.
                var newItem = cloneItem(menuItemBase);

                newItem.Text = entry.Item1;
                // The prefix is the code point 0xFF10 plus num + 1. For the first row (num 0) that
                // is 0xFF11, which lines up with Num1 in OnKeyDown choosing child 0.
                if (DeviceIsBHT == true && DeviceHasHardwareKeyboard == true)
                {
                    //BHTパッド操作の場合、数値を表示
                    newItem.Text = (((char)(0xff10 + 1 + num))).ToString() + "." + newItem.Text;
                }
                // The lambda captures the foreach variable. C# gives each iteration its own entry,
                // so each row calls its own handler.
                newItem.Click += delegate (object sender, EventArgs e) {
                    entry.Item2(sender, e);
                };
                menuListLayout.AddView(newItem, itemLayoutParam);
                ++num;
            }
            // The first row gets focus so that keypad navigation starts at the top. On touch-only
            // devices the focus is removed again, so no row looks selected.
            if (menuListLayout.ChildCount > 0)
            {
                menuListLayout.GetChildAt(0).RequestFocus();
                if (DeviceHasHardwareKeyboard == false)
                {
                    menuListLayout.GetChildAt(0).ClearFocus();
                }
            }

            // フッターの設定
            backButtonImage = FindViewById<ImageView>(Resource.Id.footer_image_back);
            backButtonText = FindViewById<TextView>(Resource.Id.footer_text_back);
            backButtonImage.Click += BackButton_Clicked;
            backButtonText.Click += BackButton_Clicked;
            // The meaning of the final argument 1 is defined by the base class helper, not here.
            SetFooterMenuBackColor(backButtonImage, backButtonText, 1);
        }

        /// <summary>
        /// 項目クローン処理
        /// </summary>
        /// <param name="baseItem">複製元</param>
        /// <returns>複製したコントロール</returns>
        private TextView cloneItem(TextView baseItem)
        {
            // A fresh view is built and chosen properties are copied, because the template view
            // cannot be added to the container a second time.
            TextView newItem = new TextView(this);

            newItem.SetTextColor(baseItem.TextColors);
            // The background is copied through its constant state and then mutated, so a state
            // change on one row's drawable does not affect the other rows.
            newItem.Background = baseItem.Background.GetConstantState().NewDrawable().Mutate();
            // TextSize is reported in pixels, so it is set back in pixels to keep the same size.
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
        /// メニュー項目を一時的に操作無効化
        /// </summary>
        private void menuDisableTemporary()
        {
            // すでに選択されている項目をすべて無効化
            for (int num = 0; num < menuListLayout.ChildCount; ++num)
            {
                // menuItem is declared inside the loop, so each delayed callback re-enables its
                // own row, not the last one.
                View menuItem = menuListLayout.GetChildAt(num);
                menuItem.Enabled = false;
                // A new Handler is created on the current thread, which here is the UI thread
                // running the click. That lets the delayed re-enable touch the view safely.
                new Handler().PostDelayed(new Action( () => {
                    // 1秒後に戻るはず
                    menuItem.Enabled = true;
                    } ), 1000);
            }
        }

        /// <summary>
        /// フッターやツールバーの「戻る」イベント
        /// </summary>
        /// <param name="item">戻るボタン/テキスト</param>
        /// <returns></returns>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Android.Resource.Id.Home is the id the toolbar's up button sends.
                case Android.Resource.Id.Home: // つよく生きろよ！（ツールバー内の戻るボタンとかタップしてもこっち来る）
                    Finish();
#pragma warning disable CS0618 // 型またはメンバーが旧型式です
                    OverridePendingTransition(Resource.Animation.abc_popup_enter, Resource.Animation.abc_popup_exit);
#pragma warning restore CS0618 // 型またはメンバーが旧型式です
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// フッターの「戻る」ボタンをハードウェアの戻るボタンにした場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // The footer image, the footer text and the hardware back keys all end up here by way
            // of OnKeyDown.
            Finish();
        }

        /// <summary>
        /// BHT2000 キーの押されたチェック
        /// </summary>
        /// <param name="keyCode">押されたキーコード</param>
        /// <param name="e">キーイベントの内容</param>
        /// <returns></returns>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                // Back, left, Escape and F1 all act like the footer back button by going through
                // its click handler.
                case Keycode.Back:
                case Keycode.DpadLeft:
                case Keycode.Escape:
                case Keycode.F1:
                    // 戻る
                    backButtonImage.PerformClick();
                    return true;

                case Keycode.Num1:
                case Keycode.Num2:
                case Keycode.Num3:
                case Keycode.Num4:
                case Keycode.Num5:
                case Keycode.Num6:
                case Keycode.Num7:
                case Keycode.Num8:
                case Keycode.Num9:
                    {
                        // The key's offset from Num1 becomes a row index. For example, Num3 gives
                        // 2, which is the third row. Num0 is not handled.
                        int num = keyCode - Keycode.Num1;
                        var row = menuListLayout.GetChildAt(num);
                        // GetChildAt returns null when the index is past the last row. The key
                        // then falls through to the base handler.
                        if (row != null)
                        {
                            row.RequestFocus();

                            // フォーカスが成功するまで(最大0.5秒) 待つ
                            Task.Run(new Action(() => {
                                // The background task spins until the row reports focus, and the
                                // Wait call stops the caller from waiting longer than 500 ms
                                // either way.
                                while (!row.HasFocus) { }
                            })).Wait(timeout: System.TimeSpan.FromMilliseconds(500));

                            // 一応選択状態を更新させる
                            DispatchKeyEvent(new KeyEvent( e.Action, Keycode.Enter));

                            // メニュー行のデフォルトアクションを実施
                            row.PerformClick();
                            return true;
                        }
                    }
                    break;

                default:
                    break;
            }

            // Keys that are not handled above, and number keys with no matching row, get the
            // default activity behaviour.
            return base.OnKeyDown(keyCode, e);
        }
    }
}
