/*
 * Shows the device's model name on a settings page whose only action is going back. The
 * constructor binds the page to the shared view model and subscribes to its changes. Each Loaded
 * event restyles the model field, but the one-time setup runs only on the first. While this page
 * is the shell's current page, F1 goes back and received key data goes to the helper. Leaving
 * unsubscribes, unloads the helper, pops the page and then invokes OnPageResult.
 */
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Setting;

public partial class DeviceInfoPage : ContentPage, IBasePage
{
	private VCHelper vcHelper;
	private PlatformService ps;
	private CommonViewModel vmodel;

    /// <summary>
    /// ページ初期化処理終了判定
    /// </summary>
    private bool isLoaded = false;

	/// <summary>
	/// ページ処理の完了通知を受け取るタイミングにて呼い出す用デリゲート
	/// </summary>
	public Action OnPageResult { get; set; }

	public DeviceInfoPage()
	{
		InitializeComponent();

		//ViewModel設定(汎用)
		vmodel = CommonViewModel.Instance;
		// The view model is a shared instance, so this subscription stays alive until PopAsync
		// removes it.
		vmodel.PropertyChanged += Vmodel_PropertyChanged;
		BindingContext = vmodel;

		//View共通処理初期化
		vcHelper = new VCHelper(this);
		// ps comes from the helper, so it must be read after vcHelper is created.
		ps = vcHelper.PService;

		//基本レイアウト調整
		Loaded += (_, _) =>
		{
			//モデル情報入力欄ドロワブル設定
			ps.SetDrawble(ModelNameDisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.GrayFrameStyle);
			// These two calls sit outside the isLoaded guard, so they run on every Loaded event.
			ps.SetUnfocusableEntry(ModelNameDisplayLabel);

			// Loaded can fire again when the page is shown again; without this guard the Clicked
			// and Tapped handlers would be added twice and one tap would pop twice.
			if (isLoaded == false)
			{
				//各コントロール初期設定
				SetUIItems();

				//イベントハンドラ設定
				SetEventHandler();

				//View共通処理
				vcHelper.ViewLoaded();

				//アクティベーション処理
				InitActivation();

				//ページ初期化処理フラグON
				isLoaded = true;
			}
		};
	}

	//Viewモデルの変更レシーバ
	private void Vmodel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		// The shared view model also raises events while other pages are shown, so only the
		// visible, fully loaded page reacts.
		if (Application.Current?.MainPage is AppShell shell && shell.CurrentPage == this && isLoaded)
		{
			//ファンクションキー変更メッセージ受信
			if (e.PropertyName == "FunctionKey")
			{
				string funcKey = vmodel.FunctionKey;
				if (funcKey == "F1")
				{
					if (BackButton.IsVisible == true)
					{
						// Passing null is fine because the handler never reads sender or e.
						BackButton_Clicked(null, null);
					}
				}
				else if (funcKey == "F2")
				{
				}
				else if (funcKey == "F3")
				{
				}
				else if (funcKey == "F4")
				{
				}
			}

			//入力データ受信
			if (e.PropertyName == "ReceivedKeyData")
			{
				vcHelper.KeyRecv(vmodel.ReceivedKeyData);
			}
		}
	}

	/// <summary>
	/// 各コントロールの初期設定取得
	/// </summary>
	void SetUIItems()
	{
		//タイトル
		TitleLabel.Text = "デバイス情報";

		//メニュー表示制御
		vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
	}

	/// <summary>
	/// イベントハンドラ設定
	/// </summary>
	void SetEventHandler()
	{
		//ScrollView用イベントハンドラ設定
		ps.SetEventHandler(this, HeaderScrollView);

		//ボタンイベントハンドラ
		BackButton.Clicked += BackButton_Clicked;
		// Tapping the label acts the same as pressing the button.
		var bTap = new TapGestureRecognizer();
		bTap.Tapped += BackButton_Clicked;
		BackLabel.GestureRecognizers.Add(bTap);
	}

	/// <summary>
	/// 画面独自のバックボタン制御
	/// </summary>
	/// <returns></returns>
	protected override bool OnBackButtonPressed()
	{
		//標準の戻るボタン動作を無効にする
		return true;
	}

	/// <summary>
	/// バックボタンクリック時
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void BackButton_Clicked(object? sender, EventArgs e)
	{
		//前ページに戻る
		PopAsync();
	}

	/// <summary>
	/// アクティベーション処理
	/// </summary>
	void InitActivation()
	{
		// The model string comes from MAUI's DeviceInfo, and its format depends on the platform.
		ModelNameDisplayLabel.Text = Microsoft.Maui.Devices.DeviceInfo.Current.Model;
	}

	/// <summary>
	/// ページから抜ける
	/// </summary>
	private void PopAsync()
	{
		//イベント解除
		vmodel.PropertyChanged -= Vmodel_PropertyChanged;

		//VC終了処理
		vcHelper.ViewUnloaded();

		//前ページに戻る
		Navigation.PopAsync(false);

		//ページ処理の完了通知を受け取るタイミングにて呼い出す用デリゲート
		OnPageResult?.Invoke();
	}

	//--------------------------------------------------------------
	// IBasePage
	//--------------------------------------------------------------

	public void PageStatusUpdate(string element)
	{

	}

	public InputView? GetCurrentEntry()
	{
		// Returning null tells callers the page has no input field that can take focus.
		return null;
	}

	public ScannerTargetItem GetScannerTargetItem()
	{
		//スキャン取込対象項目を返す(スキャン取込対象がない場合 default値を返す)
		return ScannerTargetItem.Default;
	}

	//--------------------------------------------------------------
	// IBasePage END
	//--------------------------------------------------------------
}
