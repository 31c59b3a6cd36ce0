/*
 * Shows a notice page listing messages from the shared CommonViewModel, each built from article
 * codes and names, and lets the user either go back or answer no or yes. The constructor
 * subscribes to the view model's PropertyChanged and defers UI setup to the first Appearing event,
 * with isLoaded making that setup run once. Function keys arriving through the view model's
 * FunctionKey property go to the same click handlers as the buttons and label taps. Every exit
 * goes through PopAsync, which detaches from the view model and navigates back, and then the
 * caller's OnNoticeOkHandler or OnNoticeCancelHandler is invoked. ToConfirm chooses between a
 * single Back button and a No/Yes pair.
 */
using System.ComponentModel;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;


using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.Common;
using Article = MelleLix.ZaikoSuite.DataModel.Master.Article;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.UIControls;

/// <summary>
/// MessageNoticePageのコードビハインド クラスです。
/// </summary>
public partial class MessageNoticePage2 : ContentPage
{
  private VCHelper vcHelper;
  private PlatformService ps;
  private CommonViewModel vmodel;
  private MessageNoticeType NoticeType;
  /// <summary>
  /// Declared with new, so it hides ContentPage.Title; assigning it leaves the page's own Title
  /// untouched and only feeds TitleLabel.
  /// </summary>
  private new string Title;
  private bool ToConfirm;
  private bool isLoaded;

  /// <summary>
  /// Invoked after the page pops via Back or Yes, including the F1 key when not confirming and the
  /// F4 key.
  /// </summary>
  public Action? OnNoticeOkHandler { get; set; }
  /// <summary>
  /// Invoked after the page pops via No, including the F1 key in confirm mode.
  /// </summary>
  public Action? OnNoticeCancelHandler { get; set; }
  public MessageNoticePage2(MessageNoticeType noticeType, string title, bool toConfirm)
  {
    InitializeComponent();
    this.vmodel = CommonViewModel.Instance;
    // Attached in the constructor and detached in PopAsync, so key events reach this page for its
    // whole time on screen.
    vmodel.PropertyChanged += Vmodel_PropertyChanged;
    this.BindingContext = vmodel;
    this.vcHelper = new VCHelper(this);
    this.ps = vcHelper.PService;

    this.NoticeType = noticeType;
    this.Title = title;
    this.ToConfirm = toConfirm;
    //========================================================
    // 当該ページが表示された時に発生するイベントです。
    //========================================================
    this.Appearing += (_, _) =>
    {
      // 表示済みであるかどうか
      if (!isLoaded)
      {
        // ユーザーインターフェースの部品設定
        SetUIItems();

        // イベント処理の設定
        SetEventHandler();

        // 画面アクティビティ初期化処理
        ActivityInit();

        // 当該ビューの読み込み処理
        vcHelper.ViewLoaded();

        // 表示済みの印
        isLoaded = true;
      }
    };
  }
  /// <summary>
  /// 画面アクティビティ初期化処理です。
  /// </summary>
  private void ActivityInit()
  {
    // The list is rebuilt from scratch, so clearing the source first drops any items shown before.
    this.MessageCollectionView.ItemsSource = null;

    List<MessageItem> ls = [];
    // One MessageItem per MessageInfo, kept in the view model's order.
    foreach (var item in vmodel.MessageList)
    {
      MessageItem model = createNewItem(item);
      ls.Add(model);
    }
    this.MessageCollectionView.ItemsSource = ls;

    // Queued on the main thread and not awaited; it scrolls back to group 0, item 0 after the new
    // source is set.
    MainThread.InvokeOnMainThreadAsync(() =>
    {
      MessageCollectionView.ScrollTo(0, 0, position: ScrollToPosition.Start, animate: false);
    });
  }
  /// <summary>
  /// CommonViewModelのプロパティ変更（PropertyChanged）時に発生するイベント処理です。
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void Vmodel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
  {
    var app = Application.Current as App;
    // The view model is a shared singleton, so a key press is handled only when this page is the
    // Shell's current page and has loaded; otherwise another screen's key press would trigger it.
    if (app!.MainPage is AppShell shell
        && shell.CurrentPage == this
        && this.isLoaded
        && e.PropertyName == nameof(vmodel.FunctionKey))
    {
      string funcKey = vmodel.FunctionKey;
      switch (funcKey)
      {
        // Back(F1)█
        case "F1":
          // In confirm mode F1 means No and fires the cancel handler; otherwise it means Back and
          // fires the ok handler.
          if (ToConfirm)
          {
            AnswerNoButton_Clicked(null, null);
          }
          else
          {
            BackButton_Clicked(null, null);
          }
          break;
        // NEXT(F2)▶
        // BIND(F3)◀
        case "F2":
        // F2 and F3 are accepted but do nothing on this page.
        case "F3":
          break;
        // Register(F4)Ⓓ
        case "F4":
          // Yes is visible only when ToConfirm is true, so F4 is ignored on a plain notice.
          if (AnswerYesButton.IsVisible)
          {
            AnswerYesButton_Clicked(null, null);
          }
          break;
      }
    }
  }
  /// <summary>
  /// ユーザー操作 EventHandler の登録
  /// </summary>
  private void SetEventHandler()
  {
    this.BackButton.Clicked += this.BackButton_Clicked;
    this.AnswerNoButton.Clicked += this.AnswerNoButton_Clicked;
    this.AnswerYesButton.Clicked += this.AnswerYesButton_Clicked;

    // Each caption label gets a tap recognizer that runs the same handler as its image button; the
    // handlers ignore sender and arguments.
    var backLblGesture = new TapGestureRecognizer();
    backLblGesture.Tapped += BackButton_Clicked;
    this.BackLabel.GestureRecognizers.Add(backLblGesture);
    var answerNoLblGesture = new TapGestureRecognizer();
    answerNoLblGesture.Tapped += AnswerNoButton_Clicked;
    this.AnswerNoLabel.GestureRecognizers.Add(answerNoLblGesture);
    var answerYesLblGesture = new TapGestureRecognizer();
    answerYesLblGesture.Tapped += AnswerYesButton_Clicked;
    this.AnswerYesLabel.GestureRecognizers.Add(answerYesLblGesture);
  }
  /// <summary>
  ///Windows/Android 物理デバイス戻るボタン 無効化処理
  /// </summary>
  protected override bool OnBackButtonPressed() => true;
  /// <summary>
  /// 戻るボタンのクリック処理です。
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void BackButton_Clicked(object? sender, EventArgs e)
  {
    //ボタン連続クリック防止[ボタン無効化]
    TransitionButtonEnabled(false);
    // The page pops and notifies the caller only when the helper allows the next event.
    if (!this.vcHelper.IsEnabledNextEventForMessageNotice())
    {
      return;
    }

    // The pop runs first, so the page has already detached from the view model before the caller's
    // callback runs.
    PopAsync();
    this.OnNoticeOkHandler?.Invoke();
    //ボタン連続クリック防止[ボタン再有効化]
    TransitionButtonEnabled(true);
  }
  /// <summary>
  /// 「いいえ」ボタンのクリック処理です。
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void AnswerNoButton_Clicked(object? sender, EventArgs e)
  {
    //ボタン連続クリック防止[ボタン無効化]
    TransitionButtonEnabled(false);
    if (!this.vcHelper.IsEnabledNextEventForMessageNotice())
    {
      return;
    }
    PopAsync();
    this.OnNoticeCancelHandler?.Invoke();
    //ボタン連続クリック防止[ボタン再有効化]
    TransitionButtonEnabled(true);
  }
  /// <summary>
  /// 「はい」ボタンのクリック処理です。
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void AnswerYesButton_Clicked(object? sender, EventArgs e)
  {
    //ボタン連続クリック防止[ボタン無効化]
    TransitionButtonEnabled(false);
    if (!this.vcHelper.IsEnabledNextEventForMessageNotice())
    {
      return;
    }

    PopAsync();
    this.OnNoticeOkHandler?.Invoke();
    //ボタン連続クリック防止[ボタン再有効化]
    TransitionButtonEnabled(true);
  }
  /// <summary>
  /// ユーザーインターフェースの部品設定
  /// </summary>
  private void SetUIItems()
  {
    // The error background color is used whatever the notice type; the resource is cast to Brush.
    this.TitleStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("MessageNoticeError_BackgroundColor");
    this.TitleLabel.Text = this.Title;

    (string img, string txt) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Back);
    this.AnswerNoLabel.Text = txt;
    this.AnswerNoButton.Source = ImageSource.FromFile(img);

    (string img2, string txt2) = CommonFunc.GetFotterImageAndTitle( FooterMenuType.Register);
    this.AnswerYesLabel.Text = txt2;
    this.AnswerYesButton.Source = ImageSource.FromFile(img2);

    // The two modes show opposite sets, so exactly one set of buttons is visible.
    if (ToConfirm)
    {
      this.BackButton.IsVisible = false;
      this.BackLabel.IsVisible = false;
      this.AnswerNoButton.IsVisible = true;
      this.AnswerNoLabel.IsVisible = true;
      this.AnswerYesButton.IsVisible = true;
      this.AnswerYesLabel.IsVisible = true;
    }
    else
    {
      this.BackButton.IsVisible = true;
      this.BackLabel.IsVisible = true;
      this.AnswerNoButton.IsVisible = false;
      this.AnswerNoLabel.IsVisible = false;
      this.AnswerYesButton.IsVisible = false;
      this.AnswerYesLabel.IsVisible = false;
    }

    //フッターメニュー 背景色
    vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, index: 1);
    // No shares index 1 with Back, since only one of them is visible at a time.
    vcHelper.SetFooterMenuBackColor(AnswerNoButton, AnswerNoLabel, index: 1);
    vcHelper.SetFooterMenuBackColor(AnswerYesButton, AnswerYesLabel, index: 4);
  }

  /// <summary>
  /// メッセージの内容を表示
  /// </summary>
  /// <param name="messageResult"></param>
  /// <returns></returns>
  private MessageItem createNewItem(CommonInfo.MessageInfo messageResult)
  {
    MessageItem model = new();

    model.Title = messageResult.title;

    string content = "";
    foreach (Article a in messageResult.articles)
    {
      // The code line depends on the ArticleCodeInputSearch setting. For example, two articles
      // give four lines: code, name, code, name, each ending in a newline. No articles give an
      // empty message.
      content += (vmodel.SystemSettings.ArticleCodeInputSearch ? a.ArticleCode.CodeValue : a.Barcode.CodeValue) + Environment.NewLine;
      content += a.ShortNameOrCombinedName + Environment.NewLine;
    }
    model.Message = content;
    return model;
  }

  /// <summary>
  /// Toggles all six buttons and labels together so a quick second tap or key press cannot fire
  /// another handler.
  /// </summary>
  private void TransitionButtonEnabled(bool isEnabled = true)
  {
    //ボタン無効化
    this.BackButton.IsEnabled = isEnabled;
    this.BackLabel.IsEnabled = isEnabled;
    this.AnswerNoButton.IsEnabled = isEnabled;
    this.AnswerNoLabel.IsEnabled = isEnabled;
    this.AnswerYesButton.IsEnabled = isEnabled;
    this.AnswerYesLabel.IsEnabled = isEnabled;
  }
  /// <summary>
  /// 表示中の画面から離れる処理
  /// </summary>
  private void PopAsync()
  {
    // [※] 画面が開いている（IsLoaded == true）状態で、
    // 物理Enterキー経由でPopAsyncすることがあるので（※未確認、直接Pop等を繰り返すと発生する模様）
    // この処理が Back Buttonクリック等で入ってくるケースもありえるので、
    // Pop処理実行前にセットされた Vmodelの EventHandlerは解除しておくことで、
    // Vmodelに紐づけされた同イベントの二重起動を防ぐ
    vmodel.PropertyChanged -= Vmodel_PropertyChanged;
    //  当該画面の表示中での ビューモデル上のプロパティの変更イベントの解除

    //------------------------
    // 当該ビューの離脱処理
    //------------------------
    vcHelper.ViewUnloaded();

    //------------------------
    // 元の画面へ戻る処理
    //------------------------
    Navigation.PopAsync(false);
  }

  /// <summary>
  /// MessageNoticeの種類
  /// </summary>
  public enum MessageNoticeType
  {
    /// <summary>
    /// This is the only notice type; its value is stored in NoticeType.
    /// </summary>
    StockMinus = 0,
  }
}
