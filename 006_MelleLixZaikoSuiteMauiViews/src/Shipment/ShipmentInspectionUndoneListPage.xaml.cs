using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.Maui.ZSException;
using Plugin.Maui.Audio;
using System.Buffers;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionUndoneListPage : ContentPage, IBasePage
{
    #region 初期処理
    #region ページの表示制御
    /// <summary>
    /// ページの表示制御
    /// </summary>
    private void SetUIItems()
    {
        //--- ページ共通 ---
        //見出し
        if (operatingMode == Mode.ShipmentReservation)
        {
            TitleLabel.Text = "出荷検品 - 指示変更";

            //状態欄を明示するかどうか
            if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
            {
                StockStatusTitleLabel.Text = "状態";
                StockStatusTitleLabel.IsVisible = true;
            }
            else
            {
                StockStatusTitleLabel.Text = "";
            }
        }

        //数量欄（常に非表示）見出し
        this.QuantityTitleLabel.Text = "引当数";

        //明細欄（常に表示）
        var l1name = "";
        var l2name = "";
        var locname = "";
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            //ロケ有りの場合
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                l1name = ItemName.Instance[Items.Lot1];
                l2name = CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? ItemName.Instance[Items.Lot2] : "";
            }
            else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                l1name = ItemName.Instance[Items.Lot2];
            }
            locname = ItemName.Instance[Items.Location];
        }
        else
        {
            //ロケ無しの場合
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                l1name = ItemName.Instance[Items.Lot1];
                l2name = ItemName.Instance[Items.Lot2];
            }
            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                locname = ItemName.Instance[Items.Lot1];
            }
            else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                locname = ItemName.Instance[Items.Lot2];
            }
        }
        if (l1name == "" && l2name == "")
        {
            this.Lot1TitleLabel.IsVisible = this.Lot2TitleLabel.IsVisible = false;
        }
        Lot1TitleLabel.Text = l1name;
        Lot2TitleLabel.Text = l2name;
        LocationTitleLabel.Text = locname;
        LocationTitleLabel.IsVisible = true;

        //--- フッタメニュー ---
        //決定
        FixLabel.Text = "決定";

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(FixButton, FixLabel, 4);
    }
    #endregion
    #endregion

    #region 明細表示＋選択イベント＋フォーカス変更イベント
    private void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        //表示から消えた行はSelectionChangedで e.CurrentSelection が空になる
        //（行を選択した状態でEnter押下で行がスクロールすると発生する)
        var item = e.CurrentSelection.FirstOrDefault();

        if (item != null)
        {
            var detail = item as SlipDetailItem;
            SelectedDetailNo = int.Parse(detail.DetailNo);
            if (operatingMode != Mode.Lot2Separate)
            {
                if (!FixButton.IsVisible)
                {
                    FixButton.IsVisible = true;
                    FixLabel.IsVisible = true;
                }
            }
        }
        else
        {
            if (operatingMode != Mode.Lot2Separate)
            {
                if (FixButton.IsVisible)
                {
                    FixButton.IsVisible = false;
                    FixLabel.IsVisible = false;
                }
            }
        }
    }
    /// <summary>
    /// フォーカスを受信したとき
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCollectionViewItemFocusChanged(object sender, CustomCollectionView.FocusChangedEventArgs e)
    {
        if (e.Index >= 0)
        {
            var itemToSelect = SlipDetailItems.ElementAt(e.Index);
            DetailCollectionView.SelectedItem = itemToSelect;
        }
    }
    #endregion

    #region 明細入力欄のIndex返却
    /// <summary>
    /// 現在選択中の明細入力欄(名称)を返す
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
    {
        InputView input = null;

        return input;
    }

    public ScannerTargetItem GetScannerTargetItem()
    {
        return ScannerTargetItem.Default;
    }
    #endregion

    #region 対象伝票の取得
    /// <summary>
    /// 現在操作中の伝票情報を返す
    /// </summary>
    private Slip GetViewModelSlip()
    {
        var key = GetViewModelString();
        if (key != "")
        {
            return vmodel.SlipDict[key];
        }
        return null;
    }
    #endregion

    #region 伝票読込

    private Slip SearchSlip(Slip slip)
    {
        Slip ret = null;

        switch (operatingMode)
        {
            case Mode.ShipmentReservation:
                ret = ZSAPIAccess.ShipmentReservation_SelectSortByLocation(vmodel.LoginStatus, slip.SlipNo);
                break;
        }

        return ret;
    }

    private string GetViewModelString()
    {
        string key = "";

        switch (operatingMode)
        {
            case Mode.ShipmentReservation:
                key = "Q_ShipmentSlip";
                break;
        }

        return key;
    }
    #endregion

    #region 共通の主要処理
    private void PopAsync()
    {
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
    }
    #endregion

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        if (this.AfterDisappearing != null)
        {
            this.AfterDisappearing();
        }
    }
}
