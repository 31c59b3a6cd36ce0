/*
 * Shows a logout screen whose Loaded handler marks the session as logged out and prefixes the
 * label text when the logout was automatic. It then waits, sends the logout to the server when a
 * subscription ID is set, clears the system settings and pops back to the root page. Any exception
 * goes to ExceptionHandling, which either returns to root directly or shows an error dialog that
 * returns to root once dismissed.
 */
using MelleLix.ZaikoSuite.Maui.UIControls;
using System;
using System.Threading.Tasks;

namespace MelleLix.ZaikoSuite.Maui.Views.Login;

/// <summary>
/// 「ログアウト」画面のコードビハインド。
/// </summary>
public partial class LogoutPage : ContentPage{
    /// <summary>
    /// ビューモデルのインスタンス。
    /// </summary>
    CommonViewModel vmodel;

    private VCHelper vcHelper;

    /// <summary>
    /// コンストラクタ。
    /// </summary>
    public LogoutPage(){
        InitializeComponent();

        vmodel = CommonViewModel.Instance;
        this.BindingContext = vmodel;
        vcHelper = new VCHelper(this);

        this.Loaded += async (_, _) => {
            // The flag is set before the delay and server call, so it is already true if the
            // logout later throws.
            AutoLogoutManager.IsLoggedOut = true;
            if (AutoLogoutManager.IsAutoLogOut) {
                LogoutMessageLabel.Text = "自動" + LogoutMessageLabel.Text;
            }
            await logout();
        };
        this.Unloaded += (_, _) => {
            vcHelper.ViewUnloaded();
        };
    }

    /// <summary>
    /// ログアウト処理を行います。
    /// </summary>
    async Task logout(){
        try{
            await Task.Delay(1500);

            // With no login status or an empty subscription ID, the server call and settings reset
            // are skipped, but navigation to root still happens.
            if(vmodel != null  && vmodel.LoginStatus != null && vmodel.LoginStatus.Subscription.ID != ""){
                MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess.Logout(vmodel.LoginStatus);      //ログアウト情報をサーバーに伝達
                vmodel.SystemSettings = null;                       //システム設定情報をクリア。次回ログイン時に新規生成される。
            }
            
            await Navigation.PopToRootAsync(false);     //即座にログイン画面に戻ると、ボタン類が現れるのが見えてしまうので、タイミングを見て戻す。
        }catch(Exception ex){
            this.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 発生したエラーを処理します。
    /// </summary>
    async void ExceptionHandling(Exception ex){
        string title = "エラー";
        string message = "";
        // When the helper gives no message, the inner exception's message is used in preference to
        // the outer one, with any helper text appended; an empty helper message leaves just that
        // text.
        if (!vcHelper.GetErrorMessage(ex, ref title, ref message)) {
            message = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + message;
        }
        // Only these exact connectivity messages during an automatic logout skip the dialog.
        if (AutoLogoutManager.IsAutoLogOut &&
            (message == "インターネット接続に問題がないか確認してください。" ||
             message == "インターネット接続に問題がないか確認してください。\r\n接続に問題ない状況で、繰り返しタイムアウトが発生する場合は、システム管理者へ問合せてください。")) {
            await Navigation.PopToRootAsync(false); //ログアウト処理が失敗していた場合はやり直し
        } else {
            vcHelper.ShowErrorMessage(title, message, async () => {
                await Navigation.PopToRootAsync(false); //ログアウト処理が失敗していた場合はやり直し
            });
        }
    }

    /// <summary>
    /// バックボタンが押下された際の動作を処理します。
    /// </summary>
    protected override bool OnBackButtonPressed(){
        // Returning true consumes the back press, so the user cannot leave the page during logout.
        return true;
    }
}
