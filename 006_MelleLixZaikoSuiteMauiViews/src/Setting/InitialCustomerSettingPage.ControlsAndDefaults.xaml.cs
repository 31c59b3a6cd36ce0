/*
 * Shows and saves the default customer for the initial customer setting page. InitActivation first
 * reads the stored customer code into customerCode, then looks that code up through the API to
 * show its name or a red warning, and only then runs the input activation. EnableControls rebuilds
 * every control's visibility and the four footer slots from the page status and from customerCode.
 * saveDefaultValues writes the slip's customer code under the same preference key that
 * loadDefaultValues reads.
 */
using System;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Colors = Microsoft.Maui.Graphics.Colors;

namespace MelleLix.ZaikoSuite.Maui.Views.Setting;

public partial class InitialCustomerSettingPage : ContentPage, IBasePage
{
    /// <summary>
    /// Every call sets all visibilities and footer slots again from status alone. For example,
    /// CustomerConfirm hides the entry, input switch and clear button and shows the confirm button,
    /// giving the footer Back, Space, Space, Fix. CustomerInput with no stored code gives Menu,
    /// InputChange, Space, Space.
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        var menu = FooterMenuType.Space;
        var inputChange = FooterMenuType.Space;
        var back = FooterMenuType.Space;
        var fix = FooterMenuType.Space;

        // The label is copied before the visibility swap, so leaving input mode shows exactly the
        // text that was typed.
        InitialPartnerDisplayLabel.Text = InitialPartnerEntry.Text; //表示内容は入力内容と同じ

        InitialPartnerEntry.IsVisible = (status == PageStatus.CustomerInput);

        InitialPartnerDisplayLabel.IsVisible = (status != PageStatus.CustomerInput);

        PartnerInputModeLabel.IsVisible = (status == PageStatus.CustomerInput);

        inputChange = FooterMenuType.InputChange;
        SwitchButton.IsVisible = SwitchLabel.IsVisible = false; //Dispaly用途しかないので
        InputSwitchButton.IsVisible = (status == PageStatus.CustomerInput);

        back = FooterMenuType.Clear;

        var footerItem = CommonFunc.GetFotterImageAndTitle(back);
        ClearLabel.Text = footerItem.title;
        ClearButton.Source = ImageSource.FromFile(footerItem.ImageName);

        if (status == PageStatus.CustomerConfirm)
        {
            //顧客名表示
            InitialPartnerNameLabel.IsVisible = true;
            // In the confirm state slip.Customer must already be set, or this line throws.
            InitialPartnerNameLabel.Text = slip.Customer.ShortNameOrCombinedName;

            BackLabel.Text = "戻る";
            menu = FooterMenuType.Back;

            ClearLabel.IsVisible = false;
            ClearButton.IsVisible = false;
        }
        else
        {
            InitialPartnerNameLabel.IsVisible = false;

            BackLabel.Text = "メニュー";
            menu = FooterMenuType.Menu;

            // An empty customerCode means no default is stored, so there is nothing to clear and
            // the clear button stays hidden.
            if (customerCode != "")
            {
                ClearButton.IsVisible = ClearLabel.IsVisible = true;
            }
            else
            {
                ClearButton.IsVisible = ClearLabel.IsVisible = false;
            }
        }

        // ScanButtonOff takes priority over the page status, so the scan button stays hidden even
        // in input mode.
        if (vmodel.ScanButtonOff == true)
        {
            InitialPartnerScanButton.IsVisible = false;
        }
        else
        {
            InitialPartnerScanButton.IsVisible = (status == PageStatus.CustomerInput);
        }

        ConfirmButton.IsVisible = (status == PageStatus.CustomerConfirm);
        ConfirmLabel.IsVisible = (status == PageStatus.CustomerConfirm);

        fix = FooterMenuType.Fix;
        var footerItem2 = CommonFunc.GetFotterImageAndTitle(fix);
        // The confirm button uses the Fix footer image, but its label is fixed text and not the
        // footer title.
        ConfirmLabel.Text = "設定";
        ConfirmButton.Source = ImageSource.FromFile(footerItem2.ImageName);

        //footer
        var ce = GetCurrentEntry();
        if (ce != null)
        {
            // The first footer slot follows the back/menu button; the other slots are filled only
            // when the matching on-page button is visible.
            ps.SetFooterManu(ce, menu,
                this.InputSwitchButton.IsVisible ? inputChange : FooterMenuType.Space,
                this.ClearButton.IsVisible ? back : FooterMenuType.Space,
                this.ConfirmButton.IsVisible ? fix : FooterMenuType.Space);
        }
    }

    private void InitActivation()
    {
        loadDefaultValues();

        // loadDefaultValues must run first, because customerCode is only filled there.
        if (customerCode != "")
        {
            var code = new CustomerCode(customerCode);
            var _customer = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, code);

            PartnerCodeSettingLabel.Text = customerCode;
            // If the lookup returns null, the code is still shown, and the name label turns red
            // with a message asking for a different customer.
            if (_customer != null)
            {
                PartnerNameSettingLabel.Text = _customer.ShortNameOrCombinedName;
            }
            else
            {
                PartnerNameSettingLabel.TextColor = Colors.Red;
                PartnerNameSettingLabel.Text =
                    $@"台帳に登録されていない{ItemName.Instance[Items.Customer]}です。{ItemName.Instance[Items.Customer]}を変更してください。";
            }
        }
        else
        {
            PartnerCodeSettingLabel.Text = "なし";
        }

        // Only CustomerInputActivation is guarded here, and PopAsync is passed to the handler as
        // its callback.
        try
        {
            CustomerInputActivation();
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex, PopAsync);
        }
    }

    private void PopAsync()
    {
        // The page unsubscribes from the view model before popping, so later property changes no
        // longer reach this page.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        // The pop is not awaited, so OnPageResult runs as soon as navigation starts.
        Navigation.PopAsync(false);

        //1.2.0の画面遷移
        OnPageResult?.Invoke();
    }


    ////////////////////////////tools/////////////////////////////////////////////////////////////		
    void loadDefaultValues()
    {
        // A missing key yields "", which is the value the other methods test for to mean no
        // default.
        customerCode = Preferences.Get("InitialCustomerCode", "");
    }

    void saveDefaultValues()
    {
        // This uses the same key as loadDefaultValues, and slip.Customer.Code must already be set.
        Preferences.Set("InitialCustomerCode", slip.Customer.Code.CodeValue);
    }
}
