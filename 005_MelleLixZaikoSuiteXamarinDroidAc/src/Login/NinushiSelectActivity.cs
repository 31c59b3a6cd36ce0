/*
 * Lets a signed-in user pick which shipper subscription to work under, then moves on to warehouse
 * selection or the main menu. SetControls binds the views and click handlers. ActivityInit reads
 * those bound fields, fills the header labels, loads the selectable subscriptions and opens the
 * picker at once. Picking an entry whose ID differs from the current one logs in under it, logs
 * out the old one, replaces helper.LoginStatus and reloads edition, warehouses and system
 * settings; picking the current one skips all of that. transferMenu then chooses the next screen
 * from the account's warehouse fields and warehouseList.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.Framework.Definition;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

using System;
using System.Collections.Generic;
using System.Linq;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login
{
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class NinushiSelectActivity : AbstractActivity
    {
        /// <summary>
        /// Passed as an int intent extra under Intent_Mode. Only Login changes behaviour here: the
        /// footer reads 戻る and the back action also starts LogoutActivity.
        /// </summary>
        public enum Mode
        {
            Login,
            Menu
        }
        private Mode mode;
        private EditText NinushiDispText = null;
        private TextView warehouseCompanyNameTextView = null;
        private TextView accountNameLabel = null;
        /// <summary>
        /// Source of the picker rows. Its order must match the dialog rows, because the tapped
        /// row's index looks up the chosen subscription.
        /// </summary>
        private List<Subscription> subscriptionList = new List<Subscription>();
        /// <summary>
        /// Filled only when a switch happens and the account has no fixed warehouse. Otherwise it
        /// keeps its earlier contents, which start empty.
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

            // Relies on SetControls having already bound these views. The labels show the
            // subscription and account that were active before any switch.
            warehouseCompanyNameTextView.Text = helper.LoginStatus.Subscription.WarehouseCompanyName;
            accountNameLabel.Text = helper.LoginStatus.Account.ToString();

            warehouseCompanyNameTextView.SetMinLines(1);
            warehouseCompanyNameTextView.SetMaxLines(1);
            accountNameLabel.SetMinLines(1);
            accountNameLabel.SetMaxLines(1);

            // Loaded once per activity. Reopening the picker reuses this list without asking the
            // server again.
            subscriptionList = ZSAPIAccess.Subscription_GetNinushiSyncList(helper.LoginStatus);

            if (mode == Mode.Login)
            {
                BackTextView.Text = "戻る";
            }
            else
            {
                BackTextView.Text = "メニュー";
            }

            // Opens the picker straight away; the null sender and args are fine because the
            // handler never reads them.
            NinushiList_Show(null, null);
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.Ninushi_Select_Layout);

            warehouseCompanyNameTextView = FindViewById<TextView>(Resource.Id.warehouseCompanyName);
            accountNameLabel = FindViewById<TextView>(Resource.Id.Account_Name);
            NinushiDispText = FindViewById<EditText>(Resource.Id.NinushiNameText);
            BackImageView = FindViewById<ImageView>(Resource.Id.Back_ImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.Back_TextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.Switch_ImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.Switch_TextView);
            changeButton = FindViewById<ImageButton>(Resource.Id.ninushiChangeBtn);

            SetEventHandler();

            SetFooterMenuBackColor(BackImageView, BackTextView, 1); //戻るは青色のままで変更なし
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);

            // With a hardware keyboard, the change button takes focus once it is attached to the
            // window, so keys have a target without a touch.
            if (DeviceHasHardwareKeyboard)
            {
                changeButton.ViewAttachedToWindow += (s, e) =>
                {
                    changeButton.FocusableInTouchMode = true;
                    changeButton.RequestFocusFromTouch();
                };
            }
        }

        private void SetEventHandler()
        {
            // Tapping the name field, the switch footer or the change button reopens the same
            // picker. The back footer's image and text share one handler.
            NinushiDispText.Click += NinushiList_Show;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += NinushiList_Show;
            SwitchTextView.Click += NinushiList_Show;
            changeButton.Click += NinushiList_Show;
        }

        //荷主一覧
        private void NinushiList_Show(object sender, object e)
        {
            // Rows are NinushiString values in subscriptionList order. For example, three
            // subscriptions give three rows, and row 2 maps back to subscriptionList[2].
            List<string> ninushiNameList = new List<string>();
            subscriptionList.ForEach(w => { ninushiNameList.Add(w.NinushiString); });

            string[] cs = ninushiNameList.ToArray();

            AlertDialog.Builder builder = new AlertDialog.Builder(this, Resource.Style.DialogCustomTheme);
            builder.SetTitle($"荷主を選択して下さい");
            builder.SetItems(cs, (send, ee) => { Ninushi_Selected(send, ee); });
            // Cancel only closes the dialog and keeps the current subscription.
            builder.SetNegativeButton("キャンセル", (s, a) => { return; });
            AlertDialog alertDialog = builder.Create();
            alertDialog.ListView.Divider = GetDrawable(Resource.Color.zaiko_grey);
            alertDialog.ListView.DividerHeight = 1;
            // Only the row views that the list holds as children when the show event fires get the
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

        private void Ninushi_Selected(object sender, DialogClickEventArgs e)
        {
            // The status object and its subscription are captured before anything changes. This
            // lets the catch tell whether helper.LoginStatus was replaced and put the old
            // subscription back.
            LoginStatus currentLoginStatus = helper.LoginStatus;
            Subscription currentSubscription = currentLoginStatus.Subscription;
            try
            {
                Subscription selectedSubscription = subscriptionList[e.Which];

                // Choosing the subscription that is already active skips login and reloading and
                // only navigates.
                if (selectedSubscription.ID != currentSubscription.ID)
                {
                    // ls is the same object as currentLoginStatus. The selected subscription is
                    // written onto it because Login3 takes the status to log in with.
                    LoginStatus ls = helper.LoginStatus;
                    helper.LoginStatus.Subscription = selectedSubscription;
                    // The new session is created before the old one is ended. If Login3 throws,
                    // the old session is not logged out, and the catch below puts the current
                    // subscription back on helper.LoginStatus.
                    LoginStatus newLS = ZSAPIAccess.Login3(helper.LoginStatus);
                    // マルチデバイスライセンスの数が0の場合は、ログアウトさせる
                    if (newLS.Subscription.MultiDeviceLicenseCount == 0)
                    {
                        // The error code travels as the exception message so the catch can map it
                        // back to a code and show that code's message.
                        throw new Exception(ErrInfo.ErrCode.S10001.ToString());
                    }

                    // 旧荷主でログインしてる場合は、一度ログアウトさせる
                    if (currentSubscription.ID != "")
                    {
                        // The old subscription is put back on the old status object before Logout,
                        // so the logout ends the session being left. An empty ID means there is no
                        // old session to end.
                        ls.Subscription = currentSubscription;
                        ZSAPIAccess.Logout(ls);
                    }
                    // From here helper.LoginStatus is newLS. A later failure is no longer undone
                    // by the catch's restore step, which only acts while the old object is still
                    // in place.
                    helper.LoginStatus = newLS;

                    //スマレジ配信版の対応でエディションを判定する
                    //エディションによって利用可能機能を制御
                    ApplicationDefinition.Edition.IdentifyEditionType(helper.LoginStatus.Subscription.ServiceProduct);

                    #region 倉庫一覧の取得
                    // Reads the new session's account. A blank warehouse code means no fixed
                    // warehouse, so the full list is fetched for transferMenu.
                    if (helper.LoginStatus.Account.Warehouse.Code == "")
                    {
                        warehouseList = ZSAPIAccess.Warehouse_GetList(helper.LoginStatus, false, false);
                        if (warehouseList.Count == 0)
                        {
                            // An account with no fixed warehouse and no warehouses to choose from
                            // cannot reach a working screen, so the switch is reported as an
                            // error.
                            throw new Exception(ErrInfo.ErrCode.S10005.ToString());
                        }
                    }
                    #endregion

                    #region システム設定から桁数設定を取得
                    // Settings are read with newLS, which is helper.LoginStatus by this point.
                    SystemSettings systemSettings = ZSAPIAccess.Setting_GetSystemSettings(newLS, CommonFunc.SystemSettingKeys());

                    helper.SystemSettings = systemSettings;

                    // For example, DecimalEnabled true with DecimalDigits 2 passes 2. When
                    // decimals are disabled, 0 is passed whatever DecimalDigits holds.
                    if (helper.SystemSettings.DecimalEnabled == true)
                    {
                        Quantity.SetDefaultFormat(helper.SystemSettings.DecimalDigits);
                    }
                    else
                    {
                        Quantity.SetDefaultFormat(0);
                    }
                    #endregion

                    CommonFunc.SetQueryStringFromItemName(helper.LoginStatus);

                    // NinushiName is taken from the settings just loaded, not from the chosen
                    // subscription.
                    helper.LoginStatus.Subscription.NinushiName = helper.SystemSettings.SubscriptionName;
                }

                // Reached both after a real switch and after the current subscription is chosen
                // again.
                transferMenu();
            }
            catch (Exception ex)
            {
                // 切り替えられなかった時は、選んだ荷主を残さず、いまの荷主に戻す
                if (helper.LoginStatus == currentLoginStatus) currentLoginStatus.Subscription = currentSubscription;
                // エラーコード名の例外は、そのコードのメッセージを表示する
                ErrInfo.ErrCode code = ErrInfo.Code(ex.Message);
                // For example, an exception whose message is S10005 is shown with that code's
                // message. A message that maps to no code (None) shows the original exception.
                ExceptionHandling(code == ErrInfo.ErrCode.None ? ex : new Exception(new ErrInfo().Message(code)), false);
            }
        }
        private void BackButton_Clicked(object sender, object e)
        {
            // Finish comes first. In Menu mode closing this screen is the whole back action; in
            // Login mode LogoutActivity is started as well.
            Finish();
            if (mode == Mode.Login)
            {
                var intent = new Intent(this, typeof(LogoutActivity));

                StartActivity(intent);
            }
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 and F2 act as the two footer buttons by firing their click handlers; other keys
            // go to the base handling.
            if (keyCode == Keycode.F1)//戻る
            {
                BackImageView.PerformClick();
                return true;
            }
            if (keyCode == Keycode.F2)//進む
            {
                SwitchImageView.PerformClick();
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// ログイン後のメニュー画面へ移動します。
        /// </summary>
        private void transferMenu()
        {
            Intent intent = null;
            // There are three outcomes. No fixed warehouse with exactly one candidate goes
            // straight to the menu. No fixed warehouse with zero or several candidates, or a fixed
            // warehouse plus membership warehouses, goes to WarehouseSelectActivity in Ninushi
            // mode. A fixed warehouse alone goes to the menu with that warehouse.
            if (helper.LoginStatus.Account.Warehouse.Code == "")
            {
                // When the current subscription was chosen again, warehouseList was not refilled,
                // so a list that is still empty lands in the else branch.
                if (warehouseList.Count == 1)
                {
                    //選択が一つの場合は、そのまま画面遷移
                    helper.LoginStatus.Warehouse = warehouseList[0];
                    // The session warehouse and the account's warehouse are both set, so
                    // afterwards the account no longer has a blank warehouse code.
                    helper.LoginStatus.Account.Warehouse = warehouseList[0];
                    intent = new Intent(this, typeof(MainMenuActivity));
                }
                else
                {
                    // Ninushi mode makes WarehouseSelectActivity hide its back footer.
                    intent = new Intent(this, typeof(WarehouseSelectActivity)).PutExtra(Intent_Mode, (int)WarehouseSelectActivity.Mode.Ninushi);
                }
            }
            else if (helper.LoginStatus.Account.MembershipWarehouse.Count > 0)
            {
                intent = new Intent(this, typeof(WarehouseSelectActivity)).PutExtra(Intent_Mode, (int)WarehouseSelectActivity.Mode.Ninushi);
            }
            else
            {
                helper.LoginStatus.Warehouse = helper.LoginStatus.Account.Warehouse;
                intent = new Intent(this, typeof(MainMenuActivity));
            }

            // Unlike the back action, this path does not finish the activity.
            StartActivity(intent);
            this.OverridePendingTransition(0, 0);   //画面遷移時アニメーションを切る
        }
    }
}
