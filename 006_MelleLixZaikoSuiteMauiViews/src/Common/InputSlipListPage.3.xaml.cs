using System;
using System.Collections.Generic;
using Plugin.Maui.Audio; // NuGetパッケージ「Plugin.Maui.Audio」を参照
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Utility;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
namespace MelleLix.ZaikoSuite.Maui.Views.Common;
public partial class InputSlipListPage : ContentPage, IBasePage
{
    /// <summary>処理モード</summary>
    private enum Mode
    {
        /// <summary>初期化</summary>
        Initialize,

        /// <summary>入荷実績</summary>
        ArrivalResult,

        /// <summary>入荷返品</summary>
        ArrivalReturn,

        /// <summary>出荷実績</summary>
        ShipmentResult,

        /// <summary>出荷返品</summary>
        ShipmentReturn,

        /// <summary>出荷倉庫</summary>
        ShipmentWarehouse,

        /// <summary>棚番移動</summary>
        LocationMove,

        /// <summary>状態変更</summary>
        StatusChange,
    }

    /// <summary>
    /// 明細を削除する
    /// </summary>
    private void SlipDetailDelete()
    {
        // Deleting needs a selected line; with none, this throws before anything in the list, the
        // server or the view model is touched.
        if (selectedSlipDetail == null)
        {
            throw new Exception("明細が選択されていません");
        }

        // 数量カウントアップなら、明細をそのまま削除
        // 数量カウントアップでなければ、サーバをコールし、それを元に再結果追加
        if (this.isQuantityCountUp == true)
        {
            // In count-up mode the slip exists only on the device, so the line is dropped from the
            // local list and no server call is made.
            SlipDetailList.Remove(this.selectedSlipDetail);

            // 明細Noを振りなおし
            int detail_no = 0;
            // Line numbers are rewritten from 1 in list order so they stay consecutive after the
            // removal; for example, removing line 2 of 1,2,3 leaves lines numbered 1,2.
            foreach (SlipDetail detail in SlipDetailList)
            {
                detail.DetailNo = detail_no + 1;
                detail_no++;
            }
        }
        else
        {
            // Outside count-up mode the server owns the slip: the line is removed there, then the
            // slip is fetched again and its details replace the local list, so numbering comes
            // from the server. A mode with no case here leaves the list unchanged.
            switch (this.operatingMode)
            {
                case Mode.ArrivalResult:
                    {
                        // Arrival results and arrival returns share the same server removal call;
                        // only the mode differs.
                        ArrivalResultSlip target_slip = this.ResultSlip as ArrivalResultSlip;
                        ResultSlipDetail delete_detail = this.selectedSlipDetail as ResultSlipDetail;

                        ZSAPIAccess.Arrival_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }

                    // The reload comes after the removal call, so the list shows the slip as the
                    // server has it after the delete.
                    ResultSlip slip1 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip1).Details;
                    break;

                case Mode.ArrivalReturn:
                    {
                        // Same removal as arrival results; returns are sent through the arrival
                        // removal call.
                        ArrivalResultSlip target_slip = this.ResultSlip as ArrivalResultSlip;
                        ResultSlipDetail delete_detail = this.selectedSlipDetail as ResultSlipDetail;

                        ZSAPIAccess.Arrival_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }
                    
                    ResultSlip slip2 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip2).Details;
                    break;

                case Mode.ShipmentResult:
                    {
                        // Shipment results, returns and warehouse shipments all go through the
                        // shipment removal call with a shipment slip.
                        ShipmentResultSlip target_slip = this.ResultSlip as ShipmentResultSlip;
                        ResultSlipDetail delete_detail = this.selectedSlipDetail as ResultSlipDetail;

                        ZSAPIAccess.Shipment_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }

                    ResultSlip slip3 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip3).Details;
                    break;

                case Mode.ShipmentReturn:
                    {
                        // Same removal as shipment results; returns use the shipment removal call.
                        ShipmentResultSlip target_slip = this.ResultSlip as ShipmentResultSlip;
                        ResultSlipDetail delete_detail = this.selectedSlipDetail as ResultSlipDetail;

                        ZSAPIAccess.Shipment_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }

                    ResultSlip slip4 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip4).Details;
                    break;

                case Mode.ShipmentWarehouse:
                    {
                        // Warehouse shipments use the shipment removal call as well.
                        ShipmentResultSlip target_slip = this.ResultSlip as ShipmentResultSlip;
                        ResultSlipDetail delete_detail = this.selectedSlipDetail as ResultSlipDetail;

                        ZSAPIAccess.Shipment_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }

                    ResultSlip slip5 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip5).Details;
                    break;

                case Mode.LocationMove:
                    {
                        // Location moves work on transfer slips and transfer details rather than
                        // result slips.
                        TransferSlip target_slip = this.ResultSlip as TransferSlip;
                        TransferSlipDetail delete_detail = this.selectedSlipDetail as TransferSlipDetail;

                        ZSAPIAccess.Transfer_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }

                    ResultSlip slip6 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip6).Details;
                    break;

                case Mode.StatusChange:
                    {
                        // Status changes share the transfer removal call with location moves.
                        TransferSlip target_slip = this.ResultSlip as TransferSlip;
                        TransferSlipDetail delete_detail = this.selectedSlipDetail as TransferSlipDetail;

                        ZSAPIAccess.Transfer_ResultRemoveDetail_Mobile(
                            vmodel.LoginStatus
                            , target_slip, delete_detail);
                    }

                    ResultSlip slip7 = this.GetResultSlip(this.ResultSlip);
                    this.SlipDetailList = ((Slip)slip7).Details;
                    break;


            }
        }

        List<SlipDetail> addList = new List<SlipDetail>();

        SlipDetail detailCloned;

        // Runs after either branch, so the view model always gets a copy of the list as it stands
        // after the delete, whether renumbered locally or reloaded from the server.
        for(int i = 0; i < this.SlipDetailList.Count; i ++)
        {
            detailCloned = this.SlipDetailList[i].Clone() as SlipDetail;//　詳細行をそのまま使うと、元となるSlipDetailが書き換えられてしまうため、ディープコピーして新しいものを作っています
            addList.Add(detailCloned);
        }

        // An empty key means nothing is stored in the view model dictionary for this page; an
        // existing entry under the key is overwritten.
        string key = this.GetViewModelString();// 辞書キー取得（店舗得意先コード＋商品コード）

        if (key != "")
        {
            this.vmodel.SlipDetailListOfDict[key] = addList;//　ViewModelに登録されてる明細情報の更新
        }

        // 削除後画面遷移準備
        this.isAfterDelete = true;

        // Runs last so the page is rebuilt from the already updated list and with the after-delete
        // flag set.
        this.ActivityInit();
    }

    /// <summary>
    /// 見出し欄（上部の表示欄）に表示するデータを設定
    /// </summary>
    /// <param name="mode"></param>
    /// <param name="resultSlip"></param>
    private void SetHeaderInfoLayout(Mode mode, ResultSlip resultSlip)
    {
        // With no slip the whole header is hidden and every value label is cleared, so nothing
        // from a previous slip stays on screen.
        if (resultSlip == null)
        {
            this.HeaderInfoStackLayout.IsVisible = false;
            this.HeaderInfoGrid.IsVisible = false;
            this.PartnerLabel.Text = "";
            this.ReceiverLabel.Text = "";
            this.WorkNoLabel.Text = "";
            this.OriginalNoLabel.Text = "";
            this.OutlineLabel.Text = "";
            return;
        }
        
        // The grid is shown before the switch; location moves and status changes hide it again
        // below, and any mode without a case keeps the visibility it had.
        this.HeaderInfoGrid.IsVisible = true;
        switch (mode)
        {
            default:
            {
                break;
            }

            case Mode.ArrivalResult:
            {

                // 得意先コード
                this.PartnerTitleLabel.Text
                    = ItemName.Instance[Items.Supplier];

                // Opened from header input: partner always shows, receiver never does, and work
                // no, original no and outline each follow their own arrival-result display
                // setting, which defaults to hidden.
                if(this.isInputHeader)
                {
                    this.HeaderInfoStackLayout.IsVisible = true;
                    this.PartnerTitleLabel.IsVisible = this.PartnerLabel.IsVisible = true;
                    //伝票を見出し入力からの起動
                    this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                    this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemArrivalResultWorkNo", false) == true ? true : false;
                    this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemArrivalResultOriginalNo", false) == true ? true : false;
                    this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemArrivalResultOutline", false) == true ? true : false;

                    this.WorkNoTitleLabel.Text
                    = ItemName.Instance[Items.DelivNo];

                    this.OriginalNoTitleLabel.Text
                        = ItemName.Instance[Items.OriginalNo]; 
                }
                else
                {
                    // Opened without header input: only the partner row can show, and only when an
                    // initial supplier code has been saved; all other rows are hidden.
                    string supplierCode = Preferences.Get("InitialSupplierCode", "");

                    if(supplierCode != "")
                    {
                        this.HeaderInfoStackLayout.IsVisible = true;
                        this.PartnerTitleLabel.IsVisible = true;
                        this.PartnerLabel.IsVisible = true;
                    }
                    else
                    {
                        this.HeaderInfoStackLayout.IsVisible = false;
                        this.PartnerTitleLabel.IsVisible = false;
                        this.PartnerLabel.IsVisible = false;
                    }

                    this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                    this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible = false;
                    this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible = false;
                    this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible = false;
                }
                
                break;
            }

            case Mode.ArrivalReturn:
                {

                    // 得意先コード
                    this.PartnerTitleLabel.Text
                        = ItemName.Instance[Items.Supplier];

                    // Same layout as arrival results, but driven by the arrival-return display
                    // settings.
                    if (this.isInputHeader)
                    {
                        this.HeaderInfoStackLayout.IsVisible = true;
                        this.PartnerTitleLabel.IsVisible = this.PartnerLabel.IsVisible = true;
                        this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                        this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemArrivalReturnWorkNo", false) == true ? true : false;
                        this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemArrivalReturnOriginalNo", false) == true ? true : false;
                        this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemArrivalReturnOutline", false) == true ? true : false;

                        this.WorkNoTitleLabel.Text
                        = ItemName.Instance[Items.DelivNo];

                        this.OriginalNoTitleLabel.Text
                            = ItemName.Instance[Items.OriginalNo];
                    }
                    else
                    {
                        // Without header input the partner row depends on the saved initial
                        // supplier code, as for arrival results.
                        string supplierCode = Preferences.Get("InitialSupplierCode", "");

                        if (supplierCode != "")
                        {
                            this.HeaderInfoStackLayout.IsVisible = true;
                            this.PartnerTitleLabel.IsVisible = true;
                            this.PartnerLabel.IsVisible = true;
                        }
                        else
                        {
                            this.HeaderInfoStackLayout.IsVisible = false;
                            this.PartnerTitleLabel.IsVisible = false;
                            this.PartnerLabel.IsVisible = false;
                        }

                        this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                        this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible = false;
                        this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible = false;
                        this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible = false;
                    }

                    break;
                }

            case Mode.ShipmentResult:
            {

                // Shipments keep the default partner title text, unlike arrivals, and add a
                // receiver row controlled by its own display setting.
                if (this.isInputHeader)
                {
                    this.HeaderInfoStackLayout.IsVisible = true;
                    this.PartnerTitleLabel.IsVisible = this.PartnerLabel.IsVisible = true;
                    this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentResultReceiverCode", false) == true ? true : false;
                    this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentResultWorkNo", false)
                        == true ? true : false;
                    this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentResultOriginalNo", false) == true ? true : false;
                    this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentResultOutline", false) == true ? true : false;

                    // Shipment slips label the work no as a sales no and use the shipment wording
                    // for the original no.
                    this.WorkNoTitleLabel.Text
                    = ItemName.Instance[Items.SalesNo];

                    this.OriginalNoTitleLabel.Text
                        = ItemName.Instance[Items.ShipmentOriginalNo];
                }
                else
                {
                    // Without header input the partner row depends on the saved initial customer
                    // code instead of the supplier code.
                    string customerCode = Preferences.Get("InitialCustomerCode", "");

                    if (customerCode != "")
                    {
                        this.HeaderInfoStackLayout.IsVisible = true;
                        this.PartnerTitleLabel.IsVisible = true;
                        this.PartnerLabel.IsVisible = true;
                    }
                    else
                    {
                        this.HeaderInfoStackLayout.IsVisible = false;
                        this.PartnerTitleLabel.IsVisible = false;
                        this.PartnerLabel.IsVisible = false;
                    }

                    this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                    this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible = false;
                    this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible = false;
                    this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible = false;
                }

                break;
            }

            case Mode.ShipmentReturn:
                {

                    // Same layout as shipment results, but driven by the shipment-return display
                    // settings.
                    if (this.isInputHeader)
                    {
                        this.HeaderInfoStackLayout.IsVisible = true;
                        this.PartnerTitleLabel.IsVisible = this.PartnerLabel.IsVisible = true;
                        this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemShipmentReturnReceiverCode", false) == true ? true : false;
                        this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemShipmentReturnWorkNo", false) == true ? true : false;
                        this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemShipmentReturnOriginalNo", false) == true ? true : false;
                        this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible
                            = Preferences.Get("SettingsDisplayItemShipmentReturnOutline", false) == true ? true : false;

                        this.WorkNoTitleLabel.Text
                        = ItemName.Instance[Items.SalesNo];

                        this.OriginalNoTitleLabel.Text
                            = ItemName.Instance[Items.ShipmentOriginalNo];
                    }
                    else
                    {
                        // Without header input the partner row depends on the saved initial
                        // customer code, as for shipment results.
                        string customerCode = Preferences.Get("InitialCustomerCode", "");

                        if (customerCode != "")
                        {
                            this.HeaderInfoStackLayout.IsVisible = true;
                            this.PartnerTitleLabel.IsVisible = true;
                            this.PartnerLabel.IsVisible = true;
                        }
                        else
                        {
                            this.HeaderInfoStackLayout.IsVisible = false;
                            this.PartnerTitleLabel.IsVisible = false;
                            this.PartnerLabel.IsVisible = false;
                        }

                        this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                        this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible = false;
                        this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible = false;
                        this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible = false;
                    }

                    
                    break;
                }

            case Mode.ShipmentWarehouse:
                {
                    // Warehouse shipment ignores header input and saved codes: the partner row
                    // always shows, receiver never does, and the other rows follow the warehouse
                    // display settings.
                    this.HeaderInfoStackLayout.IsVisible = true;
                    this.PartnerTitleLabel.IsVisible = this.PartnerLabel.IsVisible = true;
                    this.ReceiverTitleLabel.IsVisible = this.ReceiverLabel.IsVisible = false;
                    this.WorkNoTitleLabel.IsVisible = this.WorkNoLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentWarehouseWorkNo", false) == true ? true : false;
                    this.OriginalNoTitleLabel.IsVisible = this.OriginalNoLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentWarehouseOriginalNo", false) == true ? true : false;
                    this.OutlineTitleLabel.IsVisible = this.OutlineLabel.IsVisible
                        = Preferences.Get("SettingsDisplayItemShipmentWarehouseOutline", false) == true ? true : false;

                    this.WorkNoTitleLabel.Text
                    = ItemName.Instance[Items.SalesNo];

                    this.OriginalNoTitleLabel.Text
                        = ItemName.Instance[Items.ShipmentOriginalNo];
                    break;
                }

            case Mode.LocationMove:
                {
                    // Location moves have no header, so both containers are hidden whatever the
                    // slip holds.
                    this.HeaderInfoStackLayout.IsVisible = false;
                    this.HeaderInfoGrid.IsVisible = false;
                    break;
                }

            case Mode.StatusChange:
                {
                    // Status changes have no header either, so both containers are hidden.
                    this.HeaderInfoStackLayout.IsVisible = false;
                    this.HeaderInfoGrid.IsVisible = false;
                    break;
                }
        }
    }
}
