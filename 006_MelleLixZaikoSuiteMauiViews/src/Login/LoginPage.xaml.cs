/*
 * Drives a three-step login screen in which the group ID, account ID and password entries are
 * activated in turn by the pageStatus field. Every input event (text change, completion, scan,
 * back, F1) is routed through PageStatusUpdate to the handler for the current step. Completing the
 * password or pressing the login button starts LoginProcess, which runs GetLogin inside a progress
 * popup and stores the returned LoginStatus and system settings on the shared CommonViewModel.
 * transferMenu then navigates onward and loads stock-status and consignor masters in the
 * background. Setup is split between the constructor and the Loaded handler, and most of it runs
 * only on the first load.
 */
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Menu;
using MelleLix.ZaikoSuite.Maui.Views.Setting;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Xaml;

namespace MelleLix.ZaikoSuite.Maui.Views.Login;

/// <summary>
/// ログインページ
/// </summary>
public partial class LoginPage : ContentPage, IBasePage
{
    /// <summary>
    /// ViewController 補助クラス
    /// </summary>
    private VCHelper vcHelper;

    /// <summary>
    /// プラットフォームサービス
    /// </summary>
    private PlatformService ps;

    /// <summary>
    /// 倉庫データ一覧
    /// </summary>
    private List<Warehouse> warehouseList = [];

    /// <summary>
    /// 共有 ViewModel
    /// </summary>
    private CommonViewModel vmodel;

    /// <summary>
    /// ロード完了
    /// </summary>
    private bool isLoaded = false;

    /// <summary>
    /// 画面状態
    /// </summary>
    private PageStatus pageStatus;

    /// <summary>
    /// 設定値タップカウンタ
    /// </summary>
    private int serverAddressSettingCounter = 0;

    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    public LoginPage()
    {
        // 初期化
        this.InitializeComponent();

        // ViewModel バインドソース設定
        this.vmodel = CommonViewModel.Instance;
        // The view model is a singleton shared by every page, so this handler also fires for
        // changes raised while other pages are active. Vmodel_PropertyChanged filters those out.
        this.vmodel.PropertyChanged += Vmodel_PropertyChanged;
        this.BindingContext = this.vmodel;

        // ViewController 補助クラス
        this.vcHelper = new VCHelper(this);

        // プラットフォームサービスインスタンス保持
        this.ps = this.vcHelper.PService;

        // 自己署名証明書対応
        ZSAPIAccess.EnableSelfCertificateValidator();

        // Loaded イベント
        this.Loaded += async (_, _) =>
        {
            // フォーカス取得時のイベント名設定
            List<Entry> targets = [this.GroupIDEntry, this.AccountIDEntry, this.PasswordEntry];
            // This loop runs on every Loaded event, not only the first, so completion actions and
            // frame styles are reapplied each time. Only the block under the isLoaded guard below
            // is one-time setup.
            foreach (var entry in targets)
            {
                // The done key on any of the three entries reports EL_InputCompleted.
                // PageStatusUpdate routes it by pageStatus, so it reaches the handler of the
                // current step, not necessarily the entry that raised it.
                this.ps.SetCompletedAction(entry, () => this.PageStatusUpdate("EL_InputCompleted"));
                this.ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }

            // 表示ラベル設定
            this.ps.SetDrawble(this.GroupIDLabel, DrawbleType.BlueFrameStyle);
            this.ps.SetDrawble(this.AccountIDLabel, DrawbleType.BlueFrameStyle);
            this.ps.SetDrawble(this.PasswordLabel, DrawbleType.BlueFrameStyle);
            this.ps.SetUnfocusableEntry(this.GroupIDLabel);
            this.ps.SetUnfocusableEntry(this.AccountIDLabel);
            this.ps.SetUnfocusableEntry(this.PasswordLabel);

            // 最初のロード時は画面UI部品を設定
            if (!this.isLoaded)
            {
                // コントロールの設定
                this.SetUIItems();

                // 各イベントを登録する
                this.SetEventHandler();

                // コントロールハンドブックの情報で設定値を再設定する
                this.vcHelper.ViewLoaded();

                // The session is marked as logged out while the login page is shown. transferMenu
                // clears this flag again, but only after a login that is not a consignor common
                // login.
                AutoLogoutManager.IsLoggedOut = true;

                // 処理が高速すぎるため、ちょい待ちしないと最初のコントロールのキーボード表示や、タイミングが遅いが設定値が上書きされるなど色々 BAD
                await Task.Delay(300);

                // ログイン入力一行目
                if (this.SaveGroupIdSwitch.IsToggled)
                {
                    // ユーザID入力
                    if (this.SaveAccountIdSwitch.IsToggled)
                    {
                        // With both save switches on, input starts at the password. With only the
                        // group switch on, it starts at the account ID. Otherwise it starts at the
                        // group ID.
                        this.PasswordInputActivation();
                    }
                    else
                    {
                        this.AccountIdInputActivation();
                    }
                }
                else
                {
                    // グループID入力
                    this.GroupIdInputActivation();
                }

                // Set only after the first step has been activated, so view-model changes raised
                // during the first load and its delay are ignored by Vmodel_PropertyChanged.
                this.isLoaded = true;
            }
        };
    }

    /// <summary>
    /// プロパティが変更された時に呼び出されます。（共有ViewModel）
    /// </summary>
    /// <param name="sender">引数：sender</param>
    /// <param name="e">引数：e</param>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // アクティブなページの場合のみ
        var page = Application.Current.MainPage as AppShell;
        // Events are handled only when the main page is an AppShell whose current page is this one
        // and the first load has finished. Under any other main page, nothing is handled.
        if (page != null && page.CurrentPage == this && this.isLoaded)
        {
            switch (e.PropertyName)
            {
                case nameof(vmodel.FunctionKey):
                    // F1 acts as the back key only while the back label is visible. Otherwise the
                    // F1 change reaches break and does nothing here.
                    if (vmodel.FunctionKey == "F1" && this.BackLabel.IsVisible)
                    {
                        // 戻るボタン
                        this.BackButton_Clicked(null, null);

                        // The current entry is looked up after the back step has run, so it
                        // belongs to the step just moved back to. Its soft keyboard is hidden
                        // without awaiting the task.
                        InputView target = this.GetCurrentEntry();
                        if (target != null)
                        {
                            target.HideSoftInputAsync(CancellationToken.None);
                        }

                        return;
                    }

                    break;

                // ===========================================================================
                case nameof(vmodel.ReceivedKeyData):

                    // VCHelper の KeyRecv を通す
                    this.vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;

                // ===========================================================================
                case nameof(vmodel.CompletedKeyData):

                    // 入力項目ごとの処理へ
                    this.PageStatusUpdate("EL_InputCompleted");
                    break;
            }
        }
    }

    /// <summary>
    /// ページ表示時の処理
    /// </summary>
    protected override void OnAppearing()
    {
        // 基底呼び出し
        base.OnAppearing();
    }

    /// <summary>
    /// ページ遷移後の処理
    /// </summary>
    /// <param name="args">引数：args</param>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        // 基底呼び出し
        base.OnNavigatedTo(args);
    }

    /// <summary>
    /// コントロールの設定
    /// </summary>
    private void SetUIItems()
    {
        // 表示領域
        this.vmodel.DisplayWidth = this.Window.Width;
        // SetUIItems is reached from the Loaded handler, when the page is attached to a window,
        // and copies the window size to the shared view model.
        this.vmodel.DisplayHeight = this.Window.Height;

        // 長期捨てメッセージは非表示
        this.CustomLabel.IsVisible = false;
        this.CustomLabel.Text = string.Empty;

        // バージョンラベル
        this.VersionLabel.Text = "Ver." + CommonFunc.GetVersion();

        // コントロールの設定
        this.loadDefaultValues();

        // サーバーアドレスを読込
        this.loadServerAddress();

        // 入力項目有のメニューパターン
        this.vcHelper.SetFooterMenuBackColor(this.BackButton, this.BackLabel, 1);
    }

    /// <summary>
    /// ハンドバンド101miniはほとんどのキーがプログラマブルキーとして通知されるため、各UIの各キーイベントを登録する
    /// </summary>
    private void SetEventHandler()
    {
        // 入力文字変更（スキャンボタンの表示を制御する）
        List<Entry> targets = [this.GroupIDEntry, this.AccountIDEntry, this.PasswordEntry];
        // These handlers are attached once because SetEventHandler runs under the isLoaded guard.
        // Calling it again would add duplicate handlers, and each event would then fire twice.
        foreach (var entry in targets)
        {
            entry.TextChanged += (object sender, TextChangedEventArgs e) =>
            {
                // Every keystroke in any of the three entries goes to the current step's handler,
                // which shows or hides that step's scan button.
                PageStatusUpdate("EL_TextChange");
            };
            this.ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
        }

        // 表示ラベル設定
        this.ps.SetDrawble(this.GroupIDLabel, DrawbleType.BlueFrameStyle);
        this.ps.SetDrawble(this.AccountIDLabel, DrawbleType.BlueFrameStyle);
        this.ps.SetDrawble(this.PasswordLabel, DrawbleType.BlueFrameStyle);

        // イメージボタン
        this.GroupIDScanImageButton.Clicked += this.ScanButton_Clicked;
        this.AccountIDScanImageButton.Clicked += this.ScanButton_Clicked;
        this.PasswordScanImageButton.Clicked += this.ScanButton_Clicked;

        // ログインボタン
        this.LoginButton.Clicked += this.LoginButton_Clicked;

        // 戻るボタン
        this.BackButton.Clicked += this.BackButton_Clicked;

        // ラベルタップジェスチャ
        TapGestureRecognizer tapLabelGesture = new TapGestureRecognizer();
        // A label tap activates its field's step directly, without running the validation of the
        // earlier steps.
        tapLabelGesture.Tapped += this.GroupIDLabel_Touch;
        this.GroupIDLabel.GestureRecognizers.Add(tapLabelGesture);

        tapLabelGesture = new TapGestureRecognizer();
        tapLabelGesture.Tapped += this.AccountIDLabel_Touch;
        this.AccountIDLabel.GestureRecognizers.Add(tapLabelGesture);

        tapLabelGesture = new TapGestureRecognizer();
        tapLabelGesture.Tapped += this.PasswordLabel_Touch;
        this.PasswordLabel.GestureRecognizers.Add(tapLabelGesture);

        tapLabelGesture = new TapGestureRecognizer();
        // The back label is tappable too, and it ends in the same EL_Back event as the back
        // button.
        tapLabelGesture.Tapped += this.BackButton_Tapped;
        this.BackLabel.GestureRecognizers.Add(tapLabelGesture);

        tapLabelGesture = new TapGestureRecognizer();
        // VersionLabel_Touch counts taps on the version label to open the server settings page.
        tapLabelGesture.Tapped += this.VersionLabel_Touch;
        this.VersionLabel.GestureRecognizers.Add(tapLabelGesture);

        // 背景のスキャンビュー
        TapGestureRecognizer tapGridGesture = new TapGestureRecognizer();
        // Taps on the header area are tested in background_Tapped against the scan button of the
        // current step.
        tapGridGesture.Tapped += this.background_Tapped;
        this.HeaderStack.GestureRecognizers.Add(tapGridGesture);
    }

    /// <summary>
    /// 背景グリッドのタップ（スキャンボタンによる安直な実装）
    /// </summary>
    /// <param name="sender">引数：sender</param>
    /// <param name="e">引数：e</param>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        // Only the three input steps have a scan button. In LoginConfirm or any other state, grid
        // and button stay null and the tap is ignored.
        Grid grid = null;
        Border button = null;
        switch (this.pageStatus)
        {
            case PageStatus.GroupIdInput:
                grid = this.DetailGrid;
                button = this.GroupIDScanButton;
                break;
            case PageStatus.AccountIdInput:
                grid = this.DetailGrid;
                button = this.AccountIDScanButton;
                break;
            case PageStatus.PasswordInput:
                grid = this.DetailGrid;
                button = this.PasswordScanButton;
                break;
            case PageStatus.LoginConfirm:
                break;
        }

        if (grid == null || button == null)
        {
            return;
        }

        // レスポンシブ
        var scale = this.vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

        // 表示されているボタン上でのタップか判定する
        var touchPoint = e.GetPosition(grid);
        // The hit area is the button's bounds grown by the margin resource on every side. For
        // example, bounds at (10, 20) sized 40 by 40 with a margin of 8 give a rectangle from (2,
        // 12) sized 56 by 56. A hidden button gives no rectangle, so the tap does nothing.
        Rect? buttonRect = null;
        if (button.IsVisible)
        {
            buttonRect = new Rect(
                button.Bounds.X - scale,
                button.Bounds.Y - scale,
                button.Width + (scale * 2),
                button.Height + (scale * 2)
            );
        }

        // GetPosition can return null, and then the tap is ignored. Only a point inside the grown
        // rectangle acts as a scan button press.
        if (touchPoint.HasValue && buttonRect.HasValue && buttonRect.Value.Contains(touchPoint.Value.X, touchPoint.Value.Y) == true)
        {
            // スキャンボタンの動作
            this.ScanButton_Clicked(sender, e);
        }
    }

    /// <summary>
    /// 戻るボタンのタップ
    /// </summary>
    /// <param name="sender">引数：sender</param>
    /// <param name="e">引数：e</param>
    private void BackButton_Tapped(object sender, TappedEventArgs e)
    {
        // The label tap is forwarded to the same handler as the back button.
        this.BackButton_Clicked(sender, e);
    }

    /// <summary>
    /// 戻るボタン
    /// </summary>
    /// <param name="sender">引数：sender</param>
    /// <param name="e">引数：e</param>
    private void BackButton_Clicked(object? sender, EventArgs e)
    {
        // Back is handled per step. From account ID it returns to group ID, and from password it
        // returns to account ID. In the group ID step, EL_Back has no case and does nothing.
        this.PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// グループIDラベルタッチ
    /// </summary>
    /// <param name="sender">引数：sender</param>
    /// <param name="args">引数：args</param>
    private void GroupIDLabel_Touch(object sender, EventArgs args)
    {
        // An entry that already has focus is left alone, so tapping the label of the active field
        // does not reset its step.
        if (this.GroupIDEntry.IsFocused is false)
        {
            this.GroupIdInputActivation();
            this.GroupIDEntry.Focus();
        }

        return;
    }

    /// <summary>
    /// アカウントIDラベルタッチ
    /// </summary>
    /// <param name="sender">引数：sender</param>
    /// <param name="args">引数：args</param>
    private void AccountIDLabel_Touch(object sender, EventArgs args)
    {
        // Same pattern as the group ID label, for the account ID step.
        if (this.AccountIDEntry.IsFocused is false)
        {
            this.AccountIdInputActivation();
            this.AccountIDEntry.Focus();
        }

        return;
    }

    /// <summary>
    /// パスワードラベルタッチ
    /// </summary>
    /// <param name="sender">引数：sender</param>
    /// <param name="args">引数：args</param>
    private void PasswordLabel_Touch(object sender, EventArgs args)
    {
        // Same pattern for the password step. Focusing the password here does not start a login.
        if (this.PasswordEntry.IsFocused is false)
        {
            this.PasswordInputActivation();
            this.PasswordEntry.Focus();
        }

        return;
    }

    /// <summary>
    /// ログインボタン
    /// </summary>
    /// <param name="sender">引数：sender</param>
    /// <param name="e">引数：e</param>
    private void LoginButton_Clicked(object sender, EventArgs e)
    {
        // The button path always beeps before logging in. The scan path beeps only when the input
        // was not flagged as scanned.
        vmodel.BeepOK();

        this.LoginProcess();
    }

    /// <summary>
    /// ログイン処理（ログインボタン、パスワードで確定）
    /// </summary>
    private void LoginProcess()
    {
        // Every login attempt resets the hidden tap counter, so the seven version-label taps must
        // not have a login between them.
        this.serverAddressSettingCounter = 0;

        try
        {
            // Buttons stay disabled for the whole login. They are re-enabled in the catch below or
            // in the popup's error callback, but not on success, where the page navigates away.
            this.TransitionButtonEnabled(false);

            // ソフトキーボードを閉じる
            this.PasswordEntry.HideSoftInputAsync(CancellationToken.None);

            // 個別 非同期処理（バックグラウンド化）
            this.LoginProcessAsync(
                this.GroupIDEntry.Text,
                this.AccountIDEntry.Text,
                this.PasswordEntry.Text);
        }
        catch (Exception exception)
        {
            this.TransitionButtonEnabled(true);
            // pageStatus is switched to LoginConfirm only while ExceptionHandling runs and is then
            // restored, so input continues at the same step after the error.
            var arg = this.pageStatus;
            this.pageStatus = PageStatus.LoginConfirm;
            this.ExceptionHandling(exception);
            this.pageStatus = arg;

            AutoLogoutManager.UpdateAutoLogoutTimer();
        }
    }

    /// <summary>
    /// バージョンラベルタップ（セレクト可能にしておくと、アンドロイドでは連続したタップが許可されない）
    /// </summary>
    /// <param name="sender">引数：sender</param>
    /// <param name="e">引数：e</param>
    private async void VersionLabel_Touch(object sender, EventArgs e)
    {
        // アドレス確認へ
        this.serverAddressSettingCounter++;
        // The seventh tap opens the server settings page and resets the counter to zero. For
        // example, six taps followed by a login attempt start the count again from zero.
        if (this.serverAddressSettingCounter >= 7)
        {
            try
            {
                this.serverAddressSettingCounter = 0;
                var settingPage = new ServerSettingPage();

                await this.Navigation.PushAsync(settingPage, false);
                // The result callback is attached after the push has completed. When the settings
                // page reports a result, the server address is reloaded.
                settingPage.OnPageResult = this.loadServerAddress;
            }
            catch (Exception exception)
            {
                this.ExceptionHandling(exception);
            }
        }
    }

    /// <summary>
    /// ログイン処理
    /// </summary>
    /// <param name="groupId">引数：グループID</param>
    /// <param name="userId">引数：アカウントID</param>
    /// <param name="password">引数：パスワード</param>
    private void LoginProcessAsync(string groupId, string userId, string password)
    {
        // Of the three pages, only ninushiSelectPage is created, inside the first delegate. The
        // other two are passed on to GetLogin and transferMenu as declared.
        MenuPage? menuPage = null;
        WarehouseSelectPage? warehouseSelectPage = null;
        NinushiSelectPage? ninushiSelectPage = null;

        // ShowProgressPopup is given the login work, a continuation that navigates, and a callback
        // that receives the exception.
        this.vcHelper.ShowProgressPopup(
            "ログイン処理中",
            "しばらくお待ちください。",
            () =>
            {
                ninushiSelectPage = new NinushiSelectPage();
                // The lambda assigns the captured local, so the page created here is the same
                // instance that transferMenu later pushes.
                this.GetLogin(groupId, userId, password, warehouseSelectPage, ninushiSelectPage);
            },
            () =>
            {
                // The navigation task is discarded, so exceptions from transferMenu are not
                // observed at this point.
                _ = this.transferMenu(menuPage, warehouseSelectPage, ninushiSelectPage);
            },
            ex =>
            {
                // Re-enabling the buttons first lets the user retry after any failure, including
                // the proxy case below.
                this.TransitionButtonEnabled(true);
                // プロキシが認証を求めた(407)ときは、プロキシのアドレスを渡してプロキシ認証画面へ（保存した資格情報は次のログインで使う）
                if (ex is HttpRequestException && ex.Message.Contains("407"))
                {
                    // When the HTTP error message contains 407, the proxy credential page is
                    // opened with the Android system property http.proxyHost, and
                    // ExceptionHandling is skipped.
                    _ = this.Navigation.PushAsync(new NetworkCredentialPage(Java.Lang.JavaSystem.GetProperty("http.proxyHost")), false);
                    return;
                }
                var arg = this.pageStatus;
                this.pageStatus = PageStatus.LoginConfirm;
                this.ExceptionHandling(ex);
                this.pageStatus = arg;
            });
    }

    /// <summary>
    /// サーバーへログインし、ログイン状態・倉庫一覧・システム設定を取得する（バックグラウンドで実行）
    /// </summary>
    /// <param name="groupId">引数：グループID</param>
    /// <param name="userId">引数：アカウントID</param>
    /// <param name="password">引数：パスワード</param>
    /// <param name="warehouseSelectPage">引数：倉庫選択ページ</param>
    /// <param name="ninushiSelectPage">引数：荷主選択ページ</param>
    private void GetLogin(
        string groupId,
        string userId,
        string password,
        WarehouseSelectPage? warehouseSelectPage,
        NinushiSelectPage? ninushiSelectPage)
    {
        // ネットワークの認証情報を設定
        this.networkCredentialLoad();

        LoginStatus loginStatus = LoginStatus.GetEmpty();
        // Null entry texts become empty strings before they are placed in the request.
        loginStatus.Subscription.ID = groupId ?? "";
        loginStatus.Account.ID.CodeValue = userId ?? "";
        loginStatus.Account.Password = password ?? "";

        // アプリケーションのバージョン（例: 2.5 → "Android_Ver.2.05"）
        var version = typeof(LoginPage).Assembly.GetName().Version;
        // The minor version is padded to two digits. For example, version 2.5 gives "2.05", so a
        // device with DeviceIsBHT set sends "Android.BHT_Ver.2.05" and any other device sends
        // "Android_Ver.2.05".
        var ver = version.Major + "." + version.Minor.ToString("00");
        loginStatus.ClientProgramVersion = (this.vmodel.DeviceIsBHT ? "Android.BHT_Ver." : "Android_Ver.") + ver;

        // ログイン
        loginStatus = ZSAPIAccess.Login3(loginStatus);
        // A null result from Login3 is raised as an exception whose message is the LOGIN error
        // code name.
        if (loginStatus == null)
        {
            throw new Exception(ErrInfo.ErrCode.LOGIN.ToString());
        }
        // LoginStatus is stored before the checks below, so it stays on the view model even when a
        // license, warehouse or settings step later throws.
        this.vmodel.LoginStatus = loginStatus;

        // 荷主共通ログインは荷主選択後に設定を読み込む
        if (!loginStatus.IsNinushiOptionCommonLogin)
        {
            // 端末ライセンスが残っていなければログインしない
            if (loginStatus.Subscription.MultiDeviceLicenseCount == 0)
            {
                // Only a count of exactly zero stops the login. Any other value passes this check.
                throw new Exception(ErrInfo.ErrCode.NO_LICENSE.ToString());
            }

            // The edition type is identified from the subscription's service product before system
            // settings are read.
            ApplicationDefinition.Edition.IdentifyEditionType(loginStatus.Subscription.ServiceProduct);

            // アカウントに倉庫がなければ、倉庫が１つ以上必要
            if (loginStatus.Account.Warehouse.Code == "")
            {
                // The warehouse list is fetched only when the account has no warehouse code. It is
                // kept in warehouseList, and an empty list stops the login.
                this.warehouseList = ZSAPIAccess.Warehouse_GetList(loginStatus, false);
                if (this.warehouseList.Count == 0)
                {
                    throw new Exception(ErrInfo.ErrCode.WAREHOUSE_NOT_REGISTERED.ToString());
                }
            }

            // システム設定を取得
            this.vmodel.SystemSettings = ZSAPIAccess.Setting_GetSystemSettings(loginStatus, CommonFunc.SystemSettingKeys());

            // 数量の小数点
            Quantity.SetDefaultFormat(this.vmodel.SystemSettings.DecimalEnabled ? this.vmodel.SystemSettings.DecimalDigits : 0);

            // 項目名からクエリ文字列を設定
            CommonFunc.SetQueryStringFromItemName(loginStatus);

            // NinushiName is overwritten with the subscription name from system settings only when
            // the consignor option is valid.
            if (loginStatus.Subscription.IsNinushiOptionValid)
            {
                loginStatus.Subscription.NinushiName = this.vmodel.SystemSettings.SubscriptionName;
            }
        }

        // ログインできたので ID を保存する
        this.saveDefaultValues();
    }

    /// <summary>
    /// 倉庫・委託者に紐づかない在庫のマスタ（在庫状態一覧）を読み込む
    /// </summary>
    /// <returns>戻り値：タスク</returns>
    private Task InitializeOwnedQuantityMasters()
    {
        // The stock status list request runs on a thread-pool thread and stores its result on the
        // shared view model. The caller awaits the returned task.
        return Task.Run(() =>
        {
            this.vmodel.StockStatusList = ZSAPIAccess.StockStatus_GetList(this.vmodel.LoginStatus, false);
        });
    }

    /// <summary>
    /// メニューをループさせないための遷移処理
    /// </summary>
    /// <param name="menuPage">引数：メニューページ</param>
    /// <param name="warehouseSelectPage">引数：warehouseSelectPage</param>
    /// <param name="ninushiSelectPage">引数：ninushiSelectPage</param>
    /// <returns>戻り値：戻り値</returns>
    private async Task transferMenu(
        MenuPage? menuPage,
        WarehouseSelectPage? warehouseSelectPage,
        NinushiSelectPage? ninushiSelectPage)
    {
        // 倉庫選択画面への遷移は省略するため、スキップローディングを表示する
        if (this.vmodel.LoginStatus.IsNinushiOptionCommonLogin)
        {
            // For a consignor common login, only the skip-loading display is queued here. No
            // navigation or master loading starts from this method.
            MainThread.BeginInvokeOnMainThread(() => this.vcHelper.ShowSkipLoading());
        }
        else
        {
            // 画面遷移 委託者選択→メニューの順に遷移
            MainThread.BeginInvokeOnMainThread(() => this.vcHelper.ShowProgressPopup(
                "処理待ち",
                "しばらくお待ちください。",
                async () =>
                {
                    await this.Navigation.PopToRootAsync(false); // この画面がルートなので閉じないと後が進まない
                    await this.Navigation.PushAsync(ninushiSelectPage, false);
                },
                ex =>
                {
                    throw ex;
                }
            ));

            // The logout flag is cleared on this branch alone, right after navigation to consignor
            // selection has been queued.
            AutoLogoutManager.IsLoggedOut = false;
            // The master loading runs on a thread-pool task that is not awaited, so transferMenu
            // returns after its short delay while the loads continue. Each alert is posted to the
            // main thread without being awaited.
            _ = System.Threading.Tasks.Task.Run(async () =>
            {
                // 保有一覧読込中
                MainThread.BeginInvokeOnMainThread(() =>
                    DisplayAlert("処理中", "在庫保有数情報を読み込んでいます。", "はい"));

                // 実験：倉庫・委託者に紐づかない保有一覧読込
                await this.InitializeOwnedQuantityMasters();

                // 処理中終了
                MainThread.BeginInvokeOnMainThread(() =>
                    DisplayAlert("処理中終了", "在庫保有数情報を読込終了しました。", "はい"));
                await Task.Delay(10);

                // Consignor master loading happens only for HandyLogin or PasLogin sessions, and
                // GetMaster is called with an empty string.
                if (vmodel.LoginStatus != null && (vmodel.LoginStatus.HandyLogin || vmodel.LoginStatus.PasLogin))
                {
                    // 委託者マスタ取込中
                    MainThread.BeginInvokeOnMainThread(() =>
                        DisplayAlert("処理中", "委託者情報を読み込んでいます。", "はい"));

                    // 保存値委託者チェック
                    NinushiSelectPage.GetMaster("");

                    // 委託者マスタ取込終了
                    MainThread.BeginInvokeOnMainThread(() =>
                        DisplayAlert("処理中終了", "委託者情報を読込終了しました。", "はい"));
                }
            });
        }

        // Both branches end with the same fixed 300 ms wait before the task completes.
        await Task.Delay(300);
    }

    /// <summary>
    /// 画面状態更新イベントハンドラ
    /// </summary>
    /// <param name="element">引数：element</param>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // isPageStatusUpdate is raised for the whole dispatch and cleared in finally, even
            // when a step handler throws.
            this.vcHelper.isPageStatusUpdate = true;

            // ---------------------------------------
            // 各入力制御
            switch (this.pageStatus)
            {
                // LoginConfirm has no case, so events that arrive in that state are ignored.
                case PageStatus.GroupIdInput:
                    this.GroupIdInputOperation(element);
                    break;

                case PageStatus.AccountIdInput:
                    this.AccountIDInputOperation(element);
                    break;

                case PageStatus.PasswordInput:
                    this.PasswordInputOperation(element);
                    break;
            }
        }
        catch (Exception e)
        {
            // Step handlers throw ApplicationException for empty input. The message is shown here,
            // and pageStatus stays on the same step because the activation calls were never
            // reached.
            this.ExceptionHandling(e);
        }
        finally
        {
            // Every event restarts the auto-logout timer, whether or not any step handled it.
            AutoLogoutManager.UpdateAutoLogoutTimer();
            this.vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// グループID入力
    /// </summary>
    private void GroupIdInputActivation()
    {
        // 画面状況=入力
        this.pageStatus = PageStatus.GroupIdInput;

        // コントロール有効化状態の設定
        this.EnableControls(this.pageStatus);

        // グループID入力
        ps.SetFocusAndHydeKeyboard(this.GroupIDEntry);
    }

    /// <summary>
    /// アカウントid入力
    /// </summary>
    private void AccountIdInputActivation()
    {
        // 画面状況=入力
        this.pageStatus = PageStatus.AccountIdInput;

        // コントロール有効化状態の設定
        this.EnableControls(this.pageStatus);

        // アカウントid入力
        ps.SetFocusAndHydeKeyboard(this.AccountIDEntry);
    }

    /// <summary>
    /// パスワード入力
    /// </summary>
    private void PasswordInputActivation()
    {
        // 画面状況=入力
        this.pageStatus = PageStatus.PasswordInput;

        // コントロール有効化状態の設定
        this.EnableControls(this.pageStatus);

        // パスワード入力
        ps.SetFocusAndHydeKeyboard(this.PasswordEntry);
    }

    /// <summary>
    /// グループID・アカウントIDのフォーマットチェック
    /// </summary>
    /// <param name="strGroupID">引数：strGroupID データ</param>
    /// <param name="groupId">引数：グループID</param>
    /// <param name="accountId">引数：アカウントID</param>
    /// <returns>戻り値：アカウントIDが入っていたら true</returns>
    private bool chkGroupID(string strGroupID, ref string groupId, ref string accountId)
    {
        // The text is split on commas, and only exactly two parts count as a pair. For example,
        // "G01,U02" gives group "G01", account "U02" and returns true, while "G01" or "A,B,C"
        // keeps the whole text as the group with an empty account and returns false. Null or empty
        // input leaves both ref values untouched.
        bool accflg = false;
        if (string.IsNullOrEmpty(strGroupID) == false)
        {
            // "会社ID,ユーザID"
            string[] items = strGroupID.Split(',');

            // 2つに分かれる場合
            if (items.Length == 2)
            {
                groupId = items[0];
                accountId = items[1];
                accflg = true;
            }
            else
            {
                groupId = strGroupID;
                accountId = string.Empty;
            }
        }

        return accflg;
    }

    /// <summary>
    /// グループID入力動作
    /// </summary>
    /// <param name="element">引数：element</param>
    private void GroupIdInputOperation(string element)
    {
        switch (element)
        {
            case "EL_TextChange":
                // When ScanButtonOff is set, scan button visibility is left unchanged. Otherwise
                // the button shows only while the entry text equals the empty string.
                if (vmodel.ScanButtonOff == false)
                {
                    // スキャンボタンの表示制御
                    this.GroupIDScanButton.IsVisible = this.GroupIDEntry.Text == string.Empty;
                }

                break;

            case "EL_InputScan":
            case "EL_InputCompleted":
                // A scan copies vcHelper.scanData into the entry before validation, so scanned and
                // typed input pass through the same checks.
                if (element == "EL_InputScan")
                {
                    // Entry にスキャンデータ設定
                    this.GroupIDEntry.Text = this.vcHelper.scanData;
                }

                // An empty group ID throws here, before any beep or step change.
                if (string.IsNullOrEmpty(this.GroupIDEntry.Text))
                {
                    throw new ApplicationException("グループIDを入力してください。");
                }

                // スキャンされたかどうかによってビープ音設定
                if (this.vcHelper.scanned == false)
                {
                    // The beep plays only for input that vcHelper did not flag as scanned.
                    this.vmodel.BeepOK();
                }

                // グループID,ユーザIDフォーマットチェック
                string groupId = string.Empty;
                string accountId = string.Empty;
                // A combined "group,account" value fills both fields and skips straight to the
                // password step. A single value moves on to the account ID step.
                if (this.chkGroupID(this.GroupIDEntry.Text, ref groupId, ref accountId))
                {
                    // グループID入力
                    this.GroupIDEntry.Text = groupId;

                    // アカウントID転記
                    this.AccountIDEntry.Text = accountId;

                    // パスワード入力に移動
                    this.PasswordInputActivation();
                }
                else
                {
                    // グループID入力
                    this.GroupIDEntry.Text = groupId;

                    // アカウントid入力に移動
                    this.AccountIdInputActivation();
                }

                break;
        }
    }

    /// <summary>
    /// アカウントID入力動作
    /// </summary>
    /// <param name="element">引数：element</param>
    private void AccountIDInputOperation(string element)
    {
        switch (element)
        {
            case "EL_TextChange":
                if (vmodel.ScanButtonOff == false)
                {
                    // スキャンボタンの表示制御
                    this.AccountIDScanButton.IsVisible = this.AccountIDEntry.Text == string.Empty;
                }

                break;

            case "EL_InputScan":
            case "EL_InputCompleted":
                if (element == "EL_InputScan")
                {
                    // Entry にスキャンデータ設定
                    this.AccountIDEntry.Text = this.vcHelper.scanData;
                }

                if (string.IsNullOrEmpty(this.AccountIDEntry.Text))
                {
                    throw new ApplicationException("ユーザーIDを入力してください。");
                }

                // スキャンされたかどうかによってビープ音設定
                if (this.vcHelper.scanned == false)
                {
                    this.vmodel.BeepOK();
                }

                // グループID,ユーザIDフォーマットチェック
                string groupId = string.Empty;
                string accountId = string.Empty;
                // A combined value entered in the account ID field also overwrites the group ID.
                // Either way, the step then advances to the password.
                if (this.chkGroupID(this.AccountIDEntry.Text, ref groupId, ref accountId))
                {
                    // グループID入力
                    this.GroupIDEntry.Text = groupId;

                    // アカウントID転記
                    this.AccountIDEntry.Text = accountId;
                }

                // パスワード入力に移動
                this.PasswordInputActivation();
                break;

            // From the account ID step, back returns to the group ID step.
            case "EL_Back":
                // 戻る
                this.GroupIdInputActivation();
                break;
        }
    }

    /// <summary>
    /// パスワード入力動作
    /// </summary>
    /// <param name="element">引数：element</param>
    private void PasswordInputOperation(string element)
    {
        switch (element)
        {
            case "EL_TextChange":
                if (vmodel.ScanButtonOff == false)
                {
                    // スキャンボタンの表示制御
                    this.PasswordScanButton.IsVisible = this.PasswordEntry.Text == string.Empty;
                }

                break;

            // Completing the password beeps and starts the login directly, with no step change
            // before it.
            case "EL_InputCompleted":
                this.vmodel.BeepOK();
                this.LoginProcess();

                break;

            case "EL_InputScan":
                // スキャンされたかどうかによってビープ音設定
                if (this.vcHelper.scanned == false)
                {
                    this.vmodel.BeepOK();
                }

                // Entry にスキャンデータ設定
                this.PasswordEntry.Text = this.vcHelper.scanData;
#pragma warning disable 1998
                // LoginProcess is posted back to the main thread from a thread-pool task, so it
                // runs later, outside the current PageStatusUpdate call, after the scanned text
                // has been placed in the entry.
                Task.Run(async () =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // パスワード入力完了
                        this.LoginProcess();
                    });
                });
#pragma warning restore 1998
                break;

            case "EL_Back":
                // アカウントID入力に戻る
                this.AccountIdInputActivation();
                break;
        }
    }

    /// <summary>
    /// 戻るボタンは押下させない
    /// </summary>
    /// <returns>戻り値：判定結果</returns>
    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back button, so it never leaves the login page.
        return true;
    }

    /// <summary>
    /// 現在入力対象の Entry を戻す
    /// </summary>
    /// <returns>戻り値：戻り値</returns>
    public InputView GetCurrentEntry()
    {
        InputView entry = null;
        switch (this.pageStatus)
        {
            case PageStatus.GroupIdInput:
                entry = this.GroupIDEntry;
                break;
            case PageStatus.AccountIdInput:
                entry = this.AccountIDEntry;
                break;
            // LoginConfirm also maps to the password entry. Any other state returns null, which
            // the F1 handler checks before hiding the keyboard.
            case PageStatus.PasswordInput:
            case PageStatus.LoginConfirm:
                entry = this.PasswordEntry;
                break;
        }

        return entry;
    }

    /// <summary>
    /// スキャナモードを戻す
    /// </summary>
    /// <returns>戻り値：戻り値</returns>
    public ScannerTargetItem GetScannerTargetItem()
    {
        // The login page reports the Login scanner target whatever the current step is.
        return ScannerTargetItem.Login;
    }
}
