using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.Maui.Messages;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Logics.Messages;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using Microsoft.Maui;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using MelleLix.ZaikoSuite.Framework.Definition;

namespace MelleLix.ZaikoSuite.Maui.Views.InputHelp;

public partial class QuantityInputPage : ContentPage, IBasePage
{
    // ページ区分
    enum PageStatus
    {
        PackagedQuantityInput,
        BoxQuantityInput,
        UnBoundQuantityInput,
        TotalQuantityConfirm,
    }

    /// <summary>
    /// 端数数量の入力処理
    /// </summary>
    /// <param name="inputData"></param>
    /// <param name="bartype"></param>
    private void UnBoundQuantityInputProcess(string inputData, string bartype)
    {
        try
        {
            Quantity unBoundQty = 0;

            if(!string.IsNullOrEmpty(inputData))
                vcHelper.QuantityInput(inputData, bartype, qty => unBoundQty = qty);

            UnBoundQuantityDisplayLabel.Text = UnBoundQuantityEntry.Text = unBoundQty.ToString();

            // The total is units per pack times number of packs plus loose units, read back from
            // the displayed fields. For example, 12 per pack, 3 packs and 5 loose gives 41.
            Quantity total = vcHelper.DecimalParse(PackagedQuantityDisplayLabel.Text) * vcHelper.DecimalParse(BoxQuantityEntry.Text) +
                vcHelper.DecimalParse(UnBoundQuantityEntry.Text);

            TotalQuantityDisplayLabel.Text = total.ToString();

            // A beep is sounded only for keypad entry; when the value came from a scan, no beep is
            // sounded here.
            if (!vcHelper.scanned)
                vmodel.BeepOK();

            TotalQuantityConfirmActivation();
        }
        catch (Exception exc)
        {
            // On failure the loose-unit field is cleared and focus goes back to the loose-unit
            // step.
            UnBoundQuantityEntry.Text = "";

            vcHelper.ExceptionHandling(exc, UnboundQuantityInputActivation);
        }

        return;
    }

    /// <summary>
    /// 入力中に発生する指定された状態をエミュレート
    /// </summary>
    /// <param name="element"></param>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // The flag is set for the whole dispatch and reset in finally, so it is cleared even
            // when a step throws.
            vcHelper.isPageStatusUpdate = true;

            // 基本数量入力中のイベント処理
            if (pageStatus == PageStatus.PackagedQuantityInput)
                PackagedQuantityInputOperation(element);

            // 梱包数量入力中のイベント処理
            else if (pageStatus == PageStatus.BoxQuantityInput)
                BoxQuantityInputOperation(element);

            // 端数数量入力中のイベント処理
            else if (pageStatus == PageStatus.UnBoundQuantityInput)
                UnBoundQuantityInputOperation(element);

            // 合計数量確認中のイベント処理
            else if (pageStatus == PageStatus.TotalQuantityConfirm)
                QuantityConfirmOperation(element);
        }
        catch (Exception exc)
        {
            vcHelper.ExceptionHandling(exc);
        }
        finally
        {
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// 基本数量入力中のイベント処理
    /// </summary>
    /// <param name="element"></param>
    void PackagedQuantityInputOperation(string? element)
    {
        // 数量テキスト変更
        if (element == "EL_TextChange")
        {
            if (vmodel.ScanButtonOffQuantity == true)
                return;

            PackagedQuantityScanButton.IsVisible = PackagedQuantityEntry.Text == "";
        }

        // 基本数量スキャン
        else if (element == "EL_InputScan")
        {
            PackagedQuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
        }

        // 数量入力完了
        else if (element == "EL_InputCompleted")
        {
            PackagedQuantityInputProcess(PackagedQuantityEntry.Text, "");
        }

        // 戻る
        else if (element == "EL_Back")
        {

            // With no preset units per pack, back leaves the page. Otherwise it returns to the
            // pack-count step, where units per pack was prefilled.
            if (unitQuantity == 0)
            {
                PopAsync();
                return;
            }
            BoxQuantityInputActivation();
        }
    }

    /// <summary>
    /// 梱包数量入力中のイベント処理
    /// </summary>
    /// <param name="element"></param>
    void BoxQuantityInputOperation(string? element)
    {
        // A completed entry is dropped while further events are disabled, so a repeated completion
        // cannot run the step twice.
        if (element == "EL_InputCompleted" && vcHelper.IsEnabledNextEvent() == false)
            return;

        // 数量テキスト変更
        if (element == "EL_TextChange")
        {
            if (vmodel.ScanButtonOffQuantity == true)
                return;

            BoxQuantityScanButton.IsVisible = BoxQuantityEntry.Text == "";
        }

        // 梱包数量スキャン
        else if (element == "EL_InputScan")
        {
            BoxQuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
        }

        // 入力補助
        else if (element == "EL_Assist")
        {
            // Switching to editing units per pack clears the pack count, because the count was
            // entered against the old units per pack.
            BoxQuantityEntry.Text = "";

            PackagedQuantityInputActivation();

            // The whole existing value is selected so that typing replaces it instead of
            // appending.
            PackagedQuantityEntry.CursorPosition = 0;
            PackagedQuantityEntry.SelectionLength = PackagedQuantityEntry.Text.Length;
        }

        // 数量入力完了
        else if (element == "EL_InputCompleted")
        {
            BoxQuantityInputProcess(BoxQuantityEntry.Text, "");
        }

        // 戻る
        else if (element == "EL_Back")
        {
            // Back from the pack-count step returns to units-per-pack entry only when no units per
            // pack was passed in. With a preset value there is no earlier step, so the page
            // closes.
            if (unitQuantity == 0)
            {
                // 数量をクリアする
                BoxQuantityEntry.Text = "";
                PackagedQuantityEntry.Text = "";

                // 入数数量フォーカスへ移行
                PackagedQuantityInputActivation();
            }
            else
            {
                PopAsync();
            }
        }
    }

    /// <summary>
    /// 端数数量入力中のイベント処理
    /// </summary>
    /// <param name="element"></param>
    void UnBoundQuantityInputOperation(string? element)
    {
        if (element == "EL_InputCompleted" && vcHelper.IsEnabledNextEvent() == false)
            return;

        // 数量テキスト変更
        if (element == "EL_TextChange")
        {
            if (vmodel.ScanButtonOffQuantity == true)
                return;

            UnBoundQuantityScanButton.IsVisible = UnBoundQuantityEntry.Text == "";
        }

        // 端数数量スキャン
        else if (element == "EL_InputScan")
        {
            UnBoundQuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
        }

        // 数量入力完了
        else if (element == "EL_InputCompleted")
        {
            UnBoundQuantityInputProcess(UnBoundQuantityEntry.Text, "");
        }

        // 戻る
        else if (element == "EL_Back")
        {
            // 端数数量をクリアする
            UnBoundQuantityEntry.Text = "";

            // 梱包数量をクリアする
            BoxQuantityEntry.Text = "";
            BoxQuantityInputActivation();
        }
    }

    /// <summary>
    /// 合計数量確認中のイベント処理
    /// </summary>
    /// <param name="element"></param>
    void QuantityConfirmOperation(string? element)
    {
        if (element == "EL_Register" && vcHelper.IsEnabledNextEvent() == false)
            return;

        if (element == "EL_Back")
        {
            // Leaving the confirm step clears the loose units and the total, so a stale total
            // cannot be registered after re-entry.
            UnBoundQuantityEntry.Text = "";
            TotalQuantityDisplayLabel.Text = "";

            UnboundQuantityInputActivation();
        }
        else if (element == "EL_Register")
        {
            vmodel.BeepOK();
            // The confirmed total is taken from the displayed label and handed to the caller
            // through TotalQuantity before the page closes.
            TotalQuantity = (Quantity)decimal.Parse(TotalQuantityDisplayLabel.Text);

            PopAsync();
        }
    }

    /// <summary>
    /// The hardware back key does nothing; stepping back goes only through the on-screen back
    /// button, so each step's clearing rules always apply.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // バックキー無効
        return true;
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    private void PackagedQuantityChangeButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Assist");
    }

    private void ConfirmButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Register");
    }

    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        var currentEntry = GetCurrentEntry();

        // The soft keyboard is hidden without awaiting it, so the scanner opens at once.
        if (currentEntry != null)
            _ = currentEntry.HideSoftInputAsync(CancellationToken.None);

        vcHelper.ShowScannerPage();
    }

    private void SetUIItems()
    {
        TitleLabel.Text = "数量詳細入力";

        // 基本数量
        unitQuantity = vcHelper.DecimalParse(PackagedQuantity);

        // A preset units per pack greater than zero fills the field and the display and skips the
        // first step.
        if (unitQuantity > 0)
        {
            PackagedQuantityEntry.Text = PackagedQuantityDisplayLabel.Text = PackagedQuantity;
        }

        // 各入力欄ラベル
        PackagedQuantityTitleLabel.Text = ItemName.Instance[Items.BasicQuantity];
        BoxQuantityTitleLabel.Text = ItemName.Instance[Items.ContainedQuantity];
        UnBoundQuantityTitleLabel.Text = ItemName.Instance[Items.ExtraQuantity];

        // 各入力欄ラベル（Entryのプレイスホルダー）
        PackagedQuantityEntry.Placeholder = ItemName.Instance[Items.BasicQuantityInputPlaceholder];
        BoxQuantityEntry.Placeholder = ItemName.Instance[Items.ContainedQuantityInputPlaceholder];
        UnBoundQuantityEntry.Placeholder = ItemName.Instance[Items.ExtraQuantityInputPlaceholder];

        ArticleUnitLabel.Text = ArticleUnit;
        ArticleUnitLabel2.Text = ArticleUnit;
        ArticleUnitLabel3.Text = ArticleUnit;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;
        ArticleUnitLabel2.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel2.MaxLines = 1;
        ArticleUnitLabel3.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel3.MaxLines = 1;

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(PackagedQuantityChangeButton, PackagedQuantityChangeLabel, 2);
        vcHelper.SetFooterMenuBackColor(ConfirmButton, ConfirmLabel, 4);

        vcHelper.SetQuantityAndUnitColumn(DetailGrid1);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid2);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid4);

        ps.SetQuantityKeyboard(PackagedQuantityEntry);
        ps.SetQuantityKeyboard(BoxQuantityEntry);
        ps.SetQuantityKeyboard(UnBoundQuantityEntry);

        if (unitQuantity == 0)
        {
            // 入数数量フォーカスへ移行
            PackagedQuantityInputActivation();
        }
        else
        {
            BoxQuantityInputActivation();
        }
    }
    
    private void PopAsync()
    {
        // The handler is detached before leaving, so the view model no longer calls into this page
        // after it closes.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;

        vcHelper.ViewUnloaded();
        // The page is popped without animation.
        Navigation.PopAsync(false);
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        // Callers receive the result through this callback, which runs after the page has
        // disappeared.
        AfterDisappearing?.Invoke();
    }
}
