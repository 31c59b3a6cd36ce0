using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using Plugin.Maui.Audio;
using System.Threading;
using static MelleLix.ZaikoSuite.Maui.Common.CommonDef;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment
{
    public partial class ShipmentReservationInspectionPage2 : ContentPage, IBasePage, IArticleInputPage
    {
        /// <summary>
        /// 品番入力時の処理
        /// </summary>
        /// <param name="element"></param>
        private void ArticleInputOperation(string element)
        {
            try
            {
                // Events that move the flow forward are throttled by IsEnabledNextEvent so that a
                // double tap or repeated scan is ignored. Text changes and mode switches are not
                // throttled.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        // In dummy mode the real entry mirrors the dummy entry, so the later steps
                        // can always read InputEntry.Text.
                        if (IsDummy)
                        {
                            InputEntry.Text = InputDummyEntry.Text;
                        }
                        if (!vmodel.ScanButtonOff)
                        {
                            // The scan button is shown only while the entry is empty, so it gives
                            // way to typed text.
                            this.InputScanButton.IsVisible = (InputEntry.Text == "");
                            if (IsDummy)
                            {
                                this.InputDummyScanButton.IsVisible = (InputDummyEntry.Text == "");
                            }
                        }
                        break;

                    case "EL_InputScan": // スキャン
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    case "EL_InputCompleted":
                        if (IsDummy)
                        {
                            ArticleInputProcess(InputDummyEntry.Text);
                        }
                        else
                        {
                            ArticleInputProcess(InputEntry.Text);
                        }
                        break;

                    case "EL_InputChange": // コード入力／ＪＡＮ入力／ＩＴＦ入力／QRコード入力
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, true);
                        ArticleInputActivation();
                        break;

                    case "EL_Prev":
                        // Going back to quantity input is allowed only after some quantity has
                        // already been counted for this article.
                        if (TotalQuantity > 0)
                        {
                            vmodel.BeepOK();
                            QuantityInputActivation();
                        }
                        break;

                    case "EL_Skip":
                        // 品番テキストボックスをクリアする
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                        ArticleInputProcess(InputEntry.Text);
                        break;

                    case "EL_Article_Select":
                        AfterArticleInputProcess();
                        break;

                    case "EL_Back": // 戻る
                        // 入力済み数量が０以外
                        if (TotalQuantity > 0)
                        {
                            vcHelper.ShowWarningMessage("警告", "入力中のデータがあります。\r\n破棄しますか？", () =>
                            {
                                SlipDetailClear();
                                BackActivation(PageStatus.DetailSelect);
                            }, ArticleInputActivation, "はい", "いいえ");
                        }
                        else
                        {
                            BackActivation(PageStatus.ArticleInput);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 数量入力時の処理
        /// </summary>
        /// <param name="element"></param>
        private void QuantityInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                {
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (IsDummy)
                        {
                            InputEntry.Text = InputDummyEntry.Text;
                        }
                        if (!vmodel.ScanButtonOffQuantity)
                        {
                            this.InputScanButton.IsVisible = (InputEntry.Text == "");
                            if (IsDummy)
                            {
                                this.InputDummyScanButton.IsVisible = (InputDummyEntry.Text == "");
                            }
                        }
                        break;
                    case "EL_InputScan": // スキャン
                        QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    case "EL_InputCompleted":
                        if (IsDummy)
                        {
                            QuantityInputProcess(InputDummyEntry.Text);
                        }
                        else
                        {
                            QuantityInputProcess(InputEntry.Text);
                        }
                        break;

                    case "EL_Skip":
                        // 品番テキストボックスをクリアする
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                        QuantityInputProcess(InputEntry.Text);
                        break;

                    case "EL_Assist": // アシスト
                        QuantityInputAssist();
                        break;

                    case "EL_Back": // 戻る
                        InputEntry.HideSoftInputAsync(CancellationToken.None);
                        // Backing out of quantity input drops the quantity pending on the current
                        // result line but keeps TotalQuantity.
                        vcHelper.resultDetail.Quantity = 0;
                        BackActivation(PageStatus.QuantityInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 次の処理を有効にする
        /// </summary>
        /// <param name="status"></param>
        private void NextActivation(PageStatus status)
        {
            switch (status)
            {
                case PageStatus.DetailSelect:
                    // 品番名表示部を非表示にする
                    this.AttentionMessageCommonLabel.IsVisible = false;
                    this.AttentionMessageShipmentLabel.IsVisible = false;
                    // Location input is skipped when the warehouse does not use locations or when
                    // the detail has an empty location code. The same test appears in
                    // NextActivation and BackActivation and must stay in step with it.
                    if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) || targetReservationDetail.Location.Code.CodeValue == "")
                    {
                        ArticleInputActivation();
                    }
                    else
                    {
                        LocationInputActivation();
                    }
                    break;

                case PageStatus.LocationInput:
                    ArticleInputActivation();
                    break;

                case PageStatus.QuantityInput:
                    this.AttentionMessageCommonLabel.IsVisible = false;
                    this.AttentionMessageShipmentLabel.IsVisible = false;
                    if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) || targetReservationDetail.Location.Code.CodeValue == "")
                    {
                        ArticleInputActivation();
                    }
                    else
                    {
                        LocationInputActivation();
                    }
                    break;
            }
        }

        /// <summary>
        /// 前処理を有効にする
        /// </summary>
        /// <param name="status"></param>
        private void BackActivation(PageStatus status)
        {
            switch (status)
            {
                case PageStatus.DetailSelect:
                    if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) || targetReservationDetail.Location.Code.CodeValue == "")
                    {
                        this.AttentionMessageCommonLabel.IsVisible = false;
                        this.AttentionMessageShipmentLabel.IsVisible = false;
                        ArticleInputActivation();
                    }
                    else
                    {
                        LocationInputActivation();
                    }
                    break;
                case PageStatus.LocationInput:
                    // The stop call runs before PopAsync, so the reservation is released while
                    // reservationSlip is still set for this page.
                    if (!IsPickReservationTimeOutError)
                    {
                        ZSAPIAccess.Shipment_StopPickReservation(vmodel.LoginStatus, reservationSlip.SlipNo);
                    }
                    PopAsync();
                    break;
                case PageStatus.ArticleInput:
                    // Back from article input steps back to location input only when locations are
                    // in use and this detail has a location code. Otherwise the page is closed.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && targetReservationDetail.Location.Code.CodeValue != "")
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        if (!IsPickReservationTimeOutError)
                        {
                            ZSAPIAccess.Shipment_StopPickReservation(vmodel.LoginStatus, reservationSlip.SlipNo);
                        }
                        PopAsync();
                    }
                    break;
                case PageStatus.QuantityInput:
                    ArticleInputActivation();
                    break;
            }
        }

        /// <summary>
        /// 場所入力を変表示する
        /// </summary>
        private void LocationInputActivation(bool isBack = false)
        {
            InputEntry.Text = "";
            InputDummyEntry.Text = "";
            IndicationVisible(false);
            pageStatus = PageStatus.LocationInput;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(InputEntry);
            // The entry was just cleared, so this selection length is 0.
            InputEntry.SelectionLength = InputEntry.Text.Length;
        }

        /// <summary>
        /// 品番入力を表示する
        /// </summary>
        private void ArticleInputActivation()
        {
            InputEntry.Text = "";
            InputDummyEntry.Text = "";
            // The package-quantity string from the previous label is cleared so that it is not
            // prefilled into the next quantity.
            vcHelper.labelPackageQuantityString = "";
            IndicationVisible(false);
            pageStatus = PageStatus.ArticleInput;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(InputEntry);
            InputEntry.SelectionLength = InputEntry.Text.Length;
        }

        /// <summary>
        /// 数量入力を表示する
        /// </summary>
        private void QuantityInputActivation(bool isWait = false)
        {
            InputEntry.Text = "";
            InputDummyEntry.Text = "";
            IndicationVisible(false);
            // Quantity prefill prefers the lot-input label quantity. If that is null or empty, the
            // plain label quantity is used.
            DispQuantity();
            pageStatus = PageStatus.QuantityInput;
            EnableControls(pageStatus);
            if (IsDummy)
            {
                InputDummyEntry.SelectionLength = 0;
            }
            else
            {
                InputEntry.SelectionLength = 0;
            }
            // The short delay lets the control and focus changes above finish before
            // MovePickingListPage runs. The delegate runs on a pool thread, so MovePickingListPage
            // is not on the UI thread here.
            Task.Run(async () =>
            {
                await Task.Delay(20);
                MovePickingListPage(isWait);
            });
        }

        /// <summary>
        /// 検品完了処理を表示する
        /// </summary>
        private void InspectionDoneActivation()
        {
            pageStatus = PageStatus.InspectionDone;
            EnableControls(pageStatus);
            // The keyboard is hidden without awaiting the call; the next UI steps do not depend on
            // it finishing.
            InputEntry.HideSoftInputAsync(CancellationToken.None);
        }

        /// <summary>
        /// 例外処理
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="closePage"></param>
        /// <param name="afterAction"></param>
        private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
        {
            string caption = "エラー";
            string errMessage = "";

            // When no mapped message exists, the inner exception's text takes priority and any
            // text returned so far is appended after it.
            if (!vcHelper.GetErrorMessage(ex, ref caption, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            ErrInfo errInfo = new ErrInfo();
            ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
            if (errCode != ErrInfo.ErrCode.INIT)
            {
                errMessage = errInfo.Message(errCode);
                // 予定数を引当数に置き換える
                if (ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString() || ex.Message == ErrInfo.ErrCode.UNMATCH_SMALLER_QUANTITY.ToString())
                {
                    errMessage = errMessage.Replace("予定数", "引当数");
                }
            }

            // Article, location and over-quantity mismatches are shown as a wrong-shipment alert.
            // The under-quantity error does not take this path and falls through to the normal
            // error dialog.
            if (ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString() || ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString() || ex.Message == ErrInfo.ErrCode.UNMATCH_LOCATION.ToString() || ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString())
            {
                IndicationVisible(false);
                caption = "誤 出 荷";
                vcHelper.ShowInspectionErrorMessage(caption, errMessage, () =>
                {
                    if (afterAction != null)
                    {
                        afterAction();
                    }
                });
            }
            else
            {
                vcHelper.ShowErrorMessage(caption, errMessage, async () =>
                {
                    // The session errors are matched by message text, so any change to the server
                    // wording changes this routing.
                    if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                    {
                        await Navigation.PushAsync(new Views.Login.LogoutPage(), false);
                    }
                    else if (errMessage.Contains("ピッキング済み"))
                    {
                        ShipmentReservationSlip tmp = ZSAPIAccess.ShipmentReservation_Select(vmodel.LoginStatus, reservationSlip.SlipNo);
                        if (tmp == null)
                        {
                            PopAsync();
                        }

                        StartInspection(tmp);

                        vcHelper.resultDetail = new ResultSlipDetail();
                        SlipDetailClear();

                        targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(vmodel.LoginStatus, reservationSlip.SlipNo.ToString(), noCheck: true);
                        if (targetReservationDetail == null)
                        {
                            PopAsync();
                        }
                        NextActivation(PageStatus.QuantityInput);
                    }
                    else if (closePage || errMessage.Contains("検品完了済み"))
                    {
                        PopAsync();
                    }
                    else
                    {
                        if (afterAction != null)
                        {
                            afterAction();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// HT登録処理
        /// </summary>
        private void RegistHT()
        {
            InputEntry.HideSoftInputAsync(CancellationToken.None);

            // The line-entry beep sounds before the server call, so the worker hears it even if
            // the call then throws.
            vmodel.BeepLineEntry();
            var slip = ZSAPIAccess.Shipment_PickReservation(vmodel.LoginStatus, reservationSlip.SlipNo, targetReservationDetail.DetailNo, out IsPickReservationTimeOutError);

            InspectionDoneActivation();
            // Label printing runs on a pool thread after the page has already switched to the
            // inspection-done state, so the dialog does not hold up the line registration.
            Task.Run(() =>
            {
                if (vmodel.SystemSettings.LabelOutStockSlip != "")
                {
                    if (!IsDummy)
                    {
                        vcHelper.ShowLabelPrintDialog(PrintingCategory.ShipmentSlip, slip);
                    }
                    else
                    {
                        // In dummy mode nothing is printed when the pick reservation reported a
                        // timeout.
                        if (!IsPickReservationTimeOutError)
                        {
                            var status = new LoginStatus();
                            var wh = new Warehouse();
                            var worker = new Worker();

                            status.Warehouse = wh;
                            status.Worker = worker;
                            status.User = vmodel.LoginStatus.User;
                            status.GuestCode = vmodel.LoginStatus.GuestCode;
                            status.Customer = vmodel.LoginStatus.Customer;

                            wh.Code.CodeValue = vmodel.LoginStatus.Warehouse.Code.CodeValue;
                            worker.Code.CodeValue = vmodel.SystemSettings.DummyInspectionWorkerCode;
                            slip.Worker = worker;
                            slip.GuestCode = vmodel.LoginStatus.GuestCode;
                            slip.Customer = vmodel.LoginStatus.Customer;

                            vcHelper.ShowLabelPrintDialog(PrintingCategory.ShipmentSlip, slip, status);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// 伝票明細クリア
        /// </summary>
        private void SlipDetailClear()
        {
            TotalQuantityDisplayLabel.Text = ""; // 合計数
            InputQuantityDisplayLabel.Text = ""; // 入力数
            // 品番毎 入力数 クリア
            TotalQuantity = 0;
            InputQuantity = 0;
            this.AttentionMessageCommonLabel.IsVisible = false;
            this.AttentionMessageShipmentLabel.IsVisible = false;
        }

        /// <summary>
        /// 項目名取得、項目表示幅の設定
        /// </summary>
        private void SetUIItems()
        {
            TitleLabel.Text = "出荷検品";
            ArticleTitleLabel.Text = ItemName.Instance[Items.Item];

            ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
            ArticleNameLabel.MaxLines = 2;
            ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
            ArticleUnitLabel.MaxLines = 1;

            if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                this.DetailGrid2.IsVisible = false;
                this.LocationSpaceLabel.IsVisible = false;
                this.LocationTitleLabel.IsVisible = false;
                this.LocationDisplayLabel.IsVisible = false;
            }

            vcHelper.SetQuantityAndUnitColumn(DetailGrid4);
            vcHelper.SetQuantityAndUnitColumn(DetailGrid5);

            vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
            vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
            vcHelper.SetFooterMenuBackColor(PrevButton, PrevLabel, 3);
            vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
        }

        /// <summary>
        /// 入力個数表示エリア表示切替
        /// </summary>
        /// <param name="visible"></param>
        private void IndicationVisible(bool visible)
        {
            // ダミーボタン使用の場合は、TotalQuantityInput***Labelがないため別で処理を行う
            if (IsDummy)
            {
                TotalQuantityInputTitleLabel.IsVisible = false;
                TotalQuantityInputDisplayLabel.IsVisible = false;
                // The totals are shown only when visible is requested and the page is in quantity
                // input; every other state hides them.
                if (visible && pageStatus == PageStatus.QuantityInput)
                {
                    TotalQuantityInputDummyTitleLabel.IsVisible = true;
                    TotalQuantityInputDummyDisplayLabel.IsVisible = true;
                }
                else
                {
                    TotalQuantityInputDummyTitleLabel.IsVisible = false;
                    TotalQuantityInputDummyDisplayLabel.IsVisible = false;
                }
            }
            else
            {
                InputIndicationGrid.IsVisible = visible;
                if (visible && pageStatus == PageStatus.QuantityInput)
                {
                    TotalQuantityInputTitleLabel.IsVisible = true;
                    TotalQuantityInputDisplayLabel.IsVisible = true;
                }
                else
                {
                    TotalQuantityInputTitleLabel.IsVisible = false;
                    TotalQuantityInputDisplayLabel.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// 品番項目クリア
        /// </summary>
        private void ArticleDispClear()
        {
            // 最新品番情報クリア
            vcHelper.resultDetail.Article = null;

            // 品番項目
            ArticleDisplayLabel.Text = "";  // 品番
            // A full-width space keeps the code label at one line of height while it is empty.
            ArticleCodeLabel.Text = "　";   // 品番コード
            ArticleNameLabel.Text = "";     // 品番名
            ArticleUnitLabel.Text = "";     // 入数（単位）

            // 画像初期化
            ArticleBorder.IsVisible = false;   // 境界線
            ArticleImage.IsVisible = false;
            ArticleImage.Source = null;

            // ラベルデータクリア
            vcHelper.labelPackageQuantityString = "";
            vcHelper.labelPackageQuantityStringLotInput = "";
            vcHelper.ArticleInputITFJANbowlData = "";
            this.AttentionMessageCommonLabel.IsVisible = false;
            this.AttentionMessageShipmentLabel.IsVisible = false;
        }

        /// <summary>
        /// 表示クリア
        /// </summary>
        private void AllClear()
        {
            // The shared shipment slip entry is reset to null rather than removed, so the key
            // stays present in SlipDict.
            vmodel.SlipDict["Q_ShipmentSlip"] = null;

            vcHelper.resultDetail = new ResultSlipDetail();
            CounterLabel.Text = "";
            LocationDisplayLabel.Text = "";  // 出庫場所１        // 場所項目
            QuantityDisplayLabel.Text = ""; // 指図数           // 数量項目
            ArticleDispClear();
            SlipDetailClear();
            // The input mode goes back to code input when ArticleCodeInputSearch is set, and
            // otherwise to the default mode.
            vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.Code : InputMode.Default;
        }

        private void DispQuantity()
        {
            InputEntry.Text = (!string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput)) ? vcHelper.labelPackageQuantityStringLotInput : vcHelper.labelPackageQuantityString;
        }
    }
}
