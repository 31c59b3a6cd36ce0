using System;
using System.Linq;
using System.Threading;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Media;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Views.LabelPublication.Helpers;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Maui.Extensions;

namespace MelleLix.ZaikoSuite.Maui.Views.LabelPublication;

public partial class ProductTagPage : ContentPage, IBasePage
{
    private void AfterArticleInputProcess()
    {
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            string url = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && url != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = url;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            if (vmodel.SystemSettings.ArticleCodeInputSearch)
            {
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.GetArticleCode();
                ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = vcHelper.GetArticleCode();
            }
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            // A quantity carried in the article barcode is moved into labelPackageQuantityString
            // and zeroed, so it is not reused as the print quantity; only a non-zero quantity
            // triggers this.
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
            {
                //無線ラベル発行システムの数量QRでは無い数量バーコードの場合は数量をクリアする(注意メッセージで表示しているのでクリア)
                vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                vcHelper.resultDetail.Quantity = 0;
            }
            //入力前にチェック
            if (labelTemplateSetting.DisplayItemType == 1)
            {
                // 値が無ければ ""
                if (labelPackageQuantityDefaultIndex == 0)
                {
                    labelPackageQuantityDefaultString = "";
                    PackagedQuantity = 0;
                    PackagedQuantityDisplayLabel.Text = PackagedQuantityEntry.Text = labelPackageQuantityDefaultString;
                    // In every branch the scanned quantity is kept in LabelPackagedQuantityArticle
                    // before resultDetail.Quantity is zeroed; reversing these two lines would save
                    // 0.
                    LabelPackagedQuantityArticle = vcHelper.resultDetail.Quantity;

                    // 商品
                    vcHelper.resultDetail.Quantity = 0;
                }
                else if (labelPackageQuantityDefaultIndex == 1)
                {
                    labelPackageQuantityDefaultString = "1";
                    PackagedQuantity = (Quantity)1;
                    PackagedQuantityDisplayLabel.Text = PackagedQuantityEntry.Text = labelPackageQuantityDefaultString;
                    LabelPackagedQuantityArticle = vcHelper.resultDetail.Quantity;

                    // 商品
                    vcHelper.resultDetail.Quantity = 0;
                }
                // 商品マスタ
                else
                {
                    // A master package quantity of 0 is shown as an empty field rather than "0",
                    // but PackagedQuantity is still set to 0.
                    labelPackageQuantityDefaultString = vcHelper.resultDetail.Article.PackagedQuantity != 0 ? vcHelper.resultDetail.Article.PackagedQuantity.ToString() : "";
                    PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity;

                    PackagedQuantityDisplayLabel.Text = PackagedQuantityEntry.Text = labelPackageQuantityDefaultString;

                    LabelPackagedQuantityArticle = vcHelper.resultDetail.Quantity;
                    vcHelper.resultDetail.Quantity = 0;
                }

                //入荷日数量QRではなく、入荷日か、Lot機能利用で、それぞれの入力モードを利用できる場合は、次の入力を行う
                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                {
                    // Lots not used by the warehouse or settings are cleared first, so the
                    // required checks and the entry fields below only see lots in use.
                    CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        var err = CommonFunc.CheckLotRequired(
                            vcHelper.resultDetail.Article.Lot1Required,
                            vcHelper.resultDetail.Lot,
                            LotID.ID1);
                        // A missing required lot aborts the whole step with the message from
                        // CheckLotRequired; the caller's ExceptionHandling shows it.
                        if (err != "")
                            throw new Exception(err);
                    }
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        var err = CommonFunc.CheckLotRequired(
                            vcHelper.resultDetail.Article.Lot2Required,
                            vcHelper.resultDetail.Lot2,
                            LotID.ID2);
                        if (err != "")
                            throw new Exception(err);
                    }
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        Lot1Entry.Text = vcHelper.resultDetail.Lot;
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        Lot2Entry.Text = vcHelper.resultDetail.Lot2;

                    NumberInputActivation(false);
                }
                else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings) && !vcHelper.LotArrivalDateAutoInput(1, Lot1Entry, Lot1DisplayLabel))
                    Lot1InputActivation();
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings) && !vcHelper.LotArrivalDateAutoInput(2, Lot2Entry, Lot2DisplayLabel))
                    Lot2InputActivation();
                else
                    NumberInputActivation(false);
            }
            else
            {
                NumberInputActivation(false);
            }
            // 入力モードの項目が「品名検索」の場合は「品名コード入力」に変更する
            if (vcHelper.articleInputMode == InputMode.ArticleName)
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.ArticleNumber;
        }
    }

    /// <summary>
    /// afterInput receives whether the input was GS1, so the caller can skip the lot 2 prompt when
    /// both lots came from one code.
    /// </summary>
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            // The soft keyboard is hidden without awaiting, so the rest of the step runs while it
            // closes.
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot1Input(inputData, barType, (lot1, lot2, isGS1Input) =>
            {
                // Scanned input already gave feedback, so the OK beep sounds only for typed input.
                if (!vcHelper.scanned)
                    vmodel.BeepOK();
                Lot1Entry.Text = lot1;
                vcHelper.resultDetail.Lot = lot1;
                Lot1DisplayLabel.Text = lot1;
                if (isGS1Input)
                {
                    // GS1,個数次元QR読み取り時はロット2も反映し数量バーコードは読まないよう0を入れる
                    Lot2Entry.Text = lot2;
                    vcHelper.resultDetail.Lot2 = lot2;
                    Lot2DisplayLabel.Text = lot2;
                    // The quantity from the GS1 code is kept in LabelPackagedQuantityLot before it
                    // is zeroed, matching the article-code path.
                    LabelPackagedQuantityLot = vcHelper.resultDetail.Quantity;
                    vcHelper.resultDetail.Quantity = 0;
                }
                afterInput(isGS1Input);
            }, () =>
            {
                // 入力文字でエラーになった場合は Entry をクリア
                Lot1Entry.Text = "";
            });
        }
        catch (Exception)
        {
            // On failure the field is cleared and lot 1 is reactivated before rethrowing, so the
            // user re-enters it after the error is shown.
            Lot1Entry.Text = "";
            Lot1InputActivation();
            throw;
        }
    }
    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot2Input(inputData, bartype, (lot) =>
            {
                if (!vcHelper.scanned)
                    vmodel.BeepOK();
                Lot2Entry.Text = lot;
                vcHelper.resultDetail.Lot2 = lot;
                Lot2DisplayLabel.Text = lot;
                afterInput();
            });
        }
        catch (Exception)
        {
            // Same recovery as lot 1: clear, reactivate lot 2, then rethrow for the caller's
            // handler.
            Lot2Entry.Text = "";
            Lot2InputActivation();
            throw;
        }
    }

    /// <summary>
    /// Opens stock detail in select mode; a chosen stock fills the lots in use and jumps to the
    /// copy count.
    /// </summary>
    private void StockReference()
    {
        try
        {
            // The transition buttons stay disabled until about 1000 ms after the push, so a
            // repeated tap cannot push a second page.
            TransitionButtonEnabled(false);
            vmodel.BeepOK();
            // The stock page reads its query from these MasterDict keys, so they must be set
            // before the page is created.
            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
#pragma warning disable CA1416
                    var StockDetailPage = new Stock.StockDetailPage(Stock.StockDetailPage.Mode.Select);
#pragma warning restore CA1416
                    StockDetailPage.AfterDisappearing = () =>
                    {
                        // After an auto logout, no result is applied to this page.
                        if (AutoLogoutManager.IsAutoLogOut) return;
                        // Only a stock with a non-empty article barcode counts as a selection;
                        // closing without choosing leaves the lots unchanged.
                        if (vmodel.StockDict.TryGetValue("Q_Stock", out var stock) && stock != null && stock.Article.Barcode.CodeValue != "")
                        {
                            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                var lot = vcHelper.resultDetail.Lot = stock.Lot;
                                Lot1DisplayLabel.Text = Lot1Entry.Text = lot;
                            }
                            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                var lot2 = vcHelper.resultDetail.Lot2 = stock.Lot2;
                                Lot2DisplayLabel.Text = Lot2Entry.Text = lot2;
                            }
                            NumberInputActivation(true);
                            // The result is cleared after use, so a later visit does not apply the
                            // same stock again.
                            vmodel.StockDict["Q_Stock"] = null;
                        }
                    };
                    await Navigation.PushAsync(StockDetailPage, false);
                    // The delay starts only after PushAsync finishes; buttons are re-enabled on
                    // the main thread because ContinueWith runs elsewhere.
                    await Task.Delay(1000).ContinueWith(_ =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled(true);
                        });
                    });
                }); // end InvokeOnMainThread
            });
        }
        catch (Exception)
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }

    private void PackagedQuantityInputProcess(string inputData, string barType)
    {
        // An empty package quantity is allowed and stored as 0, unlike the copy count, which
        // rejects empty input.
        if (String.IsNullOrEmpty(inputData))
        {
            PackagedQuantityEntry.Text = PackagedQuantityDisplayLabel.Text = "";
            PackagedQuantity = 0;
        }
        else
        {
            Quantity inQty = 0;
            // inQty is set only if QuantityInput calls back; if it does not, the field shows "0".
            vcHelper.QuantityInput(inputData, barType, (qty) =>
            {
                inQty = qty;
            });
            PackagedQuantityEntry.Text = PackagedQuantityDisplayLabel.Text = inQty.ToString();
            PackagedQuantity = inQty;
        }
        if (!vcHelper.scanned)
            vmodel.BeepOK();
    }

    private void NumberInputProcess(string inputData, string barType)
    {
        if (String.IsNullOrEmpty(inputData))
        {
            vmodel.BeepNG();
            return;
        }
        int inNumber = 0;
        // The copy count must be an integer from 1 to MaxNumber; for example, with MaxNumber 9999
        // the message reads "1～9,999".
        if (!int.TryParse(inputData, out inNumber)) throw new Exception("整数値を指定してください。");
        if (inNumber > MaxNumber || inNumber < 1) throw new Exception("枚数は1～" + MaxNumber.ToString("#,###") + "の範囲で指定してください。");
        Number = inNumber;
        NumberEntry.Text = Number.ToString("#,##0");
        if (!vcHelper.scanned)
            vmodel.BeepOK();
        DetailConfirmActivation();
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true blocks the hardware back button; only BackButton goes back, through the
        // page status flow.
        return true;
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        // 前に戻るボタン押下
        PageStatusUpdate("EL_Back");
    }

    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        // 入力方法切替
        if (pageStatus == PageStatus.ArticleInput)
            PageStatusUpdate("EL_InputChange");
    }

    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        // 「入力」「詳細」切り替え(入力)及び、「在庫状態」切り替え(詳細)
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input)
            // 入力
            StockReference();
        else if (pageStatus == PageStatus.PackagedQuantityInput || pageStatus == PageStatus.NumberInput)
            // 詳細
            PageStatusUpdate("EL_Assist");
    }

    private void LayoutButton_Clicked(object sender, EventArgs e)
    {
        // 詳細
        if (pageStatus == PageStatus.ArticleInput || pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input)
            PageStatusUpdate("EL_Assist");
    }

    /// <summary>
    /// One button sends a different event per state: stock status change on article input, input
    /// change on number input, register on confirm, and skip elsewhere.
    /// </summary>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        // スキップ
        string element = "EL_Skip";
        if (pageStatus == PageStatus.ArticleInput)
            element = "EL_StockStatusChange";
        else if (pageStatus == PageStatus.NumberInput)
            element = "EL_InputChange";
        else if (pageStatus == PageStatus.DetailConfirm)
            element = "EL_Register";
        PageStatusUpdate(element);
    }

    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        // QRコードボタン押下
        InputView inputView = GetCurrentEntry();
        inputView?.HideSoftInputAsync(CancellationToken.None);
        vcHelper.ShowScannerPage(false);
    }


    /// <summary>
    /// Every button and input event goes through here; isPageStatusUpdate is set for the duration
    /// and always reset in finally, and each event also restarts the auto logout timer.
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            vcHelper.isPageStatusUpdate = true;
            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    ArticleInputOperation(element);
                    break;
                case PageStatus.Lot1Input:
                    Lot1InputOperation(element);
                    break;
                case PageStatus.Lot2Input:
                    Lot2InputOperation(element);
                    break;
                case PageStatus.PackagedQuantityInput:
                    PackagedQuantityInputOperation(element);
                    break;
                case PageStatus.NumberInput:
                    NumberInputOperation(element);
                    break;
                case PageStatus.DetailConfirm:
                    DetailConfirmOperation(element);
                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
        finally
        {
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    private void ArticleInputOperation(string element)
    {
        //商品コードの入力処理
        try
        {
            // These events may move the page on, so they are ignored while IsEnabledNextEvent
            // refuses, blocking repeated triggers.
            if (element == "EL_InputCompleted" ||
                element == "EL_Skip" ||
                element == "EL_StockStatusChange" ||
                element == "EL_Assist" ||
                element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                    return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    //入力が無くなったらカメラ入力アイコンの表示状態を変更
                    if (!vmodel.ScanButtonOff)
                        ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                    break;
                case "EL_InputScan":
                    //スキャンして入力
                    ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    //入力して確定
                    ArticleInputProcess(ArticleEntry.Text, "");
                    break;
                case "EL_InputChange":
                    // 入力方法切換
                    // 先に適用されているであろう項目を指定することにより一つ前の入力モードを開始する
                    vcHelper.articleInputMode = vcHelper.articleInputMode.NextInputMode(vmodel.SystemSettings.DisplayArticleCode, false);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation(); //入力モード切換後の画面状態を設定
                    break;
                case "EL_Article_Select":
                    AfterArticleInputProcess();
                    break;
                case "EL_Assist":
                    //レイアウト選択画面
                    LabelLayout_ShowList();
                    break;
                case "EL_StockStatusChange":
                    //商品個数選択画面
                    LabelPackagedQuantity_ShowList();
                    break;
                case "EL_Back":
                    PopAsync();
                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }

    private async void LabelLayout_ShowList()
    {
        // The page is captured so the background task can call GetTemplateInfo and SetLayout on it
        // after the sheet closes.
        var die = this;
        var arraylist = labelLayoutList.ToArray();
        var selected = await DisplayActionSheet("レイアウトを選択", "キャンセル", null, arraylist);
        if (selected != null && selected != "キャンセル")
        {
            // Because the sheet returns the exact string tapped, this finds the same entry from
            // the list.
            string layoutName = arraylist.FirstOrDefault(e => e == selected);
            LabelLayoutDisplayLabel.Text = layoutName;
            // This blocks the UI thread for 400 ms before template loading starts in the
            // background; the task is not awaited, so its errors do not reach this method.
            Thread.Sleep(400);
            var createData = Task.Run(async () =>
            {
                await die.GetTemplateInfo(layoutName);      //レイアウトに使われている情報を取得する
                return die.SetLayout(layoutName);                   //取得した情報をもとにレイアウトを作成する
            });
        }
    }

    private void LabelPackagedQuantity_ShowList()
    {
        // Only a confirmed choice updates and saves the default index; cancelling leaves
        // everything unchanged.
        ps.PackagedQuantitySelectDisplay(labelPackageQuantityDefaultIndex,
            (selectIndex) =>
            {
                // 更新
                labelPackageQuantityDefaultIndex = selectIndex;

                // 設定値を保存
                saveDefaultValues();
                //商品個数選択画面を閉じる時に商品画面を出す
                ArticleInputActivation();
            },
            () => { });
    }

    private void Lot1InputOperation(string element)
    {
        //ロット番号の入力処理
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                    return;
            }

            // The data source depends on the event: typed text for complete or date assist, scan
            // data and barcode type for a scan, and an empty string for skip.
            Action<string> commonProcess = (el) =>
            {
                var inData = "";
                var inBarType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                    inData = Lot1Entry.Text;
                else if (el == "EL_InputScan")
                {
                    inData = vcHelper.scanData;
                    inBarType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot1Entry.Text = "";
                }
                Lot1InputProcess(inData, inBarType, (isGS1Input) =>
                {
                    // After a GS1 read both lots are already filled, so lot 2 entry is skipped.
                    if (!isGS1Input && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                        && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings) && !vcHelper.LotArrivalDateAutoInput(2, Lot2Entry, Lot2DisplayLabel))
                        Lot2InputActivation();
                    else
                        NumberInputActivation(false);
                });
            };

            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOff)
                        Lot1ScanButton.IsVisible = Lot1Entry.Text == "";
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    //入荷日入力アイコン押下
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    vmodel.BeepOK();
                    // The date picker calls back after this method has returned, so it needs its
                    // own try/catch for errors to be handled.
                    vcHelper.LotDateSelect(Lot1Entry, vmodel.SystemSettings.DateFormatingLot1, () =>
                    {
                        try
                        {
                            commonProcess(element);
                        }
                        catch (Exception ex)
                        {
                            vcHelper.ExceptionHandling(ex);
                        }
                    });
                    break;
                case "EL_Back":
                    // Going back from lot 1 discards the article as well and restarts at article
                    // input.
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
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

    private void Lot2InputOperation(string element)
    {
        //ロット2番号の入力処理
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                    return;
            }

            Action<string> commonProcess = (el) =>
            {
                var inData = "";
                var inBarType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                    inData = Lot2Entry.Text;
                else if (el == "EL_InputScan")
                {
                    inData = vcHelper.scanData;
                    inBarType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                }
                Lot2InputProcess(inData, inBarType, () => NumberInputActivation(false));
            };

            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOff)
                        Lot2ScanButton.IsVisible = Lot2Entry.Text == "";
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    //入荷日入力アイコン押下
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    vmodel.BeepOK();
                    vcHelper.LotDateSelect(Lot2Entry, vmodel.SystemSettings.DateFormatingLot2, () =>
                    {
                        try
                        {
                            commonProcess(element);
                        }
                        catch (Exception ex)
                        {
                            vcHelper.ExceptionHandling(ex);
                        }
                    });
                    break;
                case "EL_Back":
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                    // Going back from lot 2 returns to lot 1 only if that lot is in use; otherwise
                    // the article is cleared.
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                        && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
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

    private void PackagedQuantityInputOperation(string element)
    {
        //商品個数の入力処理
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
                    //入力が無くなったらカメラ入力アイコンの表示状態を変更
                    if (!vmodel.ScanButtonOffQuantity)
                        PackagedQuantityScanButton.IsVisible = PackagedQuantityEntry.Text == "";
                    break;
                case "EL_InputScan":
                    //スキャンして入力
                    PackagedQuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    NumberInputActivation(false);
                    break;
                case "EL_InputCompleted":
                    //入力して確定
                    PackagedQuantityInputProcess(PackagedQuantityEntry.Text, "");
                    NumberInputActivation(false);
                    break;
                // Here Assist does not validate the entry; it refills the stored package quantity
                // and moves to the copy count.
                case "EL_Assist":
                    // 入力方法切換
                    // 初期値があればセット
                    PackagedQuantityEntry.Text = (PackagedQuantity != 0) ? PackagedQuantity.ToString() : "";
                    // 入力画面に切り替え
                    NumberInputActivation(false);
                    break;
            }
        }
        catch (Exception ex)
        {
            // Any failure clears the entry and returns focus to package quantity after the error
            // is shown.
            PackagedQuantityEntry.Text = "";
            vcHelper.ExceptionHandling(ex, (() => PackagedQuantityInputActivation()));
        }
    }
}
