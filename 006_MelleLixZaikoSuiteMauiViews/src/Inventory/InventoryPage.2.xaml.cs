using System.Runtime.Versioning;
using FFImageLoading.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.DataModel.Code;

namespace MelleLix.ZaikoSuite.Maui.Views.Inventory;

/// <summary>
/// 棚卸画面
/// </summary>
public partial class InventoryPage : ContentPage, IBasePage
{
    #region イベント処理
    /// <summary>
    /// 画面パターン別のロット１フォーカス時処理
    /// </summary>
    /// <param name="element">パターン</param>
    private void Lot1InputOperation(string element)
    {
        try
        {
            // Only completion and skip ask IsEnabledNextEvent(false) before running, so a repeated
            // key press cannot start a second pass; scan, assist and back go through without this
            // check.
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                    return;
            }

            Action<string> commonProcess = el =>
            {
                string code = "";
                string barcodeType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    code = Lot1Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    code = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot1Entry.HideSoftInputAsync();
                    Lot1Entry.Text = "";
                }

                // A GS1 lot input goes straight past lot 2; otherwise lot 2 is asked for only when
                // both the warehouse and the item use it, then status is skipped when the setting
                // says so.
                Lot1InputProcess(code, barcodeType, isGS1Input =>
                {
                    if (!isGS1Input &&
                        CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2InputActivation();
                        return;
                    }
                    if (vmodel.SystemSettings.StockStateEntrySkip)
                    {
                        QuantityInputActivation();
                        return;
                    }
                    StockStatusInputActivation();
                });
            };

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff)
                        break;
                    Lot1ScanButton.IsVisible = Lot1Entry.Text == "";
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    Lot1Entry.HideSoftInputAsync();
                    vmodel.BeepOK();
                    // The date picker calls back later, so its exceptions are caught here, since
                    // the outer try has returned by then.
                    vcHelper.LotDateSelect(Lot1Entry, vmodel.SystemSettings.DateFormatingLot1, () =>
                    {
                        try
                        {
                            commonProcess(element);
                        }
                        catch(Exception ex)
                        {
                            vcHelper.ExceptionHandling(ex);
                        }
                    });
                    break;
                // Back from lot 1 clears the item as well, since the item is the previous step.
                case "EL_Back":
                    Lot1Entry.HideSoftInputAsync();
                    Lot1Entry.Text = "";
                    ArticleDispClear();
                    ArticleInputActivation();
                    break;
                
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 画面パターン別のロット2フォーカス時処理
    /// </summary>
    /// <param name="element">パターン</param>
    private void Lot2InputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                    return;
            }

            Action<string> commonProcess = el =>
            {
                string code = "";
                string barcodeType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    code = Lot2Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    code = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot2Entry.HideSoftInputAsync();
                    Lot2Entry.Text = "";
                }

                Lot2InputProcess(code, barcodeType, () =>
                {
                    if (vmodel.SystemSettings.StockStateEntrySkip)
                    {
                        QuantityInputActivation();
                        return;
                    }
                    StockStatusInputActivation();
                });
            };

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff)
                        break;
                    Lot2ScanButton.IsVisible = Lot2Entry.Text == "";
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    Lot2Entry.HideSoftInputAsync();
                    vmodel.BeepOK();
                    vcHelper.LotDateSelect(Lot2Entry, vmodel.SystemSettings.DateFormatingLot2, () =>
                    {
                        try
                        {
                            commonProcess(element);
                        }
                        catch(Exception ex)
                        {
                            vcHelper.ExceptionHandling(ex);
                        }
                    });
                    break;
                case "EL_Back":
                    Lot2Entry.HideSoftInputAsync();
                    Lot2Entry.Text = "";
                    // Back from lot 2 returns to lot 1 only when the warehouse and the item use
                    // lot 1; otherwise it clears the item and goes back to item input.
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        Lot1InputActivation();
                    }
                    else
                    {
                        ArticleDispClear();
                        ArticleInputActivation();
                    }
                    break;
                
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 画面パターン別の在庫状態フォーカス時処理
    /// </summary>
    /// <param name="element">パターン</param>
    private void StockStatusInputOperation(string element)
    {
        try
        {
            if (element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                    return;
            }
            switch (element)
            {
                case "EL_InputCompleted":
                    QuantityInputActivation();
                    break;
                case "EL_Skip":
                    vmodel.BeepOK();
                    // Skip picks the first status entry, index 0.
                    StockStatusPicker_Completed(0);
                    break;
                case "EL_Back":
                    StockStatusEntry.Text = "";
                    vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                    
                    // After a QR or GS1 item scan, item and lots came from one code, so back
                    // returns to item input with all of them cleared.
                    if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        ArticleDispClear();
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                        break;
                    }

                    // A CODE128 lot 1 scan skips lot 2 on the way back, as it does going forward.
                    if (vcHelper.Lot1BarType != BARCODE.CODE128 &&
                        CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2Entry.Text = "";
                        Lot2InputActivation();
                        break;
                    }
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        Lot1InputActivation();
                        break;
                    }
                    ArticleDispClear();
                    ArticleInputActivation();
                    break;
                
            }
        } catch(Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }
    /// <summary>
    /// 画面パターン別の数量フォーカス時処理
    /// </summary>
    /// <param name="element">パターン</param>
    private void QuantityInputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                    return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOffQuantity)
                        break;
                    QuantityScanButton.IsVisible = QuantityEntry.Text == "";
                    break;
                case "EL_InputScan":
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    QuantityInputProcess(QuantityEntry.Text, "");
                    break;
                case "EL_Assist":
                    QuantityInputAssist();
                    break;
                case "EL_Back":
                    QuantityEntry.HideSoftInputAsync();
                    // Back from quantity resets the book quantity, the counted quantity and its
                    // null flag, so the display shows "－" until the item is looked up again.
                    QuantityEntry.Text = "";
                    (vcHelper.resultDetail as InventorySlipDetail).Quantity = 0;
                    (vcHelper.resultDetail as InventorySlipDetail).InventoryHTQuantity = 0;
                    (vcHelper.resultDetail as InventorySlipDetail).InventoryHTQuantityisNull = true;
                    StockStatusInputActivation();
                    break;
                // After a line is registered, the next line starts at location only when locations
                // are used and entered per time; otherwise the location is kept and entry starts
                // at item.
                case "EL_Register":
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        initialLocationSetting)
                    {
                        LocationInputActivation();
                        break;
                    }

                    ArticleInputActivation();
                    break;
                
            }
        }
        catch (Exception ex)
        {
            // On failure the quantity is cleared and focus returns to quantity input once the
            // error is dismissed.
            QuantityEntry.Text = "";
            vcHelper.ExceptionHandling(ex, () =>
            {
                QuantityInputActivation();
            });
        }
    }
    /// <summary>
    /// 画面パターン別の確認フォーカス時処理
    /// </summary>
    /// <param name="element">パターン</param>
    private void QuantityConfirmOperation(string element)
    {
        // Only the add and overwrite actions check IsEnabledNextEvent, which guards against a
        // double registration.
        if (element == "EL_QuantityAdd" || element == "EL_QuantityOverWrite")
        {
            if (!vcHelper.IsEnabledNextEvent(false))
                return;
        }

        try
        {
            switch (element)
            {
                case "EL_QuantityAdd":
                    RegistInventory(false);
                    break;
                // Overwrite clears the counted quantities already entered, so it needs an explicit
                // OK; cancel does nothing.
                case "EL_QuantityOverWrite":
                    vmodel.BeepNG();
                    vcHelper.ShowWarningMessage("上書き警告",
                        "入力済みのHT実棚数をクリアし登録します。\r\n上書きしてよろしいですか？",
                        () =>
                        {
                            RegistInventory(true);
                        },() =>
                        {
                        },
                        "OK","キャンセル");
                    break;
                case "EL_Register":
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        initialLocationSetting)
                    {
                        LocationInputActivation();
                        break;
                    }
                    ArticleInputActivation();
                    break;
                case "EL_Back":
                    QuantityEntry.Text = "";
                    pageStatus = PageStatus.QuantityInput;
                    ps.SetFocusAndHydeKeyboard(QuantityEntry);
                    EnableControls(pageStatus);
                    QuantityEntry.CursorPosition = 0;   
                    // The text was cleared just above, so this selection length is always 0.
                    QuantityEntry.SelectionLength = QuantityEntry.Text.Length;                    
                    vcHelper.QuantitySetFocus(QuantityEntry);                    
                    break;
                
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }
    #endregion
    #region 画面アクティベーション処理
    /// <summary>
    /// ロケーション入力有効化処理
    /// </summary>
    private void LocationInputActivation()
    {
        // The previous location is filled in only when entry is per time and the default setting
        // is not Initial; otherwise the field starts empty.
        if (initialLocationSetting && vmodel.SystemSettings.HT_LocationDefault != HT_LocationDefault.Initial)
            LocationEntry.Text = locationCodeDefault;
        else
            LocationEntry.Text = "";

        pageStatus = PageStatus.LocationInput;
        EnableControls(pageStatus);
        LocationEntry.SelectionLength = 0;

        // Same deferred main-thread pass as for quantity, so the default location text is fully
        // selected and typing replaces it.
        Task.Run(() =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                LocationEntry.CursorPosition = 0;
                LocationEntry.SelectionLength = LocationEntry.Text.Length;
                ps.SetFocusAndHydeKeyboard(LocationEntry);
                return;
            });
        });
    }
    /// <summary>
    /// 品目入力有効化処理
    /// </summary>
    private void ArticleInputActivation()
    {
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        ArticleNameLabel.MaxLines = 2;
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }
    /// <summary>
    /// ロット１入力有効化処理
    /// </summary>
    private void Lot1InputActivation()
    {
        vcHelper.labelPackageQuantityStringLotInput = "";
        pageStatus = PageStatus.Lot1Input;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot1Entry);
    }
    /// <summary>
    /// ロット2入力有効化処理
    /// </summary>
    private void Lot2InputActivation()
    {
        pageStatus = PageStatus.Lot2Input;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot2Entry);
    }
    /// <summary>
    /// 在庫状態入力有効化処理
    /// </summary>
    private void StockStatusInputActivation()
    {
        pageStatus = PageStatus.StockStatusInput;
        // Every visit to status input resets the choice to the first list entry; the list must not
        // be empty.
        vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
        StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
        EnableControls(pageStatus);
        StockStatusSetFocus();
    }
    /// <summary>
    /// 数量入力有効化処理
    /// </summary>
    private void QuantityInputActivation(bool isWait = false)
    {
        // An empty status code falls back to "00" while the shown name comes from the first list
        // entry; these match only if that entry's code is "00".
        if(vcHelper.resultDetail.StockStatus.Code.CodeValue == "") {
                vcHelper.resultDetail.StockStatus.Code.CodeValue = "00";
                StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
        }

        // 同じ値の場合も処理するため、null初期化後条件判定
        SKU sku = null;

        // The SKU lookup runs in the background while CheckNonTargetInventory runs here, so both
        // server calls overlap; sku starts null so a failed or empty lookup leaves resultDetail
        // unchanged.
        Task skuTask = Task.Run(() =>  
            sku = MakeInventorySKU() 
        );

        bool isExceptionSku = false;
        

        try
        {
            isExceptionSku = CheckNonTargetInventory();
        }
        catch(Exception ex)
        {
            string errMess = "";
            string subErrMess = "";

            // A JSON parse failure or the connection hint message is replaced by the generic
            // common error so staff see one message; any other exception is rethrown unchanged.
            if (ex.Message.StartsWith("Unexpected character encountered while parsing value") 
            || (vcHelper.GetErrorMessage(ex, ref errMess, ref subErrMess) && subErrMess == "インターネット接続に問題がないか確認してください。"))
            {
                throw new Exception( msgCommonError);
            }

            throw;
        }

        // For an out-of-count item the confirm returns to location input when locations are used,
        // otherwise to item input; the pending SKU task is not awaited on this path.
        if (isExceptionSku)
        {
            vmodel.BeepNG();
            vcHelper.ShowComfirmMessage("警告", "棚卸対象外です！",
                () =>
                {
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        LocationInputActivation();
                    else
                        ArticleInputActivation();
                });
            return;
        }

        // Waits for the SKU task before resultDetail is replaced, so DispQuantity reads the
        // looked-up book and counted quantities.
        if (!skuTask.IsCompleted)
        {
            skuTask.Wait();
        }
        // Only a non-null result replaces resultDetail; DispQuantity then casts it to
        // InventorySlipDetail and reads it without a null check.
        if (sku != null)
        {
            vcHelper.resultDetail = sku;
        }

        DispQuantity();

        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);
        QuantityEntry.SelectionLength = 0;

        // Cursor, selection and focus are set in a later main-thread pass so that EnableControls
        // has applied first and the whole quantity text ends up selected.
        Task.Run(async () =>
        {
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                ps.SetFocusAndHydeKeyboard(QuantityEntry);
            });
        });
    }
    /// <summary>
    /// 数量確認入力有効化処理
    /// </summary>
    private void QuantityConfirmActivation()
    {
        pageStatus = PageStatus.QuantityConfirm;
        EnableControls(pageStatus);
    }
    #endregion
    #region 共通処理
    /// <summary>
    /// ＨＴ登録処理
    /// </summary>
    private void RegistHT()
    {
        SKU sku = new SKU();
        sku.ArticleBarcode = new ArticleBarcode(vcHelper.resultDetail.Article.Barcode.CodeValue);
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.Lot = vcHelper.resultDetail.Lot;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.Lot2 = vcHelper.resultDetail.Lot2;
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.LocationCode = new LocationCode(vcHelper.resultDetail.Location.Code.CodeValue);
        }
        sku.WarehouseCode = new WarehouseCode(vmodel.LoginStatus.Warehouse.Code.CodeValue);
        sku.StockStatusCode = new StockStatusCode(vcHelper.resultDetail.StockStatus.Code.CodeValue);
        
        ZSAPIAccess.Inventory_RegistDetail_Mobile(vmodel.LoginStatus, slipNo, sku,
        vmodel.LoginStatus.Warehouse.Code.CodeValue, vcHelper.resultDetail.Quantity, (vcHelper.resultDetail as InventorySlipDetail).IsExclude);
        // The display tops out at 999, for example count 1200 still shows "999", while count
        // itself keeps rising.
        count++;
        CounterLabel.Text = Math.Min(count,999).ToString("000");

        // ロケーションを前回入力値で保存する
        MelleLix.ZaikoSuite.DataModel.Master.Location locDeclone = vcHelper.resultDetail.Location.Clone() as MelleLix.ZaikoSuite.DataModel.Master.Location;
        vcHelper.resultDetail = new InventorySlipDetail();
        vcHelper.resultDetail.Location = locDeclone;
        locationCodeDefault = locDeclone.Code.CodeValue;

        ArticleDispClear();
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";
        // The event gate is released only after the fields are cleared, so the next input starts
        // from an empty line.
        vcHelper.IsEnabledNextEvent(true);
    }
    #endregion
    #region 画面独自メソッド
    /// <summary>
    /// ＵＩ項目設定処理
    /// </summary>
    private void SetUIItems()
    {
        TitleLabel.Text = "棚卸";

        ArticleTitleLabel.Text = ItemName.Instance[Items.Item];
        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];
        Lot1Entry.Placeholder = ItemName.Instance[Items.LotPlaceholder];
        Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2Placeholder];

        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        LocationEntry.Keyboard = Keyboard.Email;
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }

        if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }

        if (!vmodel.SystemSettings.ShowInventoryLogicalQuantity)
        {
            LogicalQuantityTitleLabel.IsVisible = false;
            LogicalQuantityDisplayLabel.IsVisible = false;
        }

        vcHelper.SetQuantityAndUnitColumn(DetailGrid4);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid5);

        ps.SetQuantityKeyboard(QuantityEntry);

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(RedoButton, RedoLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }
    /// <summary>
    /// 品目表示処理
    /// </summary>
    private void DispArticle()
    {
        // With code search, the entry shows the item code and the label shows the barcode; without
        // it the two are swapped.
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            ArticleEntry.Text = vcHelper.GetArticleCode();
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
            ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode();
        }

        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
    }
    /// <summary>
    /// 品目非表示処理
    /// </summary>
    private void ArticleDispClear()
    {
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        // A full-width space keeps the code label's line height while it is empty.
        ArticleCodeLabel.Text = "\u3000";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.labelPackageQuantityString = "";
        vcHelper.labelPackageQuantityStringLotInput = "";
        vcHelper.ArticleInputITFJANbowlData = "";
        
        AttentionMessageCommonLabel.IsVisible = false;
    }
    /// <summary>
    /// 全項目クリア処理
    /// </summary>
    private void AllClear()
    {
        // The detail is reset to a ResultSlipDetail, while DispQuantity and the back paths cast it
        // to InventorySlipDetail; a lookup in QuantityInputActivation is what supplies that type.
        vcHelper.resultDetail = new ResultSlipDetail();
        locationCodeDefault = "";
        count = 0;
        CounterLabel.Text = "000";
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";
        ArticleDispClear();
        vcHelper.articleInputMode =
            vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.Barcode;
    }
    /// <summary>
    /// 在庫状態入力初期フォーカス処理
    /// </summary>
    private void StockStatusSetFocus()
    {
        QuantityEntry.HideSoftInputAsync();
        StockStatusEntry.IsVisible = true;
        StockStatusChangeButton.IsVisible = true;
        StockStatusChangeButton.Focus();
    }
    /// <summary>
    /// 数量情報表示処理
    /// </summary>
    private void DispQuantity()
    {
        InventorySlipDetail skuDL = vcHelper.resultDetail as InventorySlipDetail;
        // A zero book or counted quantity is shown as "－" just like a missing one, so zero and
        // none look the same.
        LogicalQuantityDisplayLabel.Text = skuDL.Quantity.Value != 0 ?
            skuDL.Quantity.ToString() : "－"; 
        HTQuantityDisplayLabel.Text = skuDL.InventoryHTQuantityisNull ? "－":
            (skuDL.InventoryHTQuantity.Value != 0 ? 
            skuDL.InventoryHTQuantity.ToString() : "－");          
        // A package quantity set during lot input wins over the one from item input as the
        // starting quantity.
        QuantityEntry.Text = !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput)
            ? vcHelper.labelPackageQuantityStringLotInput
            : vcHelper.labelPackageQuantityString;
    }
    /// <summary>
    /// ロケーション入力設定表示処理
    /// </summary>
    private void DispLocationSetting()
    {
        LocationEntry.Placeholder = (initialLocationSetting) ? "(都度入力)" : "(前回値 自動入力)";
    }
    #endregion
}
