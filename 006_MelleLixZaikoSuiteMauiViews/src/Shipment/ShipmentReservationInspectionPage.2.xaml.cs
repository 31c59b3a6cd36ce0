using System;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Shapes;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Dto.RestData;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Definitions;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment
{
    public partial class ShipmentReservationInspectionPage : ContentPage, IBasePage, IArticleInputPage
    {
        /// <summary>
        /// Lot2入力完了時の処理
        /// </summary>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            try
            {
                // ソフトキーボードを閉じる
                InputEntry.HideSoftInputAsync(CancellationToken.None);

                // The callback runs only once vcHelper has parsed the lot; an exception thrown
                // inside it does not reach the outer catch, so it needs its own handler that
                // clears the entry and reactivates Lot2 input.
                vcHelper.Lot2Input(inputData, bartype, (lot) =>
                {
                    try
                    {
                        // <<入力チェック>>
                        CheckInputLot2(lot);

                        // 出庫予定に該当しない数量入力の為
                        if (!vcHelper.scanned) vmodel.BeepOK();


                        // 入力エラー後のリトライ時にLot2がクリアされている場合は再設定する
                        // 一度GS1を入力し、続けてエラー入力・リトライとなるとLotが登録されていない状態となる為
                        if (vcHelper.resultDetail.Lot2 == "")
                            vcHelper.resultDetail.Lot2 = lot;

                        // afterInput is reached only when CheckInputLot2 has not thrown, so the
                        // page advances only after the lot has passed the check and has been
                        // stored.
                        afterInput();
                    }
                    catch (Exception ex)
                    {
                        // 入力エラー
                        InputEntry.Text = "";
                        // The dummy entry mirrors InputEntry, so both are cleared; otherwise the
                        // next text change would copy the stale value back.
                        if (IsDummy) InputDummyEntry.Text = "";
                        // After an input error the page returns to Lot2 input with the field
                        // cleared, so the operator retries the same step rather than moving on.
                        ExceptionHandling(ex, false, () => { Lot2InputActivation(); });
                    }
                });
            }
            catch (Exception ex)
            {
                // 入力エラー
                InputEntry.Text = "";
                if (IsDummy) InputDummyEntry.Text = "";
                // Errors thrown before the callback runs, such as in HideSoftInputAsync or in
                // Lot2Input itself, also return to Lot2 input.
                ExceptionHandling(ex, false, () => { Lot2InputActivation(); });
                return;
            }
        }

        /// <summary>
        /// 数量入力完了時の処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <param name="barType">読取りバーコード種別</param>
        private void QuantityInputProcess(string inputData, string barType)
        {
            try
            {
                // <<入力チェック>>
                if (!vmodel.SystemSettings.EnableBlankEnterQuantity && string.IsNullOrEmpty(inputData))
                {
                    vmodel.BeepNG();
                    return;
                }
                // CheckInputQuantity throws on invalid input, so RegistProcess is reached only
                // with a quantity that has passed the check.
                CheckInputQuantity(inputData, barType);

                RegistProcess();
            }
            catch (Exception ex)
            {
                // 入力エラー
                InputEntry.Text = "";
                if (IsDummy) InputDummyEntry.Text = "";
                // After an error, quantity input is reactivated so the operator can re-enter the
                // value without leaving the step.
                ExceptionHandling(ex, false, () => { QuantityInputActivation(false); });
                return;
            }
        }

        /// <summary>
        /// 数量入力アシストの遷移
        /// </summary>
        private void QuantityInputAssist()
        {
            try
            {
                // 遷移ボタン許可処理
                TransitionButtonEnabled(false);

                Task.Run(() =>
                {
                    // Navigation and control updates must run on the UI thread, so the Task.Run
                    // work is marshalled back with BeginInvokeOnMainThread.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        InputHelp.QuantityInputPage quantityInputPage = new InputHelp.QuantityInputPage();
                        quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                        quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                        await Navigation.PushAsync(quantityInputPage, false);

                        // The handler is attached after PushAsync returns, but it only matters
                        // when the helper page closes, so it is attached in time.
                        quantityInputPage.Disappearing += (sender, e) =>
                        {
                            // If the helper page closed because of auto logout, this page must not
                            // be updated.
                            if (AutoLogoutManager.IsAutoLogOut) return;

                            // Only a positive total is copied back; a total of zero, as when the
                            // helper is cancelled, leaves the current entry unchanged.
                            if (quantityInputPage.TotalQuantity > 0)
                            {
                                // ハードウェアキーボードが接続されていない場合
                                if (!vmodel.DeviceHasHardwareKeyboard)
                                {
                                    // ブラインドタッチ用に入力完了時にフォーカスを遷移させた為、ここでフォーカスを元の位置に戻す
                                    QuantityInputActivation(false);
                                    if (IsDummy)
                                        InputDummyEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                    else
                                        InputEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                }
                                else
                                {
                                    if (IsDummy)
                                        InputDummyEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                    else
                                        InputEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                    // With a hardware keyboard the status is set back to
                                    // QuantityInput and the controls are enabled again for that
                                    // status.
                                    pageStatus = PageStatus.QuantityInput;
                                    EnableControls(pageStatus);
                                }
                            }
                            // The helper page's values are reset after they are read, so a later
                            // Disappearing does not copy the same total again.
                            quantityInputPage.PackagedQuantity = "";
                            quantityInputPage.TotalQuantity = 0;
                        };

                        quantityInputPage.AfterDisappearing = () =>
                        {
                            if (AutoLogoutManager.IsAutoLogOut) return;

                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                // The 500 ms delay lets the Disappearing handler finish first;
                                // running both at the same moment can raise an error.
                                await Task.Delay(500);  // Disappearingと処理が競合してエラーが発生することがある為、遅延処理

                                if (IsDummy)
                                {
                                    ps.LayoutSubviewsAction(InputEntry, InputDummyEntry);
                                }
                                else
                                {
                                    // The length is set to zero before the cursor is moved, and
                                    // then the whole text is selected, so the next keystroke
                                    // replaces the copied total.
                                    InputEntry.SelectionLength = 0;
                                    InputEntry.CursorPosition = 0;
                                    InputEntry.SelectionLength = InputEntry.Text.Length;
                                    // カーソル移動を行う
                                    vcHelper.QuantitySetFocus(InputEntry);
                                }

                                // ブラインドタッチ用に入力完了時にフォーカスを遷移させているため、ここで表示制御処理の状態を戻す
                                if (!vmodel.DeviceHasHardwareKeyboard)
                                    IndicationVisible(true);

                            });
                        };

                        // The buttons come back one second after the push, which gives the
                        // navigation animation time to finish before another transition can start.
                        await Task.Delay(1000).ContinueWith((_) =>
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                // 遷移ボタン許可処理
                                TransitionButtonEnabled(true);
                            });
                        });
                    });
                });
            }
            catch (Exception)
            {
                // 遷移ボタン許可処理
                TransitionButtonEnabled(true);
                // The exception is rethrown after the buttons are restored, so PageStatusUpdate's
                // handler still reports it.
                throw;
            }
        }

        #region コントロールイベント処理

        /// <summary>
        /// 表示制御処理
        /// </summary>
        private void InputEntry_Touch(object sender, TappedEventArgs e)
        {
            IndicationVisible(true);
        }

        private void InputEntry2_Touch(object sender, TappedEventArgs e)
        {
        }

        /// <summary>
        /// OS戻るボタンのイベント
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // trueを返すようにして無効化する
            return true;
        }

        /// <summary>
        /// 戻るボタン
        /// </summary>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            PageStatusUpdate("EL_Back");
        }

        /// <summary>
        /// 記入切替ボタン
        /// </summary>
        private void InputSwitchButton_Clicked(object sender, EventArgs e)
        {
            // Input mode switching applies only to the item step; on other steps the tap is
            // ignored.
            if (pageStatus != PageStatus.ArticleInput)
            {
                return;
            }
            PageStatusUpdate("EL_InputChange");
        }

        /// <summary>
        /// 切替ボタン
        /// </summary>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            if (pageStatus == PageStatus.ArticleInput)
            {
                PageStatusUpdate("EL_InputChange");
            }
            else if (pageStatus == PageStatus.QuantityInput)
            {
                // On the quantity step this button opens the quantity helper screen.
                PageStatusUpdate("EL_Assist");
            }
        }

        /// <summary>
        /// Prevボタン
        /// </summary>
        private void PrevButton_Clicked(object sender, EventArgs e)
        {
            // Prev opens the date picker and is valid only on the lot steps.
            if (pageStatus != PageStatus.Lot1Input && pageStatus != PageStatus.Lot2Input)
            {
                return;
            }

            PageStatusUpdate("EL_Assist");
        }

        /// <summary>
        /// SKIPボタン
        /// </summary>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            PageStatusUpdate("EL_Skip");
        }

        /// <summary>
        /// バーコードスキャナ起動ボタン
        /// </summary>
        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            if (GetCurrentEntry() is Entry)
            {
                InputEntry.HideSoftInputAsync(CancellationToken.None);
            }

            // Returns early when the scanner page cannot be shown.
            if (!vcHelper.ShowScannerPage(false))
                return;
        }

        /// <summary>
        /// 一覧アイコンタップ
        /// </summary>
        private void InputListIcon_Clicked(object sender, EventArgs e)
        {
            TransitionInspectionUndoneList();
        }
        #endregion

        #region 画面出力制御
        /// <summary>
        /// 画面のステータス制御
        /// </summary>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                // The flag stays set while a status event is handled and is always cleared in
                // finally, even when an exception is thrown.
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

                    case PageStatus.StockStatusInput:
                        StockStatusInputOperation(element);
                        break;

                    case PageStatus.LocationInput:
                        LocationInputOperation(element);
                        break;

                    case PageStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
            finally
            {
                // Every screen action resets the auto logout timer, including actions that fail.
                AutoLogoutManager.UpdateAutoLogoutTimer();
                vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>
        /// 1.ロケーションの画面操作
        /// </summary>
        private void LocationInputOperation(string element)
        {
            try
            {
                // <<共通入力チェック>>
                if (element == "EL_InputCompleted"
                || element == "EL_Skip"
                || element == "EL_Back")
                {
                    // Steps that move on or back are blocked while vcHelper reports that the next
                    // event is not enabled; text change and scan events are not blocked here.
                    if (!vcHelper.IsEnabledNextEvent(false)) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        // In dummy mode the visible dummy entry is copied into InputEntry, which
                        // the other handlers read.
                        if (IsDummy) InputEntry.Text = InputDummyEntry.Text;

                        if (vmodel.ScanButtonOff)
                            break;

                        // 未入力時のみスキャンボタンを表示
                        InputScanButton.IsVisible = InputEntry.Text == "";
                        if (IsDummy)
                            InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                        break;

                    case "EL_InputScan":
                        LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        // A scanned location moves to the next step right after processing; if
                        // LocationInputProcess throws, the catch below skips NextActivation.
                        NextActivation(PageStatus.LocationInput);
                        break;

                    case "EL_InputCompleted":     // 完了(リターンキー)
                        if (IsDummy)
                        {
                            LocationInputProcess(InputDummyEntry.Text, "");
                        }
                        else
                        {
                            LocationInputProcess(InputEntry.Text, "");
                        }
                        NextActivation(PageStatus.LocationInput);
                        break;
                    case "EL_Skip":     // SKIP
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                        // Skip processes an empty location, so the same checks run as for an empty
                        // entry.
                        LocationInputProcess(InputEntry.Text, "");
                        NextActivation(PageStatus.LocationInput);
                        break;
                    case "EL_Back":     // 戻る
                        BackActivation(PageStatus.LocationInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
                return;
            }
        }

        /// <summary>
        /// 2.入力部の画面操作
        /// </summary>
        private void ArticleInputOperation(string element)
        {
            try
            {
                // <<共通入力チェック>>
                if (element == "EL_InputCompleted"
                || element == "EL_Skip"
                || element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent(false)) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (IsDummy) InputEntry.Text = InputDummyEntry.Text;

                        if (vmodel.ScanButtonOff)
                            break;

                        // 未入力時のみスキャンボタンを表示
                        InputScanButton.IsVisible = InputEntry.Text == "";
                        if (IsDummy)
                            InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                        break;

                    case "EL_InputScan":
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    case "EL_InputCompleted":     // 完了(リターンキー)
                        if (IsDummy)
                        {
                            ArticleInputProcess(InputDummyEntry.Text, "");
                        }
                        else
                        {
                            ArticleInputProcess(InputEntry.Text, "");
                        }
                        break;

                    case "EL_InputChange":     // 記入切替
                        // The item input mode cycles to the next mode that the display settings
                        // allow.
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, true);
                        ArticleInputActivation();
                        break;

                    case "EL_Skip":     // SKIP
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                        ArticleInputProcess(InputEntry.Text, "");
                        break;

                    case "EL_Article_Select":
                        AfterArticleInputProcess();
                        break;

                    case "EL_Back":     // 戻る
                        BackActivation(PageStatus.ArticleInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// 3.Lot1の画面操作
        /// </summary>
        private void Lot1InputOperation(string element)
        {
            try
            {
                // <<共通入力チェック>>
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent(false)) return;
                }

                // 共通処理
                Action<string> commonProcess = (el) =>
                {
                    // 外観判定に使用する値
                    string inputValue = "";
                    // barType stays empty for typed or picked input; only a scan passes a barcode
                    // type on.
                    string barType = "";

                    // 外観判定(完了はDateSelectから渡される値で外観判定を行うので、判定では何もする必要なし)
                    if (el == "EL_InputCompleted" || el == "EL_Assist")
                    {
                        // For completion and the date picker the value is read from the entry,
                        // which LotDateSelect has already filled.
                        inputValue = IsDummy ? InputDummyEntry.Text : InputEntry.Text;
                    }
                    else if (el == "EL_InputScan")
                    {
                        inputValue = vcHelper.scanData;
                        barType = vcHelper.barcodeType;
                    }
                    else if (el == "EL_Skip")
                    {
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                    }

                    // <<入力チェック>>
                    Lot1InputProcess(inputValue, barType, (isGS1Input) =>
                    {
                        // A GS1 lot can already carry Lot2, so NextActivation skips the Lot2 step
                        // when isGS1Input is true.
                        NextActivation(PageStatus.Lot1Input, isGS1Input);
                    });
                };

                switch (element)
                {
                    case "EL_TextChange":
                        if (IsDummy) InputEntry.Text = InputDummyEntry.Text;
                        if (vmodel.ScanButtonOff)
                            break;

                        // 未入力時のみスキャンボタンを表示
                        InputScanButton.IsVisible = InputEntry.Text == "";
                        if (IsDummy)
                            InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                        break;

                    case "EL_InputScan":
                    case "EL_InputCompleted":
                    case "EL_Skip":
                        commonProcess(element);
                        break;

                    case "EL_Assist":     // アシスト
                        InputEntry.HideSoftInputAsync(CancellationToken.None);
                        vmodel.BeepOK();
                        // The picker writes the date into whichever entry is visible, using the
                        // Lot1 date format, and then runs the usual lot check as an EL_Assist
                        // event.
                        vcHelper.LotDateSelect(IsDummy ? InputDummyEntry : InputEntry, vmodel.SystemSettings.DateFormatingLot1, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                // The callback runs later, outside this try block, so its errors
                                // are handled here.
                                ExceptionHandling(ex, false);
                            }
                        });
                        break;

                    case "EL_Back":     // 戻る
                        BackActivation(PageStatus.Lot1Input);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// 4.Lot2の画面操作
        /// </summary>
        private void Lot2InputOperation(string element)
        {
            try
            {
                // <<共通入力チェック>>
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent(false))
                        return;
                }

                // 共通処理
                Action<string> commonProcess = (el) =>
                {
                    // 外観判定に使用する値
                    string inputValue = "";
                    string barType = "";

                    // 外観判定(完了はDateSelectから渡される値で外観判定を行うので、判定では何もする必要なし)
                    if (el == "EL_InputCompleted" || el == "EL_Assist")
                    {
                        inputValue = IsDummy ? InputDummyEntry.Text : InputEntry.Text;
                    }
                    else if (el == "EL_InputScan")
                    {
                        inputValue = vcHelper.scanData;
                        barType = vcHelper.barcodeType;
                    }
                    else if (el == "EL_Skip")
                    {
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                    }

                    // <<入力チェック>>
                    Lot2InputProcess(inputValue, barType, () =>
                    {
                        NextActivation(PageStatus.Lot2Input);
                    });
                };

                switch (element)
                {
                    case "EL_TextChange":
                        if (IsDummy) InputEntry.Text = InputDummyEntry.Text;
                        if (vmodel.ScanButtonOff)
                            break;

                        // 未入力時のみスキャンボタンを表示
                        InputScanButton.IsVisible = InputEntry.Text == "";
                        if (IsDummy)
                            InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                        break;

                    case "EL_InputScan":
                    case "EL_InputCompleted":
                    case "EL_Skip":
                        commonProcess(element);
                        break;

                    case "EL_Assist":     // アシスト
                        InputEntry.HideSoftInputAsync(CancellationToken.None);
                        vmodel.BeepOK();
                        // Same flow as Lot1, but with the Lot2 date format.
                        vcHelper.LotDateSelect(IsDummy ? InputDummyEntry : InputEntry, vmodel.SystemSettings.DateFormatingLot2, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex, false);
                            }
                        });
                        break;

                    case "EL_Back":     // 戻る
                        BackActivation(PageStatus.Lot2Input);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// 5.ステータスの画面操作
        /// </summary>
        private void StockStatusInputOperation(string element)
        {
            try
            {
                // <<共通入力チェック>>
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent(false)) return;
                }

                switch (element)
                {
                    case "EL_InputCompleted": // 完了
                    case "EL_Skip": // Skip
                        // The stock status always comes from the reservation detail; both complete
                        // and skip take that value, never user input.
                        vcHelper.resultDetail.StockStatus = targetReservationDetail.StockStatus;

                        // ビープ音再生
                        vmodel.BeepOK();

                        NextActivation(PageStatus.StockStatusInput);
                        break;

                    case "EL_Back":     // 戻る
                        // 選択した情報をクリア
                        vcHelper.resultDetail.StockStatus.Code.CodeValue = "";

                        BackActivation(PageStatus.StockStatusInput);
                        break;

                    case "EL_TextChange":
                        // Keeps the second entry showing the status label text.
                        InputEntry2.Text = StockStatusDisplayLabel.Text;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// 入力部
        /// PageStatus.QuantityInput
        /// </summary>
        private void QuantityInputOperation(string element)
        {
            try
            {
                // <<共通入力チェック>>
                if (element == "EL_InputCompleted"
                || element == "EL_Skip"
                || element == "EL_Assist"
                )
                {
                    // Assist is gated here too, unlike the lot steps, so the helper cannot open
                    // while the next event is blocked.
                    if (!vcHelper.IsEnabledNextEvent(false)) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (IsDummy) InputEntry.Text = InputDummyEntry.Text;

                        if (vmodel.ScanButtonOffQuantity)
                            break;

                        // 未入力時のみスキャンボタンを表示
                        InputScanButton.IsVisible = InputEntry.Text == "";
                        if (IsDummy)
                            InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                        break;

                    case "EL_InputScan":
                        QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    case "EL_InputCompleted":     // 完了(リターンキー)
                        if (IsDummy)
                        {
                            QuantityInputProcess(InputDummyEntry.Text, "");
                        }
                        else
                        {
                            QuantityInputProcess(InputEntry.Text, "");
                        }
                        break;

                    case "EL_Skip":     // SKIP
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                        QuantityInputProcess(InputEntry.Text, "");
                        break;

                    case "EL_Assist":   // アシスト
                        QuantityInputAssist();
                        break;

                    case "EL_Back":     // 戻る
                        InputEntry.HideSoftInputAsync(CancellationToken.None);
                        // 入力中の情報をクリア
                        vcHelper.resultDetail.Quantity = 0;
                        BackActivation(PageStatus.QuantityInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }
        #endregion

        #region 各入力完了時の各画面遷移
        // 各画面を遷移させる
        private void NextActivation(PageStatus status, bool isGS1Input = false)
        {
            switch (status)
            {
                // 明細選択
                case PageStatus.DetailSelect:

                    AttentionMessageCommonLabel.IsVisible = false;
                    AttentionMessageShipmentLabel.IsVisible = false;

                    // The location step is used only when the warehouse uses locations and the
                    // reservation names one; otherwise item input comes first.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        if (targetReservationDetail.Location.Code.CodeValue != "")
                        {
                            LocationInputActivation(false);
                            break;
                        }

                    ArticleInputActivation();
                    break;

                // ロケーション
                case PageStatus.LocationInput:
                    ArticleInputActivation();
                    break;

                // アーティクル
                case PageStatus.ArticleInput:
                    // QR、GS1の場合は、Lot,在庫ステータスをクリアして数量入力に遷移
                    if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        // QR and GS1 codes can supply the lot values themselves, so unused lots
                        // are cleared and the lot steps are skipped.
                        CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                        // Normal slips go straight to quantity unless the settings allow the stock
                        // status to be chosen; other slip types always show the status step.
                        if (reservationSlip.SlipType == ShipmentReservationSlipType.Normal && !vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                            QuantityInputActivation(false);
                        else
                            StockStatusInputActivation();
                    }
                    else // バーコードの場合
                    {
                        // A lot step is shown only when the warehouse and the item both use that
                        // lot and the reservation line has a value for it.
                        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            if (CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                if (targetReservationDetail.Lot != "")
                                {
                                    Lot1InputActivation();
                                    break;
                                }

                        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            if (CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                if (targetReservationDetail.Lot2 != "")
                                {
                                    Lot2InputActivation();
                                    break;
                                }

                        if (reservationSlip.SlipType == ShipmentReservationSlipType.Normal && !vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                            QuantityInputActivation(false);
                        else
                            StockStatusInputActivation();
                    }

                    break;

                // Lot1
                case PageStatus.Lot1Input:
                    if (!isGS1Input && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        if (CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                            if (targetReservationDetail.Lot2 != "")
                            {
                                Lot2InputActivation();
                                break;
                            }

                    if (reservationSlip.SlipType == ShipmentReservationSlipType.Normal && !vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        QuantityInputActivation(false);
                    else
                        StockStatusInputActivation();
                    break;

                // Lot2
                case PageStatus.Lot2Input:

                    if (reservationSlip.SlipType == ShipmentReservationSlipType.Normal && !vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        QuantityInputActivation(false);
                    else
                        StockStatusInputActivation();
                    break;

                // 在庫ステータス
                case PageStatus.StockStatusInput:
                    QuantityInputActivation(false);
                    break;

                // 数量
                case PageStatus.QuantityInput:

                    // After a quantity is registered the flow starts again at location or item for
                    // the next line, so the attention labels are hidden.
                    AttentionMessageCommonLabel.IsVisible = false;
                    AttentionMessageShipmentLabel.IsVisible = false;

                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        if (targetReservationDetail.Location.Code.CodeValue != "")
                        {
                            LocationInputActivation(false);
                            break;
                        }

                    ArticleInputActivation();

                    break;
            }
        }
        #endregion
    }
}
