using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using StandardValueHelper = MelleLix.ZaikoSuite.DataModel.Common.StandardValueHelper;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Common.ErrInfo;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Action;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.History;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival
{
    /// <summary>
    /// 入庫 明細入力画面 新UI
    /// </summary>
    public partial class ArrivalResultPage2 : ContentPage, UIControls.IBasePage
    {
        /// <summary>
        /// 商品の入力後の処理
        /// </summary>
        private void AfterArticleInputProcess()
        {
            if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
            {
                // This lookup is made before the save so the running total can start from the
                // quantity already on the line. The match rule must stay the same as the one in
                // AddDetail.
                var detail = ((Slip)arrivalResultSlip)
                    .Details.FirstOrDefault(x => string.Compare(x.Article.Barcode.CodeValue, vcHelper.resultDetail.Article.Barcode.CodeValue, true) == 0 && x.Location.Code.CodeValue == this.LocationDisplayLabel.Text);
                // The 300-line cap applies only when this scan would add a new line. Updating an
                // existing article at the same location is still allowed once the slip is full.
                if (detail == null && ((Slip)arrivalResultSlip).Details.Count >= 300)
                {
                    var msg = $"{300}行超えました。\nこれ以上登録できません。";
                    vcHelper.ShowErrorMessage("エラー", msg, () => {
                        ArticleInputActivation();
                    });
                    return;
                }

                // 画像URL取得
                var url = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);

                // 商品情報表示(商品バーコード、商品コード、商品名、単位)
                if (vmodel.SystemSettings.SearchConditionShowPicture && url != "")
                {
                    // Allowing more name lines assumes the image takes room beside the name.
                    this.ArticleNameLabel.MaxLines = 4;
                    this.ArticleBorder.IsVisible = true;
                    this.ArticleImage.IsVisible = true;
                    this.ArticleImage.Source = url;
                }
                else
                {
                    this.ArticleBorder.IsVisible = false;
                    this.ArticleImage.IsVisible = false;
                    this.ArticleImage.Source = null;
                }

                //setting 参照
                if (vmodel.SystemSettings.ArticleCodeInputSearch)
                {
                    this.ArticleBarcodeLabel.Text = vcHelper.GetArticleCode();
                    this.ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                }
                else
                {
                    this.ArticleBarcodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                    this.ArticleCodeLabel.Text = vcHelper.GetArticleCode();
                }
                this.ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

                //商品注意メッセージ有りなら注意メッセージ領域を表示
                //（（共通）商品注意を利用しない設定の場合。明細表示用の値をnullへ変換する時点で判定を行っているため、そちら側で制御しています。MakeSlipDetail.csを参照）
                if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                {
                    // The stored "[CRLF]" marker is replaced with a real line break for display.
                    this.AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);;
                    this.AttentionMessageCommonLabel.IsVisible = true;
                }
                else
                {
                    this.AttentionMessageCommonLabel.Text = "";
                    this.AttentionMessageCommonLabel.IsVisible = false;
                }
                //設定有りなら、商品別なら商品注意メッセージ有りなら注意メッセージ領域を表示
                //（（入荷）商品別注意を利用しない設定の場合。明細表示用の値をnullへ変換する時点で判定を行っているため、そちら側で制御しています。MakeSlipDetail.csを参照）
                if (vmodel.SystemSettings.HT_AttentionMessageArrivalEnabled && vcHelper.resultDetail.Article.AttentionMessageArrival != "")
                {
                    this.AttentionMessageArrivalLabel.Text = vcHelper.resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", Environment.NewLine);
                    this.AttentionMessageArrivalLabel.IsVisible = true;
                }
                else
                {
                    this.AttentionMessageArrivalLabel.Text = "";
                    this.AttentionMessageArrivalLabel.IsVisible = false;
                }

                this.ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

                // 数量登録済みかどうかのチェックを追加
                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                {
                    // For QR or GS1 input, unused lot data is cleared before the line is saved.
                    CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
                }

                //数量ラベルのバーコード読取時、数量を数量登録画面に引き継ぐ
                if (((CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) == true) || (vcHelper.ArticleInputITFJANbowlData != string.Empty)) && (vcHelper.resultDetail.Quantity != 0))
                {
                    InputQuantity = vcHelper.resultDetail.Quantity.Value;
                    // 数量を数量登録画面に引き継いだ後は数量をクリアする→二重登録が出来なくなる
                    vcHelper.resultDetail.Quantity = 0;
                }
                else
                {
                    // Without a carried quantity, each scan adds one unit.
                    InputQuantity = 1;
                };

                if (detail != null)
                {
                    TotalQuantity = detail.Quantity;
                }
                else
                {
                    TotalQuantity = 0;
                }
                // TotalQuantity is the line's existing quantity plus this increment. For example
                // an existing 4 plus a label quantity of 12 gives 16.
                TotalQuantity += InputQuantity;

               QuantityDisplayLabel.Text = QuantityEntry.Text = InputQuantity.ToString();
               TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();

               // This must be set before AddDetail, which may move focus and raise further input
               // events.
               isArticleInputWorking = true;

                // Name-search mode is a one-shot mode. After a pick, the mode goes back to code or
                // barcode input, depending on the setting.
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    //モード初期化
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.Barcode;
                }
                
                // The line is saved right after the article is read, so one scan is enough to
                // record it without visiting the quantity fields.
                AddDetail();

            }

        }

        /// <summary>
        /// ロケーション入力処理
        /// </summary>
        /// <param name="inputData"></param>
        private void LocationInputProcess(string inputData, string bartype)
        {
            try
            {
                vcHelper.LocationInput(inputData, bartype, location =>
                {
                    // A beep is played only when the value was typed in, which suggests a scanned
                    // read was already signalled elsewhere.
                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }
                    this.LocationEntry.Text = location.LocationCode.CodeValue;
                    // The location is written both to the screen and to resultDetail, so that
                    // AfterArticleInputProcess compares against the displayed code.
                    vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                    this.LocationDisplayLabel.Text = LocationEntry.Text;  
                }, true, null);
            }
            catch (Exception)
            {
                this.LocationEntry.Text = "";
                LocationInputActivation();    // ロケーションラベル読み込みのフォーカスを設定
                // The field is cleared and refocused, then the error is rethrown so the calling
                // operation can report it.
                throw;
            }
        }

        /// <summary>
        /// 入庫数入力処理
        /// </summary>
        /// <param name="inputData"></param>
        private void TotalQuantityInputProcess(string inputData, string bartype)
        {
            var focusArticle = false;
            try
            {
                // Empty input only beeps. It neither raises an error nor changes any quantity.
                if (string.IsNullOrEmpty(inputData))
                {
                    vmodel.BeepNG();
                    return;
                }
                if (!decimal.TryParse(inputData, out decimal qty))
                {
                    throw new Exception("数量を入力してください。");
                }
                // The checks run in this order: the value must be numeric, then pass the
                // decimal-place check, then be non-zero, then non-negative.
                vcHelper.DecimalCheck(qty);
                // 数値入力チェック(0)
                if (qty == decimal.Zero)
                {
                    throw new Exception("数量に0は指定できません。有効な値を入力してください。");
                }
                // 数値入力チェック(0未満)
                if(qty < decimal.Zero)
                {
                    throw new Exception(ErrCode.QUANTITY_MINUS.ToString());
                }

                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }

                decimal inQty = 0;

                // The value comes from the helper's conversion, not from the local parse above.
                // The callback runs synchronously, so inQty is already set on the next line.
                vcHelper.QuantityInput(inputData, bartype, decimalQty =>
                {
                    inQty = decimalQty;
                });

                // In the total field the entered value replaces the line's quantity outright. It
                // is not added to it.
                TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = ((Quantity)inQty).ToString();
                TotalQuantity = inQty;

                vcHelper.resultDetail.Quantity = inQty;

                // The pending increment and the undo snapshots are cleared so that the back and
                // standard actions cannot restore stale values afterwards.
                InputQuantity = 0;
                InputQuantityBefore = 0;
                TotalQuantityBefore = 0;

                AddDetail();

            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false, () => {
                    if (focusArticle == false)
                    {
                        TotalQuantityInputActivation(false);    // 数量入力のフォーカスを設定
                    }
                });

            }
        }

        /// <summary>
        /// 登録数入力処理
        /// </summary>
        /// <param name="inputData"></param>
        private void QuantityInputProcess(string inputData, string bartype)
        {
            var focusArticle = false;
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    vmodel.BeepNG();
                    return;
                }
                // Zero is rejected below, so the assist path that feeds "0" always ends in the
                // error handler, which refocuses the entry.
                if (!decimal.TryParse(inputData, out decimal qty))
                {
                    throw new Exception("数量を入力してください。");
                }
                vcHelper.DecimalCheck(qty);
                // 数値入力チェック(0)
                if (qty == decimal.Zero)
                {
                    throw new Exception("数量に0は指定できません。有効な値を入力してください。");
                }
                // 数値入力チェック(0未満)
                if (qty < decimal.Zero)
                {
                    var errCode = ErrCode.QUANTITY_MINUS;
                    throw new Exception(errCode.ToString());
                }

                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }
                decimal inQty = 0;

                vcHelper.QuantityInput(inputData, bartype, decimalQty =>
                {
                    inQty = decimalQty;
                });

                QuantityDisplayLabel.Text = QuantityEntry.Text = ((Quantity)inQty).ToString();
                InputQuantity = inQty;

                // In the registration field the entered value is added on top of the running
                // total. For example a total of 10 with an entry of 3 gives 13.
                TotalQuantity += InputQuantity;

                vcHelper.resultDetail.Quantity = TotalQuantity;

                TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();

                InputQuantityBefore = 0;
                TotalQuantityBefore = 0;

                AddDetail();

                }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false, () => {
                    if (focusArticle == false)
                    {
                        QuantityInputActivation(false);    // 登録数入力のフォーカスを設定
                    }
                });

            }
        }

        /// <summary>
        /// TotalQuantity and Quantity assist
        /// 入庫数）0にして入力を可能にする
        /// QuantityInput and Quantity assist
        /// 登録数) 0にして入力を可能にする
        /// </summary>
        /// <param name="inputEntry"></param>
        private void QuantityInputAssist(Microsoft.Maui.Controls.Entry inputEntry)
        {
            try
            {
                TransitionButtonEnabled(false);

                // The work is pushed back onto the main thread so the field resets after the
                // current event finishes. Buttons stay disabled until then.
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        inputEntry.Text = new Quantity(0).ToString();
                        QuantityInputProcess(0.ToString(), ".");
                        TransitionButtonEnabled(true);
                    });
                });
            }
            catch (Exception)
            {
                // This only covers failures while scheduling. Errors inside the queued work are
                // not caught here.
                TransitionButtonEnabled(true);
                throw;
            }
        }

        /// <summary>
        /// 注文詳細を登録
        /// </summary>
        private void AddDetail()
        {
            try
            {
                // Each saved line is given the configured initial stock status.
                vcHelper.resultDetail.StockStatus.Code.CodeValue = vmodel.SystemSettings.InitialStockStatusCode;    // 状態区分に初期値をセットする

                var detail = vcHelper.resultDetail as ResultSlipDetail;
                if (detail.Location.Code.CodeValue == "" && this.locationCodeDefault != "")
                {
                    detail.Location.Code.CodeValue = this.locationCodeDefault;
                }
                // If no article was entered, the line reuses the previous article so quantity-only
                // input can still be saved.
                if (detail.Article.Barcode.CodeValue == "" && articleBefore != null)
                {
                    detail.Article = articleBefore;
                }

                decimal inQty = 0;

                vcHelper.QuantityInput(this.TotalQuantity.ToStringHT(), "", decimalQty =>
                {
                    inQty = decimalQty;
                });
                detail.Quantity = inQty;

                if (((Slip)arrivalResultSlip).Details.Count == 0)
                {
                    detail.DetailNo = 1;
                }
                else
                {
                    // The new number is the current highest plus one, so gaps left by removed
                    // lines are never reused. For example lines numbered 1, 2 and 5 give 6.
                    detail.DetailNo = ((Slip)arrivalResultSlip).Details.Max(x => x.DetailNo) + 1;
                }

                //　同じ情報が無いか確認
                var item = ((Slip)arrivalResultSlip).Details
                    .FirstOrDefault(x => string.Compare(x.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0 && x.Location.Code.CodeValue == detail.Location.Code.CodeValue);
                //データが登録されているか確認
                if (item != null)
                {
                    item.Quantity = detail.Quantity;
                    item.Article.Barcode = detail.Article.Barcode;
                    item.Article.PackagedQuantity = detail.Article.PackagedQuantity;
                }
                else
                {
                   //　データが登録されていない最初の登録になる
                   ((Slip)arrivalResultSlip).Details.Add(detail);
                }
                // count is also used by the back action to decide whether to ask for confirmation
                // before leaving.
                count = ((Slip)arrivalResultSlip).Details.Count;

                decimal sumQuantity = ((Slip)arrivalResultSlip).Details.Sum(x => (decimal)x.Quantity);   // 合計数量

                // The running total is shown only while it fits within int.MaxValue. Past that, or
                // with no lines, the counter is blanked instead of showing the sum.
                if (count > 0 && new decimal(int.MaxValue) >= sumQuantity)
                {
                    this.CounterLabel.Text = "合計" + "　" + sumQuantity.ToString(Quantity.DEFAULT_FORMAT) + "点";
                }
                else
                {
                    this.CounterLabel.Text = "";
                }

                // The location is cloned before resultDetail is replaced, so it can be carried
                // into the next entry when the reference-location setting is on.
                var locationForReuse = vcHelper.resultDetail.Location.Clone() as Location;

                // 前回商品名の更新
                if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
                {
                    this.ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
                }

                articleBefore = vcHelper.resultDetail.Article;

                // 入庫数・登録数用に画像URLを保持
                urlBefore = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);

                // resultDetailの初期化
                vcHelper.resultDetail = new ResultSlipDetail();

                // 参照ロケーション有り
                if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.Reference)
                {
                    vcHelper.resultDetail.Location = locationForReuse;
                }
                // The default location is always remembered, whatever the setting. An empty
                // location on the next save falls back to it, and the skip event reuses it.
                locationCodeDefault = locationForReuse.Code.CodeValue;

                vcHelper.IsEnabledNextEvent(true);

                // In edit mode one save returns to the slip list. Otherwise input continues with
                // the next article.
                if (operatingMode == Mode.Edit)
                {
                    InputSlipListTransition(true);
                }
                else
                {
                    ArticleInputActivation();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        #region Button Events
        /// <summary>
        /// This suppresses the hardware back button. Leaving the page goes through the back event
        /// so unsaved lines can be confirmed.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
              return true;
        }

        /// <summary>
        /// 戻るボタンが押下されました
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            PageStatusUpdate("EL_Back");
        }

        /// <summary>
        /// 入力切替ボタンが押下されました
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputSwitchButton_Clicked(object sender, EventArgs e)
        {
            if (this.pageStatus == PageStatus.ArticleInput)
            {
                PageStatusUpdate("EL_InputChange");
            }
        }

        /// <summary>
        /// 切替ボタンが押下されました
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            if (this.pageStatus == PageStatus.TotalQuantityInput || this.pageStatus == PageStatus.QuantityInput)
            {
                PageStatusUpdate("EL_Assist");
            }
        }

        /// <summary>
        /// 標準ロケーションボタンが押下されました
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StdLocationButton_Clicked(object sender, EventArgs e)
        {
            if (this.pageStatus == PageStatus.ArticleInput)
            {
                PageStatusUpdate("EL_Assist");
            }
            else if (this.pageStatus == PageStatus.TotalQuantityInput)
            {
                PageStatusUpdate("EL_QuantityAdd");
            }
            else if (this.pageStatus == PageStatus.QuantityInput)
            {
                PageStatusUpdate("EL_QuantityOverWrite");
            }
        }

        /// <summary>
        /// 読み飛ばしボタンが押下されました
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // On the article step, skip acts as the register button.
            var eventName = "EL_Skip";
            if (this.pageStatus == PageStatus.ArticleInput)
            {
                eventName = "EL_Register";
            }
            PageStatusUpdate(eventName);                // 数量画面に遷移する
        }

        /// <summary>
        /// 明細一覧アイコンがクリックされました
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputListIcon_Clicked(object sender, EventArgs e)
        {
            vmodel.BeepOK();   //　SUCCESS音設定 
            InputSlipListTransition(true);

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    //モード初期化
                    if (vcHelper.articleInputMode == InputMode.ArticleName)
                    {
                        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch? InputMode.ArticleCode : InputMode.Barcode;
                    }
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                });
            });
        }

        /// <summary>
        /// 入力欄最下部のSCANボタンが押下された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            var currentEntry = this.GetCurrentEntry();
            if(currentEntry != null)
            {
                // The result of this call is not awaited.
                currentEntry.HideSoftInputAsync(System.Threading.CancellationToken.None); //　ソフトキーボードを表示させない
            }
            vcHelper.ShowScannerPage(false);
        }
        #endregion

        /// <summary>
        /// 外部参照メソッド
        /// </summary>
        /// <param name="element"></param>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                // UI更新中のTEXTCHANGEイベントで入力シーケンスが進むのをスキップ
                vcHelper.isPageStatusUpdate = true;

                switch (pageStatus)
                {
                    case PageStatus.LocationInput:
                        LocationInputOperation(element);
                        break;
                    case PageStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;
                    case PageStatus.TotalQuantityInput:
                        TotalQuantityInputOperation(element);
                        break;
                    case PageStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                //自動ログアウトタイマーリセット
                AutoLogoutManager.UpdateAutoLogoutTimer();

                vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>
        ///  ロケーション読込操作
        /// </summary>
        /// <param name="element"></param>
        private void LocationInputOperation(string element)
        {
            try
            {
                // These events are serialised. A second one that arrives while the first is still
                // running is dropped.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Back")
                {
                    if (vcHelper.IsEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if(!vmodel.ScanButtonOff) LocationScanButton.IsVisible = LocationEntry.Text == ""; // 　スキャンパネルの制御
                        break;
                    case "EL_InputScan":
                        this.LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        ArticleInputActivation();
                        break;
                    case "EL_InputCompleted":
                        this.LocationInputProcess(LocationEntry.Text, "");
                        ArticleInputActivation();
                        break;
                    case "EL_Assist":        // 標準
                        // The value comes from the current article's standard location, so it is
                        // empty if no article has been read yet.
                        this.LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        ArticleInputActivation();
                        break;
                    case "EL_Skip":          // 読み飛ばし
                        // 参照ロケーション有り
                        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.Reference)
                        {
                            // 参照ロケーションへセットする
                            this.LocationEntry.Text = this.locationCodeDefault;
                        }
                        else
                        {
                            //　画面ロケーションCrear
                            this.LocationEntry.Text = "";
                        }
                        this.LocationInputProcess(this.LocationEntry.Text, "");
                        ArticleInputActivation();
                        break;
                    case "EL_Back":
                        this.LocationEntry.Text = "";
                        // For a new slip with no lines, the discard prompt is shown with its last
                        // argument set to true. When lines exist it is shown with false. An
                        // existing slip with no lines is closed without any prompt.
                        if (!onlyDetailInput && IsInputHeader(arrivalResultSlip) && count == 0)
                        {
                            // 既存伝票の編集中でなく、新規伝票の先頭明細入力中 かつ 登録した明細がない場合は確認画面を表示しない
                            vcHelper.ShowWarningDispose(() => {
                                this.PopAsync();
                            }, () => {
                                LocationInputActivation();    // ロケーションラベル読み込みのフォーカスを設定
                            }, true);
                        }
                        else
                        {
                            if (count > 0)
                            {
                                vcHelper.ShowWarningDispose(() =>
                                {
                                    this.PopAsync();
                                },
                                () =>
                                {
                                    LocationInputActivation();    // ロケーションラベル読み込みのフォーカスを設定
                                }, false);
                            }
                            else
                            {
                                this.PopAsync();
                            }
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
        ///  商品読込操作
        /// </summary>
        /// <param name="element"></param>
        private void ArticleInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                {
                    if (vcHelper.IsEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }

                // 入力直列化(登録ボタンは登録用制御メソッドを使用)　※登録ボタン押下時（読飛ばし含む）かつ専用メソッドで引っかからなければ通信処理を行うため本来不要
                if (element == "EL_Register" && vcHelper.IsEnabledNextEventForRegister(false) == false)
                {
                    return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                    if(!vmodel.ScanButtonOff) ArticleScanButton.IsVisible = ArticleEntry.Text == ""; // 　スキャンパネルの制御
                        break;
                    case "EL_InputScan":
                        this.ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        this.ArticleInputProcess(this.ArticleEntry.Text, "");
                        break;
                    case "EL_InputChange":                  // 商品名入力  → ａ □バーコード（商品アイコン表示）
                                                            // 商品コード入力→  ａ商品コード（商品　アイコン表示）
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                        vcHelper.DisplayInputMode(vcHelper.articleInputMode, this.ArticleInputModeLabel, this.ArticleEntry);
                        this.ArticleInputActivation();
                        break;
                    case "EL_Article_Select":
                        AfterArticleInputProcess();
                        break;
                    case "EL_Assist":
                        vmodel.BeepOK();   //　SUCCESS音設定 
                        if (vcHelper.articleInputMode == InputMode.ArticleName)
                        {
                            //モード初期化
                            vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch? InputMode.ArticleCode : InputMode.Barcode;
                        }
                        QuantityInputActivation(false);  //　数量入力 　中央配置
                        break;
                    case "EL_Register":            //　商品がない場合の、登録ボタン
                        RegistHT();
                        break;
                    case "EL_Back":   
                        // When locations are in use, back returns to the location step instead of
                        // leaving the page.
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            // 伝票画面ｯｸﾘｱ
                            ArticleDispClear();
                            QuantityClear();
                            //モード初期化
                            if (vcHelper.articleInputMode == InputMode.ArticleName)
                            {
                                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch? InputMode.ArticleCode : InputMode.Barcode;
                            }
                            LocationInputActivation();
                        }
                        else
                        {
                            if (!onlyDetailInput && IsInputHeader(arrivalResultSlip) && count == 0)
                            {
                                // 既存伝票の編集中でなく、新規伝票の先頭明細入力中 かつ 登録した明細がない場合は確認画面を表示しない
                                vcHelper.ShowWarningDispose(() =>
                                {
                                    this.PopAsync();
                                }, () =>
                                {
                                    ArticleInputActivation();
                                }, true);
                            }
                            else
                            {
                                if (count > 0)
                                {
                                    vcHelper.ShowWarningDispose(() =>
                                    {
                                        this.PopAsync();
                                    },
                                    () =>
                                    {
                                        ArticleInputActivation();
                                    }, false);
                                }
                                else
                                {
                                    this.PopAsync();
                                }
                            }  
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
        /// 登録数量入力操作
        /// </summary>
        /// <param name="element"></param>
        private void TotalQuantityInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                {
                    if (vcHelper.IsEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if(!vmodel.ScanButtonOffQuantity) TotalQuantityScanButton.IsVisible = TotalQuantityEntry.Text == "";// 　スキャンパネルの制御
                        break;
                    case "EL_InputScan":
                        this.TotalQuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        this.TotalQuantityInputProcess(TotalQuantityEntry.Text, "");
                        break;
                    case "EL_Assist":
                        this.QuantityInputAssist(TotalQuantityEntry);
                        break;
                    case "EL_QuantityAdd":   // 標準
                        // A zero snapshot means there is nothing to restore, so the current total
                        // is kept.
                        if (TotalQuantityBefore != 0)
                        {
                            TotalQuantity = TotalQuantityBefore;
                            this.TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                        }
                        QuantityInputActivation(false);  //　数量入力 　中央配置
                        break;
                    case "EL_Back":          // 前に戻る
                        if (this.operatingMode == Mode.Edit)
                        {
                            InputSlipListTransition(false);
                        }
                        else
                        {
                            // Back restores the quantities saved before the last entry, but only
                            // those snapshots that are non-zero.
                            if (InputQuantityBefore != 0)
                            {
                                InputQuantity = InputQuantityBefore;
                                QuantityDisplayLabel.Text = QuantityEntry.Text = InputQuantity.ToString();
                            }
                            if (TotalQuantityBefore != 0)
                            {
                                TotalQuantity = TotalQuantityBefore;
                                TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                            }
                            this.ArticleInputActivation();
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
    }
}
