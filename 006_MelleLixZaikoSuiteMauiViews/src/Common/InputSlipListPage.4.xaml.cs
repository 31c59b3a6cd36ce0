using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Common;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.UIControls.SlipDetailLayout;
using MelleLix.ZaikoSuite.Maui.Views.Arrival;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using Microsoft.Maui.Controls.Shapes;

namespace MelleLix.ZaikoSuite.Maui.Views.Common;

public partial class InputSlipListPage : ContentPage, IBasePage
{
    /// <summary>
    /// A null slip hides both header areas and blanks every label. The mode is expected to match
    /// the runtime slip type, or the cast below throws InvalidCastException.
    /// </summary>
    void SetHeaderInfoValues(Mode mode, ResultSlip resultSlip)
    {
        if (resultSlip == null)
        {
            HeaderInfoStackLayout.IsVisible = false;
            HeaderInfoGrid.IsVisible = false;

            PartnerLabel.Text = "";
            ReceiverLabel.Text = "";
            WorkNoLabel.Text = "";
            OriginalNoLabel.Text = "";
            OutlineLabel.Text = "";
            return;
        }
        switch (mode)
        {
            case Mode.ArrivalResult:
                {
                    ArrivalResultSlip arrivalResultSlip = (ArrivalResultSlip)resultSlip;
                    // The code and a colon are prefixed only when a code exists, for example
                    // "S01:Name", otherwise just "Name".
                    PartnerLabel.Text = $"{((arrivalResultSlip.Supplier.Code.CodeValue == "" ? $"" : $"{arrivalResultSlip.Supplier.Code.CodeValue}:") + arrivalResultSlip.Supplier.ShortNameOrCombinedName)}";
                    WorkNoLabel.Text = $"{arrivalResultSlip.WorkNo}";
                    OriginalNoLabel.Text = $"{arrivalResultSlip.OriginalNo}";
                    OutlineLabel.Text = $"{arrivalResultSlip.Outline}";
                }
                break;
            case Mode.ArrivalReturn:
                {
                    ArrivalResultSlip arrivalResultSlip = (ArrivalResultSlip)resultSlip;
                    PartnerLabel.Text = $"{((arrivalResultSlip.Supplier.Code.CodeValue == "" ? $"" : $"{arrivalResultSlip.Supplier.Code.CodeValue}:") + arrivalResultSlip.Supplier.ShortNameOrCombinedName)}";
                    WorkNoLabel.Text = $"{arrivalResultSlip.WorkNo}";
                    OriginalNoLabel.Text = $"{arrivalResultSlip.OriginalNo}";
                    OutlineLabel.Text = $"{arrivalResultSlip.Outline}";
                }
                break;
            case Mode.ShipmentResult:
                {
                    ShipmentResultSlip shipmentResultSlip = (ShipmentResultSlip)resultSlip;

                    PartnerLabel.Text = $"{((shipmentResultSlip.Customer.Code.CodeValue == "" ? $"" : $"{shipmentResultSlip.Customer.Code.CodeValue}:") + shipmentResultSlip.Customer.ShortNameOrCombinedName)}";
                    ReceiverLabel.Text = $"{((shipmentResultSlip.Receiver.Code.CodeValue == "" ? $"" : $"{shipmentResultSlip.Receiver.Code.CodeValue}:") + shipmentResultSlip.Receiver.ShortNameOrCombinedName)}";

                    WorkNoLabel.Text = $"{shipmentResultSlip.WorkNo}";
                    OriginalNoLabel.Text = $"{shipmentResultSlip.OriginalNo}";
                    OutlineLabel.Text = $"{shipmentResultSlip.Outline}";
                }
                break;
            case Mode.ShipmentReturn:
                {
                    ShipmentResultSlip shipmentResultSlip = (ShipmentResultSlip)resultSlip;

                    PartnerLabel.Text = $"{((shipmentResultSlip.Customer.Code.CodeValue == "" ? $"" : $"{shipmentResultSlip.Customer.Code.CodeValue}:") + shipmentResultSlip.Customer.ShortNameOrCombinedName)}";
                    ReceiverLabel.Text = $"{((shipmentResultSlip.Receiver.Code.CodeValue == "" ? $"" : $"{shipmentResultSlip.Receiver.Code.CodeValue}:") + shipmentResultSlip.Receiver.ShortNameOrCombinedName)}";

                    WorkNoLabel.Text = $"{shipmentResultSlip.WorkNo}";
                    OriginalNoLabel.Text = $"{shipmentResultSlip.OriginalNo}";
                    OutlineLabel.Text = $"{shipmentResultSlip.Outline}";
                }
                break;
            case Mode.ShipmentWarehouse:
                {
                    ShipmentResultSlip shipmentResultSlip = (ShipmentResultSlip)resultSlip;

                    // For a warehouse transfer the partner label shows the target warehouse, using
                    // Name rather than the short name. The receiver label is cleared because a
                    // transfer has no receiver.
                    PartnerLabel.Text = $"{((shipmentResultSlip.TargetWarehouse.Code.CodeValue == "" ? $"" : $"{shipmentResultSlip.TargetWarehouse.Code.CodeValue}:") + shipmentResultSlip.TargetWarehouse.Name)}";
                    ReceiverLabel.Text = "";
                    WorkNoLabel.Text = $"{shipmentResultSlip.WorkNo}";
                    OriginalNoLabel.Text = $"{shipmentResultSlip.OriginalNo}";
                    OutlineLabel.Text = $"{shipmentResultSlip.Outline}";
                }
                break;
        }
    }

    /// <summary>
    /// The switch reads the operatingMode field, not the mode parameter. Warehouse transfer always
    /// has a header. Location move and status change never do, and the other modes follow the
    /// system settings.
    /// </summary>
    bool IsInputHeader(Mode mode)
    {
        switch (operatingMode)
        {
            case Mode.ArrivalResult:
                if (CommonFunc.IsInputHeader("入荷実績", vmodel.SystemSettings) == true)
                    return true;
                break;
            case Mode.ArrivalReturn:
                if (CommonFunc.IsInputHeader("入荷返品", vmodel.SystemSettings) == true)
                    return true;
                break;
            case Mode.ShipmentResult:
                if (CommonFunc.IsInputHeader("出荷実績", vmodel.SystemSettings) == true)
                    return true;
                break;
            case Mode.ShipmentReturn:
                if (CommonFunc.IsInputHeader("出荷返品", vmodel.SystemSettings) == true)
                    return true;
                break;
            case Mode.ShipmentWarehouse:
                return true;
            case Mode.LocationMove:
                return false;
            case Mode.StatusChange:
                return false;
        }
        return false;
    }

    /// <summary>
    /// Selecting the header clears the line selection and turns the copy button into "ヘッダ修正".
    /// Delete is hidden because a header cannot be deleted. The default mode skips all button
    /// changes.
    /// </summary>
    void OnHeaderSelectChange(bool hasFocus, object s)
    {
        if (hasFocus)
        {
            //フォーカス

            isHeaderSelect = true;
            DetailCollectionView.SelectedItem = null;

            if (operatingMode != default(Mode))
            {
                if (DeleteButton.IsVisible == true)
                {
                    DeleteButton.IsVisible = false;
                    DeleteLabel.IsVisible = false;
                }
                if (CopyButton.IsVisible == false)
                {
                    CopyButton.IsVisible = true;
                    CopyLabel.IsVisible = true;
                    CopyLabel.Text = "ヘッダ修正";
                }
                return;
            }
        }
        else
        {
            //フォーカス削除
            if (CopyButton.IsEnabled == true)
            {
                isHeaderSelect = false;
            }

            if (DeleteButton.IsVisible == true)
            {
                DeleteButton.IsVisible = false;
                DeleteLabel.IsVisible = false;
            }

            if (operatingMode != default(Mode))
            {
                if (CopyButton.IsVisible == true)
                {
                    CopyButton.IsVisible = false;
                    CopyLabel.IsVisible = false;
                    // The label is reset to "修正" so the next line selection shows the line edit
                    // caption.
                    CopyLabel.Text = "修正";
                }
                return;
            }
        }
    }

    void OnCollectionViewSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var newValue = e.CurrentSelection.FirstOrDefault();

        //ItemsView内のアイテムが選択された場合はアイテムに格納したインデックスを取得
        if (newValue != null)
        {
            //ヘッダがフォーカスの場合はフォーカスを外す
            HeaderInfoStackLayout.Unfocus();
            isHeaderSelect = false;

            //明細の選択インデックスを取得し、View上の明細リストを最新にする
            var item = newValue as SlipDetailItem;
            // Item.Index is assumed to be a valid position in SlipDetailList, so the two lists
            // must be kept in the same order.
            selectedSlipDetail = SlipDetailList[item.Index];

            if (operatingMode != default(Mode))
            {
                if (DeleteButton.IsVisible == false)
                {
                    DeleteButton.IsVisible = true;
                    DeleteLabel.IsVisible = true;
                }
                if (CopyButton.IsVisible == false)
                {
                    CopyButton.IsVisible = true;
                    CopyLabel.IsVisible = true;
                }
                // Set every time, since a previous header selection may have left "ヘッダ修正" in
                // place.
                CopyLabel.Text = "修正";
                return;
            }
        }
        else
        {
            if (operatingMode != default(Mode))
            {
                if (DeleteButton.IsVisible == true)
                {
                    DeleteButton.IsVisible = false;
                    DeleteLabel.IsVisible = false;
                }
                if (CopyButton.IsVisible == true)
                {
                    CopyButton.IsVisible = false;
                    CopyLabel.IsVisible = false;
                    CopyLabel.Text = "修正";
                }
                return;
            }
        }
    }

    void OnCollectionViewItemFocusChanged(object? sender, CustomCollectionView.FocusChangedEventArgs e)
    {
        // A negative index means no item, so the current selection is kept.
        if (e.Index >= 0)
        {
            //選択状態になると、GestureRecognizerもリセットされるので
            //ItemsView内のアイテムを直接選択して、アイテム選択状態を発生させる
            var selectingItem = SlipDetailItems.ElementAt(e.Index);
            DetailCollectionView.SelectedItem = selectingItem;
        }
    }

    /// <summary>
    /// Buttons are disabled before navigation and re-enabled only after the push completes, which
    /// blocks double taps. Location move and status change have no header page, so the buttons stay
    /// disabled for those modes.
    /// </summary>
    void TransitionHeaderEdit()
    {
        try
        {
            isHeaderSelect = true;

            TransitionButtonEnabled(false);

            var resultSlip = GetViewModelResultSlip();
            // A missing cached slip returns with the buttons still disabled.
            if (resultSlip == null)
                return;

            int slipType = 0;
            switch (operatingMode)
            {
                case Mode.LocationMove:
                    break;  //入力画面なし
                case Mode.StatusChange:
                    break;  //入力画面なし

                case Mode.ArrivalResult:
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // slipType 1 stands for a result slip and 2 for a return slip. Count-up
                        // quantity entry is passed only to result slips, and returns always get
                        // false.
                        slipType = 1;
                        var vpage = new ArrivalHeaderPage(slipType, ArrivalHeaderPage.Mode.Edit, isQuantityCountUp);
                        vpage.OnPageResult = HeaderEditResult;

                        //アニメーションが中途半端な時に次ページへの遷移を行うと
                        //クラッシュし、まれにMauiの描画に不具合が発生するため
                        //現在のアニメーション終了までdelay
                        await Task.Delay(500);
                        await Navigation.PushAsync(vpage, false);
                        TransitionButtonEnabled(true);
                    });
                    break;
                case Mode.ArrivalReturn:
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        slipType = 2;
                        var vpage = new ArrivalHeaderPage(slipType, ArrivalHeaderPage.Mode.Edit, false);
                        vpage.OnPageResult = HeaderEditResult;

                        //アニメーションが中途半端な時に次ページへの遷移を行うと
                        //クラッシュし、まれにMauiの描画に不具合が発生するため
                        //現在のアニメーション終了までdelay
                        await Task.Delay(500);
                        await Navigation.PushAsync(vpage, false);
                        TransitionButtonEnabled(true);
                    });
                    break;
                case Mode.ShipmentResult:
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        slipType = 1;
                        var vpage = new ShipmentHeaderPage(slipType, ShipmentHeaderPage.Mode.Edit, isQuantityCountUp);
                        vpage.OnPageResult = HeaderEditResult;

                        //アニメーションが中途半端な時に次ページへの遷移を行うと
                        //クラッシュし、まれにMauiの描画に不具合が発生するため
                        //現在のアニメーション終了までdelay
                        await Task.Delay(500);
                        await Navigation.PushAsync(vpage, false);
                        TransitionButtonEnabled(true);
                    });
                    break;
                case Mode.ShipmentReturn:
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        slipType = 2;
                        var vpage = new ShipmentHeaderPage(slipType, ShipmentHeaderPage.Mode.Edit, false);
                        vpage.OnPageResult = HeaderEditResult;

                        //アニメーションが中途半端な時に次ページへの遷移を行うと
                        //クラッシュし、まれにMauiの描画に不具合が発生するため
                        //現在のアニメーション終了までdelay
                        await Task.Delay(500);
                        await Navigation.PushAsync(vpage, false);
                        TransitionButtonEnabled(true);
                    });
                    break;
                case Mode.ShipmentWarehouse:
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var vpage = new ShipmentWarehouseHeaderPage(ShipmentWarehouseHeaderPage.Mode.Edit);
                        vpage.OnPageResult = HeaderEditResult;

                        //アニメーションが中途半端な時に次ページへの遷移を行うと
                        //クラッシュし、まれにMauiの描画に不具合が発生するため
                        //現在のアニメーション終了までdelay
                        await Task.Delay(500);
                        await Navigation.PushAsync(vpage, false);
                        TransitionButtonEnabled(true);
                    });
                    break;
            }
        }
        catch (Exception)
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// Skipped after an auto logout, because the page is being torn down. Otherwise the slip is
    /// re-read from the cache so that edits made on the header page are shown.
    /// </summary>
    void HeaderEditResult()
    {
        if (AutoLogoutManager.IsAutoLogOut == true)
            return;

        ResultSlip = GetViewModelResultSlip();
        SetHeaderInfoLayout(operatingMode, ResultSlip);
        SetHeaderInfoValues(operatingMode, ResultSlip);
    }

    public Microsoft.Maui.Controls.InputView GetCurrentEntry()
    {
        return null;
    }

    public ScannerTargetItem GetScannerTargetItem()
    {
        return ScannerTargetItem.Default;
    }

    ResultSlip GetViewModelResultSlip()
    {
        var key = GetViewModelString();
        // An empty key means the mode maps to no slip dictionary, so null is returned. The
        // dictionary indexer would throw for a key that is not present.
        if (key != "")
        {
            return vmodel.SlipDict[key] as ResultSlip;
        }
        return null;
    }

    /// <summary>
    /// Reloads the pending slip from the server using the cached slip's RegistToken, then refreshes
    /// its articles and partners from current master data. The server API chosen depends on the
    /// mode.
    /// </summary>
    ResultSlip GetResultSlip(ResultSlip resultSlip)
    {
        if (resultSlip == null)
        {
            // A null cached slip means the locally held in-progress data is gone, so registration
            // is refused with result code 2 before any server call is made.
            throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
        }

        ResultSlip serverResultSlip = null;
        switch (operatingMode)
        {
            case Mode.ArrivalResult:
                serverResultSlip = ZSAPIAccess.Arrival_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
            case Mode.ArrivalReturn:
                serverResultSlip = ZSAPIAccess.Arrival_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
            case Mode.ShipmentResult:
                serverResultSlip = ZSAPIAccess.Shipment_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
            case Mode.ShipmentReturn:
                serverResultSlip = ZSAPIAccess.Shipment_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
            case Mode.ShipmentWarehouse:
                serverResultSlip = ZSAPIAccess.Shipment_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
            case Mode.LocationMove:
                serverResultSlip = ZSAPIAccess.Transfer_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
            case Mode.StatusChange:
                serverResultSlip = ZSAPIAccess.Transfer_ResultSelect_Mobile2(vmodel.LoginStatus, resultSlip.RegistToken);
                break;
        }

        // Only a slip that already has lines counts as expired when the server returns nothing. A
        // slip with no lines yields null here, and callers treat that as "nothing pending" rather
        // than an error.
        if (serverResultSlip == null && resultSlip.Details.Count > 0)
        {
            throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
        }

        if (serverResultSlip != null)
        {
            //品目を再取得
            if (vmodel.MasterListOfDict["Q_Article"] != null)
            {
                var articleMaster = vmodel.MasterListOfDict["Q_Article"].Select(x => x as Article).ToList();
                foreach (var d in serverResultSlip.Details)
                {
                    var code = d.Article.Barcode.CodeValue;
                    var article = articleMaster.FirstOrDefault(x => x.Barcode.CodeValue  == code);
                    if (article != null)
                    {
                        d.Article = article;
                    }
                }
            }

            if (operatingMode == Mode.ArrivalResult || operatingMode == Mode.ArrivalReturn)
            {
                var arrivalResultSlip = serverResultSlip as ArrivalResultSlip;
                //入荷先を再取得
                if (arrivalResultSlip.Supplier.Code.CodeValue != "")
                {
                    arrivalResultSlip.Supplier = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus, new SupplierCode(arrivalResultSlip.Supplier.Code.CodeValue));
                }
            }
            else if (operatingMode == Mode.ShipmentResult || operatingMode == Mode.ShipmentReturn)
            {
                var shipmentResultSlip = serverResultSlip as ShipmentResultSlip;
                //出荷先を再取得
                if (shipmentResultSlip.Customer.Code.CodeValue != "")
                {
                    shipmentResultSlip.Customer = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(shipmentResultSlip.Customer.Code.CodeValue));
                }
                //届け先を再取得
                if (shipmentResultSlip.Receiver.Code.CodeValue != "")
                {
                    shipmentResultSlip.Receiver = ZSAPIAccess.Receiver_Select(vmodel.LoginStatus, new ReceiverCode(shipmentResultSlip.Receiver.Code.CodeValue));
                }
            }
        }

        return serverResultSlip;
    }

    /// <summary>
    /// Maps the mode to its key in vmodel.SlipDict. Arrival and arrival return share one key, the
    /// three shipment modes share another, and location move and status change share a third. A
    /// mode outside the switch gives "", which GetViewModelResultSlip treats as "no slip".
    /// </summary>
    string GetViewModelString()
    {
        string vmodelString = "";
        switch (operatingMode)
        {
            case Mode.ArrivalResult:
            case Mode.ArrivalReturn:
                vmodelString = "Q_ArrivalSlip";
                break;
            case Mode.ShipmentResult:
            case Mode.ShipmentReturn:
            case Mode.ShipmentWarehouse:
                vmodelString = "Q_ShipmentSlip";
                break;
            case Mode.LocationMove:
            case Mode.StatusChange:
                vmodelString = "Q_TransferSlip";
                break;
        }
        return vmodelString;
    }

    void TransitionButtonEnabled(bool isEnabled = true)
    {
        //戻るボタン
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;

        //削除ボタン
        DeleteButton.IsEnabled = isEnabled;
        DeleteLabel.IsEnabled = isEnabled;

        //コピーボタン
        CopyButton.IsEnabled = isEnabled;
        CopyLabel.IsEnabled = isEnabled;
    }

    /// <summary>
    /// Clears the data and detaches every handler and gesture before popping the page. This drops
    /// references so the page can be released. The collection view is disposed, so it must not be
    /// used after this call.
    /// </summary>
    void PopAsync()
    {
        SlipDetailList.Clear();
        SlipDetailItems.Clear();
        DetailCollectionView.ItemsSource = null;
        selectedSlipDetail = null;
        ResultSlip = null;

        //画面ごとに初期化
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;

        DetailCollectionView.SelectionChanged -= OnCollectionViewSelectionChanged;
        DetailCollectionView.ItemFocusChanged -= OnCollectionViewItemFocusChanged;

        BackButton.Clicked -= BackButton_Clicked;
        SwitchButton.Clicked -= SwitchButton_Clicked;
        DeleteButton.Clicked -= DeleteButton_Clicked;
        CopyButton.Clicked -= CopyButton_Clicked;

        BackLabel.GestureRecognizers.Clear();
        SwitchButton.GestureRecognizers.Clear();
        DeleteButton.GestureRecognizers.Clear();
        CopyButton.GestureRecognizers.Clear();

        DetailCollectionView.Dispose();

        //全画面共通の初期化
        vcHelper.ViewUnloaded();

        Navigation.PopAsync(false);
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Lets the owner run follow-up work once the page has left the screen.
        AfterDisappearing?.Invoke();
    }
}
