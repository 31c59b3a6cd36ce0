/*
 * Lets the user pick a destination warehouse for a shipment and then confirm it before opening the
 * shipment detail screen. ActivityInit fetches the warehouses, drops the login warehouse and opens
 * the picker at once. A private two-state machine drives the screen. In WarehouseSelect the picker
 * and Switch are shown; picking a warehouse sends EL_INPUT_COMP, which moves to WarehouseConfirm,
 * where Skip, ENT or F4 start ShipmentWarehouseActivity. Back returns from confirm to select, or
 * closes the screen from select. Errors are shown in a dialog, and login-conflict messages lead to
 * the logout screen.
 */
using System;
using System.Collections.Generic;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Master;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
    [Activity(Label = "", Theme = "@style/MainTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class ShipmentWarehouseHeaderActivity : AbstractActivity
    {
        private enum ActivityStatus
        {
            WarehouseSelect,
            WarehouseConfirm,
        }
        /// <summary>
        /// new ActivityStatus() is the enum's zero value, WarehouseSelect, so the screen starts in
        /// the select state.
        /// </summary>
        private ActivityStatus activityStatus = new ActivityStatus();

        /// <summary>
        /// This holds the selectable destinations in API order without the login warehouse. Dialog
        /// rows are built in the same order, so a dialog index maps directly to an entry here.
        /// </summary>
        List<Warehouse> warehouseList = new List<Warehouse>();

        /// <summary>
        /// This is the last picked warehouse. Returning to the select state does not clear it.
        /// </summary>
        Warehouse warehouse;
        EditText WarehouseSpinner;
        TextView WarehouseDisplayTextView;
        TextView WarehouseMessageTextView;
        ImageButton changeButton;

        ImageView BackImageView;
        ImageView SwitchImageView;
        ImageView SkipImageView;
        TextView BackTextView;
        TextView SwitchTextView;
        TextView SkipTextView;
        TextView SkipTextView2;

        AndroidX.GridLayout.Widget.GridLayout DetailGridLayout0;
        AndroidX.GridLayout.Widget.GridLayout DetailGridLayout1;

        protected override void ActivityInit()
        {
            // The two false arguments are passed through to ZSAPIAccess.Warehouse_GetList as given;
            // the list includes the login warehouse, which is filtered out below.
            List<Warehouse> allWarehouseList = ZSAPIAccess.Warehouse_GetList(helper.LoginStatus, false, false);

            // When the API returns exactly one warehouse, initialization stops with the NoData77
            // code before filtering. An empty result does not throw here and leaves the picker
            // empty.
            if (allWarehouseList.Count == 1)
            {
                throw new Exception(ErrInfo.ErrCode.NoData77.ToString());
            }

            foreach (Warehouse item in allWarehouseList)
            {
                // Entries are compared by code value against the login warehouse's code.
                if (item.WarehouseCode.CodeValue != helper.LoginStatus.Warehouse.Code.CodeValue)
                {
                    warehouseList.Add(item);
                }
            }

            BackTextView.Text = "メニュー";
            WarehouseSelectActivation();
            // The picker opens as soon as the screen is initialized, without a tap.
            WarehoseList_Show(null, null);
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.Shipment_WarehouseHeader);
            WarehouseSpinner = FindViewById<EditText>(Resource.Id.WarehouseSpinner);
            WarehouseDisplayTextView = FindViewById<TextView>(Resource.Id.WarehouseDisplayTextView);
            WarehouseMessageTextView = FindViewById<TextView>(Resource.Id.WarehouseMessageTextView);

            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.SwitchTextView);
            SkipImageView = FindViewById<ImageView>(Resource.Id.SkipImageView);
            SkipTextView = FindViewById<TextView>(Resource.Id.SkipTextView);
            SkipTextView2 = FindViewById<TextView>(Resource.Id.SkipTextView2);
            changeButton = FindViewById<ImageButton>(Resource.Id.changeButton);

            DetailGridLayout0 = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.DetailGridLayout0);
            DetailGridLayout1 = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.DetailGridLayout1);

            SetEventHandler();

            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            if (DeviceHasHardwareKeyboard)
            {
                // Once changeButton is attached, it is made focusable in touch mode and focused,
                // so hardware keys have a target.
                changeButton.ViewAttachedToWindow += (s, e) =>
                {
                    changeButton.FocusableInTouchMode = true;
                    changeButton.RequestFocusFromTouch();
                };
                // SkipTextView2 is only a key target. ENT in the confirm state acts like Skip, ENT
                // in any other state does nothing, and other editor actions are marked unhandled.
                SkipTextView2.EditorAction += (s, e) =>
                {
                    if (BhtKey.IsENTKeyEvent(e.Event))
                    {
                        if (activityStatus == ActivityStatus.WarehouseConfirm)
                        {
                            SkipButton_Clicked(s, e);
                        }
                    }
                    else e.Handled = false;
                };
            }
        }

        /// <summary>
        /// イベント処理
        /// </summary>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                isActivityStatusUpdate = true;

                // Each event is routed by the current state, and states without a case ignore it.
                switch (activityStatus)
                {
                    case ActivityStatus.WarehouseSelect:
                        WarehouseSelectOperation(element);
                        break;

                    case ActivityStatus.WarehouseConfirm:
                        WarehouseConfirmOperation(element);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                ExceptionHandling(exc);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        /// <summary>
        /// 倉庫選択アクティベート
        /// </summary>
        private void WarehouseSelectActivation()
        {
            // The prompt is written before EnableControls, which copies WarehouseSpinner.Text into
            // the display line.
            WarehouseSpinner.Text = "出荷先を選択して下さい";
            activityStatus = ActivityStatus.WarehouseSelect;
            WarehouseSetFocus();
            EnableControls(activityStatus);
        }

        /// <summary>
        /// 倉庫確認アクティベート
        /// </summary>
        private void WarehouseConfirmActivation()
        {
            activityStatus = ActivityStatus.WarehouseConfirm;
            EnableControls(activityStatus);

            // EnableControls has just hidden the message, so it reappears only when a warehouse is
            // set and concurrent registration applies to the login and chosen warehouses.
            if (warehouse != null && ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(helper.SystemSettings
                , helper.LoginStatus.Warehouse, warehouse))
            {
                WarehouseMessageTextView.Visibility = ViewStates.Visible;
            }

            if (DeviceHasHardwareKeyboard) SkipTextView2.RequestFocusFromTouch();

        }

        /// <summary>
        /// 倉庫選択操作
        /// </summary>
        private void WarehouseSelectOperation(string element)
        {
            try
            {
                // Only EL_INPUT_COMP and EL_SKIP go through the isEnabledNextEvent gate. EL_BACK
                // always closes the screen, and EL_SKIP has no case below.
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent()) return;
                }

                switch (element)
                {
                    case EL_INPUT_COMP:
                        WarehouseConfirmActivation();
                        break;

                    case EL_BACK:   // 戻る
                        this.Finish();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                ExceptionHandling(exc);
            }
        }

        /// <summary>
        /// 倉庫確認操作
        /// </summary>
        private void WarehouseConfirmOperation(string element)
        {
            // The gate is checked outside the try block and only for EL_INPUT_COMP, so Back is
            // never blocked.
            if (element == EL_INPUT_COMP && !isEnabledNextEvent()) return;

            try
            {
                switch (element)
                {
                    case EL_BACK:
                        WarehouseSelectActivation();
                        break;

                    case EL_INPUT_COMP:
                        TransitionDetailActivity();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                // A failure in TransitionDetailActivity, such as NoData66, is shown and the screen
                // then goes back to the select state.
                ExceptionHandling(exc);
                WarehouseSelectActivation();
            }
        }

        /// <summary>
        /// ScanCompleted
        /// </summary>
        protected override void AfterScan(string inputData, string barType = "")
        { }

        /// <summary>
        /// 選択完了
        /// </summary>
        protected override void StockStatusPicker_Completed(int stockStatusIndex)
        {
            try
            {
                // The spinner text is set before EL_INPUT_COMP, because the confirm state copies
                // it into WarehouseDisplayTextView.
                WarehouseSpinner.Text = warehouseList[stockStatusIndex].ToString();
                warehouse = warehouseList[stockStatusIndex];
                ActivityStatusUpdate(EL_INPUT_COMP);
            }
            catch (Exception exc)
            {
                ExceptionHandling(exc);
            }
        }

        /// <summary>
        /// 例外ハンドル
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="closePage"></param>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            string errTitle = "エラー";
            string errMessage = "";
            // When GetErrorMessage does not supply a message, the inner exception's message is
            // used if there is one, otherwise the exception's own message.
            if (!GetErrorMessage(ex, ref errTitle, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            ErrInfo errInfo = new ErrInfo();
            // A message that ErrInfo.Code recognizes, such as an ErrCode name thrown by this
            // class, is replaced by the text from errInfo.Message.
            ErrInfo.ErrCode code = ErrInfo.Code(errMessage);
            if (code != ErrInfo.ErrCode.None)
            {
                errMessage = errInfo.Message(code);
            }

            ShowErrorMessage(errTitle, errMessage, () =>
            {
                // The callback passed to ShowErrorMessage checks for the two login-conflict texts.
                // Either one closes this screen and starts LogoutActivity, regardless of
                // closePage.
                if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    Finish();
                    Intent intent = new Intent(this, typeof(Login.LogoutActivity));
                    StartActivity(intent);
                }
                else
                {
                    if (closePage)
                    {
                        this.Finish();
                    }
                }
            });
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // Each function key fires only while its footer button is visible, so F2 works only in
            // select and F4 only in confirm. Otherwise the key goes to the base handler.
            if (keyCode == Keycode.F1)
            {
                if (BackImageView.Visibility == ViewStates.Visible)
                {
                    BackImageView.PerformClick();
                    return true;
                }
            }
            else if (keyCode == Keycode.F2)
            {
                if (SwitchImageView.Visibility == ViewStates.Visible)
                {
                    SwitchImageView.PerformClick();
                    return true;
                }
            }
            else if (keyCode == Keycode.F4)
            {
                if (SkipImageView.Visibility == ViewStates.Visible)
                {
                    SkipImageView.PerformClick();
                    return true;
                }
            }
            return base.OnKeyDown(keyCode, e);
        }

        #region View

        /// <summary>
        /// アクティビティ結果を取得
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // Nothing is reset when SystemSettings is null.
                if (helper.SystemSettings == null) return;

                // The integer is cast to RequestCode. Any value other than SlipInput falls to the
                // default case and is ignored.
                RequestCode requestCd = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);
                switch (requestCd)
                {
                    case RequestCode.SlipInput:
                        // Coming back from the detail screen resets to the select state whatever
                        // the result code is.
                        WarehouseSelectActivation();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                ExceptionHandling(exc);
            }
        }

        /// <summary>
        /// 戻るボタン押下時操作
        /// </summary>
        private void BackButton_Clicked(object sender, object e)
        {
            // Back means two things: in select it closes the screen, and in confirm it returns to
            // select.
            ActivityStatusUpdate(EL_BACK);
        }

        /// <summary>
        /// Skip押下
        /// </summary>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // Skip sends EL_INPUT_COMP, which in the confirm state starts the detail screen.
            ActivityStatusUpdate(EL_INPUT_COMP);
        }

        /// <summary>
        /// 各状態でのコントロール制御
        /// </summary>
        private void EnableControls(ActivityStatus status)
        {
            // The display line mirrors the spinner text, and the concurrent-registration message
            // starts hidden in every state.
            WarehouseDisplayTextView.Text = WarehouseSpinner.Text;
            WarehouseMessageTextView.Visibility = ViewStates.Gone;

            // Select shows the first grid, Switch and "メニュー". Confirm shows the second grid, Skip
            // and "戻る".
            DetailGridLayout0.Visibility = getVisibility(status == ActivityStatus.WarehouseSelect, false);
            DetailGridLayout1.Visibility = getVisibility(status != ActivityStatus.WarehouseSelect, false);
            SwitchImageView.Visibility = getVisibility(status == ActivityStatus.WarehouseSelect, true);
            SwitchTextView.Visibility = getVisibility(status == ActivityStatus.WarehouseSelect, true);
            SkipImageView.Visibility = getVisibility(status != ActivityStatus.WarehouseSelect, true);
            SkipTextView.Visibility = getVisibility(status != ActivityStatus.WarehouseSelect, true);

            if (status == ActivityStatus.WarehouseSelect)
            {
                BackTextView.Text = "メニュー";
            }
            else
            {
                BackTextView.Text = "戻る";
            }

            if (DeviceHasHardwareKeyboard)
            {
                // On hardware keyboard devices, SkipTextView2 can take focus only in the confirm
                // state, so the ENT handler fires only there.
                SkipTextView2.Focusable =
                SkipTextView2.FocusableInTouchMode = status == ActivityStatus.WarehouseConfirm;
            }
        }

        /// <summary>
        /// イベントハンドラの登録
        /// </summary>
        private void SetEventHandler()
        {
            WarehouseSpinner.Click += WarehoseList_Show;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += WarehoseList_Show;
            SwitchTextView.Click += WarehoseList_Show;
            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;
            changeButton.Click += WarehoseList_Show;
        }

        /// <summary>
        /// 倉庫一覧表示
        /// </summary>
        private void WarehoseList_Show(object sender, object e)
        {
            // Rows are produced by each warehouse's ToString, in warehouseList order, so the
            // picked index matches StockStatusPicker_Completed's lookup.
            List<string> warehouselistString = new List<string>();
            warehouseList.ForEach(w =>
            {
                warehouselistString.Add(w.ToString());
            });
            string[] listdata = warehouselistString.ToArray();

            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.QuantityComitAlertdialogTheme);
            builder.SetTitle("出荷先を選択して下さい");
            builder.SetItems(listdata, Warehouse_Selected);

            // Cancel closes the dialog and leaves the state and the selection as they were.
            builder.SetNegativeButton("キャンセル", delegate { });
            AndroidX.AppCompat.App.AlertDialog alert = builder.Create();    // ダイアログをここで作成
            alert.ListView.Divider = GetDrawable(Resource.Color.listviewDividerColor);
            alert.ListView.DividerHeight = 1;
            alert.ShowEvent += (ds, de) =>
            {
                // Only the rows that exist as child views when the dialog is shown get the custom
                // background.
                for (int i = 0; i < alert.ListView.ChildCount; i++)
                {
                    // ビューを一つずつ取り出す
                    alert.ListView.GetChildAt(i).Background = GetDrawable(Resource.Drawable.listviewbackground);
                }
            };
            alert.Show();
        }

        /// <summary>
        /// 倉庫選択された時の処理
        /// </summary>
        private void Warehouse_Selected(object sender, DialogClickEventArgs e)
        {
            // e.Which is the picked row's index in listdata.
            StockStatusPicker_Completed(e.Which);
        }

        /// <summary>
        /// 倉庫入力へフォーカス
        /// </summary>
        private void WarehouseSetFocus()
        {
            // The soft keyboard is hidden from whichever view currently has focus before
            // changeButton takes focus.
            if (CurrentFocus != null)
            {
                InputMethodManager manager = (InputMethodManager)GetSystemService(InputMethodService);
                manager.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);
            }

            WarehouseSpinner.Visibility = ViewStates.Visible;
            changeButton.Visibility = ViewStates.Visible;

            if (DeviceHasHardwareKeyboard)
            {
                // RequestFocusFromTouch leaves touch mode, so the button can take focus for
                // hardware key navigation.
                changeButton.RequestFocusFromTouch();
            }
            else
            {
                changeButton.RequestFocus();
            }
        }

        private void TransitionDetailActivity()
        {
            string cd = "";
            // With no warehouse, or one with an empty code, an empty code is passed on.
            if (warehouse != null && warehouse.Code.CodeValue != "")
            {
                cd = warehouse.Code.CodeValue;
                // NoData66 is thrown when concurrent registration applies but
                // CanRegisterWithArrival rejects the pair. The beep and the screen change are then
                // skipped.
                if (ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(helper.SystemSettings
                    , helper.LoginStatus.Warehouse, warehouse)
                    && !ShipmentResultSlip.CanRegisterWithArrival(helper.LoginStatus, helper.SystemSettings
                    , helper.LoginStatus.Warehouse, warehouse, (Account)null))
                {
                    throw new Exception(ErrInfo.ErrCode.NoData66.ToString());
                }
            }

            DeviceService.Instance.BeepOK();

            var intent = new Intent(this, typeof(ShipmentWarehouseActivity));
            intent.PutExtra(Intent_CustomerCode, cd);
            // OnActivityResult resets this screen on RequestCode.SlipInput.
            StartActivityForResult(intent, (int)RequestCode.SlipInput);
            // Passing zero for both animations switches to the detail screen without a transition
            // animation.
            this.OverridePendingTransition(0, 0);
            isEnabledNextEvent(true);
        }

        #endregion
    }
}
