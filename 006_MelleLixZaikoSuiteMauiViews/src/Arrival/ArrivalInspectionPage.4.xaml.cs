using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Devices.PrinterDevices;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels.Arrival;
using MelleLix.ZaikoSuite.Maui.Views.Components;
using MelleLix.ZaikoSuite.Maui.Views.Login;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    #region "WMS40_LotInputLogic 追 加 メ ソ ッ ド"

    /// <summary>
    /// ロット２入力へ入力変更
    /// </summary>
    /// <param name="isBack">戻りかどうか</param>
    private void Lot2InputActivation(bool isBack = false)
    {
        // 検品状態を更新
        pageStatus = PageStatus.Lot2Input;

        // While a line is being worked on, its stored lot 2 is shown again; otherwise the field
        // starts empty.
        if (isInspectionWorking)
        {
            Detailfixed(detailList.Count);
            Lot2Entry.Text = ((SlipDetail)targetIndicationDetail).Lot2;
        }
        else
        {
            // 戻る場合はチェックあり
            if (isBack)
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    CheckInputLot1(vcHelper.resultDetail.Lot);
                }
                else
                {
                    CheckInputArticle(vcHelper.resultDetail.Article, () => { });
                }
            }
            Detailfixed(detailList.Count);
            Lot2Entry.Text = "";
        }
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot2Entry);
        // Selecting the whole text lets a new scan overwrite it.
        Lot2Entry.SelectionLength = Lot2Entry.Text.Length;
    }

    /// <summary>
    /// ロケーション入力へ入力変更
    /// </summary>
    /// <param name="isBack">戻りかどうか</param>
    private void LocationInputActivation(bool isBack = false)
    {
        // 検品状態を更新
        pageStatus = PageStatus.LocationInput;

        // The article's standard location is offered as a hint only; the entry text itself is
        // filled only from the line being worked on.
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue != "")
        {
            LocationEntry.Placeholder = vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue;
        }
        else
        {
            LocationEntry.Placeholder = "";
        }
        if (isInspectionWorking)
        {
            Detailfixed(detailList.Count);
            LocationEntry.Text = ((SlipDetail)targetIndicationDetail).Location.Code.CodeValue;
        }
        else
        {
            // 戻る場合はチェックあり
            if (isBack)
            {
                // Coming back re-checks the nearest enabled earlier step: lot 2, then lot 1, then
                // the article.
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    CheckInputLot2(vcHelper.resultDetail.Lot2);
                }
                else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    CheckInputLot1(vcHelper.resultDetail.Lot);
                }
                else
                {
                    CheckInputArticle(vcHelper.resultDetail.Article, () => { });
                }
            }
            Detailfixed(detailList.Count);
            LocationEntry.Text = "";
        }
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
        LocationEntry.SelectionLength = LocationEntry.Text.Length;
    }

    /// <summary>
    /// 在庫状態入力へ入力変更
    /// </summary>
    private void StockStatusInputActivation()
    {
        // 検品状態を更新
        pageStatus = PageStatus.StockStatusInput;
        // The configured initial code is written into the result before the lookup; if no stock
        // status has that code, FindIndex returns -1 and the indexer on the next line throws.
        vcHelper.resultDetail.StockStatus.Code.CodeValue = vmodel.SystemSettings.InitialStockStatusCode;
        // 在庫状態入力欄に名称を表示
        int index = vcHelper.stockStatusList.FindIndex(s => s.Code.CodeValue == vmodel.SystemSettings.InitialStockStatusCode);
        StockStatusEntry.Text = vcHelper.stockStatusList[index].Name;
        Detailfixed(detailList.Count);
        EnableControls(pageStatus);
        StockStatusSetFocus();
    }

    /// <summary>
    /// 数量入力へ入力変更
    /// </summary>
    private void QuantityInputActivation(bool isWait = false)
    {
        DispQuantity();

        // 検品状態を更新
        pageStatus = PageStatus.QuantityInput;
        Detailfixed(detailList.Count);
        EnableControls(pageStatus);
        QuantityEntry.SelectionLength = 0;
        // The cursor and selection are set again on the main thread after the switch to quantity
        // input, so the whole displayed quantity ends up selected and a new entry replaces it
        // rather than being appended.
        Task.Run(async () =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
            });
        });
    }

    private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
    {
        string title = "エラー";
        string errMessage = "";
        if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
        {
            // The inner exception's message is preferred when one exists, since it usually holds
            // the server's text; any text already in errMessage is appended.
            errMessage = ((ex.InnerException == null) ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        // エラーコード変換
        ErrInfo errInfo = new ErrInfo();
        // Messages that map to a known error code are replaced by that code's display text;
        // anything else is shown as received.
        switch (ErrInfo.Code(errMessage))
        {
            case ErrInfo.ErrCode.NONE:
                break;
            default:
                errMessage = errInfo.Message(ErrInfo.Code(errMessage));
                break;
        }

        // メッセージを作り直す
        if (ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString() ||
                   ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString() ||
                   ex.Message == ErrInfo.ErrCode.UNMATCH_LOT1.ToString() ||
                   ex.Message == ErrInfo.ErrCode.UNMATCH_LOT2.ToString() ||
                   ex.Message == ErrInfo.ErrCode.UNMATCH_LOCATION.ToString() ||
                   ex.Message == ErrInfo.ErrCode.UNMATCH_STOCKSTATUS.ToString() ||
                   ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString())
        {
            title = "誤 入 荷";
            vcHelper.ShowInspectionErrorMessage(title, errMessage, () => { if (afterAction != null) afterAction.Invoke(); });
        }
        else
        {
            vcHelper.ShowErrorMessage(title, errMessage, async () =>
            {
                // These two login messages mean the session is no longer valid, so the user is
                // sent to the logout page instead of closing the page or running afterAction.
                if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    await Navigation.PushAsync(new LogoutPage(), false);
                }
                else if (closePage)
                {
                    PopAsync();
                }
                else
                {
                    if (afterAction != null) afterAction.Invoke();
                }
            });
        }
    }

    /// <summary>
    /// 検品登録処理
    /// </summary>
    /// <param name="force">true:強制締め true以外:通常登録</param>
    private void RegistProcess(bool force, bool shortage = false)
    {
        try
        {
            if (shortage)
            {
                // 欠品登録
                RegistHT_Shortage();
            }
            else
            {
                // 通常登録
                RegistHT(force);
            }

            // 作業状態が完了なら画面を抜ける
            if (workingStatus == ResultWorkingStatus.WorkEnd)
            {
                // A finished slip shows the completion message and closes the page; the slip is
                // not reloaded in that case.
                Task.Run(async () =>
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        vcHelper.ShowCompleteMessage("検品完了", "全て検品済です", () => { PopAsync(); });
                    });
                });
            }
            else
            {
                // 検品指示明細をHTから取得する
                ArrivalIndicationSlip refIndicationSlip = ZSAPIAccess.ArrivalIndication_Select(vmodel.LoginStatus, indicationSlip.SlipNo);
                if (refIndicationSlip == null)
                {
                    throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INSPECTION_SLIP.ToString());
                }
                indicationSlip = refIndicationSlip;
                // 対象伝票明細取得
                foreach (var det in refIndicationSlip.Details)
                {
                    if (det.DetailNo == targetIndicationDetailNo)
                    {
                        // A line that is now done or short is cleared so input starts fresh;
                        // otherwise it stays the target and inspection continues on it with an
                        // empty quantity.
                        if (det.IsDone || det.IsShortageDone)
                        {
                            // Clearing also resets targetIndicationDetailNo to 0 and
                            // isInspectionWorking to false, so no line is targeted any more.
                            SlipDetailClear();
                        }
                        else
                        {
                            QuantityEntry.Text = "";
                            targetIndicationDetail = det;
                            isInspectionWorking = true;
                        }
                        break;
                    }
                }

                StartInspection(refIndicationSlip);

                // 情報更新ボタンを活性化する
                vcHelper.IsEnabledNextEvent(true);

                vmodel.BeepLineEntry();
                ArticleInputActivation();
            }
        }
        catch (Exception ex)
        {
            // Any failure in registration or reloading, including a missing slip, ends up in the
            // common error dialog and leaves the page open.
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 伝票明細のクリア
    /// </summary>
    private void SlipDetailClear()
    {
        ArticleDispClear();
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";
        TotalQuantityDisplayLabel.Text = "";
        IndicationQuantityDisplayLabel.Text = "";
        targetIndicationDetailNo = 0;
        vcHelper.resultDetail = new ResultSlipDetail();
        isInspectionWorking = false;
    }


    /// <summary>
    /// 入荷検品登録処理
    /// </summary>
    /// <returns>結果</returns>
    private ArrivalResultSlip? RegistHT(bool force)
    {
        // 結果明細から、指示明細を取得
        ArrivalIndicationSlipDetail indicationDetail = ZSAPIAccess.ArrivalIndication_SelectDetail(vmodel.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);

        ResultSlipDetail resultDetail = vcHelper.resultDetail as ResultSlipDetail;
        resultDetail.RelatedSlipNo = indicationDetail.SlipNo;
        resultDetail.RelatedDetailNo = indicationDetail.DetailNo;
        resultDetail.Reason = indicationDetail.Reason;
        resultDetail.Remark = indicationDetail.Remark;
        resultDetail.SalesDetailParams = indicationDetail.SalesDetailParams;
        // 通常在庫品としない場合に在庫状態選択不可から入荷指示（Q_ArrivalSlip）の在庫状態を結果検品にセットする。
        // 既に手入力して代入してる場合は上書きしないようにしている。
        if (!vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
        {
            // Only when the normal stock status is not selectable is the indication's status
            // copied in; otherwise a status the operator chose stays as it is.
            resultDetail.StockStatus = indicationDetail.StockStatus;
        }

        // 現品に記載されたバーコードが別売りの場合もあるので、バーコードはキープして後で入れなおす
        string orgBarcode = resultDetail.Article.Barcode.CodeValue;

        //商品のコピー
        resultDetail.Article = ((Master)targetIndicationDetail.Article).Clone() as Article;
        // The article is replaced by a copy of the indication's article, so the barcode actually
        // scanned would be lost; it is put back here because the item may carry a different
        // selling barcode.
        resultDetail.Article.Barcode.CodeValue = orgBarcode;

        // The force flag is passed through; the server's working status from the reply decides
        // whether RegistProcess leaves the page or reloads the slip.
        ArrivalResultSlip result = ZSAPIAccess.Arrival_AddInspectionDetail(vmodel.LoginStatus, resultDetail, startTime, force);
        if (result != null)
        {
            workingStatus = result.WorkingStatus;
        }
        return result;
    }

    /// <summary>
    /// 入荷検品登録処理
    /// </summary>
    /// <returns>結果</returns>
    private ArrivalResultSlip? RegistHT_Shortage()
    {
        ArrivalResultSlip result = ZSAPIAccess.Arrival_AddInspectionDetailShortage(vmodel.LoginStatus,
                                                indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);
        if (result != null)
        {
            workingStatus = result.WorkingStatus;
        }
        return result;
    }

    /// <summary>
    /// 指示明細情報からLot1.2入力アシストの入荷日ボックスを作る
    /// </summary>
    /// <param name="lotID">処理フラグ(1:Lot1 2:Lot2)</param>
    /// <param name="field">標準入力欄</param>
    /// <param name="display">グレー表示欄</param>
    /// <returns>true:ロット入荷日ボックスの作成に成功、false:ロット入荷日ボックスの作成に失敗</returns>
    private bool LotArrivalDateAutoInput(int lotID, Entry? field = null, GrayDisplayEditor? display = null)
    {
        bool isSuccess = vcHelper.LotArrivalDateAutoInput(lotID, field, display);

        //別LTがあった場合は、中身を空にする
        if (isSuccess)
        {
            bool isAnotherLot;
            if (lotID == 1)
            {
                // If another line of the slip holds the same article with a different non-empty
                // lot, the auto-filled arrival date could belong to the wrong line, so it is
                // cleared and false is returned.
                isAnotherLot = indicationSlip.Details.Any(idetail => idetail.Article.Equals(vcHelper.resultDetail.Article)
                                    && !String.IsNullOrEmpty(idetail.Lot) && idetail.Lot != vcHelper.resultDetail.Lot);
            }
            else
            {
                isAnotherLot = indicationSlip.Details.Any(idetail => idetail.Article.Equals(vcHelper.resultDetail.Article)
                                    && !String.IsNullOrEmpty(idetail.Lot2) && idetail.Lot2 != vcHelper.resultDetail.Lot2);
            }
            if (isAnotherLot)
            {
                if (field != null)
                {
                    field.Text = "";
                }
                if (display != null)
                {
                    display.Text = "";
                }
                // Only lot IDs 1 and 2 clear a stored lot; any other value still clears the fields
                // shown on screen and returns false.
                switch (lotID)
                {
                    case 1:
                        vcHelper.resultDetail.Lot = "";
                        break;
                    case 2:
                        vcHelper.resultDetail.Lot2 = "";
                        break;
                }
                isSuccess = false;
            }
        }
        return isSuccess;
    }

    #endregion

    #region "WMS40_LotInputLogic 共 通 メ ソ ッ ド 関 連 改 修 メ ソ ッ ド"

    /// <summary>
    /// 表題整形・表内固定項目のセット
    /// ※他の関数からは、原則としてこのメソッドを呼び出すことでTextの設定がなされる
    /// </summary>
    private void SetUIItems()
    {
        TitleLabel.Text = "入荷検品";
        ArticleTitleLabel.Text = ItemName.Instance[Items.item_022];
        Lot1TitleLabel.Text = ItemName.Instance[Items.item_023];
        Lot2TitleLabel.Text = ItemName.Instance[Items.item_025];

        Lot1Entry.Placeholder = ItemName.Instance[Items.item_029];
        Lot2Entry.Placeholder = ItemName.Instance[Items.item_030];

        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;
        LocationEntry.Keyboard = Keyboard.Email;

        // 倉庫により「ロケーション」を非表示
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        // 倉庫によりロット1を非表示
        if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }
        // 倉庫によりロット2を非表示
        if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }
        vcHelper.SetQuantityAndUnitColumn(StockStatusGrid);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid6);
        ps.SetQuantityKeyboard(QuantityEntry);
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    /// 商品情報を表示
    /// </summary>
    private void DispArticle()
    {
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            // A single space is shown instead of an empty string when no article code exists,
            // which keeps the label in place.
            ArticleEntry.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
            ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
        }
        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
    }
    /// <summary>
    /// 商品情報をクリアして、商品コード入力へ戻す
    /// </summary>
    private void ArticleDispClear()
    {
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        // This is a full-width space, so the code label keeps its height while empty.
        ArticleCodeLabel.Text = "　";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.labelPackageQuantityString = ""; // 格納変数初期化
        vcHelper.labelPackageQuantityStringLotInput = ""; // 格納変数初期化
        vcHelper.ArticleInputITFJANbowlData = ""; // 格納変数初期化
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageArrivalLabel.IsVisible = false;
    }

    /// <summary>
    /// 明細で表示、保持していた情報を削除して新品状態に近づける
    /// </summary>
    private void AllClear()
    {
        // Dropping the stored arrival slip makes the next start load it from scratch.
        vmodel.SlipDict["Q_ArrivalSlip"] = null;
        vcHelper.resultDetail = new ResultSlipDetail();
        CounterLabel.Text = "";
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";
        ArticleDispClear();
        // The input mode is reset to match the article-code search setting.
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.Barcode : InputMode.ProductCode;
    }

    /// <summary>
    /// 在庫状態フォーカス移動
    /// </summary>
    private void StockStatusSetFocus()
    {
        QuantityEntry.HideSoftInputAsync(new CancellationToken());
        StockStatusEntry.IsVisible = true;
    }


    /// <summary>
    /// 表示処理で変更がほとんどなので処理を共通化
    /// </summary>
    private void DispQuantity()
    {
        // The lot-input package quantity is used first; the general package quantity is the
        // fallback when it is empty.
        QuantityEntry.Text = !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) 
                                ? vcHelper.labelPackageQuantityStringLotInput : vcHelper.labelPackageQuantityString;

    }
    #endregion
}
