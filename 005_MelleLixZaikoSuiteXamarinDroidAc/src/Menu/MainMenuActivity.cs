/*
 * Builds the main menu from the logged-in account in helper.LoginStatus and the flags in
 * helper.SystemSettings. SetControls picks the visible menu rows from the ninushi option, the role
 * type and the edition. It records the rows in menuList in screen order, and both focus handling
 * and the number keys rely on that list. With a hardware keyboard it hides the catalog images and
 * prefixes each key guide with a full-width number in the same order. Every navigation handler
 * first calls menuDisableTemporary, which locks all menu and footer controls for 500 ms. OnKeyDown
 * maps F2 to F4, DpadRight and the keys 1 to 6 onto those controls.
 */
using System;
using Android.App;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Inventory;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu
{
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]

    public class MainMenuActivity : AbstractActivity
    {
        //メニュー変数
        private ScrollView MainMenuScrollView;
        private LinearLayout arrivalRow;                //入荷
        private LinearLayout shipmentRow;               //出荷
        private LinearLayout transferRow;               //振替
        private LinearLayout inventoryRow;              //棚卸
        private LinearLayout stockRow;                  //在庫参照
        private LinearLayout toolRow;                   //ツール

        private ImageView logoutButtonImage;
        private ImageView warehouseButtonImage;
        private ImageView ninushiButtonImage;
        private TextView logoutButtonText;
        private TextView warehouseButtonText;
        private TextView ninushiButtonText;

        private TextView warehouseNameLabel;
        private TextView accountNameLabel;
        private TextView footerSpaceLabel;
        private ImageView titleSettingsButtonImage;

        //表示中のメニュー行
        private List<LinearLayout> menuList = new List<LinearLayout>();

        /// <summary>
        /// Only calls the base; the layout and all handlers are built in the SetControls override.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void SetControls()
        {
            // The layout must be set before any FindViewById call below, which would otherwise
            // find nothing.
            SetContentView(Resource.Layout.MainMenu);

            //メインのScrollView
            MainMenuScrollView = (ScrollView)FindViewById(Resource.Id.MainMenuScrollView);

            //テーブル行要素読込
            arrivalRow = FindViewById<LinearLayout>(Resource.Id.arrivalRow);
            shipmentRow = FindViewById<LinearLayout>(Resource.Id.shipmentRow);
            transferRow = FindViewById<LinearLayout>(Resource.Id.transferRow);
            inventoryRow = FindViewById<LinearLayout>(Resource.Id.inventoryRow);
            stockRow = FindViewById<LinearLayout>(Resource.Id.stockRow);
            toolRow = FindViewById<LinearLayout>(Resource.Id.toolRow);
            titleSettingsButtonImage = FindViewById<ImageView>(Resource.Id.titleSettingsButtonImage);

            //倉庫、アカウント名ラベル
            warehouseNameLabel = (TextView)FindViewById(Resource.Id.warehouseNameLabel);
            accountNameLabel = (TextView)FindViewById(Resource.Id.accountNameLabel);

            //メニューを利用・非利用で制御
            var editionType = ApplicationDefinition.Edition.Type;

            // 荷主オプション利用時、倉庫業者以外は入出荷・振替・棚卸メニューが非表示
            if (helper.LoginStatus.Subscription.IsNinushiOptionValid && (!helper.LoginStatus.Account.Role.CommercialWarehouseman))
            {
                arrivalRow.Visibility = ViewStates.Gone;
                shipmentRow.Visibility = ViewStates.Gone;
                transferRow.Visibility = ViewStates.Gone;
                inventoryRow.Visibility = ViewStates.Gone;

                // The stock row also needs a role other than 未設定 and ShowStockSee.
                if ((helper.LoginStatus.Account.Role.RoleType != DataModel.Master.RoleType.未設定) &&
                    helper.SystemSettings.ShowStockSee)
                {
                    stockRow.Visibility = ViewStates.Visible;
                    menuList.Add(stockRow);
                }
                else
                {
                    stockRow.Visibility = ViewStates.Gone;
                }

                //ツール
                menuList.Add(toolRow);
            }
            else if (helper.LoginStatus.Account.Role.RoleType != DataModel.Master.RoleType.参照者 &&
                     helper.LoginStatus.Account.Role.RoleType != DataModel.Master.RoleType.未設定)
            {
                // The PACKER edition never shows the arrival, shipment or transfer rows, whatever
                // the settings say.
                if ((editionType != ApplicationEditionType.PACKER))
                {
                    // Inspection counts only in the INV edition. For example, if
                    // ShowArrivalInspection is the only true arrival flag and the edition is not
                    // INV, arrivalMenus is false and the arrival row stays hidden and out of
                    // menuList.
                    var arrivalMenus = (helper.SystemSettings.ShowArrivalResult || (helper.SystemSettings.ShowArrivalInspection && editionType == ApplicationEditionType.INV) || helper.SystemSettings.ShowArrivalReturn || helper.SystemSettings.ShowArrivalWarehouse);
                    var shipmentMenus = (helper.SystemSettings.ShowShipmentResult || (helper.SystemSettings.ShowShipmentInspection && editionType == ApplicationEditionType.INV) || helper.SystemSettings.ShowShipmentReturn || helper.SystemSettings.ShowShipmentWarehouse);
                    var transferMenus = (helper.SystemSettings.ShowLocationMove || helper.SystemSettings.ShowGeneralChange);

                    //入荷
                    arrivalRow.Visibility = getVisibility(arrivalMenus, false);
                    //出荷
                    shipmentRow.Visibility = getVisibility(shipmentMenus, false);
                    //振替
                    transferRow.Visibility = getVisibility(transferMenus, false);

                    //入荷
                    if (arrivalMenus)
                    {
                        menuList.Add(arrivalRow);
                    }
                    //出荷
                    if (shipmentMenus)
                    {
                        menuList.Add(shipmentRow);
                    }
                    //振替
                    if (transferMenus)
                    {
                        menuList.Add(transferRow);
                    }
                }
                else
                {
                    //入荷
                    arrivalRow.Visibility = ViewStates.Gone;
                    //出荷
                    shipmentRow.Visibility = ViewStates.Gone;
                    //振替
                    transferRow.Visibility = ViewStates.Gone;
                }

                //棚卸
                inventoryRow.Visibility = getVisibility(helper.SystemSettings.ShowInventory, false);

                //在庫参照
                stockRow.Visibility = getVisibility(helper.SystemSettings.ShowStockSee, false);
                //棚卸
                if (helper.SystemSettings.ShowInventory)
                {
                    menuList.Add(inventoryRow);
                }
                //在庫参照
                if (helper.SystemSettings.ShowStockSee)
                {
                    menuList.Add(stockRow);
                }

                //ツール
                menuList.Add(toolRow);
            }
            else if (helper.LoginStatus.Account.Role.RoleType == DataModel.Master.RoleType.未設定)
            {
                //入荷
                arrivalRow.Visibility = ViewStates.Gone;
                //出荷
                shipmentRow.Visibility = ViewStates.Gone;
                //振替
                transferRow.Visibility = ViewStates.Gone;
                //棚卸
                inventoryRow.Visibility = ViewStates.Gone;
                //在庫参照
                stockRow.Visibility = ViewStates.Gone;

                //ツール
                menuList.Add(toolRow);
            }
            else
            {
                //入荷
                arrivalRow.Visibility = ViewStates.Gone;
                //出荷
                shipmentRow.Visibility = ViewStates.Gone;
                //振替
                transferRow.Visibility = ViewStates.Gone;
                //棚卸
                inventoryRow.Visibility = ViewStates.Gone;
                //在庫参照
                stockRow.Visibility = getVisibility(helper.SystemSettings.ShowStockSee, false);

                //在庫参照
                if (helper.SystemSettings.ShowStockSee)
                {
                    menuList.Add(stockRow);
                }

                //ツール
                menuList.Add(toolRow);
            }

            //入荷メニュー
            arrivalRow.Click += (s, e) =>
            {
                menuDisableTemporary();
                var intent = new Intent(this, typeof(SubMenuActivity));
                intent.PutExtra("MenuName", "入荷");
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
            };

            //出荷メニュー
            shipmentRow.Click += (s, e) =>
            {
                menuDisableTemporary();
                var intent = new Intent(this, typeof(SubMenuActivity));
                intent.PutExtra("MenuName", "出荷");
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
            };

            //振替メニュー
            transferRow.Click += (s, e) =>
            {
                menuDisableTemporary();
                var intent = new Intent(this, typeof(SubMenuActivity));
                intent.PutExtra("MenuName", "振替");
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
            };

            //棚卸メニュー
            inventoryRow.Click += (s, e) =>
            {
                menuDisableTemporary();
                // Inventory opens InventoryActivity directly, with no "MenuName" extra and no fade
                // animation.
                StartActivity(new Intent(this, typeof(InventoryActivity)));
                OverridePendingTransition(0, 0);
            };

            //在庫参照メニュー
            stockRow.Click += (s, e) =>
            {
                menuDisableTemporary();
                var intent = new Intent(this, typeof(SubMenuActivity));
                intent.PutExtra("MenuName", "在庫参照");
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
            };

            //ツールメニュー
            toolRow.Click += (s, e) =>
            {
                menuDisableTemporary();
                var intent = new Intent(this, typeof(SubMenuActivity));
                intent.PutExtra("MenuName", "ツール");
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
            };

            //キーボードで動作するBHT17,1800利用時のみの制御
            if (DeviceIsBHT && DeviceHasHardwareKeyboard)
            {
                // Three parallel lists of resource IDs: row, catalog image and key guide. The same
                // index always describes the same row, and the branches below repeat the
                // visibility rules above so the numbering matches menuList.
                var mycontents = new List<int>();
                var mycatalogs = new List<int>();
                var mykeyguids = new List<int>();

                //荷主オプション制御
                if (helper.LoginStatus.Subscription.IsNinushiOptionValid && (!helper.LoginStatus.Account.Role.CommercialWarehouseman))
                {
                    if ((helper.LoginStatus.Account.Role.RoleType != DataModel.Master.RoleType.未設定) &&
                        helper.SystemSettings.ShowStockSee)
                    {
                        //在庫参照
                        mycontents.Add(Resource.Id.stockRow);
                        mycatalogs.Add(Resource.Id.stockImageView);
                        mykeyguids.Add(Resource.Id.stockKeyguideTextView);
                    }

                    //ツール
                    mycontents.Add(Resource.Id.toolRow);
                    mycatalogs.Add(Resource.Id.toolImageView);
                    mykeyguids.Add(Resource.Id.toolKeyguideTextView);
                }
                else if (helper.LoginStatus.Account.Role.RoleType != DataModel.Master.RoleType.参照者 &&
                         helper.LoginStatus.Account.Role.RoleType != DataModel.Master.RoleType.未設定)
                {
                    if ((editionType != ApplicationEditionType.PACKER))
                    {
                        var arrivalMenus = (helper.SystemSettings.ShowArrivalResult || (helper.SystemSettings.ShowArrivalInspection && editionType == ApplicationEditionType.INV) || helper.SystemSettings.ShowArrivalReturn || helper.SystemSettings.ShowArrivalWarehouse);
                        var shipmentMenus = (helper.SystemSettings.ShowShipmentResult || (helper.SystemSettings.ShowShipmentInspection && editionType == ApplicationEditionType.INV) || helper.SystemSettings.ShowShipmentReturn || helper.SystemSettings.ShowShipmentWarehouse);
                        var transferMenus = (helper.SystemSettings.ShowLocationMove || helper.SystemSettings.ShowGeneralChange);

                        //入荷
                        if (arrivalMenus)
                        {
                            mycontents.Add(Resource.Id.arrivalRow);
                            mycatalogs.Add(Resource.Id.arrivalImageView);
                            mykeyguids.Add(Resource.Id.arrivalKeyguideTextView);
                        }
                        //出荷
                        if (shipmentMenus)
                        {
                            mycontents.Add(Resource.Id.shipmentRow);
                            mycatalogs.Add(Resource.Id.shipmentImageView);
                            mykeyguids.Add(Resource.Id.shipmentKeyguideTextView);
                        }
                        //振替
                        if (transferMenus)
                        {
                            mycontents.Add(Resource.Id.transferRow);
                            mycatalogs.Add(Resource.Id.transferImageView);
                            mykeyguids.Add(Resource.Id.transferKeyguideTextView);
                        }
                    }

                    //棚卸
                    if (helper.SystemSettings.ShowInventory)
                    {
                        mycontents.Add(Resource.Id.inventoryRow);
                        mycatalogs.Add(Resource.Id.inventoryImageView);
                        mykeyguids.Add(Resource.Id.inventoryKeyguideTextView);
                    }

                    //在庫参照
                    if (helper.SystemSettings.ShowStockSee)
                    {
                        mycontents.Add(Resource.Id.stockRow);
                        mycatalogs.Add(Resource.Id.stockImageView);
                        mykeyguids.Add(Resource.Id.stockKeyguideTextView);
                    }

                    //ツール
                    mycontents.Add(Resource.Id.toolRow);
                    mycatalogs.Add(Resource.Id.toolImageView);
                    mykeyguids.Add(Resource.Id.toolKeyguideTextView);
                }
                else if (helper.LoginStatus.Account.Role.RoleType == DataModel.Master.RoleType.未設定)
                {
                    //ツール
                    mycontents.Add(Resource.Id.toolRow);
                    mycatalogs.Add(Resource.Id.toolImageView);
                    mykeyguids.Add(Resource.Id.toolKeyguideTextView);
                }
                else
                {
                    //在庫参照
                    if (helper.SystemSettings.ShowStockSee)
                    {
                        mycontents.Add(Resource.Id.stockRow);
                        mycatalogs.Add(Resource.Id.stockImageView);
                        mykeyguids.Add(Resource.Id.stockKeyguideTextView);
                    }

                    //ツール
                    mycontents.Add(Resource.Id.toolRow);
                    mycatalogs.Add(Resource.Id.toolImageView);
                    mykeyguids.Add(Resource.Id.toolKeyguideTextView);
                }

                //各メニューのキーガイドを選別して表示する
                int i = 0;
                foreach (var mycatalog in mycatalogs)
                {
                    var mycontent = FindViewById<LinearLayout>(mycontents[i]);
                    var param = mycontent.LayoutParameters;
                    // The row height is set from a dimension resource. GetDimension returns pixels
                    // as a float, and the cast truncates it.
                    param.Height = (int)(this.Resources.GetDimension(Resource.Dimension.MainMenu_LinearLayout_MenuRow_Height));

                    //カタログデザインタグは非表示にする
                    var catalog = FindViewById<ImageView>(mycatalogs[i]);
                    catalog.Visibility = ViewStates.Gone;

                    //該当メニューのキーガイドに番号を付けて表示
                    var keyguide = FindViewById<TextView>(mykeyguids[i]);
                    // Adds i to the full-width digit one: i = 0 gives "１", and i = 2 gives "３". A
                    // guide reading "入荷" in third place becomes "３.入荷". With at most six rows the
                    // digits never go past "６".
                    keyguide.Text = $"{(char)(i + '１')}.{keyguide.Text}";
                    // Only the left padding changes, to 6 pixels; the other three sides keep their
                    // current padding.
                    keyguide.SetPadding(6, keyguide.PaddingTop, keyguide.PaddingRight, keyguide.PaddingBottom);
                    i++;
                }
            }
            //先頭メニューへのフォーカス
            if (menuList.Count > 0)
            {
                // Gives the first visible row keyboard focus so the hardware keys can start from
                // the top.
                menuList[0].RequestFocus();
            }

            //倉庫、アカウント名
            //荷主オプション制御
            if (helper.LoginStatus.Subscription.IsNinushiOptionValid)
            {
                // Joins the warehouse company name and the ninushi name with a full-width colon.
                warehouseNameLabel.Text =
                    helper.LoginStatus.Subscription.WarehouseCompanyName +
                    "：" + helper.LoginStatus.Subscription.NinushiName;
                // Role 未設定 shows only the account. Other roles also show the warehouse as "name
                // (code) | account".
                if (helper.LoginStatus.Account.Role.RoleType == DataModel.Master.RoleType.未設定)
                {
                    accountNameLabel.Text = helper.LoginStatus.Account.ToString();
                }
                else
                {
                    accountNameLabel.Text =
                    helper.LoginStatus.Warehouse.Name + " (" + helper.LoginStatus.Warehouse.Code + ") | " + helper.LoginStatus.Account.ToString();
                }
            }
            else
            {
                //倉庫マスタ非利用
                if (helper.LoginStatus.Account.Role.RoleType == DataModel.Master.RoleType.未設定)
                {
                    // Gone also frees the label's space, unlike Invisible.
                    warehouseNameLabel.Visibility = ViewStates.Gone;
                }
                else
                {
                    warehouseNameLabel.Text =
                        helper.LoginStatus.Warehouse.Name + " (" + helper.LoginStatus.Warehouse.Code + ")";
                }
                accountNameLabel.Text = helper.LoginStatus.Account.ToString();
            }
            
            // Forces both labels onto one line.
            warehouseNameLabel.SetMinLines(1);
            warehouseNameLabel.SetMaxLines(1);
            accountNameLabel.SetMinLines(1);
            accountNameLabel.SetMaxLines(1);

            footerSpaceLabel = (TextView)FindViewById(Resource.Id.footerSpaceLabel);

            //フッターメニュー
            logoutButtonImage = (ImageView)FindViewById(Resource.Id.loginImageView);
            logoutButtonImage = (ImageView)FindViewById(Resource.Id.loginImageView);
            logoutButtonText = (TextView)FindViewById(Resource.Id.loginTextView);
            warehouseButtonImage = (ImageView)FindViewById(Resource.Id.warehouseImageView);
            warehouseButtonText = (TextView)FindViewById(Resource.Id.warehouseTextView);
            ninushiButtonImage = (ImageView)FindViewById(Resource.Id.ninushiImageView);
            ninushiButtonText = (TextView)FindViewById(Resource.Id.ninushiTextView);

            //ログアウトボタン
            logoutButtonImage.Click += LogoutButton_Clicked;
            logoutButtonText.Click += LogoutButton_Clicked;

            //倉庫切り替えボタン
            warehouseButtonImage.Click += WarehouseButton_Clicked;
            warehouseButtonText.Click += WarehouseButton_Clicked;

            //荷主切り替えボタン
            ninushiButtonImage.Click += NinushiButton_Clicked;
            ninushiButtonText.Click += NinushiButton_Clicked;

            titleSettingsButtonImage.Click += SettingsButton_Clicked;

            SetFooterMenuBackColor(ninushiButtonImage, ninushiButtonText, 2);
            SetFooterMenuBackColor(warehouseButtonImage, warehouseButtonText, 3);
            SetFooterMenuBackColor(logoutButtonImage, logoutButtonText, 4);

            //倉庫未設定のアカウントは倉庫切り替えボタンは非表示
            //存在しない倉庫も倉庫切り替えボタンは非表示
            if ((helper.LoginStatus.Account.Warehouse.Code.CodeValue != "" && helper.LoginStatus.Account.MembershipWarehouse.Count == 0)
                || helper.LoginStatus.Account.Role.RoleType == DataModel.Master.RoleType.未設定)
            {
                warehouseButtonImage.Visibility = warehouseButtonText.Visibility = ViewStates.Invisible;
            }

            //全荷主ログインが利用できないと荷主切り替えボタンは非表示
            if (!helper.LoginStatus.IsNinushiOptionCommonLogin)
            {
                ninushiButtonImage.Visibility = ninushiButtonText.Visibility = ViewStates.Invisible;
            }
        }

        //メニュー遷移後のボタン制御
        private void menuDisableTemporary()
        {
            // Makes the footer spacer focusable and moves focus onto it, so focus leaves the menu
            // rows while they are disabled.
            footerSpaceLabel.Focusable = true;
            footerSpaceLabel.RequestFocusFromTouch();

            //全メニューを非活性化
            arrivalRow.Enabled = false;
            shipmentRow.Enabled = false;
            transferRow.Enabled = false;
            inventoryRow.Enabled = false;
            stockRow.Enabled = false;
            toolRow.Enabled = false;
            logoutButtonImage.Enabled = false;
            logoutButtonText.Enabled = false;
            warehouseButtonImage.Enabled = false;
            warehouseButtonText.Enabled = false;
            ninushiButtonImage.Enabled = false;
            ninushiButtonText.Enabled = false;

            // The parameterless Handler binds to the calling thread's looper. All callers are UI
            // event handlers, so the delayed re-enable runs on the UI thread.
            Handler handler = new Handler();
            //500ms後に全メニューを戻す
            handler.PostDelayed(() =>
            {
                //全メニューを活性化
                arrivalRow.Enabled = true;
                shipmentRow.Enabled = true;
                transferRow.Enabled = true;
                inventoryRow.Enabled = true;
                stockRow.Enabled = true;
                toolRow.Enabled = true;
                logoutButtonImage.Enabled = true;
                logoutButtonText.Enabled = true;
                warehouseButtonImage.Enabled = true;
                warehouseButtonText.Enabled = true;
                ninushiButtonImage.Enabled = true;
                ninushiButtonText.Enabled = true;
                footerSpaceLabel.Focusable = false;
                //いったん上にスクロール
                MainMenuScrollView.FullScroll(FocusSearchDirection.Up);
                //先頭メニューへのフォーカス
                if (menuList.Count > 0)
                {
                    menuList[0].RequestFocus();
                }
            } //遅延させたいメソッド
                                , 500); //遅延時間
        }

        #region ログアウト

        /// <summary>
        /// ログアウトボタンをクリックした時
        /// </summary>
        private void LogoutButton_Clicked(object sender, EventArgs e)
        {
            // The menu finishes before LogoutActivity starts, so it is not left on the back stack
            // behind the logout screen.
            menuDisableTemporary();

            //アクティビティを終了
            Finish();

            //ログアウト処理
            StartActivity(new Intent(this, typeof(LogoutActivity)));
        }
        #endregion

        #region 倉庫切り替え

        /// <summary>
        /// 倉庫切り替えボタンをクリックした時
        /// </summary>
        private void WarehouseButton_Clicked(object sender, EventArgs e)
        {
            menuDisableTemporary();

            //倉庫切り替え画面へ移動
            var intent = new Intent(this, typeof(WarehouseSelectActivity))
                //倉庫切り替えモードで起動
                .PutExtra(Intent_Mode, (int)WarehouseSelectActivity.Mode.Menu);

            StartActivity(intent);
        }

        #endregion

        #region 荷主切り替え
        /// <summary>
        /// 荷主切り替えボタンをクリックした時
        /// </summary>
        private void NinushiButton_Clicked(object sender, EventArgs e)
        {
            menuDisableTemporary();
            // Controls are locked before the popup opens, and menuDisableTemporary re-enables them
            // after 500 ms whether the user confirms or cancels. The cancel callback deliberately
            // does nothing.
            ShowWarningMessagePopup("確認", "荷主を切り替えますか？",
                () =>
                {
                    //荷主切り替え画面へ移動
                    var intent = new Intent(this, typeof(NinushiSelectActivity))
                        //荷主切り替えモードで起動
                        .PutExtra(Intent_Mode, (int)NinushiSelectActivity.Mode.Menu);

                    StartActivity(intent);
                },
                () =>
                {
                    //なにもせず閉じる
                }
            );
        }
        #endregion

        #region 設定・確認

        /// <summary>
        /// 設定・確認ボタンをクリックした時
        /// </summary>
        private void SettingsButton_Clicked(object sender, EventArgs e)
        {
            menuDisableTemporary();
            // Settings open SettingMenuActivity with "設定・確認" as "MenuName", without a transition
            // override.
            var intent = new Intent(this, typeof(SettingMenuActivity));
            intent.PutExtra("MenuName", "設定・確認");
            StartActivity(intent);
        }
        #endregion

        //キーガイドが表示されているとき、キーガイド上のキーボード入力を有効にするための処理。（BHT共通）
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                //ナビゲーションメニュー
                case Keycode.F4:
                    // F4 always triggers logout, whether or not the button is visible.
                    logoutButtonImage.PerformClick();
                    return true;
                case Keycode.F2:
                    // F2 and F3 act only when their footer button is Visible; otherwise break
                    // passes the key to the base handler.
                    if (ninushiButtonImage.Visibility == ViewStates.Visible)
                    {
                        ninushiButtonImage.PerformClick();
                        return true;
                    }
                    break;
                case Keycode.F3:
                    if (warehouseButtonImage.Visibility == ViewStates.Visible)
                    {
                        warehouseButtonImage.PerformClick();
                        return true;
                    }
                    break;
                // Clicks whichever menu row holds focus. The key is consumed even when no row has
                // focus.
                case Keycode.DpadRight:        //BHT17,1800のSpaceキー
                    if (arrivalRow.HasFocus)
                    {
                        arrivalRow.PerformClick();
                    }
                    if (shipmentRow.HasFocus)
                    {
                        shipmentRow.PerformClick();
                    }
                    if (transferRow.HasFocus)
                    {
                        transferRow.PerformClick();
                    }
                    if (inventoryRow.HasFocus)
                    {
                        inventoryRow.PerformClick();
                    }
                    if (stockRow.HasFocus)
                    {
                        stockRow.PerformClick();
                    }
                    if (toolRow.HasFocus)
                    {
                        toolRow.PerformClick();
                    }
                    return true;

                //数字キー
                case Keycode.Num1:
                case Keycode.Num2:
                case Keycode.Num3:
                case Keycode.Num4:
                case Keycode.Num5:
                case Keycode.Num6:
                    // The index is keyCode - Num1, so Num1 maps to 0 and Num3 to 2. With only two
                    // rows, Num3 gives index 2, the check 2 > 2 fails, and the key goes to the
                    // base handler.
                    if (menuList.Count > keyCode - Keycode.Num1)
                    {
                        var tempPushedLayout = menuList[keyCode - Keycode.Num1];
                        if (tempPushedLayout != null)
                        {
                            tempPushedLayout.RequestFocus();

                            // Polls on a worker thread until the row reports focus. Wait returns
                            // after at most 500 ms whether or not focus arrived.
                            var t = Task.Run(() =>
                            {
                                //フォーカスが移るまで待つ
                                while (!tempPushedLayout.HasFocus) { };
                            });
                            t.Wait(500);

                            //キーイベントを発火して画面遷移する
                            DispatchKeyEvent(new KeyEvent(e.Action, Keycode.Enter));

                            //発火後にクリック
                            tempPushedLayout.PerformClick();
                            return true;
                        }
                    }
                    break;
            }
            // Keys not handled above reach the base class's OnKeyDown.
            return base.OnKeyDown(keyCode, e);
        }
    }
}
