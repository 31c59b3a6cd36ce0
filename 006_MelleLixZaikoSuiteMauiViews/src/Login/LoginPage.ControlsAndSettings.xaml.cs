/*
 * Drives the login page's step-by-step input: a page status decides which of the group ID, account
 * ID and password fields is editable, which scan button shows and which footer menu is bound.
 * Remembered IDs are read from and written to Preferences, and the server address and proxy
 * credentials are passed to ZSAPIAccess from Preferences and SecureStorage. Exceptions are first
 * offered to vcHelper for a title and message, and otherwise get login-specific text by status,
 * then are shown through vcHelper.
 */
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using System.Diagnostics;

namespace MelleLix.ZaikoSuite.Maui.Views.Login;

public partial class LoginPage : ContentPage ,IBasePage
{
    /// <summary>
    /// ステータスを更新します
    /// </summary>
    /// <param name="status"></param>
    private void EnableControls(PageStatus status)
    {
        // With ScanButtonOff set, no scan button shows in any status; otherwise only the current
        // step's button shows, and the password one also stays visible in LoginConfirm.
        if (vmodel.ScanButtonOff)
        {
            //スキャンボタンはすべて非表示
            GroupIDScanButton.IsVisible = false;
            AccountIDScanButton.IsVisible = false;
            PasswordScanButton.IsVisible = false;
        }
        else
        {
            //スキャンボタン表示の調整
            GroupIDScanButton.IsVisible = status == PageStatus.GroupIdInput;
            AccountIDScanButton.IsVisible = status == PageStatus.AccountIdInput;
            PasswordScanButton.IsVisible = status == PageStatus.PasswordInput || status == PageStatus.LoginConfirm;

        }

        // Labels copy the entries before visibility changes, so a finished step shows its typed
        // value as fixed text.
        GroupIDLabel.Text = GroupIDEntry.Text;
        AccountIDLabel.Text = AccountIDEntry.Text;
        PasswordLabel.Text = PasswordEntry.Text;

        //グループID入力画面用
        GroupIDEntry.IsVisible = status == PageStatus.GroupIdInput;
        // Each field shows either its entry or its label, never both; in LoginConfirm all three
        // show labels.
        GroupIDLabel.IsVisible = status != PageStatus.GroupIdInput;
        //アカウントID入力用
        AccountIDEntry.IsVisible = status == PageStatus.AccountIdInput;
        AccountIDLabel.IsVisible = status != PageStatus.AccountIdInput;
        //パスワード入力画面
        PasswordEntry.IsVisible = status == PageStatus.PasswordInput;
        PasswordLabel.IsVisible = status != PageStatus.PasswordInput;
        
        //戻る用
        BackButton.IsVisible = status != PageStatus.GroupIdInput;
        // The back controls are hidden only on the first step, where there is nothing to return
        // to.
        BackLabel.IsVisible = status != PageStatus.GroupIdInput;

        //footer更新
        if(status == PageStatus.GroupIdInput)
        {
            // The first step fills every footer slot with Space, and later steps put Back in the
            // first slot; other statuses such as LoginConfirm leave the footer as it was.
            ps.SetFooterManu(GroupIDEntry, FooterMenuType.Space, FooterMenuType.Space, FooterMenuType.Space, FooterMenuType.Space);
        }
        else if (status == PageStatus.AccountIdInput)
        {
            ps.SetFooterManu(AccountIDEntry, FooterMenuType.Back, FooterMenuType.Space, FooterMenuType.Space, FooterMenuType.Space);
        }
        else if (status == PageStatus.PasswordInput)
        {
            ps.SetFooterManu(PasswordEntry, FooterMenuType.Back, FooterMenuType.Space, FooterMenuType.Space, FooterMenuType.Space);
        }
    }

    /// <summary>
    /// 前回の入力を呼び出し
    /// </summary>
    private void loadDefaultValues()
    {
        GroupIDLabel.Text = Preferences.Get("LoginGroupID", "");
        GroupIDEntry.Text = Preferences.Get("LoginGroupID", "");
        // The save switch is derived from the stored value, so a remembered ID comes back with its
        // switch on, and an empty value leaves it off.
        SaveGroupIdSwitch.IsToggled = !string.IsNullOrEmpty(GroupIDEntry.Text);
        AccountIDLabel.Text = Preferences.Get("LoginAccountID", "");
        AccountIDEntry.Text = Preferences.Get("LoginAccountID", "");
        SaveAccountIdSwitch.IsToggled = !string.IsNullOrEmpty(AccountIDEntry.Text);
        // The password is never restored and always starts empty.
        PasswordEntry.Text = "";
    }

    /// <summary>
    /// 入力情報を保存
    /// </summary>
    private void saveDefaultValues()
    {
        // A switched-off field stores an empty string, which the next loadDefaultValues reads as
        // switch off, so the remembered ID is dropped.
        Preferences.Set("LoginGroupID", SaveGroupIdSwitch.IsToggled ? GroupIDEntry.Text : "");
        Preferences.Set("LoginAccountID", SaveAccountIdSwitch.IsToggled ? AccountIDEntry.Text : "");
    }

    /// <summary>
    /// サーバアドレスプロパティ設定
    /// </summary>
    private void loadServerAddress()
    {
        string url = Preferences.Get("ServerAddress", "");

        // If no address was saved, the empty default is passed on unchanged.
        ZSAPIAccess.SetWcfUrl(url);
    }
    /// <summary>
    /// ネットワーククレデンシャルの読み込み
    /// </summary>
    private void networkCredentialLoad()
    {
        //プロキシの設定
        string userName = Preferences.Get("NetworkCredentialUserName", "");
        // Result waits synchronously for SecureStorage, and a missing entry becomes an empty
        // password.
        string password = SecureStorage.GetAsync("NetworkCredentialPassword").Result ?? "";
        string domainName = Preferences.Get("NetworkCredentialDomainName", "");
        ZSAPIAccess.SetWebProxyCredential(userName, password, domainName);
    }


    /// <summary>
    /// バーコード読込ボタン押下時
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private  void ScanButton_Clicked(object sender, EventArgs e)
    {
        var entry = GetCurrentEntry();
        // Hiding the keyboard is not awaited, so the scanner page opens without waiting for it.
        entry?.HideSoftInputAsync(CancellationToken.None);
        vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// テキスト変更時（直接入力された場合のみ）
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Entry_TextChanged(object sender, TextChangedEventArgs e)
    {
        PageStatusUpdate("EL_TextChange");
    }

    /// <summary>
    /// ログインボタン有効かどうか
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled=true)
    {
        LoginButton.IsEnabled = isEnabled;
    }

    /// <summary>
    /// 例外ハンドリング
    /// </summary>
    /// <param name="ex"></param>
    private void ExceptionHandling(Exception ex)
    {
        string title = "エラー";
        string message = "";
        // When vcHelper recognises the exception it fills title and message and the status rules
        // below are skipped.
        if(!vcHelper.GetErrorMessage(ex, ref title, ref message))
        {
            if (pageStatus == PageStatus.LoginConfirm)
            {
                //ログイン画面のエラーハンドリング
                var errInfo = new ErrInfo();
                title = "ログインできません";
                // The checks below run in order and later ones win: a RestApiException not
                // originating from AuthorizationException replaces the whole message with its
                // joined messages.
                message = errInfo.Message(ErrInfo.ErrCode.LOGIN) + message;

                //倉庫が登録されていない
                if (ex.Message == ErrInfo.ErrCode.WAREHOUSE_NOT_REGISTERED.ToString())
                {
                    message = errInfo.Message(ErrInfo.ErrCode.WAREHOUSE_NOT_REGISTERED);
                }
                //IPアドレス制限の可能性
                if (ex is MelleLix.ZaikoSuite.Framework.Exceptions.CommunicationFilteredException)
                {
                    message = errInfo.Message(ErrInfo.ErrCode.IP_FILTER_LIMIT) + message;
                }
                //ライセンスが無い場合
                if ((string)ex.Message == ErrInfo.ErrCode.NO_LICENSE.ToString())
                {
                    message = errInfo.Message(ErrInfo.ErrCode.NO_LICENSE);
                }
                //内包エラーを表示する
                if (ex is MelleLix.ZaikoSuite.Framework.Exceptions.RestApiException zse
                    && zse.OriginalTypeName != typeof(MelleLix.ZaikoSuite.Framework.Exceptions.AuthorizationException).Name)
                {
                    message = MelleLix.ZaikoSuite.Framework.Exceptions.ExceptionUtil.JoinExceptionMessages(zse);
                }

            }
            else
            {
                //設定画面のエラーハンドリング
                message = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + message;
            }
            


        }
        // The callback passed with the dialog only writes a debug line.
        vcHelper.ShowErrorMessage(title, message,new Action(()=> { Debug.WriteLine("例外ごの処理"); }));


    }
}
