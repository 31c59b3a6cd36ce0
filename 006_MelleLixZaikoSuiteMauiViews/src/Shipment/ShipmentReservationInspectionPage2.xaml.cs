#nullable disable
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentReservationInspectionPage2 : ContentPage, IBasePage, IArticleInputPage
{
    #region メソッド

    #region イベントハンドラ

    /// <summary>
    /// 背景がタップされたときの処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        Grid inputGrid = null;
        Border scanButton = null;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
            case PageStatus.LocationInput:
            case PageStatus.QuantityInput:
                // 入力欄
                inputGrid = InputGrid;
                // 読取ボタン
                scanButton = InputScanButton;
                break;
        }
        // 入力欄と読取ボタンがnullでなければ、入力欄及び読取ボタンのタップの判定を行う
        if (inputGrid != null && scanButton != null)
        {
            // The scan button is hard to hit exactly on a handheld, so its hit area is widened by
            // the medium horizontal margin on every side. With a margin of 8 and a 40x40 button,
            // any tap inside a 56x56 area counts.
            var horMargin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

            // 入力欄を基準としたタップ座標を取得
            Point? inputElementPoint = (e.GetPosition(inputGrid));

            Rect? scanButtonRect = null;
            // A hidden scan button has no hit area, so every tap on the background then only
            // closes the keyboard.
            if (scanButton.IsVisible)
            {
                // 読取ボタンの領域にマージンを上下左右に足す
                scanButtonRect = new Rect(scanButton.Bounds.X - horMargin, scanButton.Bounds.Y - horMargin, scanButton.Width + horMargin * 2, scanButton.Height + horMargin * 2);
            }
            // タップされた座標が読取ボタンの領域内であれば、読取ボタンのメソッドを呼び出し、
            // 領域外であれば、ソフトキーボードを隠す処理
            if (inputElementPoint != null && scanButtonRect != null && scanButtonRect.Value.Contains(inputElementPoint.Value.X, inputElementPoint.Value.Y))
            {
                this.ScanButton_Clicked(sender, e);
            }
            else
            {
                // The keyboard is hidden on the main thread from a background task, so the tap
                // handler returns without waiting for it.
                Task.Run(async () =>
                {
                    // タブレットで入力エントリのあるグリッド領域外でグリッドタップ後、ソフトキーボードが表示されたままになる現象を防ぐ
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        InputEntry.HideSoftInputAsync(CancellationToken.None);
                        // The dummy entry can also be holding the soft keyboard, so it has to be
                        // closed as well.
                        if (IsDummy)
                        {
                            InputDummyEntry.HideSoftInputAsync(CancellationToken.None);
                        }
                        this.IndicationVisible(false);
                    });
                });
            }
        }
    }

    #region 遷移ボタン

    /// <summary>
    /// 遷移ボタンの有効/無効を設定する
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        this.BackButton.IsEnabled = isEnabled;
        this.BackLabel.IsEnabled = isEnabled;
        this.SwitchButton.IsEnabled = isEnabled;
        this.SwitchLabel.IsEnabled = isEnabled;
        this.PrevButton.IsEnabled = isEnabled;
        this.PrevLabel.IsEnabled = isEnabled;
        this.SkipButton.IsEnabled = isEnabled;
        this.SkipLabel.IsEnabled = isEnabled;
    }
        #endregion 遷移ボタン

        #region 入力確定
        #region ロケーション入力処理

        /// <summary>
        /// ロケーション入力処理（読取ボタンorITFデータ入力時）
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <param name="bartype">バーコード種別</param>
        private void LocationInputProcess(string inputData, string bartype)
    {
        try
        {
            vcHelper.LocationInput(inputData, bartype, (Location location) =>
                {
                    CommonFunc.CheckInputLocation(location: location, targetReservationDetail: targetReservationDetail, enableBlankEnterLocation: vmodel.SystemSettings.EnableBlankEnterLocation);
                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }
                    vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                    LocationDisplayLabel.Text = location.LocationCode.CodeValue;
                }
                , true
            );
        }
        catch (Exception e)
        {
            // A rejected location clears both entries and brings the location input back before
            // the exception is rethrown. `throw e` restarts the stack trace at this line.
            InputEntry.Text = "";
            if (IsDummy)
            {
                InputDummyEntry.Text = "";
            }
            this.LocationInputActivation(false);

            throw e;
        }
    }

    #endregion

    #region 品目入力処理
    /// <summary>
    /// 品目入力処理（読取ボタンorITFデータ入力時）
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="bartype">バーコード種別</param>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            // An empty article is refused here only when blank entry is turned off. When it is
            // allowed, the empty string goes on to the helper.
            if(vmodel.SystemSettings.EnableBlankEnterArticle == false)
            {
                if ((string.IsNullOrEmpty(inputData) == true))
                {
                    throw new Exception("品目を入力してください");
                }
            }
            vcHelper.ArticleInputAsync(inputData: inputData, currentMode: vcHelper.articleInputMode, bartype: bartype, (isSuccess) =>
            {
                // A failed lookup clears the input and goes back to article input without showing
                // messages or running the quantity checks.
                if (isSuccess == false)
                {
                    InputEntry.Text = "";
                    if (IsDummy)
                    {
                        InputDummyEntry.Text = "";
                    }
                    this.ArticleInputActivation();
                    return;
                }

                try
                {
                    // ISSUE-331対応
                    // 属性メッセージ（入出荷品選択共通）
                    if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled
                        && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                    {
                        // The stored text marks line breaks with the literal "[CRLF]", which is
                        // turned into the platform newline for display.
                        this.AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                        this.AttentionMessageCommonLabel.IsVisible = true;
                    }
                    // 属性メッセージ（出荷検品時）
                    if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled
                        && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
                    {
                        this.AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", System.Environment.NewLine);
                        this.AttentionMessageShipmentLabel.IsVisible = true;
                    }

                    AfterArticleInputProcess();
                }
                catch (Exception ex)
                {
                    // Changing isSuccess here only affects the local copy inside the callback. The
                    // exception is handled on this page, and the next-event state is still
                    // refreshed below.
                    isSuccess = false;
                    ExceptionHandling(ex);
                }
                vcHelper.IsEnabledNextEvent();
            });
        }
        catch (Exception e)
        {
            InputEntry.Text = "";
            if (IsDummy)
            {
                InputDummyEntry.Text = "";
            }
            this.InputQuantityDisplayLabel.Text = "";
            ExceptionHandling(e, false, () =>
            {
                ArticleInputActivation();
            });
        }
    }
    #endregion

    #region
    /// <summary>
    /// 読み取り後の共通処理
    /// </summary>
    private void AfterArticleInputProcess()
    {

        #region QR、又はGS1標準バーコードによる読取時の場合、引当ロットの割当

        // 引当の割当
        if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
        {
            // Unused lot assignments are cleared only when the article came from a QR or GS1 code.
            CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
        }

        #endregion QR、又はGS1標準バーコードによる読取時の場合、引当ロットの割当

        #region 入力数量の割当

        // A label-quantity barcode, or a held ITF or JANbowl code, supplies its own quantity. If
        // that quantity is zero the entry falls back to one unit, and any other kind of input
        // always counts as one unit.
        if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) || vcHelper.ArticleInputITFJANbowlData != "")
        {
            // 数量に値があれば数量として入力する。
            if (vcHelper.resultDetail.Quantity != 0)
            {
                InputQuantity = (Quantity)vcHelper.resultDetail.Quantity.Value;
            }
            else
            {
                InputQuantity = (Quantity)1;
            }
        }
        else
        {
            // それ以外の場合は１数量とする。
            InputQuantity = (Quantity)1;
        }

        #endregion 入力数量の割当

        var packaged = vcHelper.resultDetail.Article.PackagedQuantity;
        // Replaces the scanned article with a clone of the reserved line's article, so the
        // registered detail always carries the reserved article's data. The packaged quantity read
        // from the barcode is saved first and put back afterwards, because the clone would
        // otherwise overwrite it.
        vcHelper.resultDetail.Article = targetReservationDetail.Article.Clone() as Article;
        vcHelper.resultDetail.Article.PackagedQuantity = packaged;


        CheckQuantity();
    }
    #endregion

    private void CheckQuantity()
    {

        // 入力数量が指示数量を超えているかのチェック
        if (InputQuantity + TotalQuantity > ((SlipDetail)targetReservationDetail).Quantity)
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString());
        }

        // 指示明細書のデータを点検明細書に転記
        this.AddDetail();
    }

    private void AddDetail()
    {
        try
        {
            // インジケータを非表示
            this.IndicationVisible(false);

            //入力数量の表示を更新
            InputQuantityDisplayLabel.Text = InputQuantity.ToString();
            //入力合計数量を表示を更新
            TotalQuantityDisplayLabel.Text = (TotalQuantity + InputQuantity).ToString();

            // ①指示数量と検品済の数量が等しい場合、数量入力画面そのままで更新
            if (((SlipDetail)targetReservationDetail).Quantity == (TotalQuantity + InputQuantity))
            {
                // RegistHT runs before TotalQuantity is increased. If it throws, the catch below
                // leaves the total unchanged, although the display labels have already been set to
                // the new figures.
                RegistHT();

                // 検品済の数量に読取数量を足す
                TotalQuantity += InputQuantity;
            }
            else
            {
                // The success beep is played only for typed input. Scanned input is not beeped
                // here, so each entry gets at most one beep.
                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }

                // 検品済の数量に読取数量を足す
                TotalQuantity += InputQuantity;

                this.ArticleInputActivation();
            }

            vcHelper.IsEnabledNextEvent();
        }
        catch (Exception e)
        {
            this.ExceptionHandling(e: e, isAutoClose: false);
        }
    }

    #region 追加関連メソッド

    /// <summary>
    /// QRコード、又はGS1標準バーコードの情報をセットする。
    /// </summary>
    /// <param name="qrGs1Data">パースされたQRコード、又はGS1標準バーコードデータ</param>
    /// <param name="inputMode">入力モード</param>
    /// <param name="checkLot"></param>
    /// <param name="afterSetData">バーコードから品目情報をセットした後の処理</param>
    public void SetQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, InputMode inputMode, bool checkLot, Action<bool> afterSetData)
    {
        try
        {
            var result = new List<Article>();

            // 現在の点検アイテムチェック
            // 既に該当の商品で操作している場合
            if (CommonFunc.CheckArticleInspectionWorking(qrGs1Data.barcode, inputMode, ((SlipDetail)targetReservationDetail).Article))
            {
                //品目情報をセット
                result.Add((((SlipDetail)targetReservationDetail).Article.Clone() as Article)!);
            }
            else
            {
                // Only the article on the reserved line is accepted, and any other scanned article
                // is an error.
                throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
            }

            // 入力チェック。エラーがあれば、Catchに飛ぶ。
            CommonFunc.CheckInputArticle(article: result[0], targetReservationDetail: targetReservationDetail, enableBlankEnterArticle: vmodel.SystemSettings.EnableBlankEnterArticle, action: () =>
            {
                vcHelper.resultDetail.Article = result[0];

                // 入数をセット
                if (decimal.TryParse(qrGs1Data.quantity, out decimal p) == false)
                {
                    p = 0;
                }
                vcHelper.DecimalCheck(p);
                vcHelper.resultDetail.Quantity = (Quantity)p;

                if (vcHelper.resultDetail.Quantity != 0)
                {
                    vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                }

                // For GS1 input, the barcode's own quantity wins. The ITF packaged quantity is
                // used only when the barcode gives none.
                if (inputMode == InputMode.GS1)
                {
                    // GS1標準バーコードの場合は、入数を特定
                    if (vcHelper.resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;

                        if (vcHelper.resultDetail.Quantity == 0)
                        {
                            vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                        }
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;

                        if (vcHelper.resultDetail.Quantity == 0)
                        {
                            vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                        }
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;

                        if (vcHelper.resultDetail.Quantity == 0)
                        {
                            vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                        }
                    }
                }
            });

            // ロット
            vcHelper.resultDetail.Lot = "";
            // シリアルNo
            vcHelper.resultDetail.Lot2 = "";

            // GS1標準バーコードの場合、vcHelper.ArticleInputITFJANbowlDataに値を設定する。
            if (inputMode == InputMode.GS1)
            {
                vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
            }
            else
            {
                vcHelper.ArticleInputITFJANbowlData = "";
            }

            afterSetData(true);

        }
        catch (Exception)
        {
            throw;
        }
    }

    public void ArticleKeyCodeInputProcessSub(string inputData, InputMode inputMode)
    {
        // バーコードデータチェック（バーコード文字数チェック）
        int charLimit = 32;
        if (inputMode == InputMode.ArticleCode)
        {
            charLimit = 50;
        }
        else if (inputMode == InputMode.ArticleName)
        {
            charLimit = Article.MAX_LENGTH_NAME1;
        }
        else if (inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
        {
            charLimit = 50;
        }

        if (inputData.Length > charLimit)
        {
            throw new Exception(ErrInfo.ErrCode.BARCODE_LENGTH_OVER.ToString());
        }

        // コードで検索
        List<Article> result = new List<Article>();

        // When blank entry is allowed, an empty article becomes a placeholder Article. That
        // placeholder is still passed through CheckInputArticle.
        if (vmodel.SystemSettings.EnableBlankEnterArticle && inputData == "")
        {
            // 空入力時は品目は不定
            Article article = new Article();
            result.Add(article);
        }
        else if (CommonFunc.CheckArticleInspectionWorking(inputData, inputMode, ((SlipDetail)targetReservationDetail).Article))
        {
            //品目情報をセット
            result.Add((((SlipDetail)targetReservationDetail).Article.Clone() as Article)!);
        }
        else
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
        }

        vcHelper.ArticleSearchList = result;

        // ITFデータを保持しておく
        if (inputMode == InputMode.ITF || inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
        {
            vcHelper.ArticleInputITFJANbowlData = inputData;
        }
        else
        {
            vcHelper.ArticleInputITFJANbowlData = "";
        }

        #region 入数の割当
        if (result.Count == 1)
        {
            // 入力チェック。エラーがあれば、Catchに飛ぶ。
            CommonFunc.CheckInputArticle(article: result[0], targetReservationDetail: targetReservationDetail, enableBlankEnterArticle: vmodel.SystemSettings.EnableBlankEnterArticle, action: () =>
            {
                // The reserved article is cloned again here instead of using result[0]. This also
                // covers the blank placeholder case.
                vcHelper.resultDetail.Article = ((SlipDetail)targetReservationDetail).Article.Clone() as Article;

                // Unlike GS1 input, ITF input always sets the quantity from the matching code's
                // packaged quantity. A code that matches none of the three leaves the quantity as
                // it was.
                if (inputMode == InputMode.ITF)
                {
                    // ITFバーコードの場合は、入数を特定
                    if (vcHelper.resultDetail.Article.ITFCode1 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                        vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode2 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                        vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode3 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                        vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                    }
                }
                else if (inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
                {

                    // JANbowlコードに一致すれば入数を特定し、一致しなければvcHelper.ArticleInputITFJANbowlDataを空にする。
                    if (vcHelper.resultDetail.Article.JANbowlCode1 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                        vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                    }
                    else if (vcHelper.resultDetail.Article.JANbowlCode2 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                        vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                    }
                    else if (vcHelper.resultDetail.Article.JANbowlCode3 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                        vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                    }
                    else
                    {
                        // A JANbowl code that matches none of the three slots clears the held
                        // data, so AfterArticleInputProcess then counts one unit.
                        vcHelper.ArticleInputITFJANbowlData = "";
                    }
                }
            });
        }
        // 複数の候補があれば、品目選択画面を開く処理は、ファンクション側で行う（VCHelperに載せる処理がない）
        #endregion
    }
    #endregion
    #region 数量入力処理
    /// <summary>
    /// 数量入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="barType">バーコード種別</param>
    private void QuantityInputProcess(string inputData, string barType)
    {
        try
        {
            // 数量は空欄は許容しない
            if (vmodel.SystemSettings.EnableBlankEnterQuantity == false)
            {
                // An empty quantity only beeps and returns, leaving the input and page status as
                // they are.
                if (string.IsNullOrEmpty(inputData) == true)
                {
                    vmodel.BeepNG();
                    return;
                }
            }

            // The quantity stays 0 unless the helper calls back with a parsed value.
            Quantity inQty = (Quantity)0;

            // 数量の空白チェック
            vcHelper.QuantityInput(inputData, barType,(decimal qty)=>{
                inQty = (Quantity)qty;
            });

            InputQuantity = inQty;

            // 指示数量、検品済の数量を比較し、
            // 入力数量が指示数量を超えているかチェック処理
            CheckQuantity();
        }
        catch (Exception ex)
        {
            InputEntry.Text = "";
            if (IsDummy)
            {
                InputDummyEntry.Text = "";
            }
            this.InputQuantityDisplayLabel.Text = "";
            ExceptionHandling(ex, false, () =>
            {
                this.QuantityInputActivation(false);
            });
        }
    }

    /// <summary>
    /// 数量入力補助
    /// </summary>
    private void QuantityInputAssist()
    {
        try
        {
            // 遷移ボタンを無効にする
            this.TransitionButtonEnabled(isEnabled: false);

            // UI処理を非同期で実行する
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // 数量入力補助画面の表示
                    var quantityInputPage = new QuantityInputPage();

                    #region キー情報の渡し

                    // 入数
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();

                    // 品目単位
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                    #endregion
                    
                    await this.Navigation.PushAsync(quantityInputPage, false);
                    // The handler is attached after the push has finished. The page is reused, so
                    // its values are reset at the end of the handler.
                    quantityInputPage.Disappearing += (sender, e) =>
                    {
                        // Nothing is written back after an automatic logout, because this page is
                        // being left.
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }

                        // 入力エリアに数量を戻す
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            // Without a hardware keyboard, the page moves to quantity input before
                            // the entry text is set. With one, the status is set and the controls
                            // are enabled afterwards so the entry gets focus.
                            if (vmodel.DeviceHasHardwareKeyboard == false)
                            {
                                this.QuantityInputActivation(false);
                                if (IsDummy)
                                {
                                    InputDummyEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                }
                                else
                                {
                                    InputEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                }
                            }
                            else
                            {
                                if (IsDummy)
                                {
                                    InputDummyEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                }
                                else
                                {
                                    InputEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                }
                                pageStatus = PageStatus.QuantityInput;
                                // 入力欄にフォーカス
                                this.EnableControls(pageStatus);
                            }

                        }

                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = (Quantity)0;
                    };

                    // ページを閉じた時にアクションを設定
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }

                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // 画面遷移のアニメーションを待つ→フォーカスを入力ボックスに移動→ソフトキーボード表示時→自動ログインタイマがリセット
                            await Task.Delay(500);

                            if (IsDummy)
                            {
                                ps.LayoutSubviewsAction(InputEntry, InputDummyEntry);
                            }
                            else
                            {
                                // The length is reset before the cursor moves, and then the whole
                                // text is selected, so the next input replaces the returned
                                // quantity.
                                InputEntry.SelectionLength = 0;
                                InputEntry.CursorPosition = 0;
                                InputEntry.SelectionLength = InputEntry.Text.Length;

                                vcHelper.QuantitySetFocus(InputEntry);
                            }
                            if (vmodel.DeviceHasHardwareKeyboard == false)
                            {
                                this.IndicationVisible(true);
                            }
                        });
                    };

                    // 1秒待機後に遷移ボタンを有効に戻す
                    await Task.Delay(1000).ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() =>
                    {
                        this.TransitionButtonEnabled(isEnabled: true);
                    }));
                });
            });
        }
        catch (Exception)
        {
            this.TransitionButtonEnabled(isEnabled: true);
            throw;
        }
    }
    #endregion

    #endregion

    #region フォーカス取得/入力ボックスタップ
    /// <summary>
    /// 入力ボックスタップ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputEntry_Touch(object sender, TappedEventArgs e)
    {
        this.IndicationVisible(true);
    }

    #endregion
        #endregion イベントハンドラ

        #region オーバーライド
        /// <summary>
        /// 戻るキー機能を無効にする
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the hardware back key, so leaving the page only happens through
        // the on-screen buttons.
        return true;
    }

    #endregion

    #region ボタンタップ
    /// <summary>
    /// 戻るボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        //戻る
        this.PageStatusUpdate(element: "EL_Back");
    }
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            this.PageStatusUpdate(element: "EL_InputChange");
        }
    }
    /// <summary>
    /// 切替ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            //切替
            this.PageStatusUpdate(element: "EL_InputChange");
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            //数量入力補助呼び出し
            this.PageStatusUpdate(element: "EL_Assist");
        }
    }
    /// <summary>
    /// 前へボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PrevButton_Clicked(object sender, EventArgs e)
    {
        this.PageStatusUpdate(element: "EL_Prev");
    }

    /// <summary>
    /// 無ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        this.PageStatusUpdate(element: "EL_Skip");
    }

    /// <summary>
    /// 読取ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        // The keyboard is hidden even when a hardware keyboard is attached, so it does not cover
        // the scanner.
        if (GetCurrentEntry() is Entry)
        {
            // スキャナー押下時はハードウェアキーボードの状態に関わらずソフトキーボードを隠す
            InputEntry.HideSoftInputAsync(CancellationToken.None);
        }
        vcHelper.ShowScannerPage(false);
    }
    /// <summary>
    /// 一覧アイコンをタップしたときの処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputListIcon_Clicked(object sender, EventArgs e)
    {
        this.TransitionInspectionUndoneList();
    }
    #endregion
    #endregion


    #region 画面ステータス更新
    /// <summary>
    /// 画面ステータスの更新を行う
    /// </summary>
    /// <param name="element">発動タイミング</param>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // 品目情報更新中も、処理が動いているので、ステータスの更新は排他すること。
            vcHelper.isPageStatusUpdate = true;

            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    this.ArticleInputOperation(element: element);
                    break;
                case PageStatus.LocationInput:
                    this.LocationInputOperation(element: element);
                    break;
                case PageStatus.QuantityInput:
                    this.QuantityInputOperation(element: element);
                    break;
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(e: exc, isAutoClose: false);
        }
        finally
        {
            // 自動ログアウトタイマーを更新
            AutoLogoutManager.UpdateAutoLogoutTimer();

            // 解除
            vcHelper.isPageStatusUpdate = false;
        }

    }

    #region ロケーション入力操作
    /// <summary>
    /// ロケーション入力操作
    /// </summary>
    /// <param name="element">発動タイミング</param>
    private void LocationInputOperation(string element)
    {
        try
        {
            // Completing, skipping or going back does nothing while the next event is not allowed.
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Back")
            {
                // 押下不可時は処理しない。
                if (vcHelper.IsEnabledNextEvent(false) == false)
                {
                    return;
                }
            }
            switch (element)
            {
                case "EL_TextChange":
                    // 自動確定可能
                    if (vmodel.ScanButtonOff)
                    {
                        break;
                    }
                    if (IsDummy)
                    {
                        //読取ボタンの表示切替
                        this.InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                    }
                    else
                    {
                        //読取ボタンの表示切替
                        this.InputScanButton.IsVisible = InputEntry.Text == "";
                    }
                    break;
                case "EL_InputScan":
                    // 入力欄のロケーション入力処理(バーコードスキャン時：値は指定しない)
                    this.LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);

                    // 品目入力への遷移判断
                    this.NextActivation(PageStatus.LocationInput);
                    break;
                case "EL_InputCompleted":
                    if (IsDummy)
                    {
                        this.LocationInputProcess(InputDummyEntry.Text, "");
                    }
                    else
                    {
                        this.LocationInputProcess(InputEntry.Text, "");
                    }
                    // 品目入力への遷移判断
                    this.NextActivation(PageStatus.LocationInput);
                    break;
                case "EL_Skip":
                    // Skipping clears both entries and sends an empty location, which
                    // CheckInputLocation accepts or rejects based on the blank-location setting.
                    InputEntry.Text = "";
                    InputDummyEntry.Text = "";
                    // 入力欄のロケーション入力処理(表示ボタン選択時：値を指定する)
                    this.LocationInputProcess(inputData: InputEntry.Text, bartype: "");

                    // 品目入力への遷移判断
                    this.NextActivation(PageStatus.LocationInput);
                    break;
                case "EL_Back":
                    // 検品選択への遷移判断
                    this.BackActivation(PageStatus.LocationInput);
                    break;
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(e: exc, isAutoClose: false);
        }
    }
    #endregion
    #endregion
}
