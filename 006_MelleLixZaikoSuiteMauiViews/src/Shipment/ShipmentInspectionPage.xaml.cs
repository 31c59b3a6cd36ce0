using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Models;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls.PlatformConfiguration;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

    public partial class ShipmentInspectionPage : ContentPage,IBasePage,IArticleInputPage
    {
        /// <summary>
    /// 背景タップ時のイベント
    /// </summary>
    private void background_Tapped(object sender, TappedEventArgs e)
        {
            // The soft keyboard is hidden on any background tap before the hit test, whether or
            // not the tap lands on the scan button.
            InputView? entry = GetCurrentEntry();
            if (entry is ITextInput textInput)
            {
                // The hide call is not awaited, so the scan below may start before the keyboard
                // has gone.
                textInput.HideSoftInputAsync(CancellationToken.None);
            }
            #region 入力されたポイントがどのGridの範囲かチェックする

            Grid? grid = null; 
            Border? buttonBorder = null;
            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    grid = DetailGrid1;
                    buttonBorder = ArticleScanButton;
                    break;
                case PageStatus.Lot1Input:
                    grid = DetailGrid2;
                    buttonBorder = Lot1ScanButton;
                    break;
                case PageStatus.Lot2Input:
                    grid = DetailGrid3;
                    buttonBorder = Lot2ScanButton;
                    break;
                case PageStatus.LocationInput:
                    grid = DetailGrid4;
                    buttonBorder = LocationScanButton;
                    break;
                case PageStatus.QuantityInput:
                    grid = DetailGrid6;
                    buttonBorder = QuantityScanButton;
                    break;
                case PageStatus.StockQuantityCheck:
                    break;
                default:
                    break;
            }

            // Only the input steps that own a scan button get the widened hit test; the stock
            // quantity check and any other status leave grid null and do nothing here.
            if (grid != null && buttonBorder != null)
            {
                // The hit area is the scan button's bounds widened by the horizontal margin on
                // every side, so a tap just outside the button still counts as pressing it.
                double margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
                var gridTappedPoint = e.GetPosition(grid);
                Rect? buttonPoint = null;
                // A hidden button gets no hit area, so taps over where it would be never start a
                // scan.
                if (buttonBorder.IsVisible)
                {
                    buttonPoint = new Rect(buttonBorder.Bounds.X - margin, buttonBorder.Bounds.Y - margin, buttonBorder.Width + margin * 2, buttonBorder.Height + margin * 2);
                }

                if (gridTappedPoint != null && buttonPoint != null)
                {
                    if (buttonPoint.Value.Contains(gridTappedPoint.Value.X, gridTappedPoint.Value.Y))
                    {
                        ScanButton_Clicked(sender, e);
                    }
                }
            }

            #endregion
        }

        #region ボタン制御 
        /// <summary>
        /// 遷移系ボタンの使用可不可を設定する
        /// </summary>
        /// <param name="isEnabled">true:使用可 / false:使用不可</param>
        private void TransitionButtonEnabled(bool isEnabled = true)
        {
            BackButton.IsEnabled = isEnabled;
            BackLabel.IsEnabled = isEnabled;
            SwitchButton.IsEnabled = isEnabled;
            SwitchLabel.IsEnabled = isEnabled;
            StdLocationButton.IsEnabled = isEnabled;
            StdLocationLabel.IsEnabled = isEnabled;
            SkipButton.IsEnabled = isEnabled;
            SkipLabel.IsEnabled = isEnabled;
        }
        #endregion


        #region 入力後の処理

        /// <summary>
        /// 品目の入力後処理
        /// </summary>
        private void ArticleInputProcess(string inputData, string bartype)
        {
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力してください");
                }

                // A hardware scan has its own beep, so the OK beep sounds only for typed input.
                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }
                vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (bool result) =>
                {
                    // A failed search clears the entry and returns to item input; outside an
                    // active inspection the target line is dropped too.
                    if (result == false)
                    {
                        ArticleEntry.Text = "";
                        if (!isInspectionWorking)
                        {
                            targetIndicationDetailNo = 0;
                        }
                        ArticleInputActivation();
                        return;
                    }
                    try
                    {
                        if (!TransitionKeyCodeInputForInspection())
                        {
                            AfterArticleInputProcess();
                        }                        
                    }
                    catch (Exception e)
                    {
                        result = false;
                        ExceptionHandling(e);
                    }
                    // The next input event is enabled again even when the after-input steps threw,
                    // so the screen does not stay locked.
                    vcHelper.IsEnabledNextEvent(true);
                });
                
            }
            catch (Exception e)
            {
                ArticleEntry.Text = "";
                if (!isInspectionWorking)
                {
                    targetIndicationDetailNo = 0;
                }
                ArticleInputActivation();
                ExceptionHandling(e);
            }
        }

        /// <summary>
        /// 指示モード（入力キーコード）
        /// </summary>
        public bool TransitionKeyCodeInputForInspection()
        {
            bool result = false;
            // A QR or GS1 scan that already resolved an item skips the select page, because the
            // item, lots and quantity came from the code itself.
            if (!CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType) || string.IsNullOrEmpty(vcHelper.resultDetail.Article.Barcode.CodeValue))
            {
                // The select page opens when the search matched several items, or when a name
                // search matched even one, so a name hit is always confirmed by the worker.
                if (vcHelper.ArticleSearchCount > 1 || (vcHelper.articleInputMode == InputMode.ArticleName && vcHelper.ArticleSearchCount == 1))
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var mes = new InputHelp.ArticleSelectPage();
                        await Navigation.PushAsync(mes, false);
                        // The handler is attached after the push, and it runs whenever the page
                        // closes, including when the worker backs out without choosing.
                        mes.Disappearing += ((_, _) =>
                        {
                            // After an auto logout this page is gone, so nothing may be written
                            // back to it.
                            if (AutoLogoutManager.IsAutoLogOut)
                                return;

                            var selectedItem = mes.SelectedArticle;
                            if (selectedItem == null)
                            {
                                // Backing out without a choice leaves the earlier item state
                                // untouched.
                                return;
                            }

                            // The chosen row is fetched again by barcode so the detail holds the
                            // full item record, not the reduced list entry.
                            vcHelper.resultDetail.Article = ZSAPIAccess.Article_Select(vmodel.LoginStatus, selectedItem.Barcode, vmodel.SystemSettings);
                            try
                            {
                                CheckInputArticle(vcHelper.resultDetail.Article, () =>
                                {
                                    // Lots read from a QR or GS1 code are checked again against
                                    // the chosen item, since the code was scanned before the item
                                    // was known.
                                    if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                                    {
                                        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                        {
                                            if (CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                            {
                                                CheckInputLot1(vcHelper.resultDetail.Lot);
                                            }
                                        }

                                        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                        {
                                            if (CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                            {
                                                CheckInputLot2(vcHelper.resultDetail.Lot2);
                                            }
                                        }
                                    }

                                    #region ITF・JANbowlデータ変換
                                    // A case barcode, when shown, sets the pack size from
                                    // whichever of the three case codes matches the scanned value;
                                    // with no match the pack size stays as it was.
                                    if (vmodel.SystemSettings.DisplayITF)
                                    {
                                        if (vcHelper.ArticleBarType == 64 ||
                                            vcHelper.ArticleBarType == 16384 ||
                                            vcHelper.ArticleBarType == 8192)
                                        {
                                            if (vcHelper.resultDetail.Article.ITFCode1 == vcHelper.ArticleInputITFJANbowlData)
                                            {
                                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                                            }
                                            else if (vcHelper.resultDetail.Article.ITFCode2 == vcHelper.ArticleInputITFJANbowlData)
                                            {
                                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                                            }
                                            else if (vcHelper.resultDetail.Article.ITFCode3 == vcHelper.ArticleInputITFJANbowlData)
                                            {
                                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                                            }
                                        }
                                    }
                                    // A bundle barcode works the same way, but on no match the
                                    // stored scan value is cleared so a later step does not treat
                                    // it as a bundle scan.
                                    if (vmodel.SystemSettings.DisplayJANbowl)
                                    {
                                        if (vcHelper.ArticleBarType == 32 ||
                                            vcHelper.ArticleBarType == 16 ||
                                            vcHelper.ArticleBarType == 4 ||
                                            vcHelper.ArticleBarType == 8)
                                        {
                                            if (vcHelper.resultDetail.Article.JANbowlCode1 == vcHelper.ArticleInputITFJANbowlData)
                                            {
                                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                                            }
                                            else if (vcHelper.resultDetail.Article.JANbowlCode2 == vcHelper.ArticleInputITFJANbowlData)
                                            {
                                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                                            }
                                            else if (vcHelper.resultDetail.Article.JANbowlCode3 == vcHelper.ArticleInputITFJANbowlData)
                                            {
                                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                                            }
                                            else
                                            {
                                                vcHelper.ArticleInputITFJANbowlData = "";
                                            }
                                        }
                                    }
                                    #endregion

                                    // The chosen item's barcode replaces the typed value so the
                                    // later steps work from the master code.
                                    vcHelper.scanData = selectedItem.Barcode.CodeValue;
                                    this.PageStatusUpdate(WindowsEvent.EL_Article_Select.ToString());
                                });
                            }
                            catch (Exception e)
                            {
                                // The error path is posted back to the main thread so the entry
                                // reset and message run after the close handler has finished.
                                Task.Run(() => MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    ArticleEntry.Text = "";
                                    if (!isInspectionWorking)
                                    {
                                        targetIndicationDetailNo = 0;
                                    }

                                    ExceptionHandling(e, false, () =>
                                    {
                                        ArticleInputActivation();
                                    });
                                }));
                            }
                        });
                    });

                    // True tells the caller the select page took over, so the normal after-input
                    // steps are skipped and run later from the page's close handler.
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// 品目の入力後処理（通常）
        /// </summary>
        private void AfterArticleInputProcess()
        {
            // An empty item or one with no barcode means no item was fixed, and the screen is left
            // as it is.
            if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
            {
                #region 品目名の下に表示する情報
                string iconUri = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
                if (vmodel.SystemSettings.SearchConditionShowPicture && iconUri != "")
                {
                    // With a picture shown the name may use up to four lines beside it.
                    ArticleNameLabel.MaxLines = 4;
                    ArticleBorder.IsVisible = true;
                    ArticleImage.IsVisible = true;
                    ArticleImage.Source = iconUri;
                }
                else
                {
                    ArticleBorder.IsVisible = false;
                    ArticleImage.IsVisible = false;
                    ArticleImage.Source = null;
                }
                #endregion

                //マスタ表示
                if (vmodel.SystemSettings.ArticleCodeInputSearch)
                {
                    // The entry shows the item code or the barcode depending on which one the
                    // search works by; a single space stands in when there is no item code so the
                    // label keeps its height.
                    ArticleDisplayLabel.Text = ArticleEntry.Text = (vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ");
                    ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                }
                else
                {
                    ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                    ArticleCodeLabel.Text = (vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ");
                }
                ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

                //共通注意メッセージ
                if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                {
                    // The stored notes mark line breaks as "[CRLF]", which is turned into real
                    // line breaks here.
                    AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                    AttentionMessageCommonLabel.IsVisible = true;
                }

                //出荷注意メッセージ
                if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
                {
                    AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                    AttentionMessageShipmentLabel.IsVisible = true;
                }

                ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

                #region ラベル票数の取得
                // For case label barcodes the read quantity is the label count, so it is moved to
                // the label count text and the entered quantity starts again at zero.
                if ((CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType)) && vcHelper.resultDetail.Quantity != 0)
                {
                    vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                    vcHelper.resultDetail.Quantity = 0;
                }
                else
                {
                    vcHelper.labelPackageQuantityString = "";
                }
                #endregion

                #region 不要なピッキングロット入力欄に値がセットされないようにするクリア
                // For QR and GS1 input, lots the item does not use are cleared first so no value
                // reaches a hidden lot field.
                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                {
                    CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
                    #region 必須入力ロットデータチェック

                    string messageText;
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        // A required lot that the code did not carry stops the step with the
                        // check's message.
                        if ((messageText = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.LOT1)) != "")
                        {
                            throw new Exception(messageText);
                        }
                    }
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        if ((messageText = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.LOT2)) != "")
                        {
                            throw new Exception(messageText);
                        }
                    }
                    #endregion
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = vcHelper.resultDetail.Lot;
                    }
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                    }
                    // Lots are already filled from the code, so focus jumps straight to location,
                    // or else to quantity or stock status.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation(false);
                    }
                    else
                    {
                        // Quantity input comes next only for an inspection slip where normal stock
                        // status cannot be chosen; every other case asks for the stock status
                        // first.
                        if (!(vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || (indicationSlip.SlipType != ShipmentIndicationSlipType.Inspection)))
                        {
                            QuantityInputActivation(false);
                        }
                        else
                        {
                            StockStatusInputActivation(false);

                        }
                    }

                }
                else
                {
                    // For other input the first field in use comes next: lot 1, lot 2, location,
                    // then quantity or stock status.
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1InputActivation(false);
                    }
                    else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2InputActivation(false);
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation(false);
                    }
                    else if (!(vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || (indicationSlip.SlipType != ShipmentIndicationSlipType.Inspection)))
                    {
                        QuantityInputActivation(false);
                    }
                    else
                    {
                        StockStatusInputActivation(false);

                    }
                }
                #endregion

                // A name search lasts for one item only; the mode then returns to the code search
                // set in the settings.
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.ArticleCommenCode;
                }
            }
        }


        /// <summary>
        /// QR/GS1品目バーコードのセット
        /// </summary>
        public void SetQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, InputMode inputMode, bool checkLot, Action<bool> afterSetData)
        {
            try
            {
                var articlelist = CommonFunc.GetArticle(vmodel.LoginStatus, qrGs1Data.barcode, inputMode, vmodel.SystemSettings);
                vcHelper.ArticleSearchList = articlelist;

                // No match sets an empty item so later steps see no item, then fails with the
                // unmatched item code as message.
                if (articlelist.Count == 0)
                {
                    #region エラー表示
                    vcHelper.resultDetail.Article = new();
                    ErrInfo.ErrCode errType = ErrInfo.ErrCode.UNMATCH_ARTICLE;

                   throw new Exception(errType.ToString());
                    #endregion
                }

                if (articlelist.Count == 1)
                {
                    CheckInputArticle(articlelist[0], () => 
                    {
                    vcHelper.resultDetail.Article = articlelist[0];
                    // An unreadable quantity parses to zero rather than failing.
                    decimal.TryParse(qrGs1Data.quantity, out decimal quantity);
                    vcHelper.DecimalCheck(quantity);
                    vcHelper.resultDetail.Quantity = quantity;
                        #region ITF・JANbowlデータ変換
                        if (inputMode == InputMode.GS1)
                        {
                            if (vcHelper.resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
                            {
                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                            }
                            else if (vcHelper.resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
                            {
                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                            }
                            else if (vcHelper.resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
                            {
                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                            }
                        }

                        #endregion
                    });
                    string lot1 = qrGs1Data.lot1 ?? "";
                    string lot2 = qrGs1Data.lot2 ?? "";
                    var lot1Required = vcHelper.resultDetail.Article?.Lot1Required ?? RequiredFlag.NOT_REQUIRED;
                    var lot2Required = vcHelper.resultDetail.Article?.Lot2Required ?? RequiredFlag.NOT_REQUIRED;
                    // A case code with no lots in it turns off the lot required check, since such
                    // a code cannot carry lots.
                    if (inputMode == InputMode.GS1 && qrGs1Data.lot1 == "" && qrGs1Data.lot2 == "")
                    {
                        lot1Required = lot2Required = RequiredFlag.NOT_REQUIRED;
                    }
                    // With checkLot, each lot goes through the lot input step in turn, lot 1 and
                    // then lot 2, and the caller hears the result only at the end.
                    if (checkLot)
                    {
                        //ロット1 入力処理
                        vcHelper.LotInputSub(LotID.LOT1, lot1, "", lot1Required, (string lot1) =>
                        {
                            try
                            {
                                CheckInputLot1(lot1);
                                vcHelper.resultDetail.Lot = lot1;
                                vcHelper.LotInputSub(LotID.LOT2, lot2, "", lot2Required, (string lot2) =>
                                {
                                    try
                                    {
                                        CheckInputLot2(lot2);
                                        // Both lots are written only after both pass, so a failure
                                        // on lot 2 leaves no half set pair.
                                        Lot1Entry.Text = vcHelper.resultDetail.Lot = lot1;
                                        Lot2Entry.Text = vcHelper.resultDetail.Lot2 = lot2;
                                        //入力されたITFを保存する
                                        if (inputMode == InputMode.GS1)
                                        {
                                            // The scanned case code is kept so the later pack size
                                            // step can match it.
                                            vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                        }
                                        else
                                        {
                                            vcHelper.ArticleInputITFJANbowlData = "";
                                        }
                                        afterSetData.Invoke(true);
                                    }
                                    catch (Exception e)
                                    {
                                        afterSetData.Invoke(false);
                                        ExceptionHandling(e);
                                    }
                                });
                            }
                            catch (Exception e)
                            {
                                afterSetData.Invoke(false);
                                ExceptionHandling(e);
                            }

                        });
                    }
                    else
                    {
                        // Without checkLot the lots are taken as read, which may be null.
                        Lot1Entry.Text = vcHelper.resultDetail.Lot = qrGs1Data.lot1;
                        Lot2Entry.Text = vcHelper.resultDetail.Lot2 = qrGs1Data.lot2;
                        if (inputMode == InputMode.GS1)
                        {
                            vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                        }
                        else
                        {
                            vcHelper.ArticleInputITFJANbowlData = "";
                        }
                        afterSetData.Invoke(true);
                    }
                }
                else
                {
                    // Several matches leave the item empty here; the worker chooses it on the
                    // select page and the lots are checked again there.
                    vcHelper.resultDetail.Article = new();
                    if (checkLot)
                    {
                        //ロット1 入力処理
                        string lot1 = qrGs1Data.lot1 ?? "";
                        string lot2 = qrGs1Data.lot2 ?? "";
                        // The item was just emptied, so these flags come from an empty item, and
                        // the GS1 rule below can only turn them off.
                        var lot1Required = vcHelper.resultDetail.Article?.Lot1Required ?? RequiredFlag.NOT_REQUIRED;
                        var lot2Required = vcHelper.resultDetail.Article?.Lot2Required ?? RequiredFlag.NOT_REQUIRED;
                        if (inputMode == InputMode.GS1 && qrGs1Data.lot1 == "" && qrGs1Data.lot2 == "")
                        {
                            lot1Required = lot2Required = RequiredFlag.NOT_REQUIRED;
                        }

                        vcHelper.LotInputSub(LotID.LOT1, lot1, "", lot1Required, (string lot1) =>
                        {
                            try
                            {
                                vcHelper.LotInputSub(LotID.LOT2, lot2, "", lot2Required, (string lot2) =>
                                {
                                    Lot1Entry.Text = vcHelper.resultDetail.Lot = lot1;
                                    Lot2Entry.Text = vcHelper.resultDetail.Lot2 = lot2;
                                    decimal.TryParse(qrGs1Data.quantity, out decimal quantity);
                                    vcHelper.DecimalCheck(quantity);
                                    vcHelper.resultDetail.Quantity = quantity;
                                    if (inputMode == InputMode.GS1)
                                    {
                                        vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                    }
                                    else
                                    {
                                        vcHelper.ArticleInputITFJANbowlData = "";
                                    }
                                    afterSetData.Invoke(true);

                                });
                            }
                            catch (Exception e)
                            {
                                afterSetData.Invoke(false);
                                ExceptionHandling(e);
                            }
                        });
                    }
                    else
                    {
                        decimal.TryParse(qrGs1Data.quantity, out decimal quantity);
                        vcHelper.DecimalCheck(quantity);
                        vcHelper.resultDetail.Quantity = quantity;
                        if (inputMode == InputMode.GS1)
                        {
                            vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                        }
                        else
                        {
                            vcHelper.ArticleInputITFJANbowlData = "";
                        }
                        afterSetData.Invoke(true);
                    }
                }
            }
            catch
            {
                // Errors go to the caller unchanged; afterSetData is not called for them.
                throw;
            }
        }
        #endregion
    }
