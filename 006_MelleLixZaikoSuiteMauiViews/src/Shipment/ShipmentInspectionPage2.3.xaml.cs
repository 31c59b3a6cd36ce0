using System.Runtime.CompilerServices;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Core.HardInfo;
using MelleLix.ZaikoSuite.Maui.PageHelper;
using MelleLix.ZaikoSuite.Maui.Platforms;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.SystemManagement;
using Microsoft.Maui.Controls;
namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionPage2 :ContentPage, IBasePage, IArticleInputPage
{    
    #region 共通処理
    private void ArticleDispClear()
    {
        // The article is replaced with a new instance rather than null, so later reads of
        // resultDetail.Article still find an object.
        vcHelper.resultDetail.Article = new();
        ArticleEntry.Text = "";
        // A full-width space keeps the barcode and code labels at their height when empty, unlike
        // the name and unit labels.
        ArticleBarcodeLabel.Text = CommonFunc.ZENKAKU_SPACE;
        ArticleCodeLabel.Text = CommonFunc.ZENKAKU_SPACE;
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.labelPackageQuantityString = "";
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageShipmentLabel.IsVisible = false;
    }
    /// <summary>
    /// 「戻り」「終了」ことの変数クリア
    /// </summary>
    private void AllClear()
    {
        // Clearing the slip entry stops a reopened screen from resuming the previous shipping
        // order.
        vmodel.SlipDict["Q_ShipmentSlip"] = null;
        vcHelper.resultDetail = new();
        CounterLabel.Text = "";
        LocationEntry.Text = "";
        QuantityEntry.Text = "";
        // ArticleDispClear runs after resultDetail is replaced, so it clears the article on the
        // new instance.
        ArticleDispClear();
        // The input mode returns to the system default, article code or article name, so a switch
        // made during the last job does not carry over.
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch?
            InputMode.ArticleCode : InputMode.ArticleName;
    }
    #endregion
    #region 画面制御
    /// <summary>
    /// 画面制御
    /// </summary>
    /// <param name="status"></param>
    private void EnableControls(PageStatus status)
    {
        FooterMenuType fb1 = FooterMenuType.Space;
        FooterMenuType fb2 = FooterMenuType.Space;
        FooterMenuType fb3 = FooterMenuType.Space;
        FooterMenuType fb4 = FooterMenuType.Space;

        ArticleDisplayLabel.Text = ArticleEntry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        if (String.IsNullOrEmpty(QuantityEntry.Text) == false)
        {
            Decimal decQty = 0;
            // When parsing fails, decQty stays 0 and the label shows zero rather than the raw
            // text. Converting to Quantity formats the value the same way as other quantities.
            Decimal.TryParse(QuantityEntry.Text, out decQty);
            Quantity qty = decQty;
            QuantityDisplayLabel.Text = qty.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }

        #region スキャンボタンの制御
        if (vmodel.ScanButtonOff)
        {
            ArticleScanButton.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        else
        {
            ArticleScanButton.IsVisible = (status == PageStatus.ArticleInput);
            LocationScanButton.IsVisible = (status == PageStatus.LocationInput);
        }
        if (vmodel.ScanButtonOffQuantity)
        {
            QuantityScanButton.IsVisible = false;
        }
        else
        {
            QuantityScanButton.IsVisible = (status == PageStatus.QuantityInput);
        }

        #endregion
        if (vmodel.SystemSettings.DisplayArticleCode)
        {
            // The code label stays hidden while typing an article, unless an inspection is already
            // working, so the locked line's code remains visible.
            ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput) || isInspectionWorking;
        }
        else
        {
            // When code display is off, the code label can still show if ITF/JAN data was read.
            if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput) || isInspectionWorking;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
        }

        if (status != PageStatus.InspectionDone)
        {
            if (status == PageStatus.ArticleInput)
            {
                ArticleInputModeLabel.IsVisible = true;
            }
            else
            {
                ArticleInputModeLabel.IsVisible = false; 
            }
        }

        #region モード切替ボタンの制御

        // This assignment runs after the block above, so the mode label always follows article
        // input, including in InspectionDone.
        InputSwitchButton.IsVisible = (status == PageStatus.ArticleInput);
        ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput);
        #endregion

        #region その他装飾ラベルの制御
        StockMinusLabel.IsVisible = (status == PageStatus.StockQuantityCheck);
        StockMinusLabel.Text = "在庫マイナス！";
        InspectionDoneLabel.IsVisible = (status == PageStatus.InspectionDone);
        #endregion
        #region フッターのボタン制御
        BackLabel.Text = "戻る";
        fb1 = FooterMenuType.Back;
        BackButton.IsVisible = (status != PageStatus.InspectionDone);
        BackLabel.IsVisible = (status != PageStatus.InspectionDone);

        fb2 = FooterMenuType.InputChange;
        var fi = CommonFunc.GetFotterImageAndTitle(fb2);
        if (status == PageStatus.QuantityInput)
        {
            fb2 = FooterMenuType.InputAssist;
            fi = CommonFunc.GetFotterImageAndTitle(fb2);
            SwitchLabel.Text = fi.title;
            SwitchButton.Source = ImageSource.FromFile(fi.imagePass);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }


        // Quantity input can be entered directly from article input only after a line has been
        // fixed by Detailfixed.
        if (status == PageStatus.ArticleInput && isInspectionWorking)
        {
            fb3 = FooterMenuType.QuantityInput;
           var fi3 = CommonFunc.GetFotterImageAndTitle(fb3);
            StdLocationLabel.Text = fi3.title;
            StdLocationButton.Source = ImageSource.FromFile(fi3.imagePass);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else
        {
            StdLocationButton.IsVisible = false;
            StdLocationLabel.IsVisible = false;
        }

        fb4 = FooterMenuType.Skip;
        var fi4 =CommonFunc.GetFotterImageAndTitle(fb4);
        if (status == PageStatus.ArticleInput)
        {
            fb4 = FooterMenuType.CompulsionRegister;
            fi4 = CommonFunc.GetFotterImageAndTitle(fb4);
        }
        else if (status == PageStatus.StockQuantityCheck)
        {
            fb4 = FooterMenuType.Continue;
            fi4 = CommonFunc.GetFotterImageAndTitle(fb4);
        }
        else if (status == PageStatus.ShortageConfirm)
        {
            fb4 = FooterMenuType.Done;
            fi4 = CommonFunc.GetFotterImageAndTitle(fb4);
        }
        SkipLabel.Text = fi4.title;
        SkipButton.Source = ImageSource.FromFile(fi4.imagePass);
        
        // Skip shows in article input only once an inspection is working, and in every status
        // other than article input, quantity input and inspection done. Its title and icon depend
        // on the status (forced register, continue, done or skip).
        if ((status == PageStatus.ArticleInput && isInspectionWorking) ||
            (status != PageStatus.ArticleInput && status != PageStatus.QuantityInput && status != PageStatus.InspectionDone))
        {
            SkipButton.IsVisible = true;
            SkipLabel.IsVisible = true;
        }
        else
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
        }
        #endregion
        #region 各入力エントリとラベルの制御
        ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
        ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);
        // When locations are unused, the location entry and label keep whatever visibility they
        // already had.
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = (status == PageStatus.LocationInput);
            LocationDisplayLabel.IsVisible = (status != PageStatus.LocationInput);
        }
        QuantityEntry.IsVisible = (status == PageStatus.QuantityInput);
        QuantityDisplayLabel.IsVisible = (status != PageStatus.QuantityInput);

        #endregion
        // GetCurrentEntry returns null for statuses without an input entry, so the footer menu is
        // not rebuilt in those states.
        var entry = GetCurrentEntry();
        if (entry !=null)
        {
            // The footer menu receives only the buttons that are visible for this status. Hidden
            // ones are passed as Space, so the hardware footer keys match the on-screen buttons.
            ps.SetFooterManu(entry, BackButton.IsVisible?fb1:FooterMenuType.Space,
                                    SwitchButton.IsVisible?fb2:FooterMenuType.Space,
                                    StdLocationButton.IsVisible?fb3:FooterMenuType.Space,
                                    SkipButton.IsVisible?fb4:FooterMenuType.Space);
        }
        // A positive targetIndicationDetailNo means a single order line is locked. The detail area
        // is then tinted and given the darker frame, and the non-positive case resets both.
        if (targetIndicationDetailNo > 0) {
            Quantity indicationQuantity = targetIndicationDetail.Quantity;
            Quantity undoneRealQuantity = targetIndicationDetail.UndoneRealQuantity;
            IndicationQuantityDisplayLabel.Text = indicationQuantity.ToString();
            TotalQuantityTitleLabel.Text = "残";
            TotalQuantityDisplayLabel.Text = undoneRealQuantity.ToString();

            // The remaining-quantity fields show only while the undone quantity is below the
            // indicated one. For example, indication 10 with undone 4 gives 6 > 0, so "残 4" is
            // shown, while undone 10 hides them.
            bool isRemaining = indicationQuantity - undoneRealQuantity > 0;
            TotalQuantitySpaceLabel.IsVisible = isRemaining;
            TotalQuantityTitleLabel.IsVisible = isRemaining;
            TotalQuantityDisplayLabel.IsVisible = isRemaining;
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }
        else {
            TotalQuantitySpaceLabel.IsVisible = false;
            TotalQuantityTitleLabel.IsVisible = false;
            TotalQuantityDisplayLabel.IsVisible = false;

            TotalQuantityDisplayLabel.Text = "";
            IndicationQuantityDisplayLabel.Text = "";
            InputTotalQuantityDisplayLabel.Text = "";
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
        }
        // Star columns let the indicated and remaining values share the width when both are shown.
        // Otherwise all four columns shrink to their content.
        if (TotalQuantityTitleLabel.IsVisible){
            DetailGrid3.ColumnDefinitions = new ColumnDefinitionCollection {
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Star },
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Star }
            };
        }
        else {
            DetailGrid3.ColumnDefinitions = new ColumnDefinitionCollection {
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Auto }
            };
        }
    }
    /// <summary>
    /// 現在Visibleになっている入力エントリを返します
    /// </summary>
    /// <returns></returns>
    public InputView? GetCurrentEntry()
    {
        InputView entry = null;  // 入力開始待機
        switch (pageStatus)
        {
            case PageStatus.LocationInput:
                entry = LocationEntry;
                break;
            case PageStatus.ArticleInput:
                entry = ArticleEntry;
                break;
            case PageStatus.QuantityInput:
                entry = QuantityEntry;
                break;
        }
        return entry;
    }
    /// <summary>
    /// 現在VisibleになっているEntryの内容に合わせたスキャンの対象を返す
    /// </summary>
    /// <returns></returns>
    public ScannerTargetItem GetScannerTargetItem()
    {
        // Statuses without an input entry scan with the Default target.
        var returnValue = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    returnValue = ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    returnValue = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    // Any input mode other than name or code scans as a key code.
                    returnValue = ScannerTargetItem.Keycode;
                }
                break;
            case PageStatus.LocationInput:
                returnValue = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                returnValue = ScannerTargetItem.Quantity;
                break;
        }
        return returnValue;
    }
    #endregion
    #region 出荷検品の開始と終了
    /// <summary>
    /// 出荷検品の開始
    /// </summary>
    /// <param name="slip"></param>
    private void StartInspection(ShipmentIndicationSlip? slip)
    {
        int shipCount = 0;
        // containsLocationSpecified is reset before counting so that a previous slip cannot leave
        // it set.
        containsLocationSpecified = false;
        if (slip != null)
        {
            foreach (var detail in slip.Details)
            {
                // Lines closed by a shortage count as finished alongside completed ones.
                if (detail.IsDone || detail.IsShortageDone)
                {
                    shipCount++;
                }
                if (detail.Location.Code.CodeValue != "")
                {
                    containsLocationSpecified = true;
                }
            }
        }
        // Both numbers are zero-padded to three digits, for example 3 of 12 lines gives "003/012".
        // A null slip gives "000/000".
        CounterLabel.Text = shipCount.ToString("000") + "/" + (slip?.Details.Count ?? 0).ToString("000");
    }
    #endregion

    #region 制御
    /// <summary>
    /// 明細が1件の時は、明細情報を内部に保存し、商品のリソースを更新
    /// </summary>
    /// <param name="detailListCount"></param>
    private void Detailfixed(int detailListCount) {
        // With no matching lines, the current target and labels stay as they are.
        if (detailListCount == 0)
        {
            return;
        }
        else if (detailListCount == 1 || pageStatus == PageStatus.QuantityInput)
        {
            targetIndicationDetail = new();
            targetIndicationDetail.DetailNo = targetIndicationDetailNo = detailList[0].DetailNo;
            targetIndicationDetail.Article = detailList[0].Article;
            targetIndicationDetail.Lot = detailList[0].Lot;
            targetIndicationDetail.Lot2 = detailList[0].Lot2;
            targetIndicationDetail.Location = detailList[0].Location;
            targetIndicationDetail.StockStatus = detailList[0].StockStatus;
            targetIndicationDetail.Quantity = detailList[0].Quantity;
            targetIndicationDetail.UndoneRealQuantity = detailList[0].UndoneRealQuantity;
            // The name label is written unless picture display is on, the article has an image URL
            // and the name label is still empty.
            if (!vmodel.SystemSettings.SearchConditionShowPicture || (CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article) == "" || ArticleNameLabel.Text != ""))
            {
                if (vcHelper.resultDetail.Article != null)
                {
                    // targetIndicationDetailNo was just set from detailList[0], so this branch
                    // depends on that line having a positive DetailNo.
                    if (targetIndicationDetailNo > 0) {
                        ArticleNameLabel.Text = targetIndicationDetail.Article.ShortNameOrCombinedName;
                    } else {
                        ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
                    }
                }
            }
            
            ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;
            isInspectionWorking = true;
        } else {
            // With several matches and no inspection in progress, a target left over from an
            // earlier scan is dropped. This stops the highlighted colours and the remaining
            // quantity from showing a line that no longer applies.
            if (isInspectionWorking == false && targetIndicationDetailNo > 0) {
                targetIndicationDetailNo = 0;
                targetIndicationDetail = new();
            }
            if (vcHelper.resultDetail.Article != null) {
                if (targetIndicationDetailNo > 0) {
                    ArticleNameLabel.Text = targetIndicationDetail.Article.ShortNameOrCombinedName;
                } else {
                    ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
                }
            }
            // A fixed target wins over the scanned article for the unit, the same as for the name
            // above.
            if (targetIndicationDetailNo > 0) {
                ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;
            } else {
                ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
            }
        }
    } 
    
    #endregion

    #region 終了処理
    /// <summary>
    /// 終了処理
    /// </summary>
    private void PopAsync()
    {
        // State is cleared and the PropertyChanged handler is detached before navigating away, so
        // the closed page no longer reacts to view-model changes. OnPageResult is raised last so
        // the caller sees the cleared state.
        AllClear();
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }
    #endregion
}
