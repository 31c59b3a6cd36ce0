/*
 * Collects the network credentials (a user name and a password) for the address passed to the
 * constructor, then saves them and pops itself off the navigation stack. The page moves between
 * two states, user-name input and password input. Taps, hardware key data and function keys from
 * the shared CommonViewModel all go through PageStatusUpdate. That method dispatches on the
 * current state to a per-state operation method, and those methods either switch state, beep, fill
 * in scan data or leave the page. Saved values are read from Preferences and SecureStorage on
 * first load and written back when OK is pressed.
 */
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Setting;

public partial class NetworkCredentialPage : ContentPage, IBasePage
{
    private VCHelper vcHelper;
    private ZaikoSuite.Maui.Platforms.PartialMethods.PlatformService ps;
    private CommonViewModel vmodel;
    /// <summary>
    /// Set only after the first Loaded run finishes. It keeps the one-time setup from running
    /// again, and it makes view-model notifications be ignored until then.
    /// </summary>
    private bool isLoaded;

    /// <summary>
    /// Starts as UserNameInput, the enum's default value, so GetCurrentEntry returns UserNameEntry
    /// even before UserNameInputActivation runs.
    /// </summary>
    private PageStatus pageStatus;

    private enum PageStatus
    {
        UserNameInput,
        PasswordInput
    }

    private String address = "";
    
    public NetworkCredentialPage(String proxyUri)
    {
        InitializeComponent();

        // viewmodel
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        vcHelper = new VCHelper(this);

        address = proxyUri;
        
        ZSAPIAccess.EnableSelfCertificateValidator();
        
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // Loaded can fire more than once. The entry and label styling below runs every time, but
        // the block guarded by isLoaded runs only on the first load.
        Loaded += async (_, _) =>
        {
            // 完了アクションセット
            var entryList = new List<Entry> { UserNameEntry, PasswordEntry };

            foreach (var entry in entryList)
            {
                ps.SetCompletedAction(entry, () => { PageStatusUpdate("EL_InputCompleted"); });
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }

            ps.SetDrawble(UserNameLabel, DrawbleType.BlueFrameStyle);
            ps.SetDrawble(PasswordLabel, DrawbleType.BlueFrameStyle);

            // unfocusable
            ps.SetUnfocusableEntry(UserNameLabel);
            ps.SetUnfocusableEntry(PasswordLabel);

            if (!isLoaded)
            {
                SetUIItems();
                SetEventHandler();
                vcHelper.ViewLoaded();
                AutoLogoutManager.IsLoggedOut = true;   // ログアウト状態
                // Focus goes to the user-name field 300 ms after the first load has finished its
                // setup, not immediately.
                await Task.Delay(300);
                UserNameInputActivation();
                isLoaded = true;
            }
        };
    }

    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // 現在ページを確認
        var application = Microsoft.Maui.Controls.Application.Current;
        var mainPage = application?.MainPage as AppShell;

        // The view model is a shared instance that other pages also subscribe to, so events are
        // handled only while this page is the shell's current page and has finished loading.
        if (mainPage != null && mainPage.CurrentPage == this && isLoaded)
        {
            switch (e.PropertyName)
            {
                // Function key
                case "FunctionKey":
                    switch (vmodel.FunctionKey)
                    {
                        case "F1":    // Back
                            if (BackLabel.IsVisible)
                            {
                                BackButton_Clicked(null, null);
                                // BackButton_Clicked may already have switched the state back to
                                // user-name input, so the keyboard hidden here belongs to
                                // whichever entry is current after going back.
                                var entry = GetCurrentEntry();
                                entry?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                    }

                    break;

                // 受信データ
                case "ReceivedKeyData":
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;

                // 受信データ（読み取り完了）
                case "CompletedKeyData":
                    PageStatusUpdate("EL_InputCompleted");
                    break;
            }
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
    }

    /// <summary>
    /// UIアイテムの設定（ヘッダー・フッター）
    /// </summary>
    private void SetUIItems()
    {
        // 表示域サイズをセット
        vmodel.DisplayWidth = Window.Width;
        vmodel.DisplayHeight = Window.Height;

        // Must run before EnableControls copies entry text into the labels, so the labels show the
        // stored values.
        loadDefaultValues();
        
        // set Color
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);

        // サーバー表示
        Guidance2Label.Text = string.IsNullOrEmpty(address) ? "" : "(サーバー:" + address + ")";
    }

    /// イベントハンドラの設定
    private void SetEventHandler()
    {

        // control list
        var entryList = new List<Entry> { UserNameEntry, PasswordEntry };

        // 入力項目に関するイベント
        foreach (var entry in entryList)
        {
            // テキスト変更処理
            entry.TextChanged += (sender, e) => { PageStatusUpdate("EL_TextChange"); };
            ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
        }

        ps.SetDrawble(UserNameLabel, DrawbleType.BlueFrameStyle);
        ps.SetDrawble(PasswordLabel, DrawbleType.BlueFrameStyle);

        UserNameScanImageButton.Clicked += ScanButton_Clicked;
        PasswordScanImageButton.Clicked += ScanButton_Clicked;

        // OKボタンへのアクションセット
        OKButton.Clicked += OKButton_Clicked;

        // Backボタンへのアクションセット
        BackButton.Clicked += BackButton_Clicked;
        
        // Entryの擬似タップ領域のイベント処理
        var UserNameLabelTapGestureRecognizer = new TapGestureRecognizer();
        UserNameLabelTapGestureRecognizer.Tapped += UserNameLabel_Touch;
        UserNameLabel.GestureRecognizers.Add(UserNameLabelTapGestureRecognizer);
        
        var PasswordLabelTapGestureRecognizer = new TapGestureRecognizer();
        PasswordLabelTapGestureRecognizer.Tapped += PasswordLabel_Touch;
        PasswordLabel.GestureRecognizers.Add(PasswordLabelTapGestureRecognizer);

        // Backボタンイベント
        var BackButtonTapGestureRecognizer = new TapGestureRecognizer();
        BackButtonTapGestureRecognizer.Tapped += BackButton_Tapped;
        BackLabel.GestureRecognizers.Add(BackButtonTapGestureRecognizer);

        // Scanボタンの反応領域指定
        var backgroundTapGestureRecognizer = new TapGestureRecognizer();
        backgroundTapGestureRecognizer.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(backgroundTapGestureRecognizer);

    }

    /// <summary>
    /// Scan Button(macro)
    /// </summary>
    void background_Tapped(Object sender, TappedEventArgs e)
    {
        // Taps on HeaderStack are mapped onto the current state's scan button. Both states measure
        // the tap position relative to DetailGrid.
        Grid parent = null;
        Border button = null;

        switch (pageStatus)
        {
            case PageStatus.UserNameInput:
                parent = DetailGrid;
                button = UserNameScanButton;
                break;

            case PageStatus.PasswordInput:
                parent = DetailGrid;
                button = PasswordScanButton;
                break;
        }

        if (parent != null && button != null)
        {
            // 伸ばすマージン幅
            var margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

            // 親要素での座標を取得
            var position = e.GetPosition(parent);

            // 判定範囲
            Rect? rect = null;

            if (button.IsVisible)
            {
                // The hit area grows the button's bounds by the margin on every side. For example,
                // with a margin of 8, a 40x40 button at (100,20) is hit anywhere inside (92,12) to
                // (148,68).
                rect = new Rect(button.Bounds.X - margin, button.Bounds.Y - margin, button.Width + (margin * 2),
                    button.Height + (margin * 2));
            }

            // 存在チェック
            if (position.HasValue && rect.HasValue)
            {
                // 判定
                if (rect.Value.Contains(position.Value.X, position.Value.Y))
                {
                    // スキャンボタンがタップされたので、擬似的にスキャンボタンのタップとする
                    ScanButton_Clicked(sender, e);
                }
            }
        }
    }

    /// <summary>
    /// 戻るボタン(画像)タップ時
    /// </summary>
    private void BackButton_Tapped(Object sender, TappedEventArgs e)
    {
        BackButton_Clicked(sender, e);
    }

    /// <summary>
    /// 戻るボタンタップ時
    /// </summary>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// ラベルタッチ時(ユーザー名枠)
    /// </summary>
    private void UserNameLabel_Touch(Object sender, EventArgs args)
    {
        // Tapping the label that stands in for the inactive user-name field makes that field
        // active again; nothing happens if it already has focus.
        if (!UserNameEntry.IsFocused)
        {
            UserNameInputActivation();
            UserNameEntry.Focus();
        }
    }

    /// <summary>
    /// ラベルタッチ時(パスワード枠)
    /// </summary>
    private void PasswordLabel_Touch(Object sender, EventArgs args)
    {
        if (!PasswordEntry.IsFocused)
        {
            PasswordInputActivation();
            PasswordEntry.Focus();
        }
    }

    /// <summary>
    /// OKボタンタップ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void OKButton_Clicked(object sender, EventArgs e)
    {
        try
        {
            // ボタンの無効化
            TransitionButtonEnabled(false);
                
            // The keyboard is hidden before the beep, the save and the pop, so no soft keyboard is
            // left open over the page underneath.
            var entry = GetCurrentEntry();
            entry?.HideSoftInputAsync(CancellationToken.None);
                
            vmodel.BeepRegister();
            saveDefaultValues();
            // Blocks the calling thread for 400 ms between the beep and the pop.
            Thread.Sleep(400);
            PopAsync();
        }
        catch (Exception exp)
        {
            // ボタンの有効化
            TransitionButtonEnabled(true);
            vcHelper.ExceptionHandling(exp);
            AutoLogoutManager.UpdateAutoLogoutTimer();
        }
    }

    /// <summary>
    /// ページステータスと入力値の相関によるコントロール制御
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        // Called with no element (""), no case in either operation method matches, so the call
        // only refreshes the auto-logout timer.
        try
        {
            // フリーズ状態にする
            vcHelper.isPageStatusUpdate = true;
                
            //ページステータスを確認
            switch (pageStatus)
            {
                // ユーザー名入力
                case PageStatus.UserNameInput:
                    UserNameInputOperation(element);
                    break;

                // パスワード入力
                case PageStatus.PasswordInput:
                    PasswordInputOperation(element);
                    break;
            }
        }

        catch (Exception exp)
        {
            vcHelper.ExceptionHandling(exp);
        }
        finally
        {
            // Runs on success and on exception alike, so every status update restarts the
            // auto-logout timer and the freeze flag never stays set.
            AutoLogoutManager.UpdateAutoLogoutTimer();

            // フリーズ状態を解除
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// UserName Input Activation。
    /// </summary>
    private void UserNameInputActivation()
    {
        pageStatus = PageStatus.UserNameInput;

        EnableControls(pageStatus);

        // The state is changed and the controls are swapped before focus is set, because the Entry
        // is only made visible inside EnableControls.
        ps.SetFocusAndHydeKeyboard(UserNameEntry);
    }

    /// <summary>
    /// Password Input Activation。
    /// </summary>
    private void PasswordInputActivation()
    {
        pageStatus = PageStatus.PasswordInput;

        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(PasswordEntry);
    }

    /// <summary>
    /// UserName入力時キー操作。
    /// </summary>
    private void UserNameInputOperation(string element)
    {
        switch (element)
        {
            case "EL_TextChange":
                // スキャンボタンが非表示なら終了
                if (vmodel.ScanButtonOff)
                {
                    break;
                }

                // The scan button is visible only while the field is empty, and typing a character
                // hides it.
                UserNameScanButton.IsVisible = UserNameEntry.Text == "";
                break;

            case "EL_InputCompleted":
            case "EL_InputScan":

                // Scanned data overwrites any typed user name before moving on.
                if (element == "EL_InputScan")
                {
                    UserNameEntry.Text = vcHelper.scanData;
                }

                // The OK beep is skipped when vcHelper reports the value came from a scan.
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                // Finishing the user name, by the enter key or by a scan, moves straight to
                // password input.
                PasswordInputActivation();
                break;

            case "EL_Back":
                // Back from the first field leaves the page without saving anything.
                PopAsync();
                break;
        }
    }

    /// <summary>
    /// Password入力時キー操作。
    /// </summary>
    private void PasswordInputOperation(string element)
    {
        switch (element)
        {
            case "EL_TextChange":
                // スキャンボタンが非表示なら終了
                if (vmodel.ScanButtonOff)
                {
                    break;
                }

                PasswordScanButton.IsVisible = PasswordEntry.Text == "";
                break;

            case "EL_InputCompleted":
                // Completing the password only beeps; nothing is saved until the OK button is
                // pressed.
                vmodel.BeepOK();
                break;

            case "EL_InputScan":
                PasswordEntry.Text = vcHelper.scanData;
                break;

            case "EL_Back":
                // Back from the password field returns to user-name input instead of leaving the
                // page.
                UserNameInputActivation();
                break;
        }
    }

    /// <summary>
    /// ページ終了を無効化します
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // vcHelperの実装漏れによる画面ロックにした場合の対策
        return true;
    }


    // IBaseページに記載
    public InputView GetCurrentEntry()
    {
        // Stays null only if pageStatus holds a value outside the two enum members.
        InputView entry = null;

        switch (pageStatus)
        {
            case PageStatus.UserNameInput:
                entry = UserNameEntry;
                break;

            case PageStatus.PasswordInput:
                entry = PasswordEntry;
                break;
        }

        return entry;
    }
    
    // IBaseページに記載
    public ScannerTargetItem GetScannerTargetItem()
    {
        // This page asks the scanner for the default target item whatever field is active.
        return ScannerTargetItem.Default;
    }

    /// <summary>
    /// Entryのタグに合わせてEntryとButtonの有効・無効切り替える
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        // スキャンボタンのOff時、スキャンボタンは表示しない
        if (vmodel.ScanButtonOff)
        {
            // With scan buttons switched off in the view model, both stay hidden whatever the
            // state.
            UserNameScanButton.IsVisible = false;
            PasswordScanButton.IsVisible = false;
        }
        else
        {
            UserNameScanButton.IsVisible = status == PageStatus.UserNameInput;
            PasswordScanButton.IsVisible = status == PageStatus.PasswordInput;
        }

        // Label表示テキストセット
        UserNameLabel.Text = UserNameEntry.Text;
        PasswordLabel.Text = PasswordEntry.Text;

        // Exactly one field shows an editable Entry at a time; the other shows its label in its
        // place.
        UserNameEntry.IsVisible = status == PageStatus.UserNameInput;
        UserNameLabel.IsVisible = status != PageStatus.UserNameInput;

        PasswordEntry.IsVisible = status == PageStatus.PasswordInput;
        PasswordLabel.IsVisible = status != PageStatus.PasswordInput;

        BackButton.IsVisible = true;
        BackLabel.IsVisible = true;

        // フッターメニューを決める
        switch (status)
        {
            case PageStatus.UserNameInput:

                // The footer menu is bound to the entry that is now active and offers Back in its
                // first slot only, with the remaining slots left blank.
                ps.SetFooterManu(UserNameEntry,
                    FooterMenuType.Back, FooterMenuType.Space, FooterMenuType.Space, FooterMenuType.Space);
                break;

            case PageStatus.PasswordInput:

                ps.SetFooterManu(PasswordEntry,
                    FooterMenuType.Back, FooterMenuType.Space, FooterMenuType.Space, FooterMenuType.Space);
                break;
        }

    }

    /// <summary>
    /// デフォルト値をロード
    /// </summary>
    private void loadDefaultValues()
    {
        var username = Microsoft.Maui.Storage.Preferences.Get("NetworkCredentialUserName", string.Empty);
        var domain = Microsoft.Maui.Storage.Preferences.Get("NetworkCredentialDomainName", string.Empty);
        
        // 入力欄の初期値設定
        UserNameEntry.Text = username + (domain != "" ? "@" + domain : "");
        // Blocks until SecureStorage answers; a missing password shows as an empty field.
        PasswordEntry.Text = Microsoft.Maui.Storage.SecureStorage.GetAsync("NetworkCredentialPassword").Result ?? string.Empty;
    }
    
    /// <summary>
    /// デフォルト値保存
    /// </summary>
    private void saveDefaultValues()
    {
        string username = UserNameEntry.Text.Trim();
        string domain = "";
        
        if (username.Contains('\\'))
        {
            var arr = username.Split('\\');
            // Only the first two pieces of the split are kept, so "a\b\c" saves domain "a" and
            // user "b".
            domain = arr[0];
            username = arr[1];
        }
        else if (username.Contains('@'))
        {
            var arr = username.Split('@');
            username = arr[0];
            domain = arr[1];
        }
        
        // The password is trimmed as well, so leading and trailing spaces are not saved.
        string password = PasswordEntry.Text.Trim();
        
        // ユーザー名
        Microsoft.Maui.Storage.Preferences.Set("NetworkCredentialUserName", username);
        
        // ドメイン名
        Microsoft.Maui.Storage.Preferences.Set("NetworkCredentialDomainName", domain);
        
        // パスワード（暗号化ストレージに保存し、平文の Preferences に残ったものは消す）
        Microsoft.Maui.Storage.SecureStorage.SetAsync("NetworkCredentialPassword", password).Wait();
        Microsoft.Maui.Storage.Preferences.Remove("NetworkCredentialPassword");
    }

    /// <summary>
    /// スキャンボタンタップ時の動作制御
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void ScanButton_Clicked(object sender, EventArgs e)
    {
        // キーボードを隠す
        var entry = GetCurrentEntry();
        entry?.HideSoftInputAsync(CancellationToken.None);
                
        // Keyboard first, then the scanner page. The scanned value comes back through vcHelper and
        // reaches the operation methods as an EL_InputScan element.
        vcHelper.ShowScannerPage(false);
    }
    
    /// <summary>
    /// テキスト変更イベント(入力欄)
    /// </summary>
    void Entry_TextChanged(object sender, TextChangedEventArgs e)
    {
        // Sends the same element as the TextChanged handlers that SetEventHandler attaches to both
        // entries.
        PageStatusUpdate("EL_TextChange");
    }

    /// <summary>
    /// ボタンの有効・無効切り替える処理
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Only the OK button is toggled; Back and the scan buttons stay usable.
        this.OKButton.IsEnabled = isEnabled;
    }

    /// <summary>
    /// ページをポップしてメニューに戻る。
    /// </summary>
    private void PopAsync()
    {
        // ページの破棄
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        // Pops without an animation.
        Navigation.PopAsync(false);
    }

}
