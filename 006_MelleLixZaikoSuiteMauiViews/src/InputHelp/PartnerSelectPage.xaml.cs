/*
 * Lists the suppliers, customers or receivers a name search left in the shared view model and lets
 * the user pick one, then pops itself. The mode given to the constructor chooses both the title
 * and the MasterListOfDict key. A selection or the back label sets SelectedPartner and leaves
 * through PopAsync, which detaches the F1 handler from the singleton view model.
 */
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.InputHelp;

/// <summary>
/// 「仕入先／出荷先／納品先選択」画面。名称検索でヒットした取引先
/// （vmodel.MasterListOfDict["Q_Supplier" / "Q_Customer" / "Q_Receiver"]）から１つ選ぶ。
/// 選んだ取引先は SelectedPartner に入り、呼び出し元は Disappearing で受け取る。
/// </summary>
public partial class PartnerSelectPage : ContentPage
{
    /// <summary>
    /// 選ぶ取引先の種類
    /// </summary>
    public enum Mode { Supplier, Customer, Receiver }

    /// <summary>
    /// 表示する最大件数
    /// </summary>
    private const int MAX_COUNT = 30;

    private VCHelper vcHelper;
    private CommonViewModel vmodel;
    private Mode operatingMode;
    /// <summary>
    /// Set on the first selection so a later selection change cannot pop the page twice.
    /// </summary>
    private bool isSelected = false;

    /// <summary>
    /// 選ばれた取引先（戻るで閉じたときは null）
    /// </summary>
    public Partner SelectedPartner { get; private set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="mode">選ぶ取引先の種類</param>
    public PartnerSelectPage(Mode mode)
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        // Must be stored before DispPartners runs, because it chooses the list key and the title.
        operatingMode = mode;

        DispPartners();
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        var backTap = new TapGestureRecognizer();
        backTap.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(backTap);
    }

    /// <summary>
    /// 検索結果の取引先を並べる（最大 30 件、超えたら件数を赤で表示）
    /// </summary>
    private void DispPartners()
    {
        string key;
        switch (operatingMode)
        {
            case Mode.Supplier:
                TitleLabel.Text = ItemName.Instance[Items.Supplier] + "選択";
                key = "Q_Supplier";
                break;
            case Mode.Customer:
                TitleLabel.Text = ItemName.Instance[Items.Customer] + "選択";
                key = "Q_Customer";
                break;
            // Receiver and any other Mode value fall to this branch and read Q_Receiver.
            default:
                TitleLabel.Text = ItemName.Instance[Items.Receiver] + "選択";
                key = "Q_Receiver";
                break;
        }
        // Unlike the article picker, a missing, null or empty list does not throw, and the page
        // opens showing 0件. Entries that are not Partner are skipped.
        List<Partner> partners = vmodel.MasterListOfDict.TryGetValue(key, out var list) && list != null
            ? list.OfType<Partner>().ToList()
            : new List<Partner>();
        // With more than 30 partners, only the first 30 are listed, and the count, which then
        // reads 30件, turns red.
        if (partners.Count > MAX_COUNT)
        {
            partners = partners.Take(MAX_COUNT).ToList();
            CounterLabel.TextColor = Colors.Red;
        }
        CounterLabel.Text = partners.Count + "件";
        PartnerCollectionView.ItemsSource = partners.Select(p => new PartnerItem
        {
            Partner = p,
            PartnerCode = p.Code.CodeValue,
            PartnerName = p.ShortNameOrCombinedName,
        }).ToList();
    }

    private void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // A null or non-PartnerItem selection, or any change after the first pick, is ignored.
        if (isSelected || PartnerCollectionView.SelectedItem is not PartnerItem item)
        {
            return;
        }
        isSelected = true;
        vmodel.BeepOK();
        SelectedPartner = item.Partner;
        PopAsync();
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        SelectedPartner = null;
        PopAsync();
    }

    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // F1 は戻る（表示中の画面のときだけ）
        if (Application.Current?.MainPage is AppShell appShell && appShell.CurrentPage == this
            && e.PropertyName == nameof(vmodel.FunctionKey) && vmodel.FunctionKey == "F1")
        {
            BackButton_Clicked(null, null);
        }
    }

    protected override bool OnBackButtonPressed()
    {
        // Swallows the system back button, so leaving goes through the page's own back controls,
        // F1 or a selection.
        return true;
    }

    private void PopAsync()
    {
        // Detaches from the shared view model before popping, so F1 presses are no longer routed
        // to this page.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
    }
}
