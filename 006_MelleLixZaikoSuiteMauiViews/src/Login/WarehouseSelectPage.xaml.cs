/*
 * Lets the logged-in user pick one warehouse from a list, stores the choice in the shared
 * CommonViewModel login status, and then moves on. The constructor binds to the view model and
 * subscribes to its property changes. The Loaded handler builds the helper and platform service,
 * then runs a one-time setup: fill the list, wire events, and open the picker at once. After a
 * choice, a page opened from the menu runs the caller's callback and closes; otherwise it replaces
 * itself with the menu page. F1 and F2 on the view model mirror the back and change buttons, and
 * PopAsync ends the subscription before leaving.
 */
using System.Collections.Generic;
using System.Linq;

using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Menu;

namespace MelleLix.ZaikoSuite.Maui.Views.Login;

public partial class WarehouseSelectPage : ContentPage, IBasePage
{
    /// <summary>
    /// The picker's choices: the account's assigned warehouses when it has any, otherwise the full
    /// API list, as set by SetUIItems.
    /// </summary>
    List<Warehouse> warehouseList = new List<Warehouse>();
    VCHelper vcHelper;
    PlatformService ps;
    CommonViewModel vmodel;

    /// <summary>
    /// Loaded can be raised more than once; this flag keeps the one-time setup from running again
    /// and keeps function-key handling off until that setup has finished.
    /// </summary>
    bool isLoaded = false;

    /// <summary>
    /// Sets the back target and what follows a choice: Login pushes LogoutPage on back, Ninushi
    /// hides back, and Menu pops and runs afterSelectAction.
    /// </summary>
    public enum FromPage
    {
        Login,
        Ninushi,
        Menu
    }

    FromPage fromPage;
    System.Action afterSelectAction;
    /// <summary>
    /// Only created when not opened from the menu; it is the page pushed after a selection.
    /// </summary>
    MenuPage menuPage;
    public WarehouseSelectPage(FromPage page, System.Action afterSelectAction = null)
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        // Paired with the removal in PopAsync.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        fromPage = page;
        if (fromPage != FromPage.Menu)
        {
            menuPage = new MenuPage();
        }
        this.afterSelectAction = afterSelectAction;

        this.Loaded += (object? _, EventArgs _) =>
        {
            try
            {
                vcHelper = new VCHelper(this);
                ps = vcHelper.PService;
                // These platform settings sit outside the isLoaded guard, so they are applied on
                // every Loaded.
                ps.SetDrawble(WarehouseText, DrawbleType.EntryFrameStyle);
                ps.SetUnfocusableEntry(WarehouseText);
                ps.SetFocusableButton(WarehouseChangeImageButton);

                if (!isLoaded)
                {
                    SetUIItems();
                    SetEventHandler();
                    vcHelper.ViewLoaded();
                    WarehoseList_Show();
                    isLoaded = true;
                }
            }
            catch (Exception ex)
            {
                // On a setup failure the helper reports it and the page closes through PopAsync.
                vcHelper.ExceptionHandling(ex, () => PopAsync());
            }
        };
    }

    /// <summary>
    /// Function keys arrive as FunctionKey changes on the shared view model. A key acts only when
    /// this page is the Shell's current page, setup is done and the matching button is visible; for
    /// example F2 with SwitchButton shown opens the picker.
    /// </summary>
    private void Vmodel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var app = Application.Current;
        if (e.PropertyName == "FunctionKey")
        {
            if (app.MainPage is AppShell shell && shell.CurrentPage == this && isLoaded)
            {
                switch (vmodel.FunctionKey)
                {
                    case "F1":
                        if (BackButton.IsVisible)
                        {
                            BackButton_Clicked(null, null);
                        }
                        break;
                    case "F2":
                        if (SwitchButton.IsVisible)
                        {
                            WarehouseChangeButton_Clicked(null, null);
                        }
                        break;
                }
            }
        }
    }

    private void SetUIItems()
    {
        var whlist = ZSAPIAccess.Warehouse_GetList(vmodel.LoginStatus, false, false);
        // When the account has assigned warehouses, each is replaced by the full record from the
        // API list, in the account's order; a code missing from that list is skipped.
        if (vmodel.LoginStatus.Account.MembershipWarehouse.Count > 0)
        {
            List<Warehouse> membershipWarehouse = new List<Warehouse>();
            foreach (var mw in vmodel.LoginStatus.Account.MembershipWarehouse)
            {
                var found = whlist.FirstOrDefault(n => n.WarehouseCode.CodeValue == mw.WarehouseCode.CodeValue);
                if (found != null)
                {
                    membershipWarehouse.Add(found);
                }
            }
            // Writes the resolved records back to the account, so later readers of
            // MembershipWarehouse see the full API records.
            vmodel.LoginStatus.Account.MembershipWarehouse = membershipWarehouse;
            warehouseList = vmodel.LoginStatus.Account.MembershipWarehouse;
        }
        else
        {
            warehouseList = whlist;
        }

        if (vmodel.LoginStatus.Subscription.IsNinushiOptionValid)
        {
            NinushiLabel.IsVisible = true;
            NinushiLabel.Text = vmodel.LoginStatus.Subscription.WarehouseCompanyName +
                "：" + vmodel.LoginStatus.Subscription.NinushiName;
        }
        UserLabel.Text = vmodel.LoginStatus.Account.ToString();
        // Back is hidden only when opened from Ninushi.
        BackButton.IsVisible = BackLabel.IsVisible = !(fromPage == FromPage.Ninushi);
        if (fromPage == FromPage.Menu) { BackLabel.Text = "メニュー"; } else { BackLabel.Text = "戻る"; }

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
    }

    private void SetEventHandler()
    {
        BackButton.Clicked += BackButton_Clicked;
        WarehouseChangeImageButton.Clicked += WarehouseChangeButton_Clicked;
        SwitchButton.Clicked += WarehouseChangeButton_Clicked;

        // Tapping the read-only warehouse text reopens the picker, and the labels act like their
        // buttons.
        TapGestureRecognizer tapR = new TapGestureRecognizer();
        tapR.Tapped += Warehouse_Touch;
        WarehouseText.GestureRecognizers.Add(tapR);

        TapGestureRecognizer tap = new TapGestureRecognizer();
        tap.Tapped += BackButton_Tapped;
        BackLabel.GestureRecognizers.Add(tap);

        TapGestureRecognizer changeTap = new TapGestureRecognizer();
        changeTap.Tapped += WarehouseChangeButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(changeTap);
    }

    private void Warehouse_Touch(object sender, TappedEventArgs e)
    {
        WarehoseList_Show();
        AutoLogoutManager.UpdateAutoLogoutTimer();
    }

    private void BackButton_Tapped(object? sender, TappedEventArgs e)
    {
        BackButton_Clicked(sender, e);
    }
    /// <summary>
    /// From Login, back pushes LogoutPage on top of this page; from anywhere else the page
    /// unsubscribes and pops. Either way the auto-logout timer is refreshed.
    /// </summary>
    private async void BackButton_Clicked(object? sender, EventArgs e)
    {
        if (fromPage == FromPage.Login)
        {
            await Navigation.PushAsync(new LogoutPage(), false);
        }
        else
        {
            PopAsync();
        }
        AutoLogoutManager.UpdateAutoLogoutTimer();
    }



    /// <summary>
    /// Returning true marks the hardware back button as handled, so this page is left only through
    /// its own controls or F1.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }

    /// <summary>
    /// The page has no input field to report.
    /// </summary>
    public Microsoft.Maui.Controls.InputView GetCurrentEntry()
    {
        return null;
    }

    private void ExceptionHandling(Exception ex)
    {
        string title = "エラー";
        string message = "";

        // When the helper has no mapped message, the inner exception's message is preferred. For
        // example, an exception wrapping one with "timeout" shows "timeout" followed by whatever
        // message the helper left.
        if (!vcHelper.GetErrorMessage(ex, ref title, ref message))
        {
            message = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + message;
        }

        vcHelper.ShowErrorMessage(title, message, () => { });
    }
    public void PageStatusUpdate(string element = "") { }
    public ScannerTargetItem GetScannerTargetItem()
    {
        return ScannerTargetItem.Default;
    }

    private void WarehouseChangeButton_Clicked(object sender, EventArgs e)
    {
        WarehoseList_Show();
    }

    /// <summary>
    /// Choices are shown by each warehouse's ToString and matched back by that same text, so two
    /// warehouses with equal text resolve to the first. Cancel, or a dismissed sheet returning
    /// null, leaves the selection unchanged.
    /// </summary>
    private async void WarehoseList_Show()
    {
        List<string> whSelList = new List<string>();
        whSelList.AddRange(warehouseList.Select(w => w.ToString()));
        string selected = await DisplayActionSheet("倉庫を選択してください", "キャンセル", null, whSelList.ToArray());
        if (selected != null && selected != "キャンセル")
        {
            var w = warehouseList.FirstOrDefault(w => w.ToString() == selected);
            vmodel.LoginStatus.Warehouse = w;
            WarehouseText.Text = w.ToString();

            // Blocks the calling thread for 400 ms before navigation is queued.
            System.Threading.Thread.Sleep(400);

            System.Threading.Tasks.Task t = System.Threading.Tasks.Task.Run(async () =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    if (fromPage == FromPage.Menu)
                    {
                        afterSelectAction?.Invoke();
                        PopAsync();
                    }
                    else
                    {
                        // The prebuilt menu page is pushed and this page is removed from the
                        // stack, so going back from the menu does not land here.
                        await Navigation.PushAsync(menuPage, false);
                        Navigation.RemovePage(this);
                    }
                });
                return System.Threading.Tasks.Task.CompletedTask;
            });

        }


    }

    /// <summary>
    /// Unsubscribes from the view model and notifies the helper before popping without animation.
    /// </summary>
    private void PopAsync()
    {
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
    }

}
