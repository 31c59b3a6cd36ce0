/*
 * Lets the user edit the header of an arrival result slip or arrival return slip that is held in
 * the shared data store under "Q_Slip". On init, a clone of the stored slip fills the supplier
 * field, and the work number, original number and outline fields whose layouts are visible, then
 * the screen goes straight to header confirmation. ActivityStatusUpdate routes each input to the
 * handler for the current activityStatus. TransitionActivity copies the edited fields into the
 * slip, may send a header update to the server, stores the slip back under "Q_Slip" and closes the
 * screen. A supplier picked on a selection screen comes back through OnActivityResult.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using Object = Java.Lang.Object;
using CultureInfo = System.Globalization.CultureInfo;
using Exception = System.Exception;
using ApplicationStore = MelleLix.ZaikoSuite.Framework.Application;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival
{
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ArrivalHeaderEditActivity : ArrivalHeaderActivity
    {
        /// <summary>
        /// Read from the launching intent; when true, TransitionActivity does not send the header
        /// update to the server.
        /// </summary>
        private bool isQuantityCountUp;
        // UIの設定

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Read before base.OnCreate so the flag is already set before any base initialisation
            // runs; a missing extra gives false.
            this.isQuantityCountUp = this.Intent.GetBooleanExtra(Intent_QuantityCountUp, false);
            base.OnCreate(savedInstanceState);
        }

        // アクティビティ初期化の際の各処理
        protected override void ActivityInit()
        {
            base.ActivityInit();

            try
            {
                //データの初期化
                this.backTextName = "戻る";
                // backTextName is set before InitActivation loads the slip and moves to header
                // confirmation.
                InitActivation();
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex, true);
            }
        }

        // リソース作成時の命令
        protected override void SetControls()
        {
            base.SetControls();
        }

        protected override void DispLabel()
        {
            // The title follows slipType; any other slip type leaves the title text as it was.
            if (this.slipType == (int)CommonInfo.SlipType.Arrival)
            {
                TitleLabel.Text = "入荷実績 - ヘッダ修正";
            }
            else if (this.slipType == (int)CommonInfo.SlipType.ArrivalReject)
            {
                TitleLabel.Text = "入荷返品 - ヘッダ修正";
            }

            GuidanceLabel.Visibility = ViewStates.Gone;

        }

        // イベントハンドラの設定
        protected override void SetEventHandler()
        {
            base.SetEventHandler();
        }

        // アクティビティの進行
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag stays true only while a handler runs; the finally block clears it even
                // when the handler throws.
                isActivityStatusUpdate = true;

                // Statuses without a case here do nothing.
                switch (activityStatus)
                {
                    case ActivityStatus.SupplierInput:
                        this.SupplierInputOperation(element);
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
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex, false);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        // 再利用できるコントロールの判定
        protected override void EnableControls(ActivityStatus status)
        {
            base.EnableControls(status);
        }

        /// <summary>
        /// Works on a clone of the stored slip, so edits stay off the stored object until
        /// TransitionActivity writes the slip back.
        /// </summary>
        protected override void InitActivation()
        {
            try
            {
                if (ApplicationStore.Instance.DataStore["Q_Slip"] != null)
                {
                    ArrivalResultSlip beforSlip = ApplicationStore.Instance.DataStore["Q_Slip"] as ArrivalResultSlip;
                    this.slip = beforSlip.Clone() as ArrivalResultSlip;

                    // The supplier mode follows what the slip holds: a code gives Code mode with
                    // the code shown; with no code but a name, Query mode shows the name and keeps
                    // it in supplierRegist_BAK. For example, code "" with a name gives Query mode;
                    // with both empty, Code mode and an empty field.
                    if (this.slip.Supplier.Code.CodeValue != "")
                    {
                        this.supplierInputMode = CommonInfo.PartnerInputMode.Code;
                        this.SupplierEdit.Text = this.slip.Supplier.Code.CodeValue;
                        this.supplierCode_BAK = this.slip.Supplier.Code.CodeValue;
                        this.supplierName_BAK = this.slip.Supplier.ShortNameOrCombinedName;
                        this.supplierRegist_BAK = "";
                    }
                    else if (this.slip.Supplier.ShortNameOrCombinedName != "")
                    {
                        this.supplierInputMode = CommonInfo.PartnerInputMode.Query;
                        this.SupplierEdit.Text = this.slip.Supplier.ShortNameOrCombinedName;
                        this.supplierCode_BAK = "";
                        this.supplierName_BAK = "";
                        this.supplierRegist_BAK = this.slip.Supplier.ShortNameOrCombinedName;
                    }
                    else
                    {
                        this.supplierInputMode = CommonInfo.PartnerInputMode.Code;
                    }

                    // Only fields whose layouts are visible are filled from the slip.
                    if (AddGridLayout1.Visibility == ViewStates.Visible)
                    {
                        this.WorkNoEdit.Text = this.slip.WorkNo;
                    }
                    if (AddGridLayout2.Visibility == ViewStates.Visible)
                    {
                        this.OriginalNoEdit.Text = this.slip.OriginalNo;
                    }
                    if (AddGridLayout3.Visibility == ViewStates.Visible)
                    {
                        this.OutlineEdit.Text = this.slip.Outline;
                    }

                    // The fields now mirror the slip, so the screen starts with nothing changed.
                    this.isChange = false;

                    this.HeaderConfirmActivation();
                }
                else
                {
                    // With no stored slip, the exception is caught below, reported, and the screen
                    // falls back to supplier input.
                    throw new Exception(ErrCode.E_SysError.ToString());
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex, false);
                this.SupplierInputActivation();
            }
        }

        protected override void TransitionActivity()
        {
            // If SupplierSearch returns true, the transition stops here and nothing is saved.
            if (SupplierSearch()) { return; }
            // Assigns only visible fields whose text differs from the slip. If a setter throws,
            // that field is cleared and its input state is re-entered before the exception goes on
            // to the caller.
            if (AddGridLayout1.Visibility == ViewStates.Visible && this.slip.WorkNo != this.WorkNoEdit.Text)
            {
                try
                {
                    this.slip.WorkNo = this.WorkNoEdit.Text;
                }
                catch (Exception ex)
                {
                    this.WorkNoDispClear();       // ワークNoをクリア
                    this.WorkNoInputActivation();      // ワークNo入力状態にする
                    throw ex;
                }
            }
            if (AddGridLayout2.Visibility == ViewStates.Visible && this.slip.OriginalNo != this.OriginalNoEdit.Text)
            {
                try
                {
                    this.slip.OriginalNo = this.OriginalNoEdit.Text;
                }
                catch (Exception ex)
                {
                    this.OriginalNoDispClear();       // 原単位Noをクリア
                    this.OriginalNoInputActivation();      // 原単位No入力状態にする
                    throw ex;
                }
            }
            if (AddGridLayout3.Visibility == ViewStates.Visible && this.slip.Outline != this.OutlineEdit.Text)
            {
                try
                {
                    this.slip.Outline = this.OutlineEdit.Text;
                }
                catch (Exception ex)
                {
                    this.OutlineDispClear();       // 概要をクリア
                    this.OutlineInputActivation();      // 概要入力状態にする
                    throw ex;
                }
            }

            DeviceService.Instance.BeepOK();

            // afterSlip refers to the same object as this.slip.
            ArrivalResultSlip afterSlip = this.slip;

            if (this.slip.Supplier != null)
            {
                if (this.slip.Supplier.Code.CodeValue != "" || this.slip.Supplier.ShortNameOrCombinedName != "")
                {
                    afterSlip.Supplier = this.slip.Supplier;
                }
            }
            if (this.slip.WorkNo != "")
            {
                afterSlip.WorkNo = this.slip.WorkNo;
            }
            if (this.slip.OriginalNo != "")
            {
                afterSlip.OriginalNo = this.slip.OriginalNo;
            }
            if (this.slip.Outline != "")
            {
                afterSlip.Outline = this.slip.Outline;
            }

            // 数量加算で遷移していない場合、ヘッダの内容を更新する
            if (!this.isQuantityCountUp && afterSlip.Details.Count > 0)
            {
                ZSAPIAccess.Arrival_ResultUpdateHeader_Mobile(helper.LoginStatus, afterSlip);
            }


            // The stored slip is replaced by the edited clone before the screen closes.
            ApplicationStore.Instance.DataStore["Q_Slip"] = afterSlip;
            this.SaveDisplayItems();

            this.isEnabledNextEvent(true);

            Finish();
        }



        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // マスタプロセスが正常に終了しているか確認
                if (helper.SystemSettings == null)
                {
                    return;
                }

                // Only a SupplierSelect result with Result.Ok and a partner code extra is handled;
                // anything else is ignored.
                RequestCode reqCode = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);
                if (reqCode == RequestCode.SupplierSelect)                {
                    if (resultCode == Result.Ok)
                    {
                        if (data.HasExtra(Intent_PartnerCode))
                        {

                            // The returned code resolves to the slip's supplier, and the field,
                            // name label and _BAK values are set to match it in Code mode before
                            // the screen moves on from supplier input.
                            this.slip.Supplier = this.SetSupplierSelectFix(data.GetStringExtra(Intent_PartnerCode));
                            this.supplierInputMode = CommonInfo.PartnerInputMode.Code;

                            this.SupplierEdit.Text = this.slip.Supplier.Code.CodeValue;
                            this.SupplierNameLabel.Text = this.slip.Supplier.ShortNameOrCombinedName;

                            this.supplierCode_BAK = this.slip.Supplier.Code.CodeValue;
                            this.supplierName_BAK = this.slip.Supplier.ShortNameOrCombinedName;
                            this.supplierRegist_BAK = "";

                            this.NextActivation(ActivityStatus.SupplierInput, false);

							// Clears the candidate list stored under "Q_List", the key
							// PartnerSelectActivity reads its list from.
							ApplicationStore.Instance.DataStore["Q_List"] = null;
						}
                    }
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex, false);
            }
        }

    }
}
