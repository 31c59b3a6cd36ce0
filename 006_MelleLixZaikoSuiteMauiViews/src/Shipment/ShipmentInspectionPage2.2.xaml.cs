using FFImageLoading;
using FFImageLoading.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Media;
using Plugin.Maui.Audio;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Models.Shipment;
using MelleLix.ZaikoSuite.Maui.ViewModels.Shipment;
using MelleLix.ZaikoSuite.Maui.ViewModels;
using MelleLix.ZaikoSuite.Maui.Resources.Languages;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionPage2 : ContentPage, IBasePage, IArticleInputPage
{
	private void ScanButton_Clicked(object sender, EventArgs e)
    {
        InputView frameView = GetCurrentEntry();
        if (frameView != null)
        {
            // キーボードが表示されてる状態でスキャンボタンを押すと画面遷移後キーボードが表示される場合があり、対応したHideしている
            frameView.HideSoftInputAsync(CancellationToken.None);
        }
        vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// 画面操作メイン処理
    /// </summary>
    /// <param name="element">エレメント名</param>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // The flag is set for the whole dispatch and cleared in finally, so it drops even when
            // an operation throws. The auto-logout timer is also reset on every event here.
            vcHelper.isPageStatusUpdate = true;

            switch (pageStatus)
            {
                case PageStatus.LocationInput://ロケーション入力
                    LocationInputOperation(element);
                    break;

                case PageStatus.ArticleInput://商品入力
                    ArticleInputOperation(element);
                    break;

                case PageStatus.QuantityInput:
                    QuantityInputOperation(element);
                    break;

                case PageStatus.StockQuantityCheck:
                    StockQuantityCheckOperation(element);
                    break;

                case PageStatus.ShortageConfirm:
                    ShortageConfirmOperation(element);
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
        finally
        {
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// ロケーション入力時の操作
    /// </summary>
    /// <param name="element">エレメント</param>
    private void LocationInputOperation(string element)
    {
        try
        {
            //制御文字の入力時は先進めしない
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Back")
            {
                // Completion, skip and back events pass only while the next-event gate is open.
                // This stops a repeated key or scan from registering twice.
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }

            switch (element)
            {
                case "EL_TextChange":   //文字入力
                    // When scan buttons are turned off, text changes must not show them again.
                    // Otherwise the scan button shows only while the field is empty.
                    if (vmodel.ScanButtonOff) { return; }
                    LocationScanButton.IsVisible = LocationEntry.Text == "";
                    break;

                case "EL_InputScan":    //スキャン
                    LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    ArticleInputActivation();
                    break;

                case "EL_InputCompleted": //テキストボックス入力時
                    LocationInputProcess(LocationEntry.Text);
                    ArticleInputActivation();
                    break;

                case "EL_Skip": //スキップボタン押下時
                    LocationEntry.HideSoftInputAsync(CancellationToken.None);
                    // Skip clears the field and runs the normal location process with an empty
                    // value, so skipping goes through the same path as typed input.
                    LocationEntry.Text = "";
                    LocationInputProcess(LocationEntry.Text);
                    ArticleInputActivation();
                    break;

                case "EL_Back": //戻る押下時
                    PopAsync();
                    break;

                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 商品入力時の操作
    /// </summary>
    /// <param name="element">エレメント名</param>
    private void ArticleInputOperation(string element)
    {
        try
        {
            //制御文字の入力時は先進めしない
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }

            switch (element)
            {
                case "EL_TextChange":   //文字入力
                    if (vmodel.ScanButtonOff) { return; }
                    ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                    break;
                case "EL_InputScan":    //スキャン
                    ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted": //テキストボックス入力時
                    ArticleInputProcess(ArticleEntry.Text);
                    break;
                case "EL_InputChange":  //入力モード切替
                    vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation();
                    break;
                case "EL_Assist": //数量入力補助ボタン押下時
                    vmodel.BeepOK();
                    DispArticle();
                    QuantityInputActivation();
                    break;
                case "EL_Article_Select": //引当明細情報取得失敗時OKボタン
                    AfterArticleInputProcess();break;
                case "EL_Register":  //登録ボタン押下
                    string messageData = "";
                    messageData = "合計数が不足しています。\r\n\r\n";

                    // A positive difference means part of this instruction line was registered
                    // earlier, so the remaining count is shown beside the instructed count.
                    // Otherwise only the instructed count is shown.
                    if ((targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity) > 0)
                    {
                        messageData += "残数　:" + TotalQuantityDisplayLabel.Text + "　指示数:" + IndicationQuantityDisplayLabel.Text + "\r\n";
                        messageData += "合計数:" + InputTotalQuantityDisplayLabel.Text + "\r\n\r\n";
                    }
                    else
                    {
                        messageData += "指示数:" + IndicationQuantityDisplayLabel.Text + "\r\n";
                        messageData += "合計数:" + InputTotalQuantityDisplayLabel.Text + "\r\n\r\n";
                    }
                    messageData += "登録しますか？";

                    vcHelper.ShowWarningMessageNotice("数量不足", messageData ,
                        () =>
                        {
                            vmodel.BeepOK();
                            InputQuantity = 0;
                            // InputQuantity is zeroed first so RegistHT sends only TotalQuantity
                            // as the cumulative amount. shortageRegist keeps the quantity field
                            // and can lead to the shortage confirm state.
                            RegistProcess(false, true);
                        },
                        () =>
                        {
                            ArticleInputActivation();
                        });
                    break;
                case "EL_Back": //Back キー押下
                    // Backing out while a line is in progress asks before dropping the entered
                    // quantities. With no work in progress, back goes to location input, or closes
                    // the page if locations are not used.
                    if (isInspectionWorking)
                    {
                        vcHelper.ShowWarningMessage("警告", "入力中のデータがあります。\r\n破棄しますか？",
                            () =>
                            {
                                SlipDetailClear();
                                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    LocationInputActivation();
                                }
                                else
                                {
                                    ArticleInputActivation();
                                }
                            },
                            () => {
                                ArticleInputActivation();
                            }, "はい","いいえ");
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;

                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 数量入力時の操作
    /// </summary>
    /// <param name="element">エレメント名</param>
    private void QuantityInputOperation(string element)
    {
        try
        {
            //制御文字の入力時は先進めしない
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }

            switch (element)
            {
                case "EL_TextChange":    //文字入力
                    if (vmodel.ScanButtonOffQuantity) { return; }
                    QuantityScanButton.IsVisible = QuantityEntry.Text == "";
                    break;

                case "EL_InputScan":    //スキャン

                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;

                case "EL_InputCompleted": //テキスト入力

                    QuantityInputProcess(QuantityEntry.Text);
                    break;

                case "EL_Assist":
                    QuantityInputAssist();
                    break;

                case "EL_Back": //戻る押下時
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    QuantityEntry.Text = "";
                    ArticleInputActivation();
                    break;

                case "EL_Register": //登録ボタン押下時
                    ArticleInputActivation();
                    break;

                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            // A bad quantity clears the field before the error dialog. For mismatch and
            // fall-through errors, the dialog callback puts focus back on quantity input.
            QuantityEntry.Text = "";
            ExceptionHandling(ex, false, () =>
            {
                QuantityInputActivation();
            });
        }
    }


    /// <summary>
    /// 在庫数量チェック時の操作
    /// </summary>
    /// <param name="element">エレメント名</param>
    private void StockQuantityCheckOperation(string element)
    {
        try
        {
            //制御文字の入力時は先進めしない
            if (element == "EL_InputCompleted")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }
            switch (element)
            {
                case "EL_Back": //戻る押下時
                    // With nothing accumulated yet, back drops the line. Otherwise only the
                    // pending input is thrown away and the accumulated total is shown again.
                    if (TotalQuantity == 0)
                    {
                        SlipDetailClear();

                    }
                    else
                    {
                        QuantityEntry.Text = "";
                        InputTotalQuantityDisplayLabel.Text = TotalQuantity.ToString();
                    }
                    if (isAfterQuantityInput)
                    {
                        QuantityInputActivation();
                    }
                    else
                    {
                        ArticleInputActivation();
                    }
                    break;

                case "EL_InputCompleted": //テキスト入力
                    vmodel.BeepOK();
                    // Over-issue test. Quantity - UndoneRealQuantity is the amount already done on
                    // this line, so this is true when done + earlier input + this input exceeds
                    // the instruction. Example: Quantity 10, UndoneRealQuantity 4 (6 done),
                    // TotalQuantity 3, InputQuantity 2 gives 3+2+6 = 11 > 10, so isOver is true.
                    bool  isOver = targetIndicationDetail.Quantity < TotalQuantity + InputQuantity + targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity;
                    AddDetail(isOver);
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 欠品確認時
    /// </summary>
    /// <param name="element">エレメント名</param>
    private void ShortageConfirmOperation(string element)
    {
        try
        {
            switch (element)
            {
                case "EL_Register": //登録ボタン押下時
                    RegistProcess(false, false, true);
                    break;

                case "EL_Back": //戻る押下時
                    SlipDetailClear();
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        ArticleInputActivation();
                    }
                    break;

                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    ///  ページ表示用ユーザーインタフェースの設定
    /// </summary>
    private void SetUIItems()
    {
        TitleLabel.Text = "出荷検品";

        ArticleTitleLabel.Text = ItemName.Instance[Items.ArticleCode];
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;
        LocationEntry.Keyboard = Microsoft.Maui.Keyboard.Email;
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {//ロケ管理あり倉庫で無い場合 
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        // 3行表示
        InputTotalQuantityTitleLabel.IsVisible = true;
        InputTotalQuantityDisplayLabel.IsVisible = true;
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);

        ps.SetQuantityKeyboard(QuantityEntry);
        //フッタ部
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    ///  商品画面表示
    /// </summary>
    private void DispArticle()
    {
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            // A single space stands in for an empty code so the label keeps its height. Which
            // label gets the barcode and which the code depends on ArticleCodeInputSearch.
            ArticleBarcodeLabel.Text = vcHelper.GetArticleCode() != ""? vcHelper.GetArticleCode():" ";
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
            ArticleBarcodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
        }
        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
    }

    /// <summary>
	/// ロケーション入力アクティブ化
	/// </summary>
    private void LocationInputActivation(bool isBack = false)
    {
        LocationEntry.Text = "";
        ArticleEntry.Text = "";
        pageStatus = PageStatus.LocationInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
        // Text was just cleared, so this selection length is zero. It resets any selection left
        // over from before.
        LocationEntry.SelectionLength = LocationEntry.Text.Length;
    }

    /// <summary>
    /// 商品コード入力アクティブ化
    /// </summary>
    private void ArticleInputActivation()
    {
        // 納品書リストを最後まで下げて固定する
        Detailfixed(detailList.Count);

        ArticleEntry.Text = "";
        // While a line is in progress the target detail and result detail are kept, so the next
        // article scan adds to the same line.
        if (!isInspectionWorking)
        {
            targetIndicationDetailNo = 0;
            targetIndicationDetail = new IndicationSlipDetail();

            // 2行列数書いてある時は戻す
            ArticleNameLabel.MaxLines = 2;
            vcHelper.resultDetail = new ResultSlipDetail();
        }
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
        ArticleEntry.SelectionLength = ArticleEntry.Text.Length;
    }

    /// <summary>
    /// 数量入力アクティブ化
    /// </summary>
    private void QuantityInputActivation(bool isWait = false)
    {
        ArticleEntry.Text = "";
        QuantityEntry.Text = "";
        pageStatus = PageStatus.QuantityInput;
        // 納品書リストを最後まで下げて固定する
        Detailfixed(detailList.Count);

        EnableControls(pageStatus);
        //フォーカスを当てると警告ダイアログが出る為視覚的に分かりづらくないよう最後にフォーカスをあてる
        QuantityEntry.SelectionLength = 0;
        // Focus is set last, on the main thread after queuing, because focusing can raise a
        // warning dialog. This keeps the dialog from appearing before the screen has switched.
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

    /// <summary>
    /// 在庫数指示数チェックアクティブ化
    /// </summary>
    private void StockQuantityCheckActivation()
    {
        //ヘッダ部を最下部までスクロール
        pageStatus = PageStatus.StockQuantityCheck;
        EnableControls(pageStatus);
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // The offset is content height minus viewport height, which scrolls the header to the
            // bottom. Example: content 800, viewport 500 gives 300.
            double verticalOffset = HeaderScrollView.Content.Height - HeaderScrollView.Height;
            await HeaderScrollView.ScrollToAsync(0, verticalOffset, true);
        });
    }

    /// <summary>
    /// 合計数<指示数時の欠品確認アクティブ化
    /// </summary>
    private void ShortageConfirmActivation()
    {
        InputTotalQuantityDisplayLabel.Text = "";
        QuantityEntry.Text = "";
        pageStatus = PageStatus.ShortageConfirm;
        EnableControls(pageStatus);
        ArticleEntry.HideSoftInputAsync(CancellationToken.None);
    }

    /// <summary>
    /// 検品済み時のアクティブ化
    /// </summary>
    private void InspectionDoneActivation()
    {
        ArticleEntry.Text = "";
        pageStatus = PageStatus.InspectionDone;
        EnableControls(pageStatus);
        ArticleEntry.HideSoftInputAsync(CancellationToken.None);
    }

    /// <summary>
    /// エラーメッセージ表示
    /// </summary>
    /// <param name="ex">例外内容</param>
    /// <param name="closePage">ページを閉じるか</param>
    private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
    {
        string errtitle = "エラー";
        string errMessage = "";
        if (!vcHelper.GetErrorMessage(ex, ref errtitle, ref errMessage))
        {
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        //エラーメッセージ文字を変更した物
        ErrInfo errInfo = new();
        // Known error codes are swapped for friendly text. For the bigger-quantity mismatch the
        // wording is changed from planned quantity to instructed quantity to fit this screen.
        ErrInfo.ErrCode err = ErrInfo.Code(errMessage);
        if (err != ErrInfo.ErrCode.NONE)
        {
            errMessage = errInfo.Message(err);
            if (ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString())
            {
                errMessage = errMessage.Replace("予定数", "指示数");
            }
        }

        // These mismatch codes mean the wrong item, lot, location, status or amount for this slip,
        // so they use the mis-shipment dialog, which runs afterAction directly instead of the
        // navigation rules below.
        if (ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE_OR_LOCATION.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_LOT1.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_LOT2.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_LOCATION.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_STOCKSTATUS.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString())
        {
            errtitle = "誤 出 荷";
            vcHelper.ShowInspectionErrorMessage(errtitle, errMessage, () =>
            {
                if (afterAction != null) { afterAction(); }
            });
        }
        else
        {
            vcHelper.ShowErrorMessage(errtitle, errMessage, async () =>
            {
                // Session errors are found by message text, not by code, and go to the logout page
                // before any other handling.
                if (errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    await Navigation.PushAsync(new LogoutPage(), false);

                }
                else if (ex.Message == ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString() ||
                        ex.Message == ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString() ||
                        errMessage.Contains("検品済み") ||
                        errMessage.Contains("数量超過発生"))
                {
                    SlipDetailClear();
                    ArticleInputActivation();
                }
                else if (
                       closePage ||
                       ex.Message == ErrInfo.ErrCode.SHIPMENT_INDICATION_SLIP_ALREADY_COMPLETE.ToString() ||
                       errMessage.Contains("検品完了済み")
                       )
                {
                    PopAsync();
                }
                else if (afterAction != null)
                {
                    afterAction();
                }
            });
        }

    }

    /// <summary>
    /// 登録処理
    /// </summary>
    /// <param name="force">合計数が指示数を超える時の強制型</param>
    /// <param name="shortageRegist">合計数より指示数が大きい時登録専用の登録強制型</param>
    /// <param name="shortageDone">全ての数量処理完了で欠品型</param>
    private void RegistProcess(bool force, bool shortageRegist = false, bool shortageDone = false)
    {
        try
        {
            bool isDone = false;
            if (shortageDone)
            {
                RegistHT_Shortage();
            }
            else
            {
                RegistHT(force);
            }
            // workingStatus is set only when the server returns a result slip. If
            // RegistHT_Shortage or RegistHT gets null, it keeps its earlier value.
            if (workingStatus == ResultWorkingStatus.DONE)
            {
                //出荷指示伝票情報検品済み
                foreach (ShipmentIndicationSlipDetail slipdetail in indicationSlip.Details)
                {//微差を消す
                    // The whole slip is finished, so remaining quantities are forced to zero
                    // before StartInspection redraws it, and no leftover fraction shows as open.
                    slipdetail.UndoneQuantity = 0;
                }
                StartInspection(indicationSlip);
                // The next-event gate is passed true before the success beep and state change.
                // Completion, InputCompleted, Skip and Register events are only handled while
                // IsEnabledNextEvent returns true.
                vcHelper.IsEnabledNextEvent(true);
                vmodel.BeepLineEntry();
                InspectionDoneActivation();
                // The done state shows for 1.5 seconds before the completion dialog. Task.Run
                // waits off the UI thread, then marshals the dialog back onto the main thread.
                Task.Run(async () =>
                {
                    await Task.Delay(1500);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        vcHelper.ShowCompleteMessage("検品完了", "全て検品済です",
                         () => {
                             PopAsync();
                         });
                    });
                });
            }
            else
            {
                // 検品情報を更新し、検品作業終了
                ShipmentIndicationSlip ret = ZSAPIAccess.ShipmentIndication_Select(vmodel.LoginStatus, indicationSlip.SlipNo);
                // The slip is read again after registering, so remaining counts and done flags
                // come from the server and not from local arithmetic.
                if (ret == null)
                {
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString());
                }

                indicationSlip = ret;
                foreach (ShipmentIndicationSlipDetail actDetail in ret.Details)
                {
                    // Only the detail being worked is checked. If the server marks it done or
                    // shortage-done, the flow leaves this line. Otherwise the fresh detail
                    // replaces targetIndicationDetail and the line stays in progress.
                    if (actDetail.DetailNo == targetIndicationDetailNo)
                    {
                        if (actDetail.IsDone || actDetail.IsShortageDone)
                        {
                            isDone = true;
                            break;
                        }
                        else {
                            // 数量入力欄をクリアする前に使用しているので欠品かつ有効な時のみクリアしないようにする
                            if (!shortageRegist)
                            {
                                QuantityEntry.Text = "";
                            }
                            targetIndicationDetail = actDetail;
                            isInspectionWorking = true;

                            break;
                        }
                    }

                }

                StartInspection(ret);
                
                vcHelper.IsEnabledNextEvent(true);
                vmodel.BeepLineEntry();

                // isDone wins over shortageRegist. A line that finished exactly needs no shortage
                // confirmation.
                if (isDone)
                {
                    InspectionDoneActivation();
                    Task.Run(async () =>
                    {
                        await Task.Delay(1500);
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            SlipDetailClear();
                            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else
                            {
                                ArticleInputActivation();
                            }
                        });
                    });
                }
                else if (shortageRegist)
                {
                    // Shortage confirmation is offered only when the system setting allows
                    // shortages. Otherwise the partial amount stays registered and input goes back
                    // to the start position.
                    if (vmodel.SystemSettings.SIAllowShortageQuantity)
                    {
                        ShortageConfirmActivation();
                    }
                    else
                    {
                        SlipDetailClear();
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else
                        {
                            ArticleInputActivation();
                        }
                    }
                }
                else
                {
                    ArticleInputActivation();
                }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }
    /// <summary>
    /// 伝票の明細情報クリア
    /// [商品、数量、ロット情報、数量欄3]
    /// </summary>
    private void SlipDetailClear()
    {
        //商品情報をクリア
        ArticleDispClear();
        // 数量情報をクリア
        QuantityEntry.Text = "";
        // 合計数量
        TotalQuantityDisplayLabel.Text = "";
        //　指示数量
        IndicationQuantityDisplayLabel.Text = "";
        //　入力済み合計数量
        InputTotalQuantityDisplayLabel.Text = "";
        // 出荷指示コード行の初期化
        targetIndicationDetailNo = 0;
        // 出荷実績コード行の初期化
        vcHelper.resultDetail = new ResultSlipDetail();

        // 納品書リスト初期化
        detailList.Clear();
        // 検品数量判定
        isInspectionWorking = false;

        // Both counters are reset to zero here. RegistHT sums them as the cumulative quantity, so
        // a leftover value would be added to the next line.
        TotalQuantity = 0;
        InputQuantity = 0;
    }

    /// <summary>
    /// 検品登録処理
    /// </summary>
    /// <param name="force">合計数が指示数を超える時の強制型</param>
    private void RegistHT(bool force)
    {
        // 出荷指示伝票登録前に取得する事
        ShipmentIndicationSlipDetail indicationDetail = ZSAPIAccess.ShipmentIndication_SelectDetail(vmodel.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);
        // 伝票自体のステータスにおかしさがあるかの確認
        if (indicationDetail.IsDone || indicationDetail.IsShortageDone)
        {//検品済み
         //強制的にデータを取り直して終了を促す
            ShipmentIndicationSlip ret = ZSAPIAccess.ShipmentIndication_Select(vmodel.LoginStatus, indicationSlip.SlipNo);
            if (ret == null)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString());
            }

            // A completed slip throws the error that makes ExceptionHandling close the page. A
            // slip still open is redrawn, then the already-done error is thrown so
            // ExceptionHandling clears the detail and returns to article input.
            if (ret.WorkingStatus == ResultWorkingStatus.DONE)
            {
                throw new Exception(ErrInfo.ErrCode.SHIPMENT_INDICATION_SLIP_ALREADY_COMPLETE.ToString());
            }

            indicationSlip = ret;

            StartInspection(ret);

            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());

        }

        ResultSlipDetail resDetail = vcHelper.resultDetail as ResultSlipDetail;
        resDetail.RelatedSlipNo = indicationDetail.SlipNo;
        resDetail.RelatedDetailNo = indicationDetail.DetailNo;
        resDetail.Reason = indicationDetail.Reason;
        resDetail.Remark = indicationDetail.Remark;
        resDetail.SalesDetailParams = indicationDetail.SalesDetailParams;
        resDetail.StockStatus = indicationDetail.StockStatus;
        //累積数量
        resDetail.Quantity = TotalQuantity + InputQuantity;
        // バーコードが空になってしまうので再入力
        string barcode = resDetail.Article.Barcode.CodeValue;
        // The article is cloned from the instruction detail so the server gets the instructed
        // article's data, but the scanned barcode value is copied back onto the clone.
        resDetail.Article = ((Article)targetIndicationDetail.Article).Clone() as Article;
        resDetail.Article.Barcode.CodeValue = barcode;

        // force is passed through to allow a total above the instructed count.
        ShipmentResultSlip ret2 = ZSAPIAccess.Shipment_AddInspectionDetail(vmodel.LoginStatus, resDetail, startTime, force);
        if (ret2 != null)
        {
            workingStatus = ret2.WorkingStatus;
        }
    }

    /// <summary>
    /// 欠品完了チェック
    /// </summary>
    private void RegistHT_Shortage()
    {
        // Marks the current detail as a confirmed shortage on the server. The quantity sent
        // earlier stays as the final amount.
        ShipmentResultSlip ret2 = ZSAPIAccess.Shipment_AddInspectionDetailShortage(vmodel.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);
        if (ret2 != null)
        {
            workingStatus = ret2.WorkingStatus;
        }
    }
}
