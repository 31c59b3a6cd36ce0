using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
//V2に引っ張られる問題の対応のために名前空間を追加
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Data;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Components;
using MelleLix.ZaikoSuite.Maui.Controllers;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Login;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    #region 各ページ状態移行処理

    #region 商品入力

    /// <summary>
    /// Resets the article step. While a detail is under inspection, it keeps the scanned barcode
    /// and refills lot and location from the target instruction detail. Otherwise it drops the
    /// target detail entirely.
    /// </summary>
    private void ArticleInputActivation()
    {
        if (isInspectionWorking)
        {
            if (vcHelper.articleInputMode == InputMode.ArticleCode)
            {
                // The placeholder shows the expected value in the current input mode, so the
                // worker sees what to scan.
                ArticleEntry.Placeholder = targetIndicationDetail.Article.ArticleCode.CodeValue;
            }
            else if (vcHelper.articleInputMode == InputMode.Barcode)
            {
                ArticleEntry.Placeholder = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleEntry.Placeholder = "";
            }

            // The barcode is read before the result detail is replaced, so the last scanned
            // barcode survives the reset.
            var wBarcode = vcHelper.resultDetail.Article.Barcode.CodeValue;
            vcHelper.resultDetail = new ResultSlipDetail();
            vcHelper.resultDetail.Article.Barcode.CodeValue = wBarcode;
            ArticleEntry.Text = "";

            // The chained assignment puts the instruction lot into both the result detail and the
            // entry, so they start out equal.
            vcHelper.resultDetail.Lot = Lot1Entry.Text = targetIndicationDetail.Lot;
            vcHelper.resultDetail.Lot2 = Lot2Entry.Text = targetIndicationDetail.Lot2;
            LocationEntry.Text = targetIndicationDetail.Location.Code.CodeValue;

            vcHelper.ArticleInputITFJANbowlData = "";
        }
        else
        {
            // Zero means no instruction detail is targeted. RegistHT and the redisplay after
            // registration look the detail up by this number.
            targetIndicationDetailNo = 0;
            targetIndicationDetail = new IndicationSlipDetail();
            ArticleEntry.Placeholder = "";
            Lot1Entry.Text = "";
            Lot2Entry.Text = "";
            ArticleNameLabel.MaxLines = 2;
            vcHelper.resultDetail = new ResultSlipDetail();
        }

        pageStatus = PageStatus.ArticleInput;

        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);

        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
        // Selects the whole text so the next scan or keystroke replaces it.
        ArticleEntry.SelectionLength = ArticleEntry.Text.Length;
    }

    #endregion

    #region ロット1入力

    /// <summary>
    /// When going back, isBack re-runs the check of the previous step so the page shows that step's
    /// result again before lot 1 is re-entered.
    /// </summary>
    private void Lot1InputActivation(bool isBack = false)
    {
        //リトライ、戻り時、と個数表示エリアの表示をクリア
        vcHelper.labelPackageQuantityStringLotInput = "";

        pageStatus = PageStatus.Lot1Input;

        if (isInspectionWorking)
        {
            //検品するタグの表示情報
            Detailfixed(detailList.Count);

            Lot1Entry.Text = targetIndicationDetail.Lot;
        }
        else
        {
            if (isBack)
            {
                // The empty callback means only the check and the redisplay are wanted here, with
                // no follow-up step.
                CheckInputArticle(vcHelper.resultDetail.Article, () => { });
            }

            //読み取った商品データの表示
            Detailfixed(detailList.Count);

            Lot1Entry.Text = "";
            Lot2Entry.Text = "";
        }

        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot1Entry);
        Lot1Entry.SelectionLength = Lot1Entry.Text.Length;
    }

    #endregion

    #region ロット2入力

    private void Lot2InputActivation(bool isBack = false)
    {
        pageStatus = PageStatus.Lot2Input;

        if (isInspectionWorking)
        {
            //検品するタグの表示情報
            Detailfixed(detailList.Count);

            Lot2Entry.Text = targetIndicationDetail.Lot2;
        }
        else
        {
            if (isBack)
            {
                // Going back re-checks the latest earlier step that is enabled for both the
                // warehouse and the article. If no lot applies, the article is re-checked.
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

            //読み取った商品データの表示
            Detailfixed(detailList.Count);

            Lot2Entry.Text = "";
        }

        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot2Entry);
        Lot2Entry.SelectionLength = Lot2Entry.Text.Length;
    }

    #endregion

    #region ロケ入力

    private void LocationInputActivation(bool isBack = false)
    {
        pageStatus = PageStatus.LocationInput;

        if (isInspectionWorking)
        {
            //検品するタグの表示情報
            Detailfixed(detailList.Count);

            LocationEntry.Text = targetIndicationDetail.Location.Code.CodeValue;
        }
        else
        {
            if (isBack)
            {
                // The same fallback order as going back from lot 2, with lot 2 tried first.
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

            //読み取った商品データの表示
            Detailfixed(detailList.Count);

            LocationEntry.Text = "";
        }

        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
        LocationEntry.SelectionLength = LocationEntry.Text.Length;
    }

    #endregion

    #region 在庫状態入力

    private void StockStatusInputActivation(bool isBack = false)
    {
        pageStatus = PageStatus.StockStatusInput;

        if (isInspectionWorking)
        {
            //検品するタグの表示情報
            Detailfixed(detailList.Count);
            StockStatusEntry.Text = StockStatusDisplayLabel.Text = targetIndicationDetail.StockStatus.Name;
        }
        else
        {
            if (isBack)
            {
                // Location is checked before lots because it is the step that comes just before
                // stock status.
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    CheckInputLocation(vcHelper.resultDetail.Location);
                }
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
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

            //読み取った商品データの表示
            Detailfixed(detailList.Count);
            // Outside inspection, the shown status is taken from the first row of the read stock
            // data.
            StockStatusEntry.Text = StockStatusDisplayLabel.Text = detailList[0].StockStatus.Name;
        }

        EnableControls(pageStatus);
        StockStatusSetFocus();
    }

    #endregion

    #region 数量入力

    /// <summary>
    /// isWait is not read here.
    /// </summary>
    private void QuantityInputActivation(bool isWait = false)
    {
        DispQuantity();

        pageStatus = PageStatus.QuantityInput;

        //検品するタグの表示情報
        Detailfixed(detailList.Count);

        EnableControls(pageStatus);
        // The selection is cleared now and set again after the deferred focus below, so a stale
        // selection is never kept.
        QuantityEntry.SelectionLength = 0;
        //少量がテンキーに表示されるため、TaskでIsVisibleが更新された後にフォーカスを当てる
        _ = Task.Run(async () =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                QuantityEntry.CursorPosition = 0;
                // Selecting the whole quantity lets the next number entered replace the proposed
                // quantity.
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
            });
        });
    }

    #endregion

    #region 在庫数チェック

    private void StockQuantityCheckActivation()
    {
        pageStatus = PageStatus.StockQuantityCheck;

        //検品するタグの表示情報
        EnableControls(pageStatus);

        //在庫確認一覧が6行を超えている時にスクロール処理にてArticleCodeLabelを表示する
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // This is the largest scroll offset, so the view scrolls to the bottom. Example:
            // content height 900 and view height 600 give an offset of 300.
            double height = HeaderScrollView.Content.Height - HeaderScrollView.Height;
            await HeaderScrollView.ScrollToAsync(0, height, true);
        });
    }

    #endregion

    #endregion

    #region サブルーチン

    /// <summary>
    /// 処理失敗時にメッセージを表示するメソッド
    /// </summary>
    /// <param name="ex">例外オブジェクト</param>
    /// <param name="closePage">アラートOKボタン押下後、ページを閉じるか</param>
    /// <param name="afterAction">OKボタン押下後に実行する任意のメソッド。<paramref name="closePage"/>が有効な場合は無視される</param>
    private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
    {
        //共通化するためにメソッド化
        string title = "エラー";
        string errMessage = "";

        //API用のエラーメッセージ取得とタイトルの変更を行う
        if (vcHelper.GetErrorMessage(ex, out title, out errMessage) == false)
        {
            // The inner exception's message is preferred when there is one. Any text returned by
            // GetErrorMessage is appended after it.
            errMessage = (ex.InnerException is null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        //エラーコードの場合はエラーコードから文字列に変換する
        var errInfo = new ErrInfo();
        // The message may itself be an error code name. In that case it is replaced with the
        // readable text for that code.
        ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
        if (errCode != ErrInfo.ErrCode.None)
        {
            errMessage = errInfo.Message(errCode);
            //数量超過エラー時のメッセージを文言を置き換える
            if (ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString())
            {
                errMessage = errMessage.Replace("予定数", "指示数");
            }
        }

        //商品、ロット1、ロット2、ロケ、在庫状態、数量超過の場合は誤出荷アラート
        if (ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_LOT1.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_LOT2.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_LOCATION.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_STOCKSTATUS.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString())
        {
            // These mismatch codes use the inspection alert and return early, so closePage and the
            // logout check are never applied to them. Only afterAction still runs.
            title = "誤 出 荷";
            //バーコードのどこで間違ったかを伝えるメッセージ輸出力する
            vcHelper.ShowInspectionErrorMessage(title, errMessage, () =>
            {
                afterAction?.Invoke();
            });
            return;
        }

        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {
            // 多重ログインや他の端末からログアウトされた場合の処理
            if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                await this.Navigation.PushAsync(new LogoutPage(), false);
            }
            else
            {
                if (closePage)
                {
                    this.PopAsync();
                }
                else
                {
                    afterAction?.Invoke();
                }
            }
        });
    }

    /// <summary>
    /// 登録処理を行う
    /// </summary>
    /// <param name="force">強制的に行うかどうか</param>
    private void RegistProcess(bool force, bool shortage = false)
    {
        // Any failure, including the missing-slip exception thrown below, ends in
        // ExceptionHandling, and the page stays open.
        try
        {
            ShipmentResultSlip? resultSlip;

            // Shortage registration ignores force and the scanned input; it is keyed only by slip
            // number and detail number.
            if (shortage)
            {
                //欠品登録
                resultSlip = RegistHT_Shortage();
            }
            else
            {
                //スキャンした単位の登録(基準入力数での登録)
                resultSlip = RegistHT(force);
            }

            // workingStatus is updated only when the server returns a result slip. A null result
            // leaves the previous status in place.
            if (workingStatus == ResultWorkingStatus.Completed)
            {
                //検品が完了しているので、画面を閉じる

                //ブラインド指示の場合
                if (resultSlip is not null && resultSlip.SlipType == ShipmentResultSlipType.ShipmentInspectionRequestAndIndication
                    && ShipmentResultSlip.EnabledConcurrentRegisterWarehouse
                        (vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, indicationSlip.TargetWarehouse))
                {
                    // Only a blind instruction slip in a warehouse enabled for concurrent
                    // registration is converted. Every other completed slip shows the completion
                    // message and closes.
                    _ = Task.Run(ConvertBlindSlip);
                }
                else
                {
                    _ = Task.Run(async () =>
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            vcHelper.ShowCompleteMessage("検品完了", "全て検品済です", () =>
                            {
                                PopAsync();
                            });
                        });
                    });
                }
            }
            else
            {
                //展解していた指示データの取得を行う
                //検品は使いまわす。状態が変わった可能性がるから再取得を行う
                ShipmentIndicationSlip? newIndicationSlip = ZSAPIAccess.ShipmentIndication_Select(vmodel.LoginStatus, indicationSlip.SlipNo);
                // A null slip is turned into the NO_SHIPMENT_INSPECTION_SLIP error, so the catch
                // below reports it the same way as a server error.
                if (newIndicationSlip == null)
                {
                    //取得に失敗したときは検品メニューに戻るようにする
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString());
                }
                this.indicationSlip = newIndicationSlip;

                //取得した指示明細でTargetWorkingStatusが変わっているかもしれないから、どの明細を検品していたか特定する
                foreach (ShipmentIndicationSlipDetail wDetail in newIndicationSlip.Details)
                {
                    // If no detail matches the number, the target detail and the working flag stay
                    // as they were.
                    if (wDetail.DetailNo == targetIndicationDetailNo)
                    {
                        //対象の指示明細の状態が検品作業できる状態じゃなくなっていた場合（もう検品されている）
                        if (wDetail.IsDone || wDetail.IsShortageDone)
                        {
                            // The detail was finished elsewhere or by this registration, so the
                            // page leaves inspection mode before StartInspection picks the next
                            // detail.
                            SlipDetailClear();
                            break;
                        }
                        else
                        {
                            //再取得した指示明細から対象の情報を書き換える
                            QuantityEntry.Text = "";
                            targetIndicationDetail = wDetail;
                            // Setting the flag makes ArticleInputActivation below take the
                            // inspection branch and prefill from this detail.
                            isInspectionWorking = true;
                            break;
                        }
                    }
                }

                //取得した指示明細で検品処理を行う
                StartInspection(newIndicationSlip);

                vcHelper.IsEnabledNextEvent(true);

                //基準数検品後は次ローケーション数の入力を行うのでビープ音の再生
                vmodel.BeepLineEntry();

                //商品入力画面へ遷移（ブラインド指示だったなら一部クリア、通常指示なら遷移せず入力済み情報を消すだけ）
                ArticleInputActivation();
            }
        }
        catch (Exception ex)
        {
            //errInfoをとおることによって文字列に変換している
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 検品明細情報をクリアする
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

        //検品作業中フラグをOFFにしてから、指示情報を取得し直す
        isInspectionWorking = false;
    }

    /// <summary>
    /// 入力内容によって検品登録を行う
    /// </summary>
    /// <returns></returns>
    private ShipmentResultSlip RegistHT(bool force)
    {
        //検品対象の指示明細を取得
        ShipmentIndicationSlipDetail wTargetDetail = ZSAPIAccess.ShipmentIndication_SelectDetail(vmodel.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);

        //Zaikoのdllにちょっと後付けでメンバを追加するようなことはしないので、関連を持って行っとく
        var resultSlipDetail = vcHelper.resultDetail as ResultSlipDetail;
        // The link to the instruction detail is carried in these fields, so the server can match
        // the result to its instruction.
        resultSlipDetail.RelatedSlipNo = wTargetDetail.SlipNo;
        resultSlipDetail.RelatedDetailNo = wTargetDetail.DetailNo;

        //これで完璧って訳でもない。赤伝作り直して理由区分にぶち込んであるので、関連の指示情報だけど一応残しておいてやる
        resultSlipDetail.Reason = wTargetDetail.Reason;
        resultSlipDetail.Remark = wTargetDetail.Remark;

        //これがある事によって内部的に絡んでいた現品票を持ってこれる
        resultSlipDetail.SalesDetailParams = wTargetDetail.SalesDetailParams;
        //在庫状態も持ってくる
        resultSlipDetail.StockStatus = wTargetDetail.StockStatus;
        //商品情報は指示明細から複製し、読み取ったバーコードの値を残す
        var barcodeVal = resultSlipDetail.Article.Barcode.CodeValue;
        // The article is cloned, so later changes to the result do not alter the instruction
        // detail. Only the scanned barcode is written back onto the clone.
        resultSlipDetail.Article = targetIndicationDetail.Article.Clone() as Article;
        resultSlipDetail.Article.Barcode.CodeValue = barcodeVal;

        //検品できました
        ShipmentResultSlip resultSlip = ZSAPIAccess.Shipment_AddInspectionDetail(vmodel.LoginStatus, resultSlipDetail, startTime, force);
        //戻ってきた実績の状態がこの後の方向を決める
        if (resultSlip != null)
        {
            workingStatus = resultSlip.WorkingStatus;
        }

        return resultSlip;
    }

    /// <summary>
    /// 欠品登録
    /// </summary>
    /// <returns></returns>
    private ShipmentResultSlip RegistHT_Shortage()
    {
        //検品できました
        ShipmentResultSlip resultSlip = ZSAPIAccess.Shipment_AddInspectionDetailShortage(vmodel.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);
        //戻ってきた実績の状態がこの後の方向を決める
        if (resultSlip != null)
        {
            workingStatus = resultSlip.WorkingStatus;
        }

        return resultSlip;
    }

    /// <summary>
    /// 表示要素に任意の画面情報を代入
    /// </summary>
    private void SetUIItems()
    {
        TitleLabel.Text = "出荷検品";
        ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot1];
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

        Lot1Entry.Placeholder = ItemName.Instance[Items.Entry_Lot1];
        Lot2Entry.Placeholder = ItemName.Instance[Items.Entry_Lot2];

        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;

        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        //ロケーションはキーボード切り替え
        LocationEntry.Keyboard = Keyboard.Email;

        // Rows for location and lots are hidden when the warehouse settings disable them. The
        // matching input steps are also skipped when going back.
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false)
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }

        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false)
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }

        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false)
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
    /// 商品情報を表示する
    /// </summary>
    private void DispArticle()
    {
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            // A single space is shown instead of an empty code.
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
    /// 商品情報をクリアする
    /// </summary>
    private void ArticleDispClear()
    {
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        ArticleCodeLabel.Text = "　";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;

        //ロット入力取得エリア
        vcHelper.labelPackageQuantityString = "";
        vcHelper.labelPackageQuantityStringLotInput = "";
        vcHelper.ArticleInputITFJANbowlData = "";
        //表示をリセットする
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageShipmentLabel.IsVisible = false;
    }

    /// <summary>
    /// 入力情報等をクリアして戻るボタン押されたときと一緒にしている
    /// </summary>
    private void AllClear()
    {
        // Clearing the stored slip means a later visit does not resume this shipment slip.
        vmodel.SlipDict["Q_ShipmentSlip"] = null;

        vcHelper.resultDetail = new ResultSlipDetail();
        CounterLabel.Text = "";
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";

        ArticleDispClear();

        //入力モードは毎回初期値に戻す
        vcHelper.articleInputMode = (InputMode)(vmodel.SystemSettings.ArticleCodeInputSearch ? 1 : 0);
    }

    /// <summary>
    /// 在庫状態エントリーを活性化する処理
    /// </summary>
    private void StockStatusSetFocus()
    {
        QuantityEntry.HideSoftInputAsync(new CancellationToken());
        StockStatusEntry.IsVisible = true;
    }

    /// <summary>
    /// LotInputによって表示する個数（数量）を切り替える
    /// </summary>
    private void DispQuantity()
    {
        // A quantity read during lot input takes precedence over the one read with the article.
        QuantityEntry.Text = !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput)
            ? vcHelper.labelPackageQuantityStringLotInput
            : vcHelper.labelPackageQuantityString;
    }

    #endregion
}
