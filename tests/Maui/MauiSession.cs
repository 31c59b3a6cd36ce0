// MAUI アプリの試験の入口: ライセンス確認の後ろから始める。アプリ自身の ZSAPIAccess.Login3 で代役の利用者としてサインインし、
// ログイン画面（GetLogin / transferMenu）と荷主選択・倉庫選択の画面がその後にすることをして、アプリと同じくメニューを開く。
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Menu;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using MelleLix.ZaikoSuite.Maui.Views.UIControls;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    /// <summary>
    /// The helpers share app state through MauiHost and CommonViewModel.Instance. Begin and
    /// OpenShipmentInspection first return to the login page, so each test starts from the same
    /// stack whatever the last test left open.
    /// </summary>
    public static class MauiSession
    {
        /// <summary>
        /// ログイン画面へ戻し、サインインしてメニューを開く。edition は試験が決める版。warehouseCode を渡せば倉庫選択と同じくその倉庫にする。
        /// </summary>
        public static MenuPage Begin(ApplicationEditionType edition, string group = "ZS0001", string account = "user01", string password = "pass01", string warehouseCode = null)
        {
            // Sign-in fills the view model before the menu is pushed, so the menu sees the login
            // status and settings.
            var login = SignIn(edition, group, account, password, warehouseCode);
            // 選択画面がするように、ログイン画面の上にメニューを積む
            MauiHost.Window.Dispatcher.Dispatch(() => login.Navigation.PushAsync(new MenuPage(), false));
            // The push is only dispatched, so WaitFor runs the loop until the menu is current and
            // loaded.
            return WaitFor<MenuPage>();
        }

        /// <summary>ログイン画面へ戻し、サインインしてログイン画面がその後にすることをする（画面は積まない）。ログイン画面を返す。</summary>
        public static Page SignIn(ApplicationEditionType edition, string group = "ZS0001", string account = "user01", string password = "pass01", string warehouseCode = null)
        {
            // Popups, dialogs and pages left by an earlier test are cleared before the new login
            // status replaces the old one.
            var login = BackToLogin();
            var vmodel = CommonViewModel.Instance;

            // LoginPage.GetLogin: ログイン（端末ライセンスと版の確認の後ろから）
            var request = LoginStatus.GetEmpty();
            // The request is filled from the test arguments instead of the login page's fields.
            request.Subscription.ID = group;
            request.Account.ID.CodeValue = account;
            request.Account.Password = password;
            // A fixed client version string is sent with the login.
            request.ClientProgramVersion = "Android_Ver.1.00";
            // Login3 is called directly, so the login page's own input handling is not used.
            var status = ZSAPIAccess.Login3(request);
            vmodel.LoginStatus = status;
            // The edition comes from the test, not from the server, which is how tests choose PRO
            // or INV.
            ApplicationDefinition.Edition = new ApplicationEdition(edition);
            vmodel.SystemSettings = ZSAPIAccess.Setting_GetSystemSettings(status, CommonFunc.SystemSettingKeys());
            // With decimals enabled, quantities use DecimalDigits places; otherwise 0 places, so
            // quantities show as whole numbers.
            Quantity.SetDefaultFormat(vmodel.SystemSettings.DecimalEnabled ? vmodel.SystemSettings.DecimalDigits : 0);
            CommonFunc.SetQueryStringFromItemName(status);
            // NinushiSelectPage: 荷主（いまの契約）の名前、WarehouseSelectPage: 選んだ倉庫
            if (status.Subscription.IsNinushiOptionValid) status.Subscription.NinushiName = vmodel.SystemSettings.SubscriptionName;
            // First throws when no warehouse in the list has that code, so a wrong code fails the
            // sign-in.
            if (warehouseCode != null)
                status.Warehouse = ZSAPIAccess.Warehouse_GetList(status, false, false).First(w => w.WarehouseCode.CodeValue == warehouseCode);
            // transferMenu: 在庫状態の一覧
            AutoLogoutManager.IsLoggedOut = false;
            // The stock status list is loaded last, after the warehouse is chosen.
            vmodel.StockStatusList = ZSAPIAccess.StockStatus_GetList(status, false);
            return login;
        }

        /// <summary>画面 T が開いて読み込まれるのを待つ。</summary>
        public static T WaitFor<T>() where T : Page
        {
            // Both the page type and IsLoaded are needed; the failure message names the expected
            // type and dumps the current screen.
            Assert.True(MauiHost.RunUntil(() => MauiHost.CurrentPage is T page && page.IsLoaded), typeof(T).Name + " not shown: " + ScreenText.Dump(MauiHost.CurrentPage));
            // The short run after loading lets the page finish its first work before the test acts
            // on it.
            MauiHost.RunFor(300);
            return (T)MauiHost.CurrentPage;
        }

        /// <summary>画面の入力欄（name）に打って確定する。</summary>
        public static void Type(Page page, string name, string text)
        {
            // 利用者と同じく、欄が出て押せるようになるのを待って打つ
            var input = MauiHost.Control<InputView>(page, name);
            // The wait has a limit of 5 and its result is ignored; if the field is still hidden or
            // disabled, the typing goes ahead anyway.
            MauiHost.RunUntil(() => input.Handler?.PlatformView is Android.Views.View v && v.IsShown && v.Enabled, 5);
            MauiHost.TypeAndSubmit(input, text);
            MauiHost.RunFor(300);
        }

        /// <summary>画面の部品（name）がいま出ているか（入力の段階で欄が出る画面で、次に出る欄を見る）。</summary>
        public static bool IsShown(Page page, string name)
        {
            // The short run lets a field that appears after the previous input show up. The result
            // is false when the control or its handler is missing, or when the native view is not
            // shown.
            MauiHost.RunFor(200);
            return MauiHost.Control<View>(page, name)?.Handler?.PlatformView is Android.Views.View v && v.IsShown;
        }

        /// <summary>画面の部品（name）を押す（続けて押しても受けるよう、間を置く）。</summary>
        public static void Press(Element page, string name)
        {
            // The pauses before and after the tap let repeated presses each be handled; the
            // double-tap test avoids them for that reason.
            MauiHost.RunFor(300);
            MauiHost.Tap(MauiHost.Control<View>(page, name));
            MauiHost.RunFor(400);
        }

        /// <summary>
        /// 出ているポップアップ（MessagePopup）かアラート・アクションシートの、button の文字のボタンを押す。そのメッセージ（題）を返す。
        /// </summary>
        public static string Answer(string button)
        {
            // The message is set inside the polling lambda and returned after the tap.
            string message = null;
            Assert.True(MauiHost.RunUntil(() =>
            {
                // Popups are checked first. Of OkButton, AcceptButton and CancelButton, the first
                // that is visible and shows the wanted text is tapped.
                foreach (var popup in PopupExtensions.OpenPopups.OfType<MessagePopup>())
                {
                    var b = new[] { "OkButton", "AcceptButton", "CancelButton" }.Select(n => MauiHost.Control<Button>(popup, n))
                        .FirstOrDefault(b => b.IsVisible && b.Text == button);
                    // A popup without a matching button is skipped, so another open popup can
                    // still match.
                    if (b == null) continue;
                    message = MauiHost.Control<Label>(popup, "MessageLabel").Text;
                    MauiHost.Tap(b);
                    return true;
                }
                // Platform alerts and action sheets match when their button list contains the
                // text; for an action sheet that is the item's full text.
                var dialog = MauiHostPlatform.Dialogs.FirstOrDefault(d => d.Buttons.Contains(button));
                // Full-screen notice pages are checked only when no dialog matches.
                if (dialog == null && MauiHost.CurrentPage is MessageNoticePage or MessageNoticePage2)
                {
                    // 全画面のメッセージ（MessageNoticePage）: 文字のラベルと対のボタン（AnswerYesLabel → AnswerYesButton）を押す
                    var page = MauiHost.CurrentPage;
                    // The page's private instance fields are searched for a visible Label whose
                    // text is the button text and whose field name ends in "Label".
                    var label = page.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .FirstOrDefault(f => f.GetValue(page) is Label l && l.IsVisible && l.Text == button && f.Name.EndsWith("Label"));
                    if (label == null) return false;
                    message = MauiHost.Control<Label>(page, "ContentLabel")?.Text;
                    // [..^5] strips the five characters of "Label": AnswerYesLabel becomes
                    // AnswerYes, then AnswerYesButton. If no such control exists, the label itself
                    // is tapped.
                    MauiHost.Tap(MauiHost.Control<View>(page, label.Name[..^5] + "Button") ?? (View)label.GetValue(page));
                    return true;
                }
                // Returning false keeps RunUntil polling until something matches or the wait times
                // out.
                if (dialog == null) return false;
                // A dialog without a message reports its title.
                message = dialog.Message ?? dialog.Title;
                dialog.Choose(button);
                return true;
            }), "no [" + button + "]: " + ScreenText.Dump(MauiHost.CurrentPage));
            MauiHost.RunFor(400);
            return message;
        }

        /// <summary>メニューの項目を押し、サブメニューがあればその業務を押す。開いた画面を返す。</summary>
        public static Page Open(MenuPage menu, string menuText, string jobText = null)
        {
            // Each TapText waits for the next page, so the sub-menu list is read on the page the
            // menu item opened.
            Page page = TapText(menu, "MenuListView", menuText);
            if (jobText != null) page = TapText(page, "SubMenuListView", jobText);
            return page;
        }

        /// <summary>出荷検品のヘッダで指示No.か引当No.を打って決定し、開いた検品画面 T を返す。warehouseCode は Begin に渡す。</summary>
        public static T OpenShipmentInspection<T>(string slipNo, string warehouseCode = null) where T : Page
        {
            // Shipment inspection always starts in the INV edition, whatever edition the test used
            // before.
            var header = Open(Begin(ApplicationEditionType.INV, warehouseCode: warehouseCode), "出荷", "出荷検品");
            Type(header, "TargetSlipNoEntry", slipNo);
            // After the slip number is typed, ConfirmButton opens the inspection page for that
            // slip, and the test names its type T.
            Press(header, "ConfirmButton");
            return WaitFor<T>();
        }

        /// <summary>在庫参照（詳細）の画面で match に合う在庫の行を選び、「決定」を押す。</summary>
        public static void ChooseStock(Func<StockDetailItem, bool> match)
        {
            var stock = WaitFor<StockDetailPage>();
            var rows = MauiHost.Control<CollectionView>(stock, "DetailCollectionView");
            // FindIndex gives -1 when no row matches, which the next assertion reports with the
            // screen text.
            int row = MauiHost.Items(rows).Select(v => (StockDetailItem)v.BindingContext).ToList().FindIndex(i => match(i));
            Assert.True(row >= 0, ScreenText.Dump(stock));
            MauiHost.TapItem(rows, row);
            // CopyButton is the button shown as 決定.
            Press(stock, "CopyButton");
        }

        /// <summary>画面の一覧（name）の、text を表示している行を押し、次の画面が開くのを待つ。</summary>
        public static Page TapText(Page page, string name, string text)
        {
            var list = MauiHost.Control<CollectionView>(page, name);
            // The wait result is not checked: a list that stays empty fails at the index assertion
            // instead.
            MauiHost.RunUntil(() => MauiHost.Items(list).Count > 0);
            // Every row's BindingContext must be a MenuItem; any other row type makes the cast
            // throw.
            var texts = MauiHost.Items(list).Select(v => ((MenuItem)v.BindingContext).Text).ToList();
            int index = texts.IndexOf(text);
            Assert.True(index >= 0, text + " not in " + string.Join(",", texts));
            MauiHost.TapItem(list, index);
            // The next page must differ from the list's page and be loaded; a row that opens
            // nothing fails here.
            Assert.True(MauiHost.RunUntil(() => MauiHost.CurrentPage != page && MauiHost.CurrentPage.IsLoaded), ScreenText.Dump(page));
            MauiHost.RunFor(300);
            return MauiHost.CurrentPage;
        }

        /// <summary>開いたポップアップとアラートを閉じ、ログイン画面（ルート）まで戻す。</summary>
        public static Page BackToLogin()
        {
            // Popups are closed with OkButton and dialogs with their last button, before any page
            // is popped.
            foreach (var popup in PopupExtensions.OpenPopups.OfType<MessagePopup>()) MauiHost.Tap(MauiHost.Control<Button>(popup, "OkButton"));
            foreach (var dialog in MauiHostPlatform.Dialogs) dialog.Choose(dialog.Buttons[^1]);
            // The stack is popped only when pages sit above the root, and the wait ends when only
            // the root is left.
            if (MauiHost.Window.Page.Navigation.NavigationStack.Count > 1)
            {
                MauiHost.Window.Dispatcher.Dispatch(() => MauiHost.Window.Page.Navigation.PopToRootAsync(false));
                Assert.True(MauiHost.RunUntil(() => MauiHost.Window.Page.Navigation.NavigationStack.Count == 1));
            }
            return MauiHost.CurrentPage;
        }
    }
}
