/*
 * Shows a notice page (info, error, completion, or completion that also records an arrival) with a
 * title and message, and closes it through Back, No or Yes. Each choice can come from tapping an
 * image or its label, or from the F1/F4 function keys reported by the shared view model. The
 * constructor stores the arguments and subscribes to that view model, and the first Appearing
 * builds the UI and wires the handlers. Each close path disables the buttons, lets vcHelper gate
 * the event, pops the page (which also unsubscribes), then runs the OK or cancel callback. For
 * CompleteWithArrival, Yes first registers an arrival result from a shipment result slip before
 * closing.
 */
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using System.ComponentModel;

namespace MelleLix.ZaikoSuite.Maui.Views.UIControls;

public partial class MessageNoticePage : ContentPage
{
    #region フィールド
    /// <summary>
    /// Helper bound to this page; it gates close events, receives load and unload notices and
    /// handles exceptions from the arrival registration.
    /// </summary>
    VCHelper vcHelper;
    PlatformService ps;
    /// <summary>
    /// Shared singleton view model, used as the binding context and as the source of function-key
    /// presses.
    /// </summary>
    CommonViewModel vmodel;
    #endregion

    #region プロパティ
    //通知ページの種類
    private MessageNoticeType NoticeType { get; set; }

    //通知ページタイトル
    private string Title { get; set; }

    //通知ページ本文
    private string ContentMessage { get; set; }

    //確認ボタンの表示フラグ
    private bool ToConfirm { get; set; }

    //伝票番号（入荷実績の作成に使用）
    private SlipNo SlipNo { get; set; }

    //ページ初期化が終わっているかどうか
    bool isLoaded;
    #endregion

    #region イベント
    /// <summary>
    /// Run after the page is popped on the Back and Yes paths; OnNoticeCancelHandler runs only on
    /// the No path. A null handler means nothing extra runs.
    /// </summary>
    public Action OnNoticeOkHandler { get; set; }
    public Action OnNoticeCancelHandler { get; set; }
    #endregion


    /// <summary>
    /// 通知ページ種類
    /// </summary>
    public enum MessageNoticeType
    {
        /// <summary>
        /// Info keeps the XAML title styling; the other three get coloured titles in SetUIItems,
        /// and CompleteWithArrival also shows only Yes and creates an arrival result.
        /// </summary>
        Info,
        Error,
        Complete,
        CompleteWithArrival,
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MessageNoticePage(MessageNoticeType noticeType, string title, string content, bool toConfirm = false, SlipNo slipNo = null)
    {
        InitializeComponent();

        // The instance is shared by every page, so the handler filters for the current page and
        // PopAsync removes it again; otherwise a closed page would keep reacting to key presses.
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        NoticeType = noticeType;
        Title = title;
        ContentMessage = content;
        ToConfirm = toConfirm;
        // Without a slip number, a SlipNo built from an empty string is stored, so SlipNo is not
        // left null.
        SlipNo = slipNo != (string)null ? slipNo : new SlipNo(string.Empty);

        // Appearing fires again when a page pushed on top of this one is popped; isLoaded limits
        // setup to the first time so handlers and gesture recognizers are not added twice, which
        // would run each close action twice per tap.
        Appearing += (_, _) =>
        {
            if (isLoaded is false)
            {
                SetUIItems();
                SetEventHandler();

                ActivityInit();

                vcHelper.ViewLoaded();

                isLoaded = true;
            }
        };
    }

    /// <summary>
    /// 端末依存のActivityの初期化
    /// </summary>
    void ActivityInit()
    {

    }

    /// <summary>
    /// Key presses reach every subscribed page, so this acts only when the shell's current page is
    /// this one and setup is done. F1 means No in confirm mode, otherwise Back if visible; F4 means
    /// Yes if visible. Example: CompleteWithArrival without ToConfirm hides Back, so F1 does
    /// nothing and F4 runs Yes.
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        var app = Application.Current;
        if (app.MainPage is AppShell appShell && appShell.CurrentPage == this && isLoaded && e.PropertyName == nameof(vmodel.FunctionKey))
        {
            switch (vmodel.FunctionKey)
            {
                case "F1":
                    if (ToConfirm)
                    {
                        // In confirm mode Back is hidden, so F1 answers No and the break leaves
                        // the switch.
                        AnswerNoButton_Clicked(null, null);
                        break;
                    }
                    if (BackButton.IsVisible is false)
                    {
                        break;
                    }
                    BackButton_Clicked(null, null);
                    break;

                case "F4":
                    if (AnswerYesButton.IsVisible)
                    {
                        AnswerYesButton_Clicked(null, null);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// イベントハンドラーの設定
    /// </summary>
    void SetEventHandler()
    {
        BackButton.Clicked += BackButton_Clicked;
        AnswerNoButton.Clicked += AnswerNoButton_Clicked;
        AnswerYesButton.Clicked += AnswerYesButton_Clicked;

        //ラベルのイベントハンドラーの操作で利用
        var gestureBack = new TapGestureRecognizer();
        // Taps on each label go to the same handler as its image button, so the text acts like the
        // button.
        gestureBack.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(gestureBack);

        var gestureNo = new TapGestureRecognizer();
        gestureNo.Tapped += AnswerNoButton_Clicked;
        AnswerNoLabel.GestureRecognizers.Add(gestureNo);

        var gestureYes = new TapGestureRecognizer();
        gestureYes.Tapped += AnswerYesButton_Clicked;
        AnswerYesLabel.GestureRecognizers.Add(gestureYes);
    }

    /// <summary>
    /// Returning true consumes the hardware back key, so the notice closes only through its own
    /// buttons and its callbacks always have the chance to run.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        //端末の戻るボタンは無効化
        return true;
    }

    /// <summary>
    /// 戻るボタンがクリックされた時のイベントハンドラ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        //ボタンのイベントを無効化、シャットダウンボタンを無効化
        TransitionButtonEnabled(false);

        // The helper decides whether this event may proceed; when it says no, nothing further here
        // runs.
        if (vcHelper.IsEnabledNextEventForMessageNotice() is false) return;

        //通知ページを閉じる
        PopAsync();
        //通知ページ(OK)を閉じる際に実行する処理があれば実行する
        OnNoticeOkHandler?.Invoke();

        //ボタンのイベントを有効化、シャットダウンボタンを表示
        TransitionButtonEnabled();
    }

    /// <summary>
    /// いいえボタンがクリックされた時のイベントハンドラ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AnswerNoButton_Clicked(object sender, EventArgs e)
    {
        //ボタンのイベントを無効化、シャットダウンボタンを無効化
        TransitionButtonEnabled(false);

        if (vcHelper.IsEnabledNextEventForMessageNotice() is false) return;

        //通知ページを閉じる
        PopAsync();

        //通知ページ(いいえ)を閉じる際に実行する処理があれば実行する
        OnNoticeCancelHandler?.Invoke();

        //ボタンのイベントを有効化、シャットダウンボタンを表示
        TransitionButtonEnabled();
    }

    /// <summary>
    /// はいボタンがクリックされた時のイベントハンドラ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AnswerYesButton_Clicked(object sender, EventArgs e)
    {
        //ボタンのイベントを無効化、シャットダウンボタンを無効化
        TransitionButtonEnabled(false);

        if (vcHelper.IsEnabledNextEventForMessageNotice() is false)
        {
            return;
        }

        //スマートフォン入荷用の入荷実績を作成する場合
        if (NoticeType is MessageNoticeType.CompleteWithArrival)
        {
            // The page closes and the OK callback runs only if every API step succeeds. A missing
            // or empty slip raises an exception carrying the NO_SHIPMENT_RESULT_SLIP code, which
            // vcHelper handles while the page stays open. The finally block re-enables the buttons
            // in both outcomes.
            try
            {
                var slip = ZSAPIAccess.Shipment_ResultSelect(vmodel.LoginStatus, SlipNo);
                if (slip is null || slip.Details.Count == 0)
                {
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESULT_SLIP.ToString());
                }
                // Only the date part of the system date-time returned by the API is kept, so the
                // slip date has no time of day.
                slip.SlipDate = ZSAPIAccess.Helper_GetSystemDateTime(vmodel.LoginStatus).Date;
                slip.InputMethod = DataModel.Slip.ResultInputMethod.Manual;
                // The slip gets a clone of the logged-in account; the as cast yields null if the
                // clone is not an Account.
                slip.Account = vmodel.LoginStatus.Account.Clone() as DataModel.Master.Account;
                ZSAPIAccess.Arrival_ResultAddFromShipment2(vmodel.LoginStatus, slip);

                vmodel.BeepRegister();

                //通知ページを閉じる
                PopAsync();

                //通知ページ(OK)を閉じる際に実行する処理があれば実行する
                OnNoticeOkHandler?.Invoke();
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
            finally
            {
                //ボタンのイベントを有効化、シャットダウンボタンを表示
                TransitionButtonEnabled();
            }

            // Returning here keeps the general pop path below from running a second time.
            return;
        }

        //通知ページを閉じる
        PopAsync();

        // The button re-enable is queued to the main thread from a background task. As on the Back
        // and No paths the pop comes first, so a page that OnNoticeOkHandler below opens is not
        // the one popped.
        Task.Run(async () =>
        {
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                //ボタンのイベントを有効化、シャットダウンボタンを表示
                TransitionButtonEnabled();
            });
        });

        //通知ページ(OK)を閉じる際に実行する処理があれば実行する
        OnNoticeOkHandler?.Invoke();
    }



    /// <summary>
    /// ページのUI要素を設定
    /// </summary>
    void SetUIItems()
    {
        // Complete and CompleteWithArrival use the complete background, Error uses the error
        // background, and all three share the large bold title. For CompleteWithArrival, the Yes
        // image and text are replaced with the OK footer icon and title.
        if (NoticeType is MessageNoticeType.Complete || NoticeType is MessageNoticeType.CompleteWithArrival || NoticeType is MessageNoticeType.Error)
        {
            if (NoticeType is MessageNoticeType.Complete || NoticeType is MessageNoticeType.CompleteWithArrival)
            {
                TitleStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors(nameof(vmodel.MessageNoticeComplete_BackgroundColor));
            }
            else //エラーと警告
            {
                TitleStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors(nameof(vmodel.MessageNoticeError_BackgroundColor));
            }
            TitleLabel.TextColor = vmodel.GetResourceDictionaryColors(nameof(vmodel.TitleText_Color));
            TitleLabel.FontSize = vmodel.GetResourceDictionaryStyles(nameof(vmodel.MessageNotice_TitleSize_Large));
            TitleLabel.FontAttributes = FontAttributes.Bold;
            if (NoticeType is MessageNoticeType.CompleteWithArrival)
            {
                var (imageSource, titleMsg) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Ok);
                AnswerYesLabel.Text = titleMsg;
                AnswerYesButton.Source = ImageSource.FromFile(imageSource);
            }
        }

        // ToConfirm is checked before the notice type, so a CompleteWithArrival notice with
        // ToConfirm true shows No and Yes rather than Yes alone.
        TitleLabel.Text = Title;
        ContentLabel.Text = ContentMessage;

        //確認ボタンを表示する場合
        if (ToConfirm)
        {
            //いいえを表示
            BackButton.IsVisible = false;
            BackLabel.IsVisible = false;
            AnswerNoButton.IsVisible = true;
            AnswerNoLabel.IsVisible = true;
            //はいを表示
            AnswerYesButton.IsVisible = true;
            AnswerYesLabel.IsVisible = true;
        }
        //入荷実績作成時ははいボタンだけ表示
        else if (NoticeType is MessageNoticeType.CompleteWithArrival)
        {
            //戻るを非表示
            BackButton.IsVisible = false;
            BackLabel.IsVisible = false;
            //いいえを非表示
            AnswerNoButton.IsVisible = false;
            AnswerNoLabel.IsVisible = false;
            //はいを表示
            AnswerYesButton.IsVisible = true;
            AnswerYesLabel.IsVisible = true;

        }
        //通常は戻るボタンだけ表示
        else
        {
            //戻るを表示
            BackButton.IsVisible = true;
            BackLabel.IsVisible = true;
            //いいえを非表示
            AnswerNoButton.IsVisible = false;
            AnswerNoLabel.IsVisible = false;
            //はいを非表示
            AnswerYesButton.IsVisible = false;
            AnswerYesLabel.IsVisible = false;
        }

        // Footer colours are set for all three pairs whether or not each is visible.
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(AnswerNoButton, AnswerNoLabel, 1);//いいえは1に設定
        vcHelper.SetFooterMenuBackColor(AnswerYesButton, AnswerYesLabel, 4);
    }

    /// <summary>
    /// ボタンのUI操作の制御（二重クリック防止用）
    /// </summary>
    /// <param name="isEnabled"></param>
    void TransitionButtonEnabled(bool isEnabled = true)
    {
        //戻るボタンの操作を制御
        BackButton.IsEnabled = isEnabled;
        // Labels are toggled with their buttons because label taps are wired separately; disabling
        // both during a handler keeps a double tap from closing twice.
        BackLabel.IsEnabled = isEnabled;
        //いいえの操作を制御
        AnswerNoButton.IsEnabled = isEnabled;
        AnswerNoLabel.IsEnabled = isEnabled;
        //はいの操作を制御
        AnswerYesButton.IsEnabled = isEnabled;
        AnswerYesLabel.IsEnabled = isEnabled;
    }

    /// <summary>
    /// このページの終了
    /// </summary>
    void PopAsync()
    {
        // Unsubscribing first stops function keys reaching a closed page. The pop runs without
        // animation and is not awaited, so the caller's callback starts while the pop may still be
        // in progress.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();

        Navigation.PopAsync(false);
    }
}
