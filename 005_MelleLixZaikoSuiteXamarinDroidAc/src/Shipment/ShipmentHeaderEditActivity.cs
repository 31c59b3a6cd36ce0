/*
 * Lets the user edit the header of a shipment slip that an earlier screen left in the shared
 * DataStore under "Q_Slip". A clone of that slip fills the customer, receiver, work number,
 * original number and outline fields, and the screen opens in the header-confirm state.
 * ActivityStatusUpdate then routes each input to the operation for the current state, and partner
 * searches come back through OnActivityResult. On transition the edits are checked and written
 * into the slip, which goes to the server unless the quantity-count-up flag came in the Intent or
 * the slip has no details. The slip is then stored back under "Q_Slip" and the screen closes.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
    /// <summary>
    /// 出荷実績ヘッダ入力（修正）画面の処理を実装します。
    /// </summary>
    [Activity(Label = "",
              Theme = "@style/MainTheme",
              ScreenOrientation = ScreenOrientation.Portrait,
              WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ShipmentHeaderEditActivity : ShipmentHeaderActivity
    {
        /// <summary>
        /// Set from the Intent in OnCreate; when true, TransitionActivity skips the server header
        /// update and only stores the slip locally.
        /// </summary>
        private bool isQuantityCountUp = false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Read before base.OnCreate so the flag is already set when the base setup code runs;
            // a missing extra counts as false.
            isQuantityCountUp = Intent.GetBooleanExtra(Intent_QuantityCountUp, false);
            base.OnCreate(savedInstanceState);
        }

        protected override void ActivityInit()
        {
            base.ActivityInit();

            // Exceptions thrown by base.ActivityInit are outside this try and pass to the caller;
            // only the label setting and InitActivation are covered here.
            try
            {
                //初期表示
                backTextName = "戻る";
                InitActivation();
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }
        /// <summary>
        /// 各コントロールにイベントを付与します。
        /// </summary>
        protected override void SetControls()
        {
            base.SetControls();
        }

        /// <summary>
        /// The title depends on slipType: Pick and Return each get their own title, and any other
        /// slip type leaves TitleLabel unchanged; the guidance line is hidden in every case.
        /// </summary>
        protected override void DispLabel()
        {
            //作業メニュー
            if (slipType == (int)ShipmentResultSlipType.Pick)
            {
                TitleLabel.Text = "出荷実績 - ヘッダ修正";
            }
            else if (slipType == (int)ShipmentResultSlipType.Return)
            {
                TitleLabel.Text = "出荷返品 - ヘッダ修正";
            }

            GuidanceLabel.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// 各コントロールのイベントハンドラを設定します。
        /// </summary>
        protected override void SetEventHandler()
        {
            base.SetEventHandler();
        }

        /// <summary>
        /// Activityの状態を更新します。
        /// </summary>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // isActivityStatusUpdate stays true only while the state operation runs; the
                // finally block clears it even when the operation throws, and the exception goes
                // to ExceptionHandling rather than to the caller.
                isActivityStatusUpdate = true;
                // Any activityStatus value not listed below does nothing.
                switch (activityStatus)
                {
                    case ActivityStatus.CustomerInput:
                        this.CustomerInputOperation(element);
                        break;
                    case ActivityStatus.ReceiverInput:
                        this.ReceiverInputOperation(element);
                        break;
                    case ActivityStatus.WorkNoInput:
                        this.WorkNoInputOperation(element);
                        break;
                    case ActivityStatus.OriginalNoInput:
                        this.OriginalNoInputOperation(element);
                        break;
                    case ActivityStatus.OutlineInput:
                        this.OutlineInputOperation(element);
                        break;
                    case ActivityStatus.HeaderConfirm:
                        this.HeaderConfirmOperation(element);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        protected override void EnableControls(ActivityStatus status)
        {
            base.EnableControls(status);
        }

        /// <summary>
        /// 画面を初期表示します。
        /// </summary>
        protected override void InitActivation()
        {
            try
            {
                // A missing "Q_Slip" entry throws ERR20400, which the catch at the end of this
                // method handles before switching to customer input.
                if (Framework.Application.Instance.DataStore["Q_Slip"] != null)
                {
                    var tmp = Framework.Application.Instance.DataStore["Q_Slip"] as ShipmentResultSlip;
                    // The screen edits the result of Clone, not the stored object, and "Q_Slip" is
                    // only replaced when TransitionActivity finishes. If the stored value is not a
                    // ShipmentResultSlip, the as cast gives null and the Clone call throws into
                    // the catch below.
                    slip = tmp.Clone() as ShipmentResultSlip;

                    //得意先情報の設定
                    if (slip.Customer.Code.CodeValue != "")
                    {
                        // A registered customer is shown by its code, with code and name kept in
                        // the _BAK fields. A customer with only a name is shown by that name in
                        // UnRegisteredCustomer mode, with the name kept in customerRegist_BAK
                        // instead: code "" and name "Sample" gives CustomerEdit "Sample". With
                        // neither, the edit is left as it was and Code mode is used.
                        customerInputMode = CommonInfo.PartnerInputMode.Code;
                        CustomerEdit.Text = slip.Customer.Code.CodeValue;
                        customerCode_BAK = slip.Customer.Code.CodeValue;
                        customerName_BAK = slip.Customer.ShortNameOrCombinedName;
                        customerRegist_BAK = "";
                    }
                    else if (slip.Customer.ShortNameOrCombinedName != "")
                    {
                        customerInputMode = CommonInfo.PartnerInputMode.UnRegisteredCustomer;
                        CustomerEdit.Text = slip.Customer.ShortNameOrCombinedName;
                        customerCode_BAK = "";
                        customerName_BAK = "";
                        customerRegist_BAK = slip.Customer.ShortNameOrCombinedName;
                    }
                    else
                    {
                        customerInputMode = CommonInfo.PartnerInputMode.Code;
                    }

                    //届け先情報の表示
                    if (AddGridLayout1.Visibility == ViewStates.Visible)
                    {
                        // The receiver is loaded only when its row, AddGridLayout1, is visible,
                        // using the same three cases as the customer.
                        if (slip.Receiver.Code.CodeValue != "")
                        {
                            receiverInputMode = CommonInfo.PartnerInputMode.Code;
                            ReceiverEdit.Text = slip.Receiver.Code.CodeValue;
                            receiverCode_BAK = slip.Receiver.Code.CodeValue;
                            receiverName_BAK = slip.Receiver.ShortNameOrCombinedName;
                            receiverRegist_BAK = "";
                        }
                        else if (slip.Receiver.ShortNameOrCombinedName != "")
                        {
                            receiverInputMode = CommonInfo.PartnerInputMode.UnRegisteredCustomer;
                            ReceiverEdit.Text = slip.Receiver.ShortNameOrCombinedName;
                            receiverCode_BAK = "";
                            receiverName_BAK = "";
                            receiverRegist_BAK = slip.Receiver.ShortNameOrCombinedName;
                        }
                        else
                        {
                            receiverInputMode = CommonInfo.PartnerInputMode.Code;
                        }
                    }

                    //工事NO.を表示
                    if (AddGridLayout2.Visibility == ViewStates.Visible)
                    {
                        // On this screen AddGridLayout2, 3 and 4 hold work number, original number
                        // and outline; a hidden row leaves its edit untouched.
                        WorkNoEdit.Text = slip.WorkNo;
                    }

                    //原番を表示
                    if (AddGridLayout3.Visibility == ViewStates.Visible)
                    {
                        OriginalNoEdit.Text = slip.OriginalNo;
                    }

                    //概略名を表示
                    if (AddGridLayout4.Visibility == ViewStates.Visible)
                    {
                        OutlineEdit.Text = slip.Outline;
                    }

                    //データに変更ありをクリア
                    isChange = false;
                    // isChange is cleared first, so the values just loaded do not count as user
                    // changes; the screen then starts in the header-confirm state.
                    HeaderConfirmActivation();

                }
                else
                {
                    throw new Exception(ErrInfo.ErrCode.ERR20400.ToString());
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
                // After any load failure the screen falls back to customer input instead of header
                // confirm.
                CustomerInputActivation();
            }
        }

        /// <summary>
        /// 次のActivityへ遷移します。
        /// </summary>
        protected override void TransitionActivity()
        {
            //①得意先検索
            if (CustomerSearch())
            {
                // A true result from CustomerSearch ends the transition with nothing saved;
                // ReceiverSearch below is handled the same way.
                return;
            }

            //④届先検索
            if (ReceiverSearch())
            {
                return;
            }

            //⑤工事NO
            if (AddGridLayout2.Visibility == ViewStates.Visible && slip.WorkNo != WorkNoEdit.Text)
            {
                // The slip is updated only when the row is visible and the text differs. If the
                // assignment throws, the work number display is cleared, input returns to that
                // field and the exception goes on to the caller, so nothing after this point runs.
                // The original number and outline blocks below follow the same pattern.
                try
                {
                    slip.WorkNo = WorkNoEdit.Text;
                }
                catch (Exception ex)
                {
                    WorkNoDispClear();
                    WorkNoInputActivation();
                    throw ex;
                }
            }

            //⑥原番
            if (AddGridLayout3.Visibility == ViewStates.Visible && slip.OriginalNo != OriginalNoEdit.Text)
            {
                try
                {
                    slip.OriginalNo = OriginalNoEdit.Text;
                }
                catch (Exception ex)
                {
                    OriginalNoDispClear();
                    OriginalNoInputActivation();
                    throw ex;
                }
            }

            //⑥概略名
            if (AddGridLayout4.Visibility == ViewStates.Visible && slip.Outline != OutlineEdit.Text)
            {
                try
                {
                    slip.Outline = OutlineEdit.Text;
                }
                catch (Exception ex)
                {
                    OutlineDispClear();
                    OutlineInputActivation();
                    throw ex;
                }
            }

            //客先-得意先チェック
            try
            {
                // Runs after all header fields are written into slip. A failure sends the user
                // back to customer input and rethrows, so the beep and save below happen only once
                // every check has passed.
                CommonFunc.CheckRelatedCustomer(slip.Customer, slip.Receiver);
            }
            catch (Exception ex)
            {
                CustomerInputActivation();
                throw ex;
            }

            DeviceService.Instance.BeepOK();

            
            // tmpslip refers to the same object as slip; it is this edited slip that is sent to
            // the server and stored under "Q_Slip".
            var tmpslip = slip;

            if (this.slip.Customer != null)
            {
                if (this.slip.Customer.Code.CodeValue != "" || this.slip.Customer.ShortNameOrCombinedName != "")
                {
                    tmpslip.Customer = this.slip.Customer;
                }
            }

            if (this.slip.Receiver != null)
            {
                if (this.slip.Receiver.Code.CodeValue != "" || this.slip.Receiver.ShortNameOrCombinedName != "")
                {
                    tmpslip.Receiver = this.slip.Receiver;
                }
            }

            if (this.slip.WorkNo != "")
            {
                tmpslip.WorkNo = this.slip.WorkNo;
            }

            if (this.slip.OriginalNo != "")
            {
                tmpslip.OriginalNo = this.slip.OriginalNo;
            }

            if (this.slip.Outline != "")
            {
                tmpslip.Outline = this.slip.Outline;
            }

            //入寂カウントフラグOFF　かつ　明細への反映行
            if (!isQuantityCountUp && tmpslip.Details.Count > 0)
            {
                //サーバー明細ヘッダ情報を更新
                ZSAPIAccess.Shipment_ResultUpdateHeader_Mobile(helper.LoginStatus, tmpslip);
            }

            // Reached whether or not the server update ran. That update needs the
            // quantity-count-up flag off and at least one detail line: flag false with 3 details
            // calls Shipment_ResultUpdateHeader_Mobile, while flag true, or 0 details, leaves only
            // this local store.
            Framework.Application.Instance.DataStore["Q_Slip"] = tmpslip;

            // After the slip is stored, the display items are saved, next-event handling is
            // enabled again and the screen closes.
            this.SaveDisplayItems();
            isEnabledNextEvent(true);
            this.Finish();
        }

        // ダイアログやほかの処理から返ってきた時に呼び出される。
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                // Base handling runs first for every request code.
                base.OnActivityResult(requestCode, resultCode, data);

                // Without system settings no search result is applied.
                if (helper.SystemSettings == null) return;

                // Enum.ToObject does not check that the number is a defined RequestCode, so
                // unknown request codes fall through to default and are ignored.
                switch ((RequestCode)Enum.ToObject(typeof(RequestCode), requestCode))
                {
                    //得意先検索
                    case RequestCode.CustomerSelect:
                        // Only a successful search that returned a partner code changes anything;
                        // a cancelled search or a missing extra leaves the current customer in
                        // place.
                        if (resultCode == Result.Ok)
                        {
                            if (data.HasExtra(Intent_PartnerCode))
                            {
                                //修正対象の得意先を保持しておく

                                slip.Customer = SetCustomerSelectFix(data.GetStringExtra(Intent_PartnerCode));

                                // The selected partner becomes a registered customer: Code mode is
                                // set, the edit and name label are refreshed, the _BAK fields are
                                // set to match, and the registration name is cleared.
                                customerInputMode = CommonInfo.PartnerInputMode.Code;
                                CustomerEdit.Text = slip.Customer.Code.CodeValue;
                                CustomerNameLabel.Text = slip.Customer.ShortNameOrCombinedName;

                                customerCode_BAK = slip.Customer.Code.CodeValue;
                                customerName_BAK = slip.Customer.ShortNameOrCombinedName;
                                //ユーザー登録コードはここでは設定しない
                                customerRegist_BAK = "";

                                //得意先検索の後にフォーカスを当てるエディットへ移動する
                                NextActivation(ActivityStatus.CustomerInput, false);
                                //検索データ（得意先）を破棄
                                Framework.Application.Instance.DataStore["Q_List"] = null;
                            }
                        }
                        break;
                    //届先検索
                    case RequestCode.ReceiverSelect:
                        // Handled like the customer result above: slip.Receiver, the receiver
                        // fields and the focus are updated, and "Q_List" is cleared.
                        if (resultCode == Result.Ok)
                        {
                            if (data.HasExtra(Intent_PartnerCode))
                            {
                                //修正対象の届先を保持しておく

                                slip.Receiver = SetReceiverSelectFix(data.GetStringExtra(Intent_PartnerCode));

                                receiverInputMode = CommonInfo.PartnerInputMode.Code;
                                ReceiverEdit.Text = slip.Receiver.Code.CodeValue;
                                ReceiverNameLabel.Text = slip.Receiver.ShortNameOrCombinedName;

                                receiverCode_BAK = slip.Receiver.Code.CodeValue;
                                receiverName_BAK = slip.Receiver.ShortNameOrCombinedName;
                                //ユーザー登録コードはここでは設定しない
                                receiverRegist_BAK = "";

                                //届先検索の後にフォーカスを当てるエディットへ移動する
                                NextActivation(ActivityStatus.ReceiverInput, false);
                                //検索データ（届先）を破棄
                                Framework.Application.Instance.DataStore["Q_List"] = null;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
    }
}
