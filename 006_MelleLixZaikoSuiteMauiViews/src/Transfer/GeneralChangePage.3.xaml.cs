using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using System.Reflection.Emit;
using Android.Content;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Repository;
using Plugin.Maui.Audio;
using MelleLix.ZaikoSuite.Maui.Utility;
using MelleLix.ZaikoSuite.Maui.ViewModels;
using MelleLix.ZaikoSuite.DataModel.Logs;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

/// <summary>
/// 一般変更
/// </summary>
public partial class GeneralChangePage : ContentPage, IBasePage
{
    /// <summary>
    /// ページの状態
    /// </summary>
    public enum PageStatus
    {
        /// <summary>
        /// 確認
        /// </summary>
        Confirm = 0,

        /// <summary>
        /// 移動先入力
        /// </summary>
        DescLocationSourceInput,

        /// <summary>
        /// 状態入力
        /// </summary>
        StockStatusInput,

        /// <summary>
        /// 数入力
        /// </summary>
        QuantityInput
    }

    /// <summary>
    /// Sets visibility, title highlight, footer buttons and entry keyboard for one step. The footer
    /// types start as Space and only those whose button ends up visible are passed to the input
    /// footer menu at the end.
    /// </summary>
    private void EnableControls(GeneralChangePage.PageStatus status)
    {
        FooterMenuType leftBtnType = FooterMenuType.Space;
        FooterMenuType switchBtnType = FooterMenuType.Space;
        FooterMenuType dstLocBtnType = FooterMenuType.Space;
        FooterMenuType skipBtnType = FooterMenuType.Space;

        //物品コード表示
        if (vmodel.SystemSettings.DisplayArticleCode)
        {
            ArticleCodeLabel.IsVisible = true;
        }
        else
        {
            //バーコードITFまたはJANGでスキャンした場合で物品コードパラメータが非表示状態であった場合。
            if(vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = true;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
            ArticleNameLabel.IsVisible = true;
        }

        // The main entry is shown for location and quantity input, and the second entry only while
        // entering stock status; in Confirm neither is shown.
        InputEntry.IsVisible = status != PageStatus.Confirm && status != PageStatus.StockStatusInput;
        InputEntry2.IsVisible = status != PageStatus.Confirm && status == PageStatus.StockStatusInput;

        if (status == PageStatus.DescLocationSourceInput)
        {
            LocationTitleLabel.TextColor = Colors.White;
            LocationTitleLabel.Background = (Microsoft.Maui.Controls.Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");
        }
        else
        {
            LocationTitleLabel.TextColor = Colors.Black;
            LocationTitleLabel.Background = (Microsoft.Maui.Controls.Brush)vmodel.GetResourceDictionaryColors("Transparent");
        }

        if (status == PageStatus.StockStatusInput)
        {
            StockStatusTitleLabel.TextColor = Colors.White;
            StockStatusTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");
        }
        else
        {
            StockStatusTitleLabel.TextColor = Colors.Black;
            StockStatusTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
        }

        if (status == PageStatus.QuantityInput)
        {
            QuantityTitleLabel.TextColor = Colors.White;
            QuantityTitleLabel.Background = (Microsoft.Maui.Controls.Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");
        }
        else
        {
            QuantityTitleLabel.TextColor = Colors.Black;
            QuantityTitleLabel.Background = (Microsoft.Maui.Controls.Brush)vmodel.GetResourceDictionaryColors("Transparent");
        }

        BackLabel.Text = "戻る";
        leftBtnType = FooterMenuType.Back;

        switchBtnType = FooterMenuType.InputChange;
        // InputChange is fetched first but is overwritten in both branches that show the switch
        // button, so it is never displayed.
        var custombtnStock = CommonFunc.GetFotterImageAndTitle(switchBtnType);
        if (status == PageStatus.DescLocationSourceInput || status == PageStatus.StockStatusInput)
        {
            switchBtnType = FooterMenuType.StockCall;
            custombtnStock = CommonFunc.GetFotterImageAndTitle(switchBtnType);
            SwitchLabel.Text = custombtnStock.Item2;
            SwitchButton.Source = ImageSource.FromFile(custombtnStock.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            switchBtnType = FooterMenuType.InputAssist;
            custombtnStock = CommonFunc.GetFotterImageAndTitle(switchBtnType);
            SwitchLabel.Text = custombtnStock.Item2;
            SwitchButton.Source = ImageSource.FromFile(custombtnStock.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }
        // The standard location shortcut appears only for location input, and only when the
        // article's standard location has a non-empty code.
        if (status == PageStatus.DescLocationSourceInput)
        {
            if (vcHelper.resultDetail.Article.StandardLocation != null
                && !string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
                dstLocBtnType = FooterMenuType.StandardLocation;
                var custombtnStd = CommonFunc.GetFotterImageAndTitle(dstLocBtnType);
                StdLocationLabel.Text = custombtnStd.Item2;
                StdLocationButton.Source = ImageSource.FromFile(custombtnStd.Item1);
                StdLocationButton.IsVisible = true;
                StdLocationLabel.IsVisible = true;
            }
            else
            {
                StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
            }
        }
        else
        {
            StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
        }
        // Skip is the fallback image and title; the QuantityInput branch keeps it, and the button
        // is hidden in that step anyway.
        var custombtn = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
        if (status == PageStatus.Confirm)
        {
            skipBtnType = FooterMenuType.Register;
            custombtn = CommonFunc.GetFotterImageAndTitle(skipBtnType);
            SkipButton.Source = ImageSource.FromFile(custombtn.Item1);
            // Register is offered only after a destination location or an end stock status has
            // been entered; a quantity change alone does not show it.
            if (DestLocationDisplayLabel.Text != "" || StockStatusEndDisplayLabel.Text != "")
            {
                SkipButton.IsVisible = true;
                SkipLabel.IsVisible = true;
            }
            else
            {
                SkipButton.IsVisible = false;
                SkipLabel.IsVisible = false;
            }
        }
        else if (status == PageStatus.DescLocationSourceInput)
        {
            skipBtnType = FooterMenuType.Clear;
            custombtn = CommonFunc.GetFotterImageAndTitle(skipBtnType);
            if(DestLocationDisplayLabel.Text != "")
            {
                SkipButton.IsVisible = true;
                SkipLabel.IsVisible = true;
            }
            else
            {
                SkipButton.IsVisible = false;
                SkipLabel.IsVisible = false;
            }
            InputTitleLabel.Text = "ﾛｹ\n→";

            // The entry is pre-filled with the value already chosen, so returning to a step lets
            // the user edit rather than retype it.
            InputEntry.Text = DestLocationDisplayLabel.Text;
            // Email keyboard gives letters and symbols, since location codes may not be purely
            // numeric.
            InputEntry.Keyboard = Keyboard.Email;
            InputDummyLabel.IsVisible = false;
        }
        else if (status == PageStatus.StockStatusInput)
        {
            skipBtnType = FooterMenuType.Clear;
            custombtn = CommonFunc.GetFotterImageAndTitle(skipBtnType);
            if (StockStatusEndDisplayLabel.Text != "")
            {
                SkipButton.IsVisible = true;
                SkipLabel.IsVisible = true;
            }
            else
            {
                SkipButton.IsVisible = false;
                SkipLabel.IsVisible = false;
            }
            InputTitleLabel.Text = "状\n→";

            InputEntry2.Text = StockStatusEndDisplayLabel.Text;
            InputDummyLabel.IsVisible = false;
        }
        else if (status == PageStatus.QuantityInput)
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
            InputTitleLabel.Text = "数";

            InputEntry.Text = QuantityDisplayLabel.Text;
            ps.SetQuantityKeyboard(InputEntry);

            InputDummyLabel.IsVisible = false;
        }

        // Applied after the branches so the image and title match whichever footer type the branch
        // selected.
        SkipButton.Source = ImageSource.FromFile(custombtn.Item1);
        SkipLabel.Text = custombtn.Item2;

        // ロット1
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1DisplayLabel.IsVisible = true;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2DisplayLabel.IsVisible = true;
        }

        // With a destination shown, the two value columns share width 6:6; otherwise the last
        // column collapses to Auto.
        if (DestLocationDisplayLabel.Text != "")
        {
            DestLocationLabel.IsVisible = true;
            DestLocationDisplayLabel.IsVisible = true;
            DetailGrid3.ColumnDefinitions = new ColumnDefinitionCollection()
        {
            new ColumnDefinition {Width = GridLength.Auto },
            new ColumnDefinition { Width=new GridLength(6, GridUnitType.Star)},

            new ColumnDefinition {Width = GridLength.Auto },
            new ColumnDefinition { Width=new GridLength(6, GridUnitType.Star)}
        };
        }
        else
        {
            DestLocationLabel.IsVisible = false;
            DestLocationDisplayLabel.IsVisible = false;
            DetailGrid3.ColumnDefinitions = new ColumnDefinitionCollection()
        {
            new ColumnDefinition {Width = GridLength.Auto },
            new ColumnDefinition {Width = GridLength.Star },

            new ColumnDefinition {Width = GridLength.Auto },
            new ColumnDefinition {Width = GridLength.Auto }
        };

        }

        // The source location frame turns dark grey once a destination exists, marking it as the
        // value being replaced; the same rule applies to start stock status.
        if (DestLocationDisplayLabel.Text != "")
        {
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }
        else
        {
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.BlueFrameStyle);
        }
        StockStatusEndDisplayLabel.IsVisible = StockStatusLabel.IsVisible = StockStatusEndDisplayLabel.Text != "";
        if (StockStatusEndDisplayLabel.Text != "")
        {
            ps.SetDrawble(StockStatusStartDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }
        else
        {
            ps.SetDrawble(StockStatusStartDisplayLabel, DrawbleType.BlueFrameStyle);
        }
        QuantityDisplayLabel.IsVisible = true;
        // Guidance shows only while nothing has changed: no destination, no new status, and the
        // quantity still equal to its comparison label.
        GuidanceLabel.IsVisible = DestLocationDisplayLabel.Text == "" && StockStatusEndDisplayLabel.Text == "" && QuantityDisplayLabel.Text == QuantityDisplayLabel2.Text;
        InputGrid.IsVisible = status != PageStatus.Confirm;
        InputTitleLabel.IsVisible = status != PageStatus.Confirm;
        InputScanButton.IsVisible = status != PageStatus.Confirm && status != PageStatus.StockStatusInput;
        InputChangeButton.IsVisible = status == PageStatus.StockStatusInput;
        InputScanButton.IsVisible = status != PageStatus.Confirm && status != PageStatus.StockStatusInput;
        //スキャンボタンOFF指定
        if (status == PageStatus.QuantityInput)
        {
            if (vmodel.ScanButtonOffQuantity == true)
            { InputScanButton.IsVisible = false; }
        }
        else
        {
            if (vmodel.ScanButtonOff == true && status != PageStatus.StockStatusInput)
            { InputScanButton.IsVisible = false; }
        }
        // GetCurrentEntry always returns InputEntry, so the footer menu is attached to it even
        // during stock status input.
        var currEntry = GetCurrentEntry();
        if (currEntry != null)
        {
            var tabIndex = 1;
            ps.SetInputFooterMenu(currEntry, this, InputDummyStack, tabIndex, BackButton.IsVisible ? leftBtnType : FooterMenuType.Space,
                SwitchButton.IsVisible ? switchBtnType : FooterMenuType.Space, StdLocationButton.IsVisible ? dstLocBtnType : FooterMenuType.Space, SkipButton.IsVisible ? skipBtnType : FooterMenuType.Space);
        }
    }

    /// <summary>
    /// 現在の入力エントリーを返す
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
    {
        InputView entry = null;
        entry = InputEntry;
        return entry;
    }

    /// <summary>
    /// Only location and quantity steps direct the scanner to a specific item; every other step
    /// uses Default.
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        var item = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.DescLocationSourceInput:
                item = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                item = ScannerTargetItem.Quantity;
                break;
        }
        return item;
    }

    private void PopAsync()
    {
        // Unsubscribes before leaving so the view model no longer calls into this page after it is
        // popped.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        // The result callback runs after navigation is requested, without waiting for the pop to
        // finish.
        this.OnPageResult?.Invoke();
    }
}
