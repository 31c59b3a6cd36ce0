using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentReservationInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    #region イベント

    /// <summary>
    /// 【イベントハンドラ】コンテントビュー表示時（遷移後）のイベントハンドラ
    /// </summary>
    private void SetEventHandler()
    {
        // Both the visible entry and the dummy entry feed the same status update, so typing in
        // either advances the page the same way.
        List<Entry> inputs = [InputEntry, InputDummyEntry];
        foreach (Entry input in inputs)
        {
            input.TextChanged += (sender, e) =>
            {
                // Skip when vcHelper.isPageStatusUpdate is false-guarded: while the page itself is
                // writing Text during a status update, this handler must not fire a second
                // "EL_TextChange" and re-enter the state machine.
                if (vcHelper.isPageStatusUpdate == false)
                {
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

        InputScanImageButton.Clicked += ScanButton_Clicked;

        // The dummy scan controls only exist in the dummy layout, so their handlers are wired only
        // when IsDummy is true.
        if (IsDummy == true)
        {
            InputDummyScanImageButton.Clicked += ScanButton_Clicked;
            TapGestureRecognizer tap2 = new();
            tap2.Tapped += ScanButton_Clicked;
            InputDummyScanButton.GestureRecognizers.Add(tap2);
        }

        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        PrevButton.Clicked += PrevButton_Clicked;
        SkipButton.Clicked += SkipButton_Clicked;

        // Each label carries its own tap recognizer routed to the same handler as its button, so
        // label and button behave as one control; TransitionButtonEnabled disables both together
        // for the same reason.
        TapGestureRecognizer tap = new();
        tap.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(tap);

        TapGestureRecognizer tap3 = new();
        tap3.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(tap3);

        TapGestureRecognizer tap4 = new();
        tap4.Tapped += PrevButton_Clicked;
        PrevLabel.GestureRecognizers.Add(tap4);

        TapGestureRecognizer tap5 = new();
        tap5.Tapped += SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(tap5);

        TapGestureRecognizer tap6 = new();
        tap6.Tapped += InputEntry_Touch;
        InputEntry.GestureRecognizers.Add(tap6);

        TapGestureRecognizer tap7 = new();
        tap7.Tapped += InputEntry2_Touch;
        InputEntry2.GestureRecognizers.Add(tap7);

        // One recognizer is shared by the list icon and the counter label, so tapping either opens
        // the same list.
        TapGestureRecognizer tap8 = new();
        tap8.Tapped += InputListIcon_Clicked;
        InputListImage.GestureRecognizers.Add(tap8);
        CounterLabel.GestureRecognizers.Add(tap8);

        // The same recognizer on both header and detail stacks makes any background tap go through
        // background_Tapped, which either forwards to the scan button or closes the keyboard.
        TapGestureRecognizer tap9 = new();
        tap9.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(tap9);
        DetailStack.GestureRecognizers.Add(tap9);
    }

    /// <summary>
    /// 【内部メソッド】pageStatusに応じて表示されているスキャンボタンを引数に指定する
    /// </summary>
    private void background_Tapped(object? sender, TappedEventArgs e)
    {
        Grid? grid = null;
        Border? border = null;

        // タッチ範囲は設計図で指定されたスキャンボタン・変更ボタンのみ
        // 設計図で指定されていない画面でスキャンボタン変更
        switch (pageStatus)
        {
            case PageStatus.LocationInput:
            case PageStatus.ArticleInput:
            case PageStatus.Lot1Input:
            case PageStatus.Lot2Input:
            case PageStatus.QuantityInput:
                grid = InputGrid;
                border = InputScanButton;
                break;
            case PageStatus.StockStatusInput:
                grid = InputGrid;
                border = InputChangeButton;
                break;
        }

        if (grid != null && border != null)
        {
            // The hit area is widened by this margin on every side, so a tap just outside the
            // button still counts. Example: a 40x40 border at (100,10) with margin 8 gives the
            // rect (92,2,56,56).
            double margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

            // スキャンボタン・変更ボタンをタップせずInputEntryが表示されている状態であれば
            // キーボードを閉じる
            Point? gridTapPoint = e.GetPosition(grid);
            Rect? borderPoint = null;
            // A hidden button gets no hit rect, so every tap falls into the keyboard-closing
            // branch.
            if (border.IsVisible == true)
            {
                borderPoint = new Rect(border.Bounds.X - margin, border.Bounds.Y - margin, border.Width + margin * 2, border.Height + margin * 2);
            }
            if (gridTapPoint != null && borderPoint != null && borderPoint.Value.Contains(gridTapPoint.Value.X, gridTapPoint.Value.Y))
            {
                // In stock status input the change button handles its own taps; a tap near it is
                // swallowed here so it neither rescans nor closes the keyboard.
                if (pageStatus == PageStatus.StockStatusInput)
                {
                    // do nothing
                }
                else
                {
                    ScanButton_Clicked(sender, e);
                }
            }
            else
            {
                // Hiding the soft input and redrawing the input view must happen on the UI thread,
                // so the work is marshalled back through MainThread.
                Task.Run(async () =>
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        InputEntry.HideSoftInputAsync(CancellationToken.None);
                        if (IsDummy == true)
                        {
                            InputDummyEntry.HideSoftInputAsync(CancellationToken.None);
                        }
                        // 入力ビューの再表示
                        IndicationVisible(false);
                    });
                });
            }
        }
    }

    /// <summary>
    /// 遷移ボタンの有効・無効を切り替える
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        PrevButton.IsEnabled = isEnabled;
        PrevLabel.IsEnabled = isEnabled;
        SkipButton.IsEnabled = isEnabled;
        SkipLabel.IsEnabled = isEnabled;
    }


    /// <summary>
    /// 【Entryテキスト入力】ロケーション入力
    /// </summary>
    /// <param name="inputData">入力text</param>
    private void LocationInputProcess(string inputData, string bartype)
    {
        try
        {

            // The callback runs only once the location is accepted; CheckInputLocation may throw,
            // and the catch below then clears the entries and re-enters location input before
            // rethrowing.
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                CheckInputLocation(location);

                // No OK beep for scanned input; only typed input beeps here.
                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }

                vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                LocationDisplayLabel.Text = location.LocationCode.CodeValue;
            });
        }
        catch (Exception e)
        {
            InputEntry.Text = "";
            if (IsDummy == true)
            {
                InputDummyEntry.Text = "";
            }
            LocationInputActivation(false);
            throw e;
        }
    }

    /// <summary>
    /// 【Entryテキスト入力】品目入力
    /// </summary>
    /// <param name="inputData">入力text</param>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {

            // An empty article is rejected unless the system setting allows a blank enter.
            if (!vmodel.SystemSettings.EnableBlankEnterArticle && string.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            if (vcHelper.scanned == false)
            {
                vmodel.BeepOK();
            }

            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
            {
                // A false result means the article lookup failed: clear the entries and stay in
                // article input.
                if (result == false)
                {
                    InputEntry.Text = "";
                    if (IsDummy == true)
                    {
                        InputDummyEntry.Text = "";
                    }

                    ArticleInputActivation();
                }
                else
                {
                    try
                    {
                        // 該当品目が複数の場合は品目選択画面へ遷移する
                        if (TransitionKeyCodeInputForInspection() == false)
                        {
                            // 注意メッセージ表示（共通部分）
                            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                            {
                                // Stored messages use the literal "[CRLF]" marker for line breaks,
                                // which is turned into the platform newline for display.
                                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageCommonLabel.IsVisible = true;
                            }
                            // 注意メッセージ表示（出荷用）
                            if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
                            {
                                AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                                AttentionMessageShipmentLabel.IsVisible = true;
                            }
                            AfterArticleInputProcess();
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors raised after a successful lookup are reported here instead of
                        // reaching the outer catch, so the entries are not cleared and the page
                        // does not re-enter article input.
                        result = false;
                        ExceptionHandling(e, false);
                    }
                    // Re-enable the next event whether or not the post-lookup steps threw.
                    vcHelper.IsEnabledNextEvent();
                }
            });
        }
        catch (Exception e)
        {
            InputEntry.Text = "";
            if (IsDummy == true)
            {
                InputDummyEntry.Text = "";
            }
            ExceptionHandling(e, false, () =>
            {
                ArticleInputActivation();
            });
        }
    }


    /// <summary>
    /// 検品用の品目キーCode入力遷移処理
    /// </summary>
    /// <returns>true:次ページへ遷移　false:遷移しない</returns>
    public bool TransitionKeyCodeInputForInspection()
    {
        var result = false;

        // QRコードかGS1の場合は対象外
        if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType) == false || string.IsNullOrEmpty(vcHelper.resultDetail.Article.Barcode.CodeValue))
        {
            // More than one hit always needs a choice; a name search needs one even for a single
            // hit, since a name is not an exact key.
            if (vcHelper.ArticleSearchCount > 1 ||
                (vcHelper.articleInputMode == InputMode.ArticleName && vcHelper.ArticleSearchCount == 1))
            {
                // The push is posted to the UI thread and not awaited, so true is returned before
                // the select page has even appeared.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    InputHelp.ArticleSelectPage articleSelectPage = new();

                    await Navigation.PushAsync(articleSelectPage, false);

                    // ページ戻り時の処理
                    articleSelectPage.Disappearing += (sender, e) =>
                    {
                        // ログアウトページ表示で処理を終了する場合
                        if (AutoLogoutManager.IsAutoLogOut == true)
                        {
                            return;
                        }

                        var article = articleSelectPage.SelectedArticle;

                        // キャンセルした場合はページを遷移しない
                        if (article == null)
                        {
                            return;
                        }

                        // 品目選択画面から戻ってきた時に、改めて品目取得APIで品目情報を取得する
                        vcHelper.resultDetail.Article = ZSAPIAccess.Article_Select(vmodel.LoginStatus, article.Barcode, vmodel.SystemSettings);
                        try
                        {
                            CheckInputArticle(vcHelper.resultDetail.Article, () =>
                            {
                                // QRコード入力の場合はロットも考慮
                                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                                {
                                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                        CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                    {
                                        CheckInputLot1(vcHelper.resultDetail.Lot);
                                    }
                                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                        CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                    {
                                        CheckInputLot2(vcHelper.resultDetail.Lot2);
                                    }
                                }

                                // 品目からITF/JAN/Boxに基づく数量を設定する
                                if (vmodel.SystemSettings.DisplayITF == true
                                    && (vcHelper.ArticleBarType == (int)BarTypes.ITF
                                        || vcHelper.ArticleBarType == (int)BarTypes.TrackingCode
                                        || vcHelper.ArticleBarType == (int)BarTypes.Nitosan))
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
                                else if (vmodel.SystemSettings.DisplayJANbowl == true)
                                {
                                    if (vcHelper.ArticleBarType == (int)BarTypes.JAN ||
                                        vcHelper.ArticleBarType == (int)BarTypes.EAN ||
                                        vcHelper.ArticleBarType == (int)BarTypes.EAN2 ||
                                        vcHelper.ArticleBarType == (int)BarTypes.EAN5)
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
                                // The chosen article's barcode becomes the scan data, as if it had
                                // been scanned, before the status update moves on.
                                vcHelper.scanData = article.Barcode.CodeValue;
                                PageStatusUpdate("EL_Article_Select");
                            });
                        }
                        catch (Exception ex)
                        {
                            // The handler runs on the UI thread, but error display is posted again
                            // through Task.Run and BeginInvokeOnMainThread, so it runs after this
                            // handler returns.
                            Task.Run(() =>
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    InputEntry.Text = "";
                                    if (IsDummy == true)
                                    {
                                        InputDummyEntry.Text = "";
                                    }
                                    ExceptionHandling(ex, false, () =>
                                    {
                                        ArticleInputActivation();
                                    });
                                });
                            });
                        }
                        return;
                    };
                });
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// 【内部メソッド】品目入力後遷移処理
    /// </summary>
    private void AfterArticleInputProcess()
    {
        // 次に進む
        NextActivation(PageStatus.ArticleInput, false);
    }

    /// <summary>
    /// QRまたはGS1データチェック処理
    /// </summary>
    public void SetQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, InputMode inputMode, bool checkLot, Action<bool> afterSetData)
    {
        try
        {
            // QR・GS1コードから読み取った品目コードから品目情報を取得する
            var result = CommonFunc.GetArticle(vmodel.LoginStatus, qrGs1Data.barcode, inputMode, vmodel.SystemSettings);
            vcHelper.ArticleSearchList = result;
            // No match clears the article before throwing UNMATCH_ARTICLE, so no earlier article
            // stays on the detail.
            if (result.Count == 0)
            {
                vcHelper.resultDetail.Article = new();
                var errCode = ErrInfo.ErrCode.UNMATCH_ARTICLE;
                throw new Exception(errCode.ToString());
            }

            // 品目情報が1件の場合品目入力不要なのでそのままロット・バーコード入力へ遷移可能
            if (result.Count == 1)
            {
                CheckInputArticle(result[0], () =>
                {
                });

                // QRから取得したロット情報チェック(次のLOT2入力へ遷移する前に存在チェックを行う)
                var chkLot1 = qrGs1Data.lot1 ?? "";
                var chkLot2 = qrGs1Data.lot2 ?? "";
                var chkLot1Required = vcHelper.resultDetail.Article?.Lot1Required ?? RequiredFlag.NG;
                var chkLot2Required = vcHelper.resultDetail.Article?.Lot2Required ?? RequiredFlag.NG;
                // GS1コードから読み取った場合、ロットの項目に未入力のデータなどが存在するためここの分岐を通る場合は単品種ロットのためLot必須フラグもNGにする
                if (inputMode == InputMode.GS1 && qrGs1Data.lot1 == "" && qrGs1Data.lot2 == "")
                {
                    chkLot2Required = chkLot1Required = RequiredFlag.NG;
                }

                // With checkLot the lot from the code is validated first, and afterSetData runs
                // only when LotInputSub accepts it.
                if(checkLot == true)
                {
                    vcHelper.LotInputSub(LotID.Lot1, chkLot1, "", chkLot1Required,
                    (lot) =>
                    {
                        afterSetData.Invoke(true);
                    });
                }
                else
                {
                    if (inputMode == InputMode.GS1)
                    {
                        // For GS1 the whole barcode is kept as carton data so a pack quantity can
                        // be matched later; otherwise it is cleared.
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
                // With several matches no article is chosen yet, so the detail article is reset
                // and the choice is left for later.
                vcHelper.resultDetail.Article = new();

                // 品目なしのためそのまま数量入力へ遷移する
                // 品目ありの場合は品目選択画面に留まり、品目選択後数量入力画面に移る
                if (checkLot == true)
                {
                    // 棚卸( キー類 > 品目 > ロット > 数量 )順
                    //      + 残数量( キー類 > QR > 品目 > ロット > 数量 )順
                    // に対応したため品目、ロット入力それぞれスキップ不可なのでロット入力から実施する
                    var chkLot1 = qrGs1Data.lot1 ?? "";
                    var chkLot2 = qrGs1Data.lot2 ?? "";
                    var chkLot1Required = vcHelper.resultDetail.Article?.Lot1Required ?? RequiredFlag.NG;
                    var chkLot2Required = vcHelper.resultDetail.Article?.Lot2Required ?? RequiredFlag.NG;
                    // GS1コードから読み取った場合、ロットの項目に未入力のデータなどが存在するためここの分岐を通る場合は単品種ロットのためLot必須フラグもNGにする
                    if (inputMode == InputMode.GS1 && qrGs1Data.lot1 == "" && qrGs1Data.lot2 == "")
                    {
                        chkLot2Required = chkLot1Required = RequiredFlag.NG;
                    }

                    vcHelper.LotInputSub(LotID.Lot1, chkLot1, "", chkLot1Required,
                    (lot) =>
                    {
                        if (vcHelper.scanned == false)
                        {
                            vmodel.BeepOK();
                        }

                        // ロットIDがGS1の場合は2番目もセットする
                        if (inputMode == InputMode.GS1)
                        {
                            vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                        }
                        else
                        {
                            vcHelper.ArticleInputITFJANbowlData = "";
                        }

                        // A quantity already set is moved into the lot input label and zeroed, so
                        // it is shown but not counted twice.
                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }
                        afterSetData.Invoke(true);
                    });
                }
                else
                {
                    // 棚卸( キー類 > ロット > 数量 )順
                    //      + 残数量( キー類 > QR、QR > ロット > 数量 )順
                    // のためロットチェックせず数量入力から実施
                    var quantity = 0m;
                    // A quantity that fails to parse stays 0, and a zero quantity leaves the
                    // package label unchanged.
                    decimal.TryParse(qrGs1Data.quantity, out quantity);
                    vcHelper.DecimalCheck(quantity);
                    vcHelper.resultDetail.Quantity = (Decimal)quantity;
                    if (vcHelper.resultDetail.Quantity != 0)
                    {
                        vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                    }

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
        catch (Exception)
        {
            // Bare throw rethrows while keeping the original stack trace.
            throw;
        }
    }

    /// <summary>
    /// 品目キーCode入力検査処理
    /// </summary>
    public void ArticleKeyCodeInputProcessSub(string inputData, InputMode inputMode)
    {
        // The default limit is 32 characters; article code and JAN codes allow 50 and article name
        // uses Article.MAX_LENGTH_NAME1. Longer input is rejected before any lookup.
        var maxLength = 32;
        if (inputMode == InputMode.ArticleCode)
        {
            maxLength = 50;
        }
        else if (inputMode == InputMode.ArticleName)
        {
            maxLength = Article.MAX_LENGTH_NAME1;
        }
        else if (inputMode == InputMode.JANbowl_KeyCode ||
            inputMode == InputMode.JANbowl_ArticleCode)
        {
            maxLength = 50;
        }

        if (inputData.Length > maxLength)
        {
            throw new Exception(ErrInfo.ErrCode.BARCODE_LENGTH_OVER.ToString());
        }

        // 判定
        var result = CommonFunc.GetArticle(vmodel.LoginStatus, inputData, inputMode, vmodel.SystemSettings);
        vcHelper.ArticleSearchList = result;
        if (result.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString());
        }

        // Only ITF and JAN modes keep the typed code as carton data; all other modes clear it.
        if (inputMode == InputMode.ITF||
            inputMode == InputMode.JANbowl_KeyCode ||
            inputMode == InputMode.JANbowl_ArticleCode)
        {
            vcHelper.ArticleInputITFJANbowlData = inputData;
        }
        else
        {
            vcHelper.ArticleInputITFJANbowlData = "";
        }

        // 品目バーコード（ITF、JAN）取得していた品目情報を検査品目情報にセットする
        if (result.Count == 1)
        {
            CheckInputArticle(result[0], () =>
            {
                // 欠品品目にセットさせないよう一度検査品目データを戻してセットする
                vcHelper.resultDetail.Article = this.targetReservationDetail.Article.Clone() as Article;
                if (inputMode == InputMode.ITF)
                {
                    if (vcHelper.resultDetail.Article.ITFCode1 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode2 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode3 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                    }
                }
                else if (inputMode == InputMode.JANbowl_KeyCode ||
                         inputMode == InputMode.JANbowl_ArticleCode)
                { 
                    if (vcHelper.resultDetail.Article.JANbowlCode1 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                    }
                    else if (vcHelper.resultDetail.Article.JANbowlCode2 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                    }
                    else if (vcHelper.resultDetail.Article.JANbowlCode3 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                    }
                    else
                    {
                        vcHelper.ArticleInputITFJANbowlData = "";
                    }
                }
            });
        }
    }

    /// <summary>
    /// Lot1入力処理
    /// </summary>
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            // The keyboard is hidden before processing lot 1, so it is already closed if the next
            // step moves on or shows an error.
            InputEntry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot1Input(inputData, barType, (lot1, lot2, isGS1Input) =>
            {
                try
                {
                    CheckInputLot1(lot1);
                    if (isGS1Input == true)
                    {
                        CheckInputLot2(lot2);
                    }

                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }

                    // A lot already on the detail is kept, so the value from this input only fills
                    // an empty slot.
                    if (vcHelper.resultDetail.Lot == "")
                    {
                        vcHelper.resultDetail.Lot = lot1;
                    }

                    // Only a GS1 input carries lot 2 and a quantity, so those are handled only in
                    // that case.
                    if (isGS1Input == true)
                    {
                        if (vcHelper.resultDetail.Lot2 == "")
                        {
                            vcHelper.resultDetail.Lot2 = lot2;
                        }
                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }
                    }

                    // The caller is told whether the input was GS1, since that decides whether lot
                    // 2 input can be skipped.
                    afterInput.Invoke(isGS1Input);
                }
                catch (Exception e)
                {
                    InputEntry.Text = "";
                    if (IsDummy == true)
                    {
                        InputDummyEntry.Text = "";
                    }
                    ExceptionHandling(e, false, () =>
                    {
                        Lot1InputActivation();
                    });
                }
            }, () =>
            {
            });
        }
        catch (Exception e)
        {
            InputEntry.Text = "";
            if (IsDummy == true)
            {
                InputDummyEntry.Text = "";
            }
            ExceptionHandling(e, false, () =>
            {
                Lot1InputActivation();
            });
        }
    }
    #endregion
}
