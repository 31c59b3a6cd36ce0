/*
 * Runs a step-by-step label-issuing screen: the user enters an article, then lot 1 and lot 2 when
 * they are used, a packaged quantity and a copy count, confirms, and prints. Entries, footer
 * buttons, function keys and the scanner all report events as element strings to PageStatusUpdate,
 * which routes each one by pageStatus to a single *Operation method. Those methods validate input
 * through the *InputProcess methods, store results in vcHelper.resultDetail and page fields, and
 * call an *Activation method that sets the next pageStatus and lets EnableControls redraw the
 * footer and fields. The layout and the packaged-quantity default are saved in Preferences, and
 * the printer address is read from there on first load.
 */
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
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Setting;
using System.ComponentModel;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.DataModel.LabelPublication;
using MelleLix.ZaikoSuite.DataModel.Slip;
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Framework.Definition;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Layouts;

namespace MelleLix.ZaikoSuite.Maui.Views.LabelPublication;

public partial class ProductTagPage : ContentPage, IBasePage
{
    /// <summary>
    /// Runs once an article has been resolved into vcHelper.resultDetail. It fills the article
    /// display, moves any barcode-supplied quantity into the packaged-quantity fields, checks
    /// required lots for QR/GS1 input, and picks the next step. Nothing happens when Article is
    /// null or its barcode value is empty, so pageStatus and the screen stay as they were.
    /// Exceptions are not caught here; they reach the catch in ArticleInputProcess's callback or in
    /// ArticleInputOperation, and both report them.
    /// </summary>
    private void AfterArticleInputProcess()
    {
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            string url = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            // The picture appears only when the setting allows it and an image URL exists. The
            // name label then gets up to 4 lines next to the image; ArticleInputActivation sets it
            // back to 2.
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
            // ArticleCodeInputSearch decides which code goes into the entry and display label and
            // which goes into the smaller code label below. DispArticle applies the same swap.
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
            // The common attention message is shown only when it is enabled and not empty, with
            // each "[CRLF]" token turned into a platform newline. Only this line makes the label
            // visible; ArticleDispClear hides it again for the next article.
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            // For a quantity-bearing barcode type, the quantity is saved as text in
            // labelPackageQuantityString and zeroed in the detail. For example, a barcode carrying
            // 12 leaves labelPackageQuantityString holding 12 as formatted by ToStringHT, and
            // Quantity at 0. Because of this, the branches below copy 0 into
            // LabelPackagedQuantityArticle for such barcodes.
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
                    // The branch only runs when the template's DisplayItemType is 1, meaning lot
                    // and packaged-quantity rows are shown. With index 0 the packaged quantity
                    // starts blank (0). The detail's quantity is kept in
                    // LabelPackagedQuantityArticle, so the switch in NumberInputOperation and
                    // EnableControls can offer it later, and the detail quantity is then zeroed.
                    labelPackageQuantityDefaultString = "";
                    PackagedQuantity = 0;
                    PackagedQuantityDisplayLabel.Text = PackagedQuantityEntry.Text = labelPackageQuantityDefaultString;
                    LabelPackagedQuantityArticle = vcHelper.resultDetail.Quantity;

                    // 商品
                    vcHelper.resultDetail.Quantity = 0;
                }
                else if (labelPackageQuantityDefaultIndex == 1)
                {
                    // Index 1 always starts the packaged quantity at 1, whatever the article
                    // master says. The barcode quantity is still stashed in
                    // LabelPackagedQuantityArticle.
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
                    // Any other index uses the article master's PackagedQuantity. A master value
                    // of 24 shows "24" and sets PackagedQuantity to 24; a master value of 0 shows
                    // a blank field and sets PackagedQuantity to 0.
                    labelPackageQuantityDefaultString = vcHelper.resultDetail.Article.PackagedQuantity != 0 ? vcHelper.resultDetail.Article.PackagedQuantity.ToString() : "";
                    PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity;

                    PackagedQuantityDisplayLabel.Text = PackagedQuantityEntry.Text = labelPackageQuantityDefaultString;

                    LabelPackagedQuantityArticle = vcHelper.resultDetail.Quantity;
                    vcHelper.resultDetail.Quantity = 0;
                }

                //入荷日数量QRではなく、入荷日か、Lot機能利用で、それぞれの入力モードを利用できる場合は、次の入力を行う
                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                {
                    // With QR or GS1 input, the lots arrive with the article code. Unused lots are
                    // cleared first, then each lot in use is checked against the article's
                    // required flag, and a non-empty error string aborts with an exception. If the
                    // code is not QR or GS1, the chain below opens lot 1 input, else lot 2 input.
                    // A lot is opened only when both the warehouse and the article use it and
                    // LotArrivalDateAutoInput has not already filled it. Otherwise the flow goes
                    // to count input.
                    CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        var err = CommonFunc.CheckLotRequired(
                            vcHelper.resultDetail.Article.Lot1Required,
                            vcHelper.resultDetail.Lot,
                            LotID.Lot1);
                        if (err != "")
                            throw new Exception(err);
                    }
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        var err = CommonFunc.CheckLotRequired(
                            vcHelper.resultDetail.Article.Lot2Required,
                            vcHelper.resultDetail.Lot2,
                            LotID.Lot2);
                        if (err != "")
                            throw new Exception(err);
                    }
                    // The lots that passed the checks are copied into their entries, and the flow
                    // goes straight to count input because nothing is left to type for the lots.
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
                // Templates whose DisplayItemType is not 1 hide the lot and packaged-quantity rows
                // in EnableControls, so the flow goes straight to the count. After this, an
                // article-name input mode is replaced by ArticleCode, so the next article does not
                // start in name search.
                NumberInputActivation(false);
            }
            // 入力モードの項目が「品名検索」の場合は「品名コード入力」に変更する
            if (vcHelper.articleInputMode == InputMode.ArticleName)
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.ArticleCode;
        }
    }

    /// <summary>
    /// Hides the keyboard and passes the raw text or scan to vcHelper.Lot1Input, which calls back
    /// with the parsed lot values. Any exception thrown in here clears the entry, reopens lot 1
    /// input and is rethrown, so Lot1InputOperation's catch reports it while the screen is already
    /// back on the lot 1 field.
    /// </summary>
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot1Input(inputData, barType, (lot1, lot2, isGS1Input) =>
            {
                // The OK beep is played only for typed input, not for scanned input.
                if (!vcHelper.scanned)
                    vmodel.BeepOK();
                Lot1Entry.Text = lot1;
                vcHelper.resultDetail.Lot = lot1;
                Lot1DisplayLabel.Text = lot1;
                // For GS1 or quantity-dimension QR data, lot 2 is filled from the same scan. The
                // quantity is moved to LabelPackagedQuantityLot, which takes priority over
                // LabelPackagedQuantityArticle wherever the two are compared, and is zeroed in the
                // detail. afterInput receives isGS1Input so the caller can skip lot 2 input.
                if (isGS1Input)
                {
                    // GS1,個数次元QR読み取り時はロット2も反映し数量バーコードは読まないよう0を入れる
                    Lot2Entry.Text = lot2;
                    vcHelper.resultDetail.Lot2 = lot2;
                    Lot2DisplayLabel.Text = lot2;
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
            Lot1Entry.Text = "";
            Lot1InputActivation();
            throw;
        }
    }
    /// <summary>
    /// Works like Lot1InputProcess but handles only one lot value. On failure it clears and reopens
    /// lot 2 input before rethrowing.
    /// </summary>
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
            Lot2Entry.Text = "";
            Lot2InputActivation();
            throw;
        }
    }

    /// <summary>
    /// Opens the stock detail page in select mode so a stock row can supply both lots. The
    /// warehouse and article are passed through the shared vmodel.MasterDict under "Q_Warehouse"
    /// and "Q_Article". The chosen stock comes back through vmodel.StockDict["Q_Stock"], which is
    /// read when that page disappears.
    /// </summary>
    private void StockReference()
    {
        try
        {
            // The footer is disabled before the push, so a second press or tap cannot open a
            // second stock page. It is turned back on one second after the push.
            TransitionButtonEnabled(false);
            vmodel.BeepOK();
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
                        // If the stock page closed because of auto logout, nothing is applied to
                        // this page.
                        if (AutoLogoutManager.IsAutoLogOut) return;
                        // A selection is used only if one exists and carries a non-empty article
                        // barcode. Only the lots this warehouse uses are copied. Then the flow
                        // moves to count input, and the key is set to null so a stale selection is
                        // not applied the next time the stock page closes.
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
                            vmodel.StockDict["Q_Stock"] = null;
                        }
                    };
                    await Navigation.PushAsync(StockDetailPage, false);
                    // After the 1000 ms delay, the continuation runs off the main thread, so
                    // re-enabling the buttons is posted back to the main thread.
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
            // Only errors raised before Task.Run returns arrive here. Exceptions inside the queued
            // lambdas do not propagate to this try.
            TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// Stores the packaged quantity in PackagedQuantity and in both the entry and the display
    /// label. Empty input clears the value to 0. Otherwise vcHelper.QuantityInput parses the input
    /// and reports the result through the callback. inQty is read right after that call, so this
    /// depends on the callback running before QuantityInput returns; if it does not run, 0 is
    /// stored.
    /// </summary>
    private void PackagedQuantityInputProcess(string inputData, string barType)
    {
        if (String.IsNullOrEmpty(inputData))
        {
            PackagedQuantityEntry.Text = PackagedQuantityDisplayLabel.Text = "";
            PackagedQuantity = 0;
        }
        else
        {
            Quantity inQty = 0;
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

    /// <summary>
    /// Accepts the copy count. Empty input only beeps NG and stays on count input. Text that is not
    /// an integer, or that falls outside 1..MaxNumber, throws, and NumberInputOperation's catch
    /// reports it and reopens count input. For example, "25" sets Number to 25 and moves to
    /// confirmation, "1234" is shown as "1,234", and "0" or "10000" is rejected with a range
    /// message built as 1 to 9,999.
    /// </summary>
    private void NumberInputProcess(string inputData, string barType)
    {
        if (String.IsNullOrEmpty(inputData))
        {
            vmodel.BeepNG();
            return;
        }
        int inNumber = 0;
        if (!int.TryParse(inputData, out inNumber)) throw new Exception("整数値を指定してください。");
        if (inNumber > MaxNumber || inNumber < 1) throw new Exception("枚数は1～" + MaxNumber.ToString("#,###") + "の範囲で指定してください。");
        Number = inNumber;
        NumberEntry.Text = Number.ToString("#,##0");
        if (!vcHelper.scanned)
            vmodel.BeepOK();
        DetailConfirmActivation();
    }

    /// <summary>
    /// Returning true consumes the hardware back button. The page can then only be left through
    /// EL_Back in article input, which goes through PopAsync and its unsubscribe.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        // 前に戻るボタン押下
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// The input-method switch only applies while the article is being entered; in other states the
    /// tap is ignored.
    /// </summary>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        // 入力方法切替
        if (pageStatus == PageStatus.ArticleInput)
            PageStatusUpdate("EL_InputChange");
    }

    /// <summary>
    /// The same footer slot does different things by state. In lot input it opens the stock
    /// reference, matching the StockCall menu EnableControls shows there. In packaged-quantity or
    /// count input it sends EL_Assist, which moves between those two steps.
    /// </summary>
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

    /// <summary>
    /// The layout slot sends EL_Assist only in article and lot states. Article input opens the
    /// layout list, and lot input opens the date picker for the lot.
    /// </summary>
    private void LayoutButton_Clicked(object sender, EventArgs e)
    {
        // 詳細
        if (pageStatus == PageStatus.ArticleInput || pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input)
            PageStatusUpdate("EL_Assist");
    }

    /// <summary>
    /// The skip slot is relabelled by EnableControls, so its element depends on state. Article
    /// input opens the packaged-quantity default list, count input toggles the packaged quantity,
    /// confirmation prints, and the lot and packaged-quantity states send a plain EL_Skip.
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

    /// <summary>
    /// GetCurrentEntry returns null during confirmation, so the keyboard hide is null-guarded
    /// before the scanner page is shown.
    /// </summary>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        // QRコードボタン押下
        InputView inputView = GetCurrentEntry();
        inputView?.HideSoftInputAsync(CancellationToken.None);
        vcHelper.ShowScannerPage(false);
    }


    /// <summary>
    /// Central dispatcher for every UI event, routed by the current pageStatus. isPageStatusUpdate
    /// stays true during the dispatch, so entry texts set by the handlers do not come back as
    /// EL_TextChange through the TextChanged handlers in SetEventHandler. The finally block resets
    /// the flag and restarts the auto-logout timer even when a handler throws. Callbacks that run
    /// later, such as popups or async lookups, run after the flag is already false.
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
            // Elements that start a lookup or navigation must pass
            // vcHelper.IsEnabledNextEvent(false); the handler returns early when it reports false.
            // Text changes, scans, mode changes and the article-select event are not gated here.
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
                // The camera icon is visible only while the entry is empty, unless scan buttons
                // are turned off in settings.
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
                    vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation(); //入力モード切換後の画面状態を設定
                    break;
                // Used when the article has been chosen from outside the typed or scanned path; it
                // runs the same post-selection steps directly.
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
                // Leaving from article input closes the page. PopAsync detaches this page from the
                // shared view model first.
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

    /// <summary>
    /// Shows the "key:name" layout strings as an action sheet. Cancel returns the cancel text and
    /// dismissal returns null, and both leave the layout unchanged. For a real choice, the display
    /// label updates at once. GetTemplateInfo and SetLayout then run on a worker thread, and the
    /// screen is redrawn on the main thread from SetLayout.
    /// </summary>
    private async void LabelLayout_ShowList()
    {
        var arraylist = labelLayoutList.ToArray();
        var selected = await DisplayActionSheet("レイアウトを選択", "キャンセル", null, arraylist);
        if (selected != null && selected != "キャンセル")
        {
            // The lookup returns the same string that was selected, because the sheet was built
            // from this array.
            string layoutName = arraylist.FirstOrDefault(e => e == selected);
            LabelLayoutDisplayLabel.Text = layoutName;
            Thread.Sleep(400);
            var createData = Task.Run(async () =>
            {
                await GetTemplateInfo(layoutName);      //レイアウトに使われている情報を取得する
                return SetLayout(layoutName);                   //取得した情報をもとにレイアウトを作成する
            });
        }
    }

    /// <summary>
    /// 選んだレイアウト（"キー:レイアウト名"）の現品票テンプレート設定を取得する
    /// </summary>
    /// <param name="layoutName">選んだレイアウト</param>
    private Task GetTemplateInfo(string layoutName)
    {
        // Selects the template whose KeyAndLayoutName equals the chosen text, and sets
        // labelTemplateSetting to null when none matches. This relies on KeyAndLayoutName having
        // the same "KeyAssignment:LayoutName" form as the list built in the Loaded handler.
        keyAndLayoutName = layoutName;
        labelTemplateSetting = vmodel.SystemSettings.ProductLabelTemplateSettingList.FirstOrDefault(s => s.KeyAndLayoutName == layoutName);
        return Task.CompletedTask;
    }

    /// <summary>
    /// 取得したテンプレート設定を既定値に保存し、画面（レイアウトアイコン）を品目入力から表示し直す
    /// </summary>
    /// <param name="layoutName">選んだレイアウト</param>
    private bool SetLayout(string layoutName)
    {
        // Saves the choice first so it is restored on the next load. ArticleInputActivation is
        // posted to the main thread because this runs inside Task.Run, and it redraws the layout
        // icon and the template-dependent rows through EnableControls.
        saveDefaultValues();
        MainThread.BeginInvokeOnMainThread(ArticleInputActivation);
        return true;
    }

    private void LabelPackagedQuantity_ShowList()
    {
        // Opens the default-quantity chooser at the current index (0 blank, 1 one, other article
        // master). A choice is stored and saved, then the screen returns to article input. The new
        // index takes effect at the next AfterArticleInputProcess. Cancel does nothing.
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

    /// <summary>
    /// Handles lot 1 events. Completion and skip are gated by IsEnabledNextEvent. Typed text,
    /// scanned data and date-helper results all go through one Lot1InputProcess call inside
    /// commonProcess, so they share the same validation and next-step choice.
    /// </summary>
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

            // Chooses the input source by element. Completion and the date helper read
            // Lot1Entry.Text, a scan uses the scanner data and its barcode type, and a skip clears
            // the entry and passes an empty string. A skip therefore still goes through
            // vcHelper.Lot1Input, which decides whether an empty lot is accepted.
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
                    // Lot 2 input follows only when GS1 data did not already fill it, both the
                    // warehouse and the article use lot 2, and arrival-date auto input did not
                    // fill it. Otherwise the flow goes to count input.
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
                // The date picker writes into Lot1Entry, and its callback then treats the entry
                // text as completed input. The callback runs after this method has returned, so it
                // has its own try/catch to report errors.
                case "EL_Assist":
                    //入荷日入力アイコン押下
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    vmodel.BeepOK();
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
                // Going back from lot 1 clears the lot and the article and returns to article
                // input.
                case "EL_Back":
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

    /// <summary>
    /// Works like Lot1InputOperation for lot 2. A successful lot 2 always leads to count input,
    /// because no later lot exists.
    /// </summary>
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
                // Going back from lot 2 returns to lot 1, with lot 1 cleared, when both the
                // warehouse and the article use it. Otherwise it clears the article and returns to
                // article input.
                case "EL_Back":
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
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

    /// <summary>
    /// Handles the packaged-quantity step. Typed or scanned values are parsed by
    /// PackagedQuantityInputProcess before returning to count input. EL_Assist (the switch slot)
    /// rewrites the entry from the stored PackagedQuantity and returns without parsing, so edits
    /// made in the entry are discarded. On error the entry is cleared and this step reopens after
    /// the message.
    /// </summary>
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
            PackagedQuantityEntry.Text = "";
            vcHelper.ExceptionHandling(ex, (() => PackagedQuantityInputActivation()));
        }
    }

    /// <summary>
    /// Input steps in screen order. Each step has one *Activation method that enters it and one
    /// *Operation method in PageStatusUpdate. Every step except DetailConfirm has its own entry in
    /// GetCurrentEntry. The field default is ArticleInput, the first value.
    /// </summary>
    private enum PageStatus
    {
        ArticleInput,
        Lot1Input,
        Lot2Input,
        PackagedQuantityInput,
        NumberInput,
        DetailConfirm
    }

    /// <summary>
    /// Built with this page in the constructor; it holds the shared input state, such as
    /// resultDetail, scan data, input mode and the flags, used by every step.
    /// </summary>
    VCHelper vcHelper;
    PlatformService ps;

    CommonViewModel vmodel;
    bool isLoaded;
    /// <summary>
    /// Current step; it is changed only by the *Activation methods, which also call EnableControls.
    /// </summary>
    PageStatus pageStatus;
    /// <summary>
    /// Default packaged-quantity source: 0 blank, 1 the value 1, any other value the article
    /// master. It is persisted under "LabelPackageQuantityDefaultIndex".
    /// </summary>
    int labelPackageQuantityDefaultIndex;
    /// <summary>
    /// Copy count to print; NumberInputProcess sets it only to values between 1 and MaxNumber.
    /// </summary>
    int Number;
    /// <summary>
    /// Filled once on first load with one "KeyAssignment:LayoutName" string per template setting,
    /// in settings order.
    /// </summary>
    List<string> labelLayoutList = new List<string>();
    /// <summary>
    /// Chosen layout text, persisted under "LabelLayoutName" and matched against the template list
    /// on load.
    /// </summary>
    string keyAndLayoutName = "";
    /// <summary>
    /// Starts as a new default instance, so EnableControls can read LayoutIconType and
    /// DisplayItemType before any layout is chosen.
    /// </summary>
    MelleLix.ZaikoSuite.DataModel.Setting.ProductLabelTemplateSetting labelTemplateSetting = new MelleLix.ZaikoSuite.DataModel.Setting.ProductLabelTemplateSetting();
    /// <summary>
    /// Text shown for the packaged quantity after an article is accepted, put back into the field
    /// when the user goes back from count input.
    /// </summary>
    string labelPackageQuantityDefaultString = "";
    /// <summary>
    /// Quantities that came with the article barcode and with the lot barcode. When the lot value
    /// is non-zero it wins over the article value, both for the toggle and for showing the switch
    /// button. ArticleDispClear resets both to 0.
    /// </summary>
    MelleLix.ZaikoSuite.DataModel.Common.Quantity LabelPackagedQuantityArticle = 0;
    MelleLix.ZaikoSuite.DataModel.Common.Quantity LabelPackagedQuantityLot = 0;
    /// <summary>
    /// Packaged quantity printed on the tag; ProductLabel writes it over the tag article's
    /// PackagedQuantity.
    /// </summary>
    MelleLix.ZaikoSuite.DataModel.Common.Quantity PackagedQuantity = 0;
    int MaxNumber = 9999;
    /// <summary>
    /// Read from Preferences on load; an empty value stops the page with a no-printer error.
    /// </summary>
    string printerMacAddress = "";
    string printerModelName = "";

    public ProductTagPage()
    {
        // vmodel is an app-wide instance, so the subscription lasts until PopAsync removes it.
        // Vmodel_PropertyChanged also checks the current page and isLoaded, because other pages
        // change the same properties.
        InitializeComponent();

        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // Runs on every Loaded event. Entry actions and frame styles outside the isLoaded check
        // are applied each time. Full setup and the settings checks run until they succeed once;
        // after that only the input-mode label is refreshed, for example when returning from the
        // stock page.
        Loaded += (_, _) =>
        {
            List<Microsoft.Maui.Controls.Entry> FocusEntryList = new List<Microsoft.Maui.Controls.Entry>(){ ArticleEntry, Lot1Entry, Lot2Entry, PackagedQuantityEntry, NumberEntry };

            //フォーカス入力時に背景色を設定するイベントを登録
            foreach (var entry in FocusEntryList)
            {
                //Entrie上にEnterキーを配置した場合のイベントを登録
                ps.SetCompletedAction(entry, () =>
                {
                    PageStatusUpdate("EL_InputCompleted");
                });

                // 背景もGrid上で設定する場合にはコメントにしてUIのBackgroundで設定する
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }

            // 背景もGrid上で設定する場合にはコメントにしてUIのBackgroundで設定する
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(PackagedQuantityDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(NumberDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LabelLayoutDisplayLabel, DrawbleType.DarkGrayFrameStyle);

            ps.SetUnfocusableEntry(LabelLayoutDisplayLabel);
            ps.SetUnfocusableEntry(ArticleDisplayLabel);
            ps.SetUnfocusableEntry(Lot1DisplayLabel);
            ps.SetUnfocusableEntry(Lot2DisplayLabel);
            ps.SetUnfocusableEntry(PackagedQuantityDisplayLabel);
            ps.SetUnfocusableEntry(NumberDisplayLabel);

            // isLoaded becomes true only after every check passes. If a check fails, the error is
            // shown, PopAsync closes the page, and function keys stay ignored in the meantime.
            if (!isLoaded)
            {
                SetUIItems();
                SetEventHandler();

                vcHelper.ViewLoaded();

                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;

                loadDefaultValues();

                try
                {
                    // The loop variable has the same name as the labelTemplateSetting field and
                    // hides it here, so the field is assigned only in the branches below.
                    foreach (var labelTemplateSetting in vmodel.SystemSettings.ProductLabelTemplateSettingList)
                    {
                        labelLayoutList.Add(labelTemplateSetting.KeyAssignment.ToString() + ":" + labelTemplateSetting.LayoutName);
                    }
                    // A saved layout is restored only if it still exists. Otherwise the first
                    // template is chosen, or the label is left empty when there are no templates.
                    if (!string.IsNullOrEmpty(keyAndLayoutName) && labelLayoutList.Contains(keyAndLayoutName))
                    {
                        LabelLayoutDisplayLabel.Text = keyAndLayoutName;
                        labelTemplateSetting = vmodel.SystemSettings.ProductLabelTemplateSettingList.FirstOrDefault(s => s.KeyAndLayoutName == keyAndLayoutName);
                    }
                    else if(vmodel.SystemSettings.ProductLabelTemplateSettingList.Count > 0)
                    {
                        LabelLayoutDisplayLabel.Text = labelLayoutList[0];
                        labelTemplateSetting = vmodel.SystemSettings.ProductLabelTemplateSettingList[0];
                    }
                    else
                    {
                        LabelLayoutDisplayLabel.Text = "";
                    }

                    // The starting article input mode is enum value 1 or 0, depending on
                    // ArticleCodeInputSearch.
                    vcHelper.articleInputMode = (InputMode)(vmodel.SystemSettings.ArticleCodeInputSearch ? 1 : 0);
                    ArticleInputActivation();
                    vcHelper.resultDetail = new DataModel.Slip.ResultSlipDetail();

                    // Both settings checks run after the screen is set up, so the error appears
                    // over an initialised page before PopAsync closes it. The template check runs
                    // first, so with both missing only that error is shown.
                    if (vmodel.SystemSettings.ProductLabelTemplateSettingList.Count == 0)
                    {
                        throw new Exception(ErrInfo.ErrCode.NO_PRODUCTLABEL_TEMPLATE_SETTING.ToString());
                    }

                    if (printerMacAddress == "")
                    {
                        throw new Exception(ErrInfo.ErrCode.NO_PRINTER_SETTING.ToString());
                    }

                    isLoaded = true;
                }
                catch (Exception ex)
                {
                    vcHelper.ExceptionHandling(ex, () =>
                    {
                        PopAsync();
                    });
                }
            }
            else if (pageStatus == PageStatus.ArticleInput)
            {
                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
            }
        };
    }

    private void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Reacts only when this page is the shell's current page and fully loaded, because vmodel
        // is shared and raises these events for every screen.
        Application app = Application.Current;
        AppShell appShell = app.MainPage as AppShell;
        if (appShell != null && appShell.CurrentPage == this && isLoaded)
        {
            switch (e.PropertyName)
            {
                case nameof(CommonViewModel.FunctionKey):
                    // F1 to F4 act as the four footer slots only while that slot is visible, so
                    // keys offer the same actions as the screen. After the action the current
                    // entry's keyboard is hidden.
                    switch (vmodel.FunctionKey)
                    {
                        case "F1":
                            if (BackButton.IsVisible)
                            {
                                BackButton_Clicked(null, null);
                                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F2":
                            if (SwitchButton.IsVisible)
                            {
                                SwitchButton_Clicked(null, null);
                                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F3":
                            if (LayoutButton.IsVisible)
                            {
                                LayoutButton_Clicked(null, null);
                                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F4":
                            if (SkipButton.IsVisible)
                            {
                                SkipButton_Clicked(null, null);
                                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                    }
                    break;
                case nameof(CommonViewModel.ReceivedKeyData):
                    // Hardware key data is passed to vcHelper.KeyRecv, and a completed key
                    // sequence is treated as Enter on the current step.
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;
                case nameof(CommonViewModel.CompletedKeyData):
                    PageStatusUpdate("EL_InputCompleted");
                    break;
            }
        }
    }

    void SetEventHandler()
    {
        // Called once from the first successful load, so the handlers below are attached only
        // once.
        ps.SetEventHandler(this, HeaderScrollView);

        List<Microsoft.Maui.Controls.Entry> InputEntryList = new List<Microsoft.Maui.Controls.Entry>(){ ArticleEntry, Lot1Entry, Lot2Entry, PackagedQuantityEntry, NumberEntry };

        //TextChanged時にステータスを変更するイベントを登録
        foreach (var entry in InputEntryList)
        {
            // Text changes made by the user become EL_TextChange, mainly to toggle scan icons.
            // Changes made while PageStatusUpdate is running are ignored.
            entry.TextChanged += ((sender, e) =>
            {
                if (!vcHelper.isPageStatusUpdate)
                {
                    PageStatusUpdate("EL_TextChange");
                }
            });
        }

        ArticleScanImageButton.Clicked += ScanButton_Clicked;
        Lot1ScanImageButton.Clicked += ScanButton_Clicked;
        Lot2ScanImageButton.Clicked += ScanButton_Clicked;
        PackagedQuantityScanImageButton.Clicked += ScanButton_Clicked;
        NumberScanImageButton.Clicked += ScanButton_Clicked;

        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        LayoutButton.Clicked += LayoutButton_Clicked;
        SkipButton.Clicked += SkipButton_Clicked;

        InputSwitchButton.Clicked += InputSwitchButton_Clicked;

        // Each footer label and the input-mode label get a tap recognizer that uses the same
        // handler as its button, so tapping the text or the icon does the same thing.
        var inputSwitchTapRecognizer = new TapGestureRecognizer();
        inputSwitchTapRecognizer.Tapped += InputSwitchButton_Clicked;
        ArticleInputModeLabel.GestureRecognizers.Add(inputSwitchTapRecognizer);

        var backButtonTapRecognizer = new TapGestureRecognizer();
        backButtonTapRecognizer.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(backButtonTapRecognizer);

        var switchButtonTapRecognizer = new TapGestureRecognizer();
        switchButtonTapRecognizer.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(switchButtonTapRecognizer);

        var layoutButtonTapRecognizer = new TapGestureRecognizer();
        layoutButtonTapRecognizer.Tapped += LayoutButton_Clicked;
        LayoutLabel.GestureRecognizers.Add(layoutButtonTapRecognizer);

        var skipButtonTapRecognizer = new TapGestureRecognizer();
        skipButtonTapRecognizer.Tapped += SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(skipButtonTapRecognizer);

        // One recognizer is shared by the header and detail areas. Taps there hide the keyboard
        // and may count as a scan-button press in background_Tapped.
        var headerGestureRecognizer = new TapGestureRecognizer();
        headerGestureRecognizer.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(headerGestureRecognizer);
        DetailStack.GestureRecognizers.Add(headerGestureRecognizer);
    }

    /// <summary>
    /// Hides the keyboard, then checks whether the tap hit the current step's scan button grown by
    /// delta on every side. For example, bounds at (200,10) of size 40x40 with delta 8 give the
    /// rectangle (192,2) of size 56x56. The touch point is measured against the step's grid while
    /// Bounds is relative to the button's parent, so this assumes the button sits directly in that
    /// grid. No button is checked during confirmation.
    /// </summary>
    void background_Tapped(System.Object sender, TappedEventArgs e)
    {
        var cursorTarget = GetCurrentEntry();

        if (cursorTarget != null)
        {
            cursorTarget.HideSoftInputAsync(CancellationToken.None);
        }

        Grid focusEntryGrid = null;
        Border ScanButton = null;

        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                focusEntryGrid = DetailGrid1;
                ScanButton = ArticleScanButton;
                break;
            case PageStatus.Lot1Input:
                focusEntryGrid = DetailGrid2;
                ScanButton = Lot1ScanButton;
                break;
            case PageStatus.Lot2Input:
                focusEntryGrid = DetailGrid2;
                ScanButton = Lot2ScanButton;
                break;
            case PageStatus.PackagedQuantityInput:
                focusEntryGrid = DetailGrid3;
                ScanButton = PackagedQuantityScanButton;
                break;
            case PageStatus.NumberInput:
                focusEntryGrid = DetailGrid3;
                ScanButton = NumberScanButton;
                break;
            case PageStatus.DetailConfirm:
                break;
        }

        if (focusEntryGrid != null && ScanButton != null)
        {
            var delta = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var gridTouchPoint = e.GetPosition(focusEntryGrid);
            Rect? scanButtonRect = null;

            if (ScanButton.IsVisible)
            {
                // A hidden button leaves scanButtonRect null, so no press is simulated for it.
                scanButtonRect = new Rect(ScanButton.Bounds.X - delta, ScanButton.Bounds.Y - delta, ScanButton.Width + delta * 2, ScanButton.Height + delta * 2);
            }

            if (gridTouchPoint.HasValue && scanButtonRect.HasValue)
            {
                if (scanButtonRect.Value.Contains(gridTouchPoint.Value.X, gridTouchPoint.Value.Y))
                {
                    ScanButton_Clicked(sender, e);
                }
            }
        }
    }

    /// <summary>
    /// Turns the icon and the label of all four footer slots on or off together, so neither can be
    /// tapped during stock navigation or printing.
    /// </summary>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        LayoutButton.IsEnabled = isEnabled;
        LayoutLabel.IsEnabled = isEnabled;
        SkipButton.IsEnabled = isEnabled;
        SkipLabel.IsEnabled = isEnabled;
    }

    /// <summary>
    /// Validates and looks up article input. Empty text throws and is caught here, which clears the
    /// article and returns to article input. A lookup that reports false does the same. On success
    /// AfterArticleInputProcess runs, unless TransitionKeyCodeInput returns true and takes over.
    /// </summary>
    void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            if (string.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            if (!vcHelper.scanned)
            {
                vmodel.BeepOK();
            }

            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
            {
                if (!result)
                {
                    ArticleDispClear();
                    ArticleInputActivation();
                    return;
                }

                try
                {
                    // An exception from the lot checks or the display lands here. It resets the
                    // screen to an empty article input and then reports the error.
                    if (!vcHelper.TransitionKeyCodeInput())
                    {
                        AfterArticleInputProcess();
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    ArticleDispClear();
                    ArticleInputActivation();
                    vcHelper.ExceptionHandling(ex, null);
                }

                vcHelper.IsEnabledNextEvent(true);
            });
        }
        catch (Exception ex)
        {
            ArticleDispClear();
            ArticleInputActivation();
            vcHelper.ExceptionHandling(ex, null);
        }
    }

    /// <summary>
    /// 現品票発行 ContentPage
    /// </summary>


    private void NumberInputOperation(string element)
    {
        // Handles count-input events. It also gets EL_Assist to open packaged-quantity editing and
        // EL_InputChange to toggle the packaged quantity between the master value and the barcode
        // value. Completion, skip and assist must pass IsEnabledNextEvent first.
        try
        {


            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
            {
                if (vcHelper.IsEnabledNextEvent() == false)
                {
                    return;
                }
            }

            switch (element)
            {
                // 枚数入力TextChange
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOffQuantity)
                    {
                        // QRコード、GS1-128は枚数欄が数値のみ入るため、以下は使用しない
                        NumberScanButton.IsVisible = (NumberEntry.Text == "");
                    }
                    break;

                // 枚数入力Scan
                case "EL_InputScan":
                    NumberInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;

                // 枚数入力完了
                case "EL_InputCompleted":
                    NumberInputProcess(NumberEntry.Text, "");
                    break;

                // 補助ボタン
                case "EL_Assist":
                    PackagedQuantityInputActivation();
                    break;

                // 数量入力補助完了
                case "EL_InputChange":
                    // Toggles the packaged quantity. While it equals the master value, it switches
                    // to the barcode value, lot before article; otherwise it returns to the master
                    // value. For example, master 24 and an article barcode quantity of 12 show 12
                    // on the first press and 24 on the next.
                    if (PackagedQuantity == vcHelper.resultDetail.Article.PackagedQuantity)
                    {
                        Quantity quantity = LabelPackagedQuantityArticle;
                        if (LabelPackagedQuantityLot != 0) quantity = LabelPackagedQuantityLot;
                        PackagedQuantity = quantity;
                        PackagedQuantityEntry.Text = PackagedQuantityDisplayLabel.Text = quantity.ToString();
                    }
                    else
                    {
                        PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity;
                        PackagedQuantityEntry.Text = PackagedQuantityDisplayLabel.Text = (vcHelper.resultDetail.Article.PackagedQuantity != 0)
                            ? vcHelper.resultDetail.Article.PackagedQuantity.ToString() : "";
                    }
                    NumberEntry.HideSoftInputAsync(CancellationToken.None);
                    break;

                // 戻るボタン
                case "EL_Back":
                    NumberEntry.HideSoftInputAsync(CancellationToken.None);
                    NumberEntry.Text = "";
                    // Going back resets the packaged quantity to the default text and returns to
                    // the step that came before. For QR or GS1 input that is article input, with
                    // the lots cleared. Otherwise it is lot 2 when Lot1BarType is not
                    // BARCORD_TYPE_EAN128_LOTNONE and lot 2 is used, then lot 1, then the article.
                    if (labelTemplateSetting.DisplayItemType == 1)
                    {
                        PackagedQuantityEntry.Text = PackagedQuantityDisplayLabel.Text = labelPackageQuantityDefaultString;
                        if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            //１次元QRorGS1の場合、前画面が商品入力のため、移動先は商品入力
                            ArticleDispClear();
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else
                        {
                            // 前画面の品番の取得方法　1次元、1次元ITFJAN　onstatus2,1次元QRorGS1  onstatus3移動先
                            // 前画面が1次元だと、ステータスはRESETで来ているが、1次元Lot1、Lot2（振分区分ｘが2）を見る
                            // 品番のLot1も取る場合もあるので、1次元QRorGS1の段落参照
                            if (vcHelper.Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                            {
                                Lot2Entry.Text = "";
                                Lot2InputActivation();
                            }
                            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                            {
                                Lot1Entry.Text = "";
                                Lot2Entry.Text = "";
                                Lot1InputActivation();
                            }
                            else
                            {
                                ArticleDispClear();
                                ArticleInputActivation();
                            }
                        }
                    }
                    else
                    {
                        ArticleDispClear();
                        ArticleInputActivation();
                    }
                    break;

                // 確認ボタン
                case "EL_Register":
                    ArticleInputActivation();
                    break;

                default:
                    break;
            }

        }
        catch (Exception ex)
        {
            // On error the packaged-quantity entry is cleared, and count input is reopened after
            // the error is reported.
            PackagedQuantityEntry.Text = "";
            vcHelper.ExceptionHandling(ex, () =>
            {
                NumberInputActivation(isWait: false);
            });
        }
    }


    /// <summary>
    /// The confirmation step handles only two actions: printing with EL_Register, and going back to
    /// count input with EL_Back, which clears the packaged-quantity entry text.
    /// </summary>
    private void DetailConfirmOperation(string element)
    {
        if (element == "EL_QuantityAdd" || element == "EL_QuantityOverWrite")
        {
            if (vcHelper.IsEnabledNextEvent() == false)
            {
                return;
            }
        }

        try
        {
            switch (element)
            {
                // 確認ボタン
                case "EL_Register":
                    vmodel.BeepOK();
                    ProductLabel();
                    break;

                // 戻るボタン
                case "EL_Back":
                    PackagedQuantityEntry.Text = "";
                    NumberInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }


    /// <summary>
    /// ラベル発行
    /// </summary>
    void ProductLabel()
    {
        try
        {
            // The buttons stay disabled until the print ends, so a second tap cannot start a
            // second print.
            TransitionButtonEnabled(false);
            // The tag takes the current lots and copy count with the cloned article. The page's
            // PackagedQuantity is then written onto the tag's article, so the tag's value comes
            // from this page's packaged-quantity step.
            ProductTag productTag = new()
            {
                Article = vcHelper.resultDetail.Article.Clone() as Article,
                Lot = vcHelper.resultDetail.Lot,
                Lot2 = vcHelper.resultDetail.Lot2,
                Number = this.Number
            };
            productTag.Article.PackagedQuantity = PackagedQuantity;
            
            // The print call runs under the progress popup. Success clears the whole input and
            // returns to article input. Both success and failure turn the footer back on, and
            // failure also reports the error.
            vcHelper.ShowProgressPopup("ラベル発行中", "しばらくお待ちください。",
              () =>
              {
                  ps.ProductLabel(productTag, labelTemplateSetting, printerMacAddress);
              },
              () =>
              {
                  AllClear();
                  ArticleInputActivation();
                  TransitionButtonEnabled(true);
              },
              (ex) =>
              {
                  TransitionButtonEnabled(true);
                  vcHelper.ExceptionHandling(ex);
              });


        }
        catch (Exception ex)
        {
            TransitionButtonEnabled(true);
            vcHelper.ExceptionHandling(ex);
        }
        finally
        {
            // Runs when ShowProgressPopup returns, whether or not setup threw.
            vcHelper.IsEnabledNextEvent(true);
        }
    }


    /// <summary>
    /// 品目入力画面を初期表示、または画面再表示します
    /// </summary>
    void ArticleInputActivation()
    {
        // ページのステータスを更新
        pageStatus = PageStatus.ArticleInput;

        // コントローラの表示を更新
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(ArticleEntry);

        // Going back to 2 lines undoes the 4 lines set when an article image was shown.
        ArticleNameLabel.MaxLines = 2;

        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }

    void Lot1InputActivation()
    {
        // Entering lot 1 discards any packaged-quantity text left from an earlier lot scan.
        // DispQuantity then falls back to labelPackageQuantityString.
        vcHelper.labelPackageQuantityStringLotInput = ""; // リセット

        // ページのステータスを更新
        pageStatus = PageStatus.Lot1Input;

        // コントローラの表示を更新
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(Lot1Entry);
    }
    void Lot2InputActivation()
    {
        // ページのステータスを更新
        pageStatus = PageStatus.Lot2Input;

        // コントローラの表示を更新
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(Lot2Entry);
    }

    /// <summary>
    /// 包装数入力専用 起動処理
    /// </summary>
    void PackagedQuantityInputActivation()
    {
        // ページのステータスを更新
        pageStatus = PageStatus.PackagedQuantityInput;

        // コントローラの表示を更新
        EnableControls(pageStatus);

        // Resets the selection and then selects the whole text, so the first keypress replaces the
        // current value.
        PackagedQuantityEntry.SelectionLength = 0;
        PackagedQuantityEntry.CursorPosition = 0;
        PackagedQuantityEntry.SelectionLength = PackagedQuantityEntry.Text.Length;
        vcHelper.QuantitySetFocus(PackagedQuantityEntry);
    }


    /// <summary>
    /// 枚数入力専用 起動処理
    /// </summary>
    void NumberInputActivation(bool isWait = false) // メイン入力画面
    {
        // ページのステータスを更新
        pageStatus = PageStatus.NumberInput;

        // コントローラの表示を更新
        EnableControls(pageStatus);

        NumberEntry.SelectionLength = 0;
        // Focus is posted to the main thread from a worker task, so it runs after the current UI
        // work, including the visibility changes EnableControls just made.
        _ = Task.Run(async () =>
        {
            MainThread.BeginInvokeOnMainThread(() => { vcHelper.QuantitySetFocus(NumberEntry); });
        });
    }

    /// <summary>
    /// Confirmation has no entry, so GetCurrentEntry returns null and EnableControls skips the
    /// footer-menu update.
    /// </summary>
    void DetailConfirmActivation()
    {
        // ページのステータスを更新
        pageStatus = PageStatus.DetailConfirm;

        // コントローラの表示を更新
        EnableControls(pageStatus);
    }


    /// <summary>各ラベルにItems.xmlのラベル名を設定します</summary>
    /// <remarks>各ラベルのテキストプロパティにXAMLで直接値を入力しないでください。 </remarks>
    void SetUIItems()
    {
        // Titles and placeholders come from ItemName instead of XAML, as the summary requires.
        TitleLabel.Text = "現品票発行";
        ArticleTitleLabel.Text = ItemName.Instance[Items.ArticleCode];
        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot]; // 社内LOT（略）
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2]; // 得意先LOT（略）
        Lot1Entry.Placeholder = ItemName.Instance[Items.Lot]; // 社内LOT
        Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2]; // 得意先LOT
        
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;

        //Lot1使用判定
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

        ps.SetQuantityKeyboard(PackagedQuantityEntry);

        // TelCelで直接入力時、半角にできない課題の対応
        ps.SetQuantityKeyboard(NumberEntry);

        // Each footer slot gets its colour from its position, 1 to 4: back, switch, layout, skip.
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);  //戻る
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);  //参照
        vcHelper.SetFooterMenuBackColor(LayoutButton, LayoutLabel, 3);  //レイアウト
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);  //スキップ
    }

    /// <summary>
    /// 品番情報表示切替
    /// </summary>
    void DispArticle()
    {
        //表示切替のため、ラベルとentryの入れ替え
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            // Uses the same code swap as the display in AfterArticleInputProcess, so the entry and
            // the code label stay consistent.
            ArticleEntry.Text = vcHelper.GetArticleCode();
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
            ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode();
        }
    }
    
    /// <summary>
    /// 品目画像・品番・品名をクリアする
    /// </summary>
    void ArticleDispClear()
    {
        // Clears the article and all quantity values that came from barcodes, so a new article
        // starts clean. Article is null after this, and EnableControls reads it outside article
        // input, so each call in this page is followed by ArticleInputActivation.
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        ArticleCodeLabel.Text = "　";
        ArticleNameLabel.Text = "";

        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;

        PackagedQuantityEntry.Text = ""; // 包装数未設定
        PackagedQuantityDisplayLabel.Text = ""; // 包装数表示をリセット

        vcHelper.labelPackageQuantityString = ""; // 包装数の疑似値
        vcHelper.labelPackageQuantityStringLotInput = ""; // LOT入力時の包装数の疑似値

        LabelPackagedQuantityArticle = 0; // LOT入力時の包装数の疑似値
        LabelPackagedQuantityLot = 0; // LOT入力時の包装数の疑似値

        vcHelper.ArticleInputITFJANbowlData = "";
        AttentionMessageCommonLabel.IsVisible = false;
    }

    void AllClear()
    {
        // Starts a fresh detail and clears every entry. The lot display labels pick up the empty
        // text at the next EnableControls. The input mode goes back to KeyCode or ArticleCode,
        // depending on ArticleCodeInputSearch.
        vcHelper.resultDetail = new ResultSlipDetail();
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        PackagedQuantityEntry.Text = "";
        NumberEntry.Text = "";

        ArticleDispClear();
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.KeyCode : InputMode.ArticleCode;
    }

    void DispQuantity()
    {
        // A packaged-quantity text from lot input takes priority over the one from the article
        // barcode.
        PackagedQuantityEntry.Text = (!string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput))
            ? vcHelper.labelPackageQuantityStringLotInput
            : vcHelper.labelPackageQuantityString;
    }

    /// <summary>
    /// 商品ラベル発行ページ
    /// </summary>

    /// <summary>
    /// ページの状態に応じてコントロールの表示を切り替える
    /// </summary>
    /// <param name="status">ページの状態</param>
    private void EnableControls(PageStatus status)
	{
		// Visibility, labels and footer menus are all derived from the status passed in. The menu
		// type chosen for each slot is sent with SetFooterManu only when its button ends up
		// visible.
		var backMenu = FooterMenuType.Space;	// 戻るメニュー
		var switchMenu = FooterMenuType.Space;	// 切り替えメニュー
		var layoutMenu = FooterMenuType.Space;  // レイアウトメニュー
		var skipMenu = FooterMenuType.Space;    // スキップメニュー

		// 表示用入力欄に値を表示
		ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
		// Display labels first copy the entry texts, so fields that are not being edited show the
		// latest values.
		PackagedQuantityDisplayLabel.Text = PackagedQuantityEntry.Text;

		// 製品ラベルアイコンの取得
		if (labelTemplateSetting.LayoutIconType == 1)
		{
			LabelLayoutImage.Source = "qrcode.png";
		}
		else
		{
			LabelLayoutImage.Source = "barcode.png";
		}

		// 箱数の編集
		if (!string.IsNullOrEmpty(NumberEntry.Text))
		{
			// A count that cannot be parsed is shown as 0. "1234" is shown as "1,234".
			var num = 0M;
			decimal.TryParse(NumberEntry.Text, out num);
			NumberDisplayLabel.Text = num.ToString("#,##0");
		}
		else
		{
			NumberDisplayLabel.Text = NumberEntry.Text;
		}

		// 画面スキャンボタンの表示の設定
		if (vmodel.ScanButtonOff)
		{
			// 設定で無効の時は非表示
			ArticleScanButton.IsVisible = false;

			// 設定で無効の時は非表示
			Lot1ScanButton.IsVisible = false;

			// 設定で無効の時は非表示
			Lot2ScanButton.IsVisible = false;
		}
		else
		{
			// 入力中の欄は表示
			ArticleScanButton.IsVisible = (status == PageStatus.ArticleInput);

			// 入力中の欄は表示
			Lot1ScanButton.IsVisible = (status == PageStatus.Lot1Input);

			// 入力中の欄は表示
			Lot2ScanButton.IsVisible = (status == PageStatus.Lot2Input);
		}

		// 画面スキャンボタンの表示の設定（数量、箱数）
		if (vmodel.ScanButtonOffQuantity)
		{
			// 設定で無効の時は非表示
			PackagedQuantityScanButton.IsVisible = false;

			// 設定で無効の時は非表示
			NumberScanButton.IsVisible = false;
		}
		else
		{
			// 入力中の欄は表示
			PackagedQuantityScanButton.IsVisible = (status == PageStatus.PackagedQuantityInput);

			// 入力中の欄は表示
			NumberScanButton.IsVisible = (status == PageStatus.NumberInput);
		}


		// 商品コードのラベルの表示
		if (vmodel.SystemSettings.DisplayArticleCode)
		{
			// 商品コードの入力中はラベルを表示しない
			ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput);
		}
		else
		{
			// With DisplayArticleCode off, the code label appears only when ITF/JAN read data
			// exists, and the article name is hidden while the article is being entered.
			if (vcHelper.ArticleInputITFJANbowlData != "")
			{
				// ITF・JANの読み取りデータがある場合
				ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput);
			}
			else
			{
				ArticleCodeLabel.IsVisible = false;
			}
			ArticleInputModeDammyLabel.IsVisible = (status == PageStatus.ArticleInput);

			// 商品コードの入力中は品目名のラベルを表示しない
			ArticleNameLabel.IsVisible = (status != PageStatus.ArticleInput);
		}

		// 商品入力の品番・JANボタンの表示の設定
		InputSwitchButton.IsVisible = (status == PageStatus.ArticleInput);
		ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput);

		// ロット１
		if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.NotRequired)
        {
            // 任意入力の場合
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
        }
        else
        {
            // Required lots, and all lots during article input, keep the normal frame; optional
            // lots in other states get GrayFrameStyle2. The check reads resultDetail.Article,
            // which must be set outside article input.
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
        }

        // ロット２
        if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.NotRequired)
        {
            // 任意入力の場合
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
        }
        else
        {
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
        }

		if (status == PageStatus.ArticleInput)
		{
			// In article input the back slot reads as the menu, because going back from there
			// closes the page.
			BackLabel.Text = "メニュー";
            backMenu = FooterMenuType.Menu;
        }
		else
		{
			BackLabel.Text = "戻る";
            backMenu = FooterMenuType.Back;
        }

        // 戻るボタン画像
        BackButton.IsVisible = (status != PageStatus.PackagedQuantityInput);
        // Back is hidden during packaged-quantity input, so that step is left by completing,
        // scanning or the switch slot.
        BackLabel.IsVisible = (status != PageStatus.PackagedQuantityInput);

        // 切り替えボタン画像
        if (status == PageStatus.Lot1Input || status == PageStatus.Lot2Input)
        {
            switchMenu = FooterMenuType.StockCall;
            var fbtn = CommonFunc.GetFotterImageAndTitle(switchMenu);
            SwitchLabel.Text = fbtn.Item2;
            SwitchButton.Source = ImageSource.FromFile(fbtn.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.PackagedQuantityInput || status == PageStatus.NumberInput && labelTemplateSetting.DisplayItemType == 1)
        {
            // 包装数編集・箱数入力のボタンの場合
            switchMenu = FooterMenuType.PackagedQuantityChange;
            // && binds tighter than ||, so this branch applies to packaged-quantity input always,
            // and to count input only when DisplayItemType is 1.
            var fbtn = CommonFunc.GetFotterImageAndTitle(switchMenu);
            SwitchLabel.Text = fbtn.Item2;
            SwitchButton.Source = ImageSource.FromFile(fbtn.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }

        // レイアウト
        if (status == PageStatus.ArticleInput)
		{
            layoutMenu = FooterMenuType.Layout;
            var fbtn = CommonFunc.GetFotterImageAndTitle(layoutMenu);
            LayoutLabel.Text = fbtn.Item2;
            LayoutButton.Source = ImageSource.FromFile(fbtn.Item1);
            LayoutButton.IsVisible = true;
            LayoutLabel.IsVisible = true;
        }
        else if ((status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1) ||
            (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2))
        {
            // ロットの日付入力補助を使う場合
            layoutMenu = FooterMenuType.CalendarInput;
            var fbtn = CommonFunc.GetFotterImageAndTitle(layoutMenu);
            LayoutLabel.Text = fbtn.Item2;
            LayoutButton.Source = ImageSource.FromFile(fbtn.Item1);
            LayoutButton.IsVisible = true;
            LayoutLabel.IsVisible = true;
        }
        else if (status == PageStatus.NumberInput)
        {
            // 箱数入力 でかつ包装数がロット→品目の順で既定値かつ、箱数入力が
            // 扱われる場合は包装数変更ボタンが表示される
            Quantity baseVal = LabelPackagedQuantityArticle;

            // The reference value is the lot quantity if it is non-zero, else the article
            // quantity. The toggle shows only when it is non-zero and differs from the master. For
            // example, article 12, lot 0 and master 24 show it; lot 0, article 0 and master 24 do
            // not.
            if (this.LabelPackagedQuantityLot != 0)
            {
                // ロットの既定値があればそれを使う
                baseVal = this.LabelPackagedQuantityLot;
            }

            if (labelTemplateSetting.DisplayItemType == 1 && baseVal != 0 && vcHelper.resultDetail.Article.PackagedQuantity != baseVal)
            {
                layoutMenu = FooterMenuType.PackagedQuantitySwitch;
                var buttonInfo = CommonFunc.GetFotterImageAndTitle(layoutMenu);
                LayoutLabel.Text = buttonInfo.Item2;
                LayoutButton.Source = ImageSource.FromFile(buttonInfo.Item1);
                LayoutButton.IsVisible = true;
                LayoutLabel.IsVisible = true;
            }
            else
            {
                LayoutButton.IsVisible = LayoutLabel.IsVisible = false;
            }
        }
        else
        {
            LayoutButton.IsVisible = LayoutLabel.IsVisible = false;
        }

        // スキップボタン画像
        if (status == PageStatus.ArticleInput && labelTemplateSetting.DisplayItemType == 1)
		{
			// The skip slot is the packaged-quantity setting in article input with DisplayItemType
			// 1, print on confirmation, and skip everywhere else.
			skipMenu = FooterMenuType.PackagedQuantitySetting;
		}
		else if (status == PageStatus.DetailConfirm)
		{
			skipMenu = FooterMenuType.Print;
		}
		else
		{
			skipMenu = FooterMenuType.Skip;
		}

		var b = CommonFunc.GetFotterImageAndTitle(skipMenu);

		SkipLabel.Text = b.Item2;
		SkipButton.Source = ImageSource.FromFile(b.Item1);

		// スキップボタン
		if (
			(status == PageStatus.ArticleInput && labelTemplateSetting.DisplayItemType == 1)
			|| status == PageStatus.DetailConfirm
		)
		{
			// 包装数設定・印刷のときは表示
			SkipButton.IsVisible = true;
			SkipLabel.IsVisible = true;
		}
		else if (status == PageStatus.Lot1Input)
		{
			// Skipping a lot is offered unless the article marks that lot as required.
			SkipButton.IsVisible = SkipLabel.IsVisible = vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required;
		}
		else if (status == PageStatus.Lot2Input)
		{
			SkipButton.IsVisible = SkipLabel.IsVisible = vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required;
		}
		else
		{
			SkipButton.IsVisible = false;
			SkipLabel.IsVisible = false;
		}

		// 商品コードと品目名
		ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
		ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);

		// DisplayItemType 1 shows the lot and packaged-quantity rows, with only the active step's
		// entry visible. Lot rows appear only when the warehouse uses them.
		if (labelTemplateSetting.DisplayItemType == 1)
		{
			// ロット１
			if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
			{
				Lot1SpaceLabel.IsVisible = true;
				Lot1TitleLabel.IsVisible = true;

				Lot1Entry.IsVisible = (status == PageStatus.Lot1Input);
				Lot1DisplayLabel.IsVisible = (status != PageStatus.Lot1Input);
			}

			// ロット２
			if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
			{
				Lot2SpaceLabel.IsVisible = true;
				Lot2TitleLabel.IsVisible = true;

				Lot2Entry.IsVisible = (status == PageStatus.Lot2Input);
				Lot2DisplayLabel.IsVisible = (status != PageStatus.Lot2Input);
			}

			// 包装数
			PackagedQuantitySpaceLabel.IsVisible = true;
			PackagedQuantityTitleLabel.IsVisible = true;

			PackagedQuantityEntry.IsVisible = (status == PageStatus.PackagedQuantityInput);
			PackagedQuantityDisplayLabel.IsVisible = (status != PageStatus.PackagedQuantityInput);
		}
		else
		{
			// ロット１
			Lot1SpaceLabel.IsVisible = false;
			Lot1TitleLabel.IsVisible = false;

			Lot1Entry.IsVisible = false;
			Lot1DisplayLabel.IsVisible = false;

			// ロット２
			Lot2SpaceLabel.IsVisible = false;
			Lot2TitleLabel.IsVisible = false;

			Lot2Entry.IsVisible = false;
			Lot2DisplayLabel.IsVisible = false;

			// 包装数
			PackagedQuantitySpaceLabel.IsVisible = false;
			PackagedQuantityTitleLabel.IsVisible = false;

			PackagedQuantityEntry.IsVisible = false;
			PackagedQuantityDisplayLabel.IsVisible = false;
		}

		// 箱数
		NumberTitleLabel.IsVisible = true;

		NumberEntry.IsVisible = (status == PageStatus.NumberInput);
		NumberDisplayLabel.IsVisible = (status != PageStatus.NumberInput);

		// Hidden buttons are sent as Space, so the footer menu matches what is visible.
		var ce = GetCurrentEntry();
		if (ce != null)
		{
			ps.SetFooterManu(ce, 
                BackButton.IsVisible ? backMenu : FooterMenuType.Space, 
                SwitchButton.IsVisible ? switchMenu : FooterMenuType.Space, 
                LayoutButton.IsVisible ? layoutMenu : FooterMenuType.Space, 
                SkipButton.IsVisible ? skipMenu : FooterMenuType.Space);
        }
    }

    /// <summary>
    /// This methods gets the current entry.
    /// </summary>
    /// <returns></returns>
	public InputView GetCurrentEntry()
	{
		// Returns null during DetailConfirm, which has no entry; callers null-check the result.
		InputView ce = null;
		switch(pageStatus)
		{
			case PageStatus.ArticleInput:
				{
					ce = ArticleEntry;
				}
				break;

			case PageStatus.Lot1Input:
				{
					ce = Lot1Entry;
				}
				break;

			case PageStatus.Lot2Input:
				{
					ce = Lot2Entry;
				}
				break;

			case PageStatus.PackagedQuantityInput:
				{
					ce = PackagedQuantityEntry;
				}
				break;

			case PageStatus.NumberInput:
				{
					ce = NumberEntry;
				}
				break;
		}

		return ce;
	}

	/// <summary>
	/// This method gets the target item for the scanner.
	/// </summary>
	/// <returns>
	/// Scanner target item.
	/// </returns>
	public ScannerTargetItem GetScannerTargetItem()
	{
		// Article input chooses a target by input mode: name, code, or key code for any other
		// mode. Both quantity steps share the Quantity target, and confirmation keeps the default.
		var sti = ScannerTargetItem.Default;
		switch(pageStatus)
		{
			case PageStatus.ArticleInput:
				{
					if (vcHelper.articleInputMode == InputMode.ArticleName)
					{
						sti = ScannerTargetItem.ArticleName;
					}
					else if (vcHelper.articleInputMode == InputMode.ArticleCode)
					{
						sti = ScannerTargetItem.ArticleCode;
					}
					else
					{
						sti = ScannerTargetItem.Keycode;
					}
				}
				break;

			case PageStatus.Lot1Input:
				{
					sti = ScannerTargetItem.Lot1;
				}
				break;

			case PageStatus.Lot2Input:
				{
					sti = ScannerTargetItem.Lot2;
				}
				break;

			case PageStatus.PackagedQuantityInput:
            case PageStatus.NumberInput:
				{
					sti = ScannerTargetItem.Quantity;
				}
				break;
		}

		return sti;
	}

	/// <summary>
	/// Pops the async.
	/// </summary>
	private void PopAsync()
	{
		// The shared view model outlives this page, so the handler is removed before leaving.
		// ViewUnloaded runs before the page is popped without animation.
		vmodel.PropertyChanged -= Vmodel_PropertyChanged;
		vcHelper.ViewUnloaded();

		Navigation.PopAsync(false);
	}

    /// <summary>
    /// 既定値保存
    /// </summary>
    private void saveDefaultValues()
    {
        // Saves the layout text and default-quantity index, which loadDefaultValues restores on
        // the next first load.
        Preferences.Set("LabelLayoutName", keyAndLayoutName);
        Preferences.Set("LabelPackageQuantityDefaultIndex", labelPackageQuantityDefaultIndex);
    }

    /// <summary>
    /// 既定値取得
    /// </summary>
    private void loadDefaultValues()
    {
        // Missing keys give "" for the printer and layout and 0 (blank default) for the index.
        printerMacAddress = Preferences.Get("PrinterMacAddress", "");
        keyAndLayoutName = Preferences.Get("LabelLayoutName", "");
        labelPackageQuantityDefaultIndex = Preferences.Get("LabelPackageQuantityDefaultIndex", 0);
    }
}
