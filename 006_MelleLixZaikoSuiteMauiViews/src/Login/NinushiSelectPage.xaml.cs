/*
 * Lets a logged-in user pick one subscription (ninushi) and switch the session to it. On the first
 * Loaded event the page fills the header labels, loads the subscription list from ZSAPIAccess,
 * wires the tap and click handlers and at once opens an action sheet of choices. Picking a
 * different subscription logs in under it, logs out the old one, reloads system settings and
 * number format, then goes to the warehouse selection page or the menu page. F1 and F2 reach the
 * page through the shared CommonViewModel's FunctionKey, and PopAsync detaches that handler before
 * leaving.
 */
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Views.Menu;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Common;
using System.Text.Json;
using System.ComponentModel;
using MelleLix.ZaikoSuite.DataModel.Setting;
using Microsoft.Maui.Platform;

namespace MelleLix.ZaikoSuite.Maui.Views.Login;

public partial class NinushiSelectPage : ContentPage, IBasePage
{
        //画面機能
    private VCHelper vcHelper;
    private PlatformService ps;
    private CommonViewModel vmodel;
    /// <summary>
    /// Filled only when the new subscription's account has no warehouse code; transferMenu reads
    /// its Count to choose the next page.
    /// </summary>
    private List<Warehouse> warehouseList = new List<Warehouse>();
    /// <summary>
    /// Filled in SetUIItems; it is both the action sheet's source and the lookup table for the
    /// chosen NinushiString.
    /// </summary>
    private List<Subscription> subscriptionList = new List<Subscription>();
    /// <summary>
    /// Loaded can fire more than once, so this flag keeps the one-time setup from running again. It
    /// also keeps function keys ignored until setup is done.
    /// </summary>
    private bool isLoaded = false;
    /// <summary>
    /// Sets the back label text and decides whether going back logs out or pops this page.
    /// </summary>
    private FromPage fromPage;
    private Action afterSelectAction;
    private MenuPage menuPage;
    public enum FromPage : int
    {
        Login = 0,
        Menu = 1
    }

    /// <summary>
    /// ログイン画面から開く
    /// </summary>
    public NinushiSelectPage() : this(FromPage.Login)
    {
    }

    /// <summary>
    /// ログイン中の契約から選べる荷主を取得する（荷主コードの指定がなければすべて）
    /// </summary>
    /// <param name="ninushiCode">荷主コード</param>
    /// <returns>荷主の契約一覧</returns>
    public static List<Subscription> GetMaster(string ninushiCode)
    {
        // Uses the same API call as SetUIItems, but then filters by prefix. For example, code "01"
        // keeps a subscription whose NinushiString is "0123 …"; a null or empty code returns the
        // whole list.
        var list = ZSAPIAccess.Subscription_GetNinushiSyncList(CommonViewModel.Instance.LoginStatus);
        return string.IsNullOrEmpty(ninushiCode) ? list : list.Where(s => s.NinushiString.StartsWith(ninushiCode)).ToList();
    }

    /// <param name="page"></param>
    public NinushiSelectPage(FromPage page, Action afterSelectAction = null)
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        // The view model is a shared instance, so this handler outlives the page until PopAsync
        // removes it.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        this.fromPage = page;
        this.afterSelectAction = afterSelectAction;

        this.Loaded += (_, _) =>
        {
            try
            {
                vcHelper = new VCHelper(this);
                ps = vcHelper.PService;
                //入力フォーム　枠のスタイル適用
                ps.SetDrawble(NinushiText, DrawbleType.EntryFrameStyle);
                ps.SetUnfocusableEntry(NinushiText);
                ps.SetFocusableButton(NinushiChangeImageButton);

                if (!isLoaded)
                {
                    SetUIItems();
                    SetEventHandler();
                    vcHelper.ViewLoaded();
                    // The selection sheet opens right away, so the user sees the choices without
                    // pressing anything.
                    NinushiList_Show();

                    isLoaded = true;
                }
            }
            catch (Exception ex)
            {
                // A setup failure shows the error, then leaves the page through PopAsync.
                vcHelper.ExceptionHandling(ex, () => PopAsync());
            }
        };
    }

    /// <summary>
    ///　プロパティ変更
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        var currentWindow = Application.Current;
        // Every page bound to the shared view model gets this event. The check lets only the
        // visible, fully loaded instance act on a key.
        if (currentWindow.MainPage is AppShell appShell && appShell.CurrentPage == this && isLoaded)
        {
            if (e.PropertyName == nameof(CommonViewModel.FunctionKey))
            {
                string functionKey = vmodel.FunctionKey;
                switch (functionKey)
                {
                    case "F1":
                        // A key only works when its matching on-screen button is visible, so keys
                        // follow the same rules as touch.
                        if (BackButton.IsVisible == true)
                        {
                            BackButton_Clicked(null, null);
                        }
                        break;
                    case "F2":
                        if (SwitchButton.IsVisible == true)
                        {
                            NinushiChangeButton_Clicked(null, null);
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// UIアイテムに値設定
    /// </summary>
    private void SetUIItems()
    {
        //倉庫会社名、ユーザの設定
        WarehouseCompanyNameLabel.Text = vmodel.LoginStatus.Subscription.WarehouseCompanyName;
        UserLabel.Text = vmodel.LoginStatus.Account.ToString();

        // The unfiltered list for the current login; an empty result just gives an action sheet
        // with no choices.
        subscriptionList = ZSAPIAccess.Subscription_GetNinushiSyncList(vmodel.LoginStatus);

        // メニューの設定
        if (fromPage == FromPage.Menu)
        {
            BackLabel.Text = "メニュー";
        }
        else
        {
            BackLabel.Text = "戻る";
        }
        // Colors the footer back button and label to match the back label set above.
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
    }

    /// <summary>
    /// イベントハンドラ登録
    /// </summary>
    private void SetEventHandler()
    {
        // The back button and the back label lead to the same action. The image button, the footer
        // switch button and the switch label all reopen the selection sheet.
        BackButton.Clicked += BackButton_Clicked;

        var ninushiTap = new TapGestureRecognizer();
        ninushiTap.Tapped += Ninushi_Touch;
        NinushiText.GestureRecognizers.Add(ninushiTap);
        NinushiChangeImageButton.Clicked += NinushiChangeButton_Clicked;
        //footer
        SwitchButton.Clicked += NinushiChangeButton_Clicked;
        //Top
        var backTap = new TapGestureRecognizer();
        backTap.Tapped += BackButton_Tapped;
        BackLabel.GestureRecognizers.Add(backTap);

        var switchTap = new TapGestureRecognizer();
        switchTap.Tapped += NinushiChangeButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(switchTap);
    }

    private void Ninushi_Touch(object sender, TappedEventArgs e)
    {
        NinushiList_Show();
        // Tapping counts as user activity and restarts the auto-logout countdown.
        AutoLogoutManager.UpdateAutoLogoutTimer();
    }

    private void BackButton_Tapped(object sender, TappedEventArgs e)
    {
        BackButton_Clicked(sender, e);
    }

    /// <summary>
    /// 戻るボタン押下
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    async void BackButton_Clicked(object? sender, System.EventArgs? e)
    {
        // Coming from login, going back means ending the session, so a LogoutPage is pushed rather
        // than this page being popped.
        if (fromPage == FromPage.Login)
        {
            await this.Navigation.PushAsync(new LogoutPage(), false);
        }
        else
        {
            PopAsync();
        }
        AutoLogoutManager.UpdateAutoLogoutTimer();
    }

    /// <summary>
    /// OnNavigatingFrom相当。戻る禁止
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the hardware back button, so the user can only leave through the
        // page's own controls.
        return true;
    }

    /// <summary>
    /// インプットビューの取得。基本的に該当なし
    /// </summary>
    /// <returns></returns>
    public InputView? GetCurrentEntry()
    {
        // The page has no text entry that the scanner or the helper can target.
        return null;
    }

    private void ExceptionHandling(Exception ex)
    {
        string title = "エラー";
        string message = "";
        // GetErrorMessage may fill title and message by reference. If it returns false, the
        // exception text goes in front: with an inner exception "timeout" and message "", the
        // result is "timeout".
        if (vcHelper.GetErrorMessage(ex, ref title, ref message) == false)
        {
            message = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + message;
        }
        // エラー情報を出力して終了
        vcHelper.ShowErrorMessage(title, message, () => { });
    }

    /// <summary>
    /// Nothing on this page reacts to status updates.
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
    }

    public ScannerTargetItem GetScannerTargetItem()
    {
        return ScannerTargetItem.Default;
    }

    private void NinushiChangeButton_Clicked(object sender, System.EventArgs e)
    {
        NinushiList_Show();
    }

    private async void NinushiList_Show()
    {
        List<string> menuList = new List<string>();
        // Labels are NinushiString values. If two are equal, the First lookup below always
        // resolves to the earlier one.
        menuList.AddRange(subscriptionList.Select(s => s.NinushiString));

        var selected = await DisplayActionSheet("荷主を選択してください", "キャンセル", null, menuList.ToArray());
        // The result is null when the sheet is dismissed; the cancel label is compared as well.
        if (selected != null && selected != "キャンセル")
        {
            var subscNew = subscriptionList.First(s => s.NinushiString == selected);
            var subscOld = vmodel.LoginStatus.Subscription;

            // Blocks the calling thread for 400 ms before the switch is queued.
            Thread.Sleep(400);
            _ = Task.Run(async () =>
            {
                // The work goes straight back to the main thread, so every API call below runs
                // there.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                    // Picking the current subscription skips the re-login but still moves on to
                    // the next page.
                    if (subscNew.ID != subscOld.ID)
                    {
                        // This is the same object as vmodel.LoginStatus. Setting its Subscription
                        // below also changes it, so Login3 sends the new subscription.
                        LoginStatus loginStatusOld = vmodel.LoginStatus;

                        //ログインステータス更新
                        vmodel.LoginStatus.Subscription = subscNew;

                        LoginStatus status = ZSAPIAccess.Login3(vmodel.LoginStatus);
                        // A zero license count becomes an exception whose message is the error
                        // code name. It is shown through ExceptionHandling.
                        if (status.Subscription.MultiDeviceLicenseCount == 0)
                        {
                            throw new Exception(ErrInfo.ErrCode.NO_LICENSE.ToString());
                        }

                        //古い荷主のログアウト。
                        if (subscOld.ID != "")
                        {
                            // Points the shared object back at the old subscription so Logout ends
                            // that session. The view model is then replaced by the status Login3
                            // returned.
                            loginStatusOld.Subscription = subscOld;
                            ZSAPIAccess.Logout(loginStatusOld);
                        }
                        vmodel.LoginStatus = status;
                        ApplicationDefinition.Edition.IdentifyEditionType(vmodel.LoginStatus.Subscription.ServiceProduct);

                        //荷主変更で、倉庫が設定されていない場合、倉庫一覧を取得。
                        if (vmodel.LoginStatus.Account.Warehouse.Code == "")
                        {
                            warehouseList = ZSAPIAccess.Warehouse_GetList(vmodel.LoginStatus, false);
                            if (warehouseList.Count == 0)
                            {
                                throw new Exception(ErrInfo.ErrCode.WAREHOUSE_NOT_REGISTERED.ToString());
                            }
                        }

                        // システム設定読み込み
                        SystemSettings settings = ZSAPIAccess.Setting_GetSystemSettings(status, CommonFunc.SystemSettingKeys());
                        vmodel.SystemSettings = settings;

                        //--------------------
                        //小数点初期化
                        //--------------------
                        if (vmodel.SystemSettings.DecimalEnabled)
                        {
                            Quantity.SetDefaultFormat(vmodel.SystemSettings.DecimalDigits);
                        }
                        else
                        {
                            Quantity.SetDefaultFormat(0);
                        }

                        CommonFunc.SetQueryStringFromItemName(vmodel.LoginStatus);

                        vmodel.LoginStatus.Subscription.NinushiName = vmodel.SystemSettings.SubscriptionName;
                    }

                    transferMenu();
                    }
                    catch (Exception ex)
                    {
                        // A failure in Login3 or the license check leaves the chosen subscription
                        // in place. This puts the old one back so the session stays as it was.
                        if (ReferenceEquals(vmodel.LoginStatus.Subscription, subscNew))
                        {
                            vmodel.LoginStatus.Subscription = subscOld;
                        }
                        ExceptionHandling(ex);
                    }
                });
            });
        }
    }

    private void transferMenu()
    {
        // Decides the next page. No warehouse code with exactly one warehouse goes to the menu;
        // any other count goes to warehouse selection. This includes zero when the same
        // subscription was picked, since the list was never loaded. An account with a warehouse
        // code goes to selection only if it has member warehouses.
        if (vmodel.LoginStatus.Account.Warehouse.Code == "")
        {
            //所属倉庫なしの場合は倉庫選択画面。存在しない場合はこの時点でエラー
            if (warehouseList.Count == 1)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var menuView = new MenuPage();
                    await Navigation.PushAsync(menuView, false);
                });

            }
            else
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var warehouseView = new WarehouseSelectPage(WarehouseSelectPage.FromPage.Ninushi);
                    await Navigation.PushAsync(warehouseView, false);
                });
            }
        }
        else
        {
            //所属倉庫ありの場合は選択画面。
            if (vmodel.LoginStatus.Account.MembershipWarehouse.Count > 0)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var warehouseView = new WarehouseSelectPage(WarehouseSelectPage.FromPage.Ninushi);
                    await Navigation.PushAsync(warehouseView, false);
                });
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var menuView = new MenuPage();
                    await Navigation.PushAsync(menuView, false);
                });
            }
        }
    }

    /// <summary>
    /// Detaches from the shared view model first so a popped page no longer reacts to function
    /// keys. The pop is not awaited.
    /// </summary>
    private void PopAsync()
    {
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
    }
}
