/*
 * Lets the user enter or scan a server address and saves it under the "ServerAddress" preference
 * when they confirm. The constructor subscribes to the shared CommonViewModel singleton, which
 * forwards function keys, raw key data and input-completed signals to this page. UI setup and
 * event wiring run once, on the first Loaded event. Back, scan results and text edits all go
 * through PageStatusUpdate. Leaving the page goes through PopAsync, which detaches from the view
 * model before navigating back.
 */
using Microsoft.Maui.Controls;
using System;
using System.ComponentModel;
using System.Linq;
using Application = Microsoft.Maui.Controls.Application;
using Color = Microsoft.Maui.Graphics.Color;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;

namespace MelleLix.ZaikoSuite.Maui.Views.Setting;

/// <summary>
/// サーバー設定画面クラス
/// </summary>
public partial class ServerSettingPage : ContentPage, IBasePage
{
    #region "定義"
    /// <summary>
    /// Helper bound to this page; it supplies the platform service, scan data, messages and
    /// exception handling used throughout.
    /// </summary>
    private VCHelper vcHelper;
    PlatformService ps;
    #endregion

    #region "初期化処理"
    CommonViewModel vmodel;
    /// <summary>
    /// Guards the one-time setup in the Loaded handler. The entry styling and completion action
    /// before that check are applied again on every Loaded event.
    /// </summary>
    private bool isLoaded = false;
    private int serverAddressSettingCounter = 0;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ServerSettingPage()
    {
        InitializeComponent();

        // The view model is a singleton that outlives this page, so the PropertyChanged
        // subscription made here is removed again in PopAsync.
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;//ビューモデルの変更を監視
        BindingContext = vmodel;

        //共通メソッドを簡略化するクラスの生成
        vcHelper = new VCHelper(this);

        //https通信の自己証明書エラーを排除するメソッド
        ZSAPIAccess.EnableSelfCertificateValidator();

        vcHelper = new VCHelper(this);

        //プラットフォーム毎のメソッドを使うためのメソッドを取得
        ps = vcHelper.PService;

        // Runs after the native controls exist, so platform-specific entry styling and completion
        // hooks can be attached to them.
        Loaded += async (_, _) =>
        {
            foreach (var element in new List<Entry> { 
                ServerSettingEntry
                })
            {
                ps.SetCompletedAction(element, () =>
                {
                    // "EL_InputCompleted" matches neither branch in PageStatusUpdate, so it only
                    // refreshes the auto-logout timer.
                    PageStatusUpdate("EL_InputCompleted");
                });

                //テキストボックスの色を設定する
                ps.SetDrawble(element, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.EntryFrameStyle);
            }

            if (!isLoaded)
            {
                SetUIItems();
                SetEventHandler();
                vcHelper.ViewLoaded();
                isLoaded = true;
            }
        };
    }
    #endregion

    #region "フレームワークイベント"
    //プロパティの変更通知を受け取る
    private void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        var currentPage = Application.Current.MainPage as AppShell;
        // Other pages share the same view model, so events are handled only while this page is the
        // shell's current page and has finished loading.
        if (currentPage != null && currentPage.CurrentPage == this && isLoaded)
        {
            if (e.PropertyName == "FunctionKey")
            {
                var button = vmodel.FunctionKey;
                // F1 acts as Back only while the back label in the footer is shown.
                if (button == "F1" && BackLabel.IsVisible)
                {
                    //戻るボタン押
                    BackButton_Clicked(null, null);

                    //キーボードを閉じる
                    ServerSettingEntry.HideSoftInputAsync(default);
                }
            }
            else if (e.PropertyName == "ReceivedKeyData")
            {
                // Raw key input is passed to the helper rather than handled here.
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
            }
            else if (e.PropertyName == "CompletedKeyData")
            {
                //完了
                PageStatusUpdate("EL_InputCompleted");
            }
        }
    }

    /// <summary>
    /// 画面表示時の処理
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    /// <summary>
    /// 画面表示完了イベント
    /// </summary>
    /// <param name="args"></param>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
    }

    /// <summary>
    /// Set by the page that opened this one; it is invoked after the address has been saved and the
    /// page has started closing.
    /// </summary>
    public System.Action OnPageResult { get; set; }
    #endregion

    #region "画面UI初期化"
    /// <summary>
    /// UI初期化処理
    /// </summary>
    /// <returns></returns>
    private void SetUIItems()
    {
        //前回値を読み込む
        loadDefaultValues();

        //フッターの背景色をセットする
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel);

        //フッターメニューに配置するものを指定する
        ps.SetFooterManu(ServerSettingEntry, MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Back, FooterMenuType.Space, MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Space, MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Space);
    }
    #endregion

    #region "イベントハンドラ"
    /// <summary>
    /// コントロールイベント初期化
    /// </summary>
    /// <returns></returns>
    private void SetEventHandler()
    {
        //テキスト変更イベントハンドラを登録
        foreach (var element in new List<Entry> {ServerSettingEntry 
        })
        {
            // Each edit calls PageStatusUpdate("EL_TextChange"). That value matches no branch, so
            // a keystroke only resets the auto-logout timer.
            element.TextChanged += (sender, e) =>
            {
                PageStatusUpdate("EL_TextChange");
            };

            //テキストボックスの色を設定する
            ps.SetDrawble(element, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.EntryFrameStyle);
        }

        ServerSettingScanImageButton.Clicked += ScanButton_Clicked;
        OKButton.Clicked += OKButton_Clicked;
        BackButton.Clicked += BackButton_Clicked;

        var backLabelTapGesture = new TapGestureRecognizer();
        backLabelTapGesture.Tapped += BackButton_Tapped;
        BackLabel.GestureRecognizers.Add(backLabelTapGesture);

        var backgroundTapGesture = new TapGestureRecognizer();
        backgroundTapGesture.Tapped += background_Tapped;
        // The tap is caught on the header, but its position is measured against DetailGrid so that
        // it can be compared with the scan button's bounds in background_Tapped.
        HeaderStack.GestureRecognizers.Add(backgroundTapGesture);
    }

    /// <summary>
    /// スキャンボタンが押された時のイベント
    /// UIのサイズを手動で設定するスキャンボタン用
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        var baseLayout = DetailGrid;
        var target = ServerSettingScanButton;
        if (baseLayout != null && target != null)
        {
            double margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var point = e.GetPosition(baseLayout);
            // The scan button's hit area is widened by the margin on every side. If the margin
            // were 8 and the button sat at (100, 50) with size 40×40, the area would be (92, 42)
            // with size 56×56. A hidden button gives no area, so no scan starts.
            Rect? targetArea = target.IsVisible ? new Rect(target.Bounds.X - margin, target.Bounds.Y - margin, target.Width + margin * 2, target.Height + margin * 2) : null;

            // GetPosition can return null, and then the tap is ignored.
            if (point.HasValue && targetArea.HasValue && targetArea.Value.Contains(point.Value.X, point.Value.Y))
            {
                ScanButton_Clicked(sender, e);
            }
        }
    }

    private void BackButton_Tapped(object sender, TappedEventArgs e)
    {
        BackButton_Clicked(sender, e);
    }

    /// <summary>
    /// 戻るボタン押下時の挙動
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// 登録ボタンが押された時の挙動
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OKButton_Clicked(object sender, EventArgs e)
    {
        // The OK button stays disabled while the dialog is open. Only the "いいえ" callback enables
        // it again; "はい" closes the page instead.
        try
        {
            //連打しないように
            TransitionButtonEnabled(false);

            //キーボードを閉じる
            ServerSettingEntry.HideSoftInputAsync(default);

            //サーバー設定しますか？
            vcHelper.ShowWarningMessage("確認", "設定します。よろしいですか？", () =>
            {
                //ビープ音
                vmodel.BeepRegister();

                //サーバー設定を保存する
                saveDefaultValues();

                //ページを閉じる
                PopAsync();
                // Invoked after navigation back has been started, which PopAsync does without
                // awaiting it.
                OnPageResult?.Invoke();
            }, () => { TransitionButtonEnabled(); }, "はい", "いいえ");
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }
    #endregion

    #region "共通メソッド"
    /// <summary>
    /// 画面遷移元からのコールバックアクション
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        //画面更新時の処理
        //無限ループを防ぐことと効率化のため
        try
        {
            // The flag is set for the duration of the update and cleared in finally, even when the
            // catch returns early after an exception.
            vcHelper.isPageStatusUpdate = true;

            if (element == "EL_InputScan")
            {
                //バーコード読み込み時の処理
                //キーボードを閉じる
                ServerSettingEntry.Text = vcHelper.scanData;
                ServerSettingEntry.HideSoftInputAsync(default);
            }
            else if (element == "EL_Back")
            {
                //戻るボタン押下時の処理
                PopAsync();
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
            return;
        }
        finally
        {
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// Returning true suppresses the hardware back button, so the page can only be left through the
    /// footer Back, F1 or OK.
    /// </summary>
    protected override bool OnBackButtonPressed() => true;

    /// <summary>
    /// スキャナ読み込み後の移動先で特定の項目を取得する
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
    {
        // Returns null, so there is no specific entry that scanner input should be routed to.
        return null;
    }

    /// <summary>
    /// スキャン先を指定する
    /// </summary>
    /// <returns></returns>
    public ScannerTargetItem GetScannerTargetItem()
    {
        return ScannerTargetItem.Default;
    }

    #region "共通メソッド"
    /// <summary>
    /// 前回値を読み込む
    /// </summary>
    private void loadDefaultValues()
    {
        // Falls back to an empty string when no address has been saved yet.
        ServerSettingEntry.Text = Preferences.Get("ServerAddress", "");
    }
    /// <summary>
    /// サーバー設定を保存する
    /// </summary>
    private void saveDefaultValues()
    {
        // Leading and trailing whitespace is trimmed before saving, so scanned or typed padding is
        // not stored.
        Preferences.Set("ServerAddress", ServerSettingEntry.Text.Trim());
    }

    /// <summary>
    /// スキャンボタンが押された時のイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        //キーボードを閉じる
        ServerSettingEntry.HideSoftInputAsync(default);

        //スキャンページへ
        vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// ボタンの連続クリックを防ぐ(登録ボタンのみ)
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Called without an argument, it re-enables the button.
        OKButton.IsEnabled = isEnabled;
    }

    /// <summary>
    /// 画面遷移を行う
    /// </summary>
    /// <returns></returns>
    private void PopAsync()
    {
        // Unsubscribing first stops the singleton view model from calling back into this page
        // after it has been removed.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;

        vcHelper.ViewUnloaded();
        // Navigation back is not animated and is not awaited, so the code after a PopAsync call
        // runs immediately.
        Navigation.PopAsync(false);
    }
    #endregion
    #endregion
}
