/*
 * Holds one process-wide state object that pages bind to and subscribe to. FunctionKey,
 * ReceivedKeyData and CompletedKeyData raise PropertyChanged on every assignment; all other
 * properties raise nothing, so bindings to them do not refresh on change. Each subscribed page
 * receives every notification. A page must therefore filter by property name and by whether it is
 * the current page, and must unsubscribe when it leaves. The dictionaries carry data between
 * screens under string keys until something overwrites or removes it. Beep calls only record the
 * requested sound.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using StockRecord = MelleLix.ZaikoSuite.DataModel.Stock.Stock;
using StockSummaryRecord = MelleLix.ZaikoSuite.DataModel.Stock.StockSummary;

namespace MelleLix.ZaikoSuite.Maui;

/// <summary>
/// 全ページ共有の ViewModel（シングルトン）。
/// 各ページの BindingContext になり、ログイン状態・システム設定・画面間の受け渡しデータ・
/// 機能キーやスキャンデータの通知（PropertyChanged）・ビープ音・リソース参照を受け持つ。
/// </summary>
public class CommonViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// Created once during type initialization. Together with the private constructor, this makes
    /// Instance the only object of this type, so all pages read and write the same state.
    /// </summary>
    private static readonly CommonViewModel instance = new CommonViewModel();

    /// <summary>
    /// 唯一のインスタンス
    /// </summary>
    public static CommonViewModel Instance => instance;

    /// <summary>
    /// プロパティ変更通知
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    private CommonViewModel()
    {
        // The command's body is empty, so executing it when a page appears changes nothing.
        AppearingCommand = new Command(() => { });
    }

    /// <summary>
    /// プロパティ変更を通知する
    /// </summary>
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        // CallerMemberName supplies the setter's property name, for example "FunctionKey".
        // Handlers run synchronously on the setting thread before the setter returns; with no
        // subscribers, the null-conditional call does nothing.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #region 状態

    private string functionKey;
    /// <summary>
    /// 押された機能キー名（F1～F4, DpadUp, DpadDown）。同じキーが続けて押されても毎回通知する。
    /// </summary>
    public string FunctionKey
    {
        get => functionKey;
        // Every live subscriber gets this notification, including pages that are not on screen.
        // That is why SettingSubMenuPage checks that it is the current page before acting on F1.
        set { functionKey = value; OnPropertyChanged(); }
    }

    private string receivedKeyData;
    /// <summary>
    /// スキャナーなどから受け取ったデータ。設定のたびに通知する。
    /// </summary>
    public string ReceivedKeyData
    {
        get => receivedKeyData;
        set { receivedKeyData = value; OnPropertyChanged(); }
    }

    private string completedKeyData;
    /// <summary>
    /// 入力確定キー（Enter / Done）の通知。設定のたびに通知する。
    /// </summary>
    public string CompletedKeyData
    {
        get => completedKeyData;
        set { completedKeyData = value; OnPropertyChanged(); }
    }

    /// <summary>
    /// ログイン状態
    /// </summary>
    public LoginStatus LoginStatus { get; set; }

    /// <summary>
    /// システム設定
    /// </summary>
    public SystemSettings SystemSettings { get; set; }

    /// <summary>
    /// 端末が BHT（業務用ハンディ）か
    /// </summary>
    public bool DeviceIsBHT { get; set; }

    /// <summary>
    /// 端末がハードウェアキーボードを持つか
    /// </summary>
    public bool DeviceHasHardwareKeyboard { get; set; }

    /// <summary>
    /// 画面の幅
    /// </summary>
    public double DisplayWidth { get; set; }

    /// <summary>
    /// 画面の高さ
    /// </summary>
    public double DisplayHeight { get; set; }

    /// <summary>
    /// カメラスキャナーで読み取ったデータ
    /// </summary>
    public string ScannedData { get; set; }

    /// <summary>
    /// カメラスキャナーで読み取ったバーコードの種類
    /// </summary>
    public string BarcodeType { get; set; }

    /// <summary>
    /// 明細一覧で選んだ明細番号
    /// </summary>
    public int? DetailNo { get; set; }

    /// <summary>
    /// 数量入力補助の値（減算、加算、桁）
    /// </summary>
    public string[] QuantityInputAssist { get; set; } = [];

    /// <summary>
    /// 数量入力でソフトウェアキーボードを出さない
    /// </summary>
    public bool QuantitySoftwareKeyOff { get; set; }

    /// <summary>
    /// スキャンボタンを出さない
    /// </summary>
    public bool ScanButtonOff { get; set; }

    /// <summary>
    /// 数量のスキャンボタンを出さない
    /// </summary>
    public bool ScanButtonOffQuantity { get; set; }

    #endregion

    #region 画面間の受け渡しデータ

    /// <summary>マスタ（キー: "Q_Article" など）</summary>
    public Dictionary<string, Master> MasterDict { get; set; } = new Dictionary<string, Master>();

    /// <summary>マスタの一覧（キー: "Q_Article" など）</summary>
    public Dictionary<string, List<Master>> MasterListOfDict { get; set; } = new Dictionary<string, List<Master>>();

    /// <summary>伝票（キー: "Q_ArrivalSlip" など）</summary>
    public Dictionary<string, Slip> SlipDict { get; set; } = new Dictionary<string, Slip>();

    /// <summary>伝票明細（キー: "Q_ArrivalSlip" など）</summary>
    public Dictionary<string, SlipDetail> SlipDetailDict { get; set; } = new Dictionary<string, SlipDetail>();

    /// <summary>伝票明細の一覧（キー: "Q_ArrivalSlip" など）</summary>
    public Dictionary<string, List<SlipDetail>> SlipDetailListOfDict { get; set; } = new Dictionary<string, List<SlipDetail>>();

    /// <summary>検索条件（キー: "Q_Stock" など）</summary>
    public Dictionary<string, object> SearchConditionDict { get; set; } = new Dictionary<string, object>();

    /// <summary>検索結果（キー: "Q_Stock" など）</summary>
    public Dictionary<string, object> SearchResultDict { get; set; } = new Dictionary<string, object>();

    /// <summary>在庫（キー: "Q_Stock"）</summary>
    public Dictionary<string, StockRecord> StockDict { get; set; } = new Dictionary<string, StockRecord>();

    /// <summary>在庫状態の一覧</summary>
    public List<StockStatus> StockStatusList { get; set; }

    /// <summary>選んだ品目別在庫</summary>
    public StockSummaryRecord StockSummary { get; set; }

    /// <summary>品目別在庫の検索結果</summary>
    public List<StockSummaryRecord> StockSummaryList { get; set; }

    /// <summary>メッセージ画面に並べるメッセージ</summary>
    public List<CommonInfo.MessageInfo> MessageList { get; set; }

    #endregion

    #region バインド

    /// <summary>
    /// ページ表示時のコマンド（EventToCommandBehavior から呼ばれる）
    /// </summary>
    public ICommand AppearingCommand { get; }

    #endregion

    #region ビープ音

    /// <summary>
    /// 最後に鳴らしたビープ音
    /// </summary>
    public BeepType? LastBeep { get; private set; }

    /// <summary>
    /// ビープ音を鳴らす。音源のない端末では鳴らした種類を残すだけ。
    /// </summary>
    private void PlayBeep(BeepType beepType)
    {
        // Every Beep* wrapper lands here, and it only overwrites LastBeep with the requested
        // BeepType. Nothing is played in this method, and LastBeep stays null until the first
        // call.
        LastBeep = beepType;
    }

    /// <summary>ビープ(OK)</summary>
    public void BeepOK() => PlayBeep(BeepType.ShortBeep1);

    /// <summary>ビープ(検品明細スキャン完了)</summary>
    public void BeepLineEntry() => PlayBeep(BeepType.ShortBeep2);

    /// <summary>ビープ(完了)</summary>
    public void BeepComplete() => PlayBeep(BeepType.ShortBeep3);

    /// <summary>ビープ(登録)</summary>
    public void BeepRegister() => PlayBeep(BeepType.LongBeep);

    /// <summary>ビープ(NG)</summary>
    public void BeepNG() => PlayBeep(BeepType.ErrorShortBeep);

    /// <summary>ビープ(NG長音)</summary>
    public void BeepNGLong() => PlayBeep(BeepType.ErrorLongBeep1);

    /// <summary>ビープ(検品エラー)</summary>
    public void BeepInspectionError() => PlayBeep(BeepType.ErrorLongBeep3);

    #endregion

    #region リソース

    /// <summary>リソースキー名（タイトル文字色）</summary>
    public string TitleText_Color => nameof(TitleText_Color);

    /// <summary>リソースキー名（完了メッセージ背景色）</summary>
    public string MessageNoticeComplete_BackgroundColor => nameof(MessageNoticeComplete_BackgroundColor);

    /// <summary>リソースキー名（エラーメッセージ背景色）</summary>
    public string MessageNoticeError_BackgroundColor => nameof(MessageNoticeError_BackgroundColor);

    /// <summary>リソースキー名（メッセージタイトル文字サイズ 大）</summary>
    public string MessageNotice_TitleSize_Large => nameof(MessageNotice_TitleSize_Large);

    /// <summary>
    /// アプリのリソースから色を取り出す。ない場合は透明。
    /// </summary>
    public Color GetResourceDictionaryColors(string key)
    {
        // Application.Current is null before an application exists; in that case no lookup is
        // tried and the fallback applies.
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
        {
            if (value is Color color)
            {
                return color;
            }
            // A resource may hold either a Color or a SolidColorBrush, and from a brush only its
            // Color is taken. Any other resource type under the key falls through to the fallback.
            if (value is SolidColorBrush brush)
            {
                return brush.Color;
            }
        }
        // Transparent also covers missing keys, so a misspelled key draws nothing visible rather
        // than throwing.
        return Colors.Transparent;
    }

    /// <summary>
    /// アプリのリソースから数値（サイズ）を取り出す。ない場合は 0。
    /// </summary>
    public double GetResourceDictionaryStyles(string key)
    {
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
        {
            return Convert.ToDouble(value);
        }
        return 0;
    }

    /// <summary>
    /// フッターメニューの背景色（どの位置も共通のフッター背景色）
    /// </summary>
    public Color GetFooterMenuColor(int index)
    {
        // The index parameter is ignored. Every footer position gets Footer_BackgroundColor, or
        // Transparent if that key is absent.
        return GetResourceDictionaryColors("Footer_BackgroundColor");
    }

    #endregion
}
