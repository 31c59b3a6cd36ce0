using CommunityToolkit.Maui.Views;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Framework.Security;
using MelleLix.ZaikoSuite.Framework.Utilities;
using MelleLix.ZaikoSuite.InXware.Framework.Security;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels.Transfer;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using Prism.Navigation;
using System.Diagnostics;
using static MelleLix.ZaikoSuite.Maui.Common.ErrInfo;
using static MelleLix.ZaikoSuite.Maui.UIControls.WarningDisposeDialog;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;
#region ページ処理

public partial class StockStatusChangePage : ContentPage, IBasePage
{
    #region イベント処理

    /// <summary>
    /// 数量の入力処理
    /// </summary>
    /// <param name="inputData">バーコード値</param>
    /// <param name="barType">読取バーコードの種類</param>
    private void QuantityInputProcess(string inputData, string barType)
    {
        //空文字チェック
        if (string.IsNullOrEmpty(inputData))
        {
            vmodel.BeepNG();
            return;
        }
        // The callback runs only for input that parses. Rejected input leaves the entry and
        // resultDetail as they were.
        vcHelper.QuantityInput(inputData, barType, (quantity) =>
        {
            // 読取データをマスタ検索して取得していれば
            if (!vcHelper.scanned)
            {
                vmodel.BeepOK();
            }
            //数量を表示
            QuantityEntry.Text = quantity.ToString();
            vcHelper.resultDetail.Quantity = (Quantity)quantity;
            if (operatingMode == Mode.Edit)
            {
                // In edit mode the new quantity is kept as text for the stock shortage check
                // screen.
                stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
            }
            //在庫切れの場合の処理
            if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, vcHelper.resultDetail, vmodel.SystemSettings, vcHelper.resultDetail.Quantity))
            {
                // The keyboard is closed first, so it does not cover the shortage check prompt.
                QuantityEntry.HideSoftInputAsync(new CancellationToken());
                StockQuantityCheckActivation();
            }
            else
            {
                //登録処理
                AddDetail();
            }
        });
    }

    /// <summary>
    /// 数量入力アシスト
    /// </summary>
    private void QuantityInputAssist()
    {
        try
        {
            // The buttons stay disabled until one second after the assist page opens. This blocks
            // a second tap from pushing the page twice.
            TransitionButtonEnabled(false);
            // UIブロックを防ぐためバックグラウンドで実行し内部でメインスレッド処理は投げる
            Task.Run(() =>
            {
                //数量入力アシスト画面表示
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    QuantityInputPage quantityInputPage = new QuantityInputPage();
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;
                    // The handlers are attached after PushAsync completes. They are still in place
                    // before the page can close, because the user has to act first.
                    await Navigation.PushAsync(quantityInputPage, false);
                    quantityInputPage.Disappearing += (sender, e) =>
                    {
                        //自動ログアウト時は何もしない
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        // A total of zero or less means the assist was cancelled. The entry keeps
                        // its value and the page status is unchanged.
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }
                        // The page's fields are reset after reading, so a reused instance starts
                        // empty.
                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = 0;
                    };
                    //画面が閉じた後にフォーカスセットを行うため
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        //自動ログアウト時は何もしない
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // The delay lets the pushed page finish closing before the focus and
                            // selection are set. Otherwise the returning page can take them back.
                            await Task.Delay(500);
                            QuantityEntry.CursorPosition = 0;
                            // The whole quantity is selected, so the next keystroke replaces it.
                            QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                            vcHelper.QuantitySetFocus(QuantityEntry);
                        });
                    };
                    // 二重押し防止解除
                    await Task.Delay(1000).ContinueWith(_ =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled(true);
                        });
                    });
                });
            });
        }
        catch (Exception)
        {
            // This restores only failures thrown while queueing. Errors inside Task.Run do not
            // reach this catch.
            TransitionButtonEnabled(true);
            throw;
        }

    }

    /// <summary>
    /// 登録処理
    /// </summary>
    private void AddDetail()
    {
        try
        {
            int updateCount = 0;
            TransferSlipDetail detail = vcHelper.resultDetail as TransferSlipDetail;

            Quantity inQty = 0;
            // The quantity is parsed again from the entry text rather than taken from
            // resultDetail. A value typed over the display after the check is the one that gets
            // stored. If the callback never runs, zero is stored.
            vcHelper.QuantityInput(QuantityEntry.Text, "", (qty) =>
            {
                inQty = (Quantity)qty;
            });
            detail.Quantity = inQty;

            string resUniqueID = transferSlip.RegistToken;
            if (string.IsNullOrEmpty(token))
            {
                // The registration token is expected to have at least three '&'-separated parts,
                // and the third is used. Fewer parts throws IndexOutOfRange, which goes to
                // ExceptionHandling. The value is read once per page and cached in token.
                string[] splited = resUniqueID.Split('&');
                token = splited[2]; // 有効期限からTokenを抽出していく
            }
            if (operatingMode == Mode.Create)
            {
                DataModel.Slip.TransferSlip clone;
                // The first line of a new slip is always number 1, and the server is not asked for
                // a count.
                if (transferSlip.Details.Count == 0)
                {
                    detail.DetailNo = 1;
                }
                else
                {
                    var cnt = ZSAPIAccess.Transfer_ResultDetailCount_Mobile(vmodel.LoginStatus, resUniqueID);
                    // A count of zero while the local slip still holds lines means the server no
                    // longer has the temporary slip. Adding would start an orphan slip, so the add
                    // is refused.
                    if (cnt == 0)
                    {
                        throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
                    }
                    else if (cnt != transferSlip.Details.Count)
                    {
                        // On a retry after a failed add, the server count may already include the
                        // line whose reply was lost. The local count + 1 is reused, so the retry
                        // keeps the number the first attempt used.
                        if (isRetry)
                        {
                            detail.DetailNo = transferSlip.Details.Count + 1;
                        }
                        else
                        {
                            // SQLなる＋通信
                            DataModel.Slip.TransferSlip oldData = ZSAPIAccess.Transfer_ResultSelect_Mobile2(vmodel.LoginStatus, resUniqueID);
                            if (oldData == null)
                            {
                                throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
                            }
                            else
                            {
                                transferSlip.Details = oldData.Details;
                                detail.DetailNo = oldData.Details.Count + 1;
                            }
                        }
                    }
                    else
                    {
                        // Local and server agree, so the next number is simply one past the count.
                        // For example, 3 lines gives DetailNo 4.
                        detail.DetailNo = cnt + 1;
                    }
                }

                // 確定リトライフラグ更新
                isRetry = true;

                // 追加実行
                clone = transferSlip.Clone() as DataModel.Slip.TransferSlip;
                // Clearing the clone keeps the request small. This relies on Clone giving the copy
                // its own Details list. If the list were shared, clearing it would also empty
                // transferSlip.Details.
                clone.Details.Clear();
                updateCount = ZSAPIAccess.Transfer_ResultAddDetail_Mobile2(vmodel.LoginStatus, clone, detail);
                // The flag is cleared only after the server call returns, so a failed add leaves
                // it set. The next attempt then numbers the line as local count + 1 instead of
                // reloading the server details.
                isRetry = false;

                // Articles are kept once per barcode value. Scanning the same item again for a new
                // line does not duplicate it.
                if (!articles.Any(x => x.Barcode.CodeValue == detail.Article.Barcode.CodeValue))
                {
                    articles.Add(detail.Article);
                }
                // The line is added locally only after the server has accepted it. A failed add
                // therefore leaves the local list unchanged.
                transferSlip.Details.Add(detail);
            }
            else
            {
                TransferSlipDetail updItem = transferSlip.Details.FirstOrDefault(x => x.DetailNo == detail.DetailNo) as TransferSlipDetail;

                // An edit may only change status, location and quantity of the same item and lots.
                // A match needs the same DetailNo, barcode, Lot and Lot2, compared
                // case-insensitively. Anything else is treated as a damaged temporary table.
                if (updItem != null
                    && String.Compare(updItem.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0
                    && String.Compare(updItem.Lot, detail.Lot, true) == 0
                    && String.Compare(updItem.Lot2, detail.Lot2, true) == 0)
                {
                    // The local line is updated in place before the server call. A failure in the
                    // update call therefore leaves the local list already changed.
                    updItem.StockStatus = detail.StockStatus;
                    updItem.ChangedStockStatus = detail.ChangedStockStatus;
                    updItem.Location = detail.Location;
                    updItem.Quantity = detail.Quantity;
                    updItem.Article.PackagedQuantity = detail.Article.PackagedQuantity;

                    // 更新実行
                    DataModel.Slip.TransferSlip clone = transferSlip.Clone() as DataModel.Slip.TransferSlip;
                    clone.Details.Clear();
                    updateCount = ZSAPIAccess.Transfer_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, clone, detail);
                }
                else
                {
                    // 合致する明細が見つからない場合はエラーメッセージ
                    throw new Exception(ErrCode.TEMP_TABLE_ERROR.ToString());
                }
            }

            // 明細数
            count = updateCount;
            // The label is capped at 999 and is blank at zero. For example, 1200 rows shows
            // "999行".
            int val = Math.Min(count, 999);
            CounterLabel.Text = val > 0 ? $"{val}行" : "";

            // 場所の退避
            Location defaultLocationBackUp = vcHelper.resultDetail.Location.Clone() as Location;

            // 入力情報を再作成する
            vcHelper.resultDetail = new DataModel.Slip.TransferSlipDetail();

            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.Always)
            {
                // This writes to the detail that was just stored, not to the new resultDetail. The
                // later input reads only locationCodeDefault.
                detail.Location = defaultLocationBackUp;
                //場所を使う数量の後はDestination場所のデフォルトで入力する
                locationCodeDefault = defaultLocationBackUp.Code.CodeValue;
            }

            // 次へ進むの許可
            vcHelper.IsEnabledNextEvent(true);

            // 登録音
            vmodel.BeepLineEntry();

            // 初期ページ表示
            if (operatingMode == Mode.Create)
            {
                ArticleDispClear();

                Lot1Entry.Text = "";
                Lot2Entry.Text = "";
                LocationEntry.Text = "";
                StockStatusEntry.Text = "";
                DestStockStatusEntry.Text = "";
                QuantityEntry.Text = "";

                PageStatusUpdate("EL_Register");
            }
            else
            {
                //戻る
                InputSlipListTransition(true);
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }

    }

    /// <summary>
    /// ハードウェアの戻るキーの制御
    /// </summary>
    /// <returns>false:戻る true:戻らない</returns>
    protected override bool OnBackButtonPressed()
    {
        //渡されてくるのは新規登録か詳細画面から反映した明細のみ。未確定状態での戻るを禁止とする。
        return true;
    }

    /// <summary>
    /// 前ページ戻るボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// 入力切替ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_InputChange");
        }

    }

    /// <summary>
    /// 入力アシスト　在庫照会ボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input ||
            pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationSourceInput ||
            pageStatus == PageStatus.StockStatusInput ||
            pageStatus == PageStatus.StockStatusDestinationInput)
        {
            StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// 入力アシスト　標準場所ボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input ||
            pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationSourceInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// 入力アシスト　スキップボタンボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        string skipstatus = "EL_Skip";
        if (pageStatus == PageStatus.ArticleInput)
        {
            skipstatus = "EL_Register";
        }
        else if (pageStatus == PageStatus.StockQuantityCheck)
        {
            skipstatus = "EL_InputCompleted";
        }
        PageStatusUpdate(skipstatus);
    }

    /// <summary>
    /// 伝票明細入力リストへ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputListIcon_Clicked(object sender, EventArgs e)
    {
        vmodel.BeepOK();
        InputSlipListTransition(true);

        // The input mode is reset after the list transition has started. The delay keeps the reset
        // from being undone by the activation that runs on return.
        Task.Run(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // 次の明細へ行った時に検索モードを戻す
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    // A name search does not carry over to the next line. The mode falls back to
                    // article code or JAN, following the setting.
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.JANCode;
                }
                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
            });
        });
    }

    /// <summary>
    /// スキャナー起動ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        var entry = GetCurrentEntry();

        if (entry != null)
        {
            entry.HideSoftInputAsync(new CancellationToken());
        }

        vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// 変更後在庫状態変更ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        StockStatus_ShowList(sender, e, false);
    }

    /// <summary>
    /// 移動先在庫状態変更ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DestStockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        StockStatus_ShowList(sender, e, true);
    }
    #endregion

    #region ページ処理

    public void PageStatusUpdate(string element = "")
    {
        Debug.WriteLine($"■PageStatusUpdate_{pageStatus}_{element}_Start");
        try
        {
            // The flag is set for the whole dispatch and cleared in finally, even when an
            // operation throws. Handlers can check it to ignore re-entrant events.
            vcHelper.isPageStatusUpdate = true;
            switch (pageStatus)
            {
                // 商品入力
                case PageStatus.ArticleInput:
                    {
                        ArticleInputOperation(element);
                        break;
                    }
                // ロット１入力
                case PageStatus.Lot1Input:
                    {
                        Lot1InputOperation(element);
                        break;
                    }
                //ロット2入力
                case PageStatus.Lot2Input:
                    {
                        Lot2InputOperation(element);
                        break;
                    }
                //ロケーション入力
                case PageStatus.LocationSourceInput:
                    {
                        LocationInputOperation(element);
                        break;
                    }
                //在庫状態入力
                case PageStatus.StockStatusInput:
                    {
                        StockStatusInputOperation(element);
                        break;
                    }
                //変更後在庫状態入力
                case PageStatus.StockStatusDestinationInput:
                    {
                        StockStatusDestinationInputOperation(element);
                        break;
                    }
                //数量入力
                case PageStatus.QuantityInput:
                    {
                        QuantityInputOperation(element);
                        break;
                    }
                //在庫数チェック
                case PageStatus.StockQuantityCheck:
                    {
                        StockQuantityCheckOperation(element);
                        break;
                    }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
        finally
        {
            // Every page event, including a failed one, counts as activity for the auto logout
            // timer.
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
        Debug.WriteLine($"■PageStatusUpdate_Finish");
    }

    /// <summary>
    /// 商品入力操作
    /// </summary>
    private void ArticleInputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" ||
                    element == "EL_Skip" ||
                    element == "EL_Register" ||
                    element == "EL_Back")
            {
                //次への遷移を禁止する
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            // 一運用のタイミング遅延を考慮して確認する
            if (element == "EL_Register")
            {
                if (!vcHelper.IsEnabledNextEventForRegister(false))
                {
                    return;
                }
            }

            switch (element)
            {
                //入力文字変更時
                case "EL_TextChange":
                    {
                        if (vmodel.ScanButtonOff)
                        {
                            break;
                        }
                        ArticleScanButton.IsVisible = (ArticleEntry.Text == "" ? true : false);
                        break;
                    }
                //スキャンデータ入力
                case "EL_InputScan":
                    {
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    }
                //入力完了
                case "EL_InputCompleted":
                    {
                        ArticleInputProcess(ArticleEntry.Text, "");
                        break;
                    }
                //入力切り替え
                case "EL_InputChange":
                    {
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode);
                        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);

                        ArticleInputActivation();
                        break;
                    }

                case "EL_Article_Select":
                    {
                        AfterArticleInputProcess();
                        break;
                    }

                case "EL_Register":
                    {
                        //まずは登録して
                        RegistHT();
                        vmodel.BeepRegister();
                        AllClear();
                        ArticleInputActivation();
                        break;
                    }
                case "EL_Back":
                    {
                        // The discard warning appears only when lines have already been stored.
                        // With no rows the page closes directly.
                        if (count > 0)
                        {
                            vcHelper.ShowWarningDispose(() =>
                            {
                                PopAsync();
                            },
                            () =>
                            {
                                ArticleInputActivation();
                            }, false);
                        }
                        else
                        {
                            PopAsync();
                        }
                        break;
                    }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// ロット1入力操作
    /// </summary>
    private void Lot1InputOperation(string element)
    {
        try
        {
            //スキップ実行の場合は入力完了は動作しない
            if (element == "EL_InputCompleted" ||
                element == "EL_Skip")
            {
                //次への遷移を禁止する
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            //各イベントで共通の処理
            Action<string> commonProcess = (el) =>
            {
                //入力値の取得先を事前に決めておく
                string inputValue = "", barcodeType = "";
                // The assist path reads the entry because LotDateSelect has already written the
                // chosen date into it.
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    //入力完了と入力アシスト実行
                    inputValue = Lot1Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    //スキャン
                    inputValue = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    //スキップ
                    //スキップはキャンセルする
                    Lot1Entry.HideSoftInputAsync(new CancellationToken());
                    Lot1Entry.Text = "";
                }

                Lot1InputProcess(inputValue, barcodeType, (isGS1Input) =>
                {
                    // When the lot came from a GS1 read, the Lot2 step is bypassed even if the
                    // article uses Lot2.
                    if (!isGS1Input && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        //QR入力の場合はスキップ
                        Lot2InputActivation();
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        SearchStockTransition(true);
                    }
                });

            };

            switch (element)
            {
                //入力文字変更時
                case "EL_TextChange":
                    {
                        if (vmodel.ScanButtonOff)
                        {
                            break;
                        }
                        Lot1ScanButton.IsVisible = (Lot1Entry.Text == "" ? true : false);
                        break;
                    }
                //その他の共通処理
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    {
                        commonProcess(element);
                        break;
                    }
                //入力アシスト
                case "EL_Assist":
                    {
                        Lot1Entry.HideSoftInputAsync(new CancellationToken());
                        vmodel.BeepOK();
                        // LotDateSelect runs the callback after the picker closes, outside the
                        // surrounding try. The callback therefore has its own catch.
                        vcHelper.LotDateSelect(Lot1Entry, vmodel.SystemSettings.DateFormatingLot1, () =>
                        {
                            try
                            {
                                //共通処理を呼び出す
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex);
                            }
                        });
                        break;
                    }
                case "EL_Back":
                    {
                        Lot1Entry.HideSoftInputAsync(new CancellationToken());
                        Lot1Entry.Text = "";
                        ArticleDispClear();
                        ArticleInputActivation();
                        break;
                    }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// ロット2入力操作
    /// </summary>
    private void Lot2InputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" ||
                element == "EL_Skip")
            {
                //次への遷移を禁止する
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            //各イベントで共通の処理
            Action<string> commonProcess = (el) =>
            {
                //入力値の取得先を事前に決めておく
                string inputValue = "", barcodeType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    //入力完了と入力アシスト実行
                    inputValue = Lot2Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    //スキャン
                    inputValue = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    //スキップ
                    //スキップはキャンセルする
                    Lot2Entry.HideSoftInputAsync(new CancellationToken());
                    Lot2Entry.Text = "";
                }

                Lot2InputProcess(inputValue, barcodeType, () =>
                {
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        SearchStockTransition(true);
                    }
                });
            };


            switch (element)
            {
                //入力文字変更時
                case "EL_TextChange":
                    {
                        if (vmodel.ScanButtonOff)
                        {
                            break;
                        }
                        Lot2ScanButton.IsVisible = (Lot2Entry.Text == "" ? true : false);
                        break;
                    }
                //その他の共通処理
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    {
                        commonProcess(element);
                        break;
                    }
                //入力アシスト
                case "EL_Assist":
                    {
                        Lot2Entry.HideSoftInputAsync(new CancellationToken());
                        vmodel.BeepOK();
                        vcHelper.LotDateSelect(Lot2Entry, vmodel.SystemSettings.DateFormatingLot2, () =>
                        {
                            try
                            {
                                //共通処理を呼び出す
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex);
                            }
                        });
                        break;
                    }
                case "EL_Back":
                    {
                        Lot2Entry.HideSoftInputAsync(new CancellationToken());
                        Lot2Entry.Text = "";
                        // Going back skips Lot1 when the warehouse or the article does not use it,
                        // and returns to article entry instead.
                        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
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

        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 場所入力操作(入力処理のみ)
    /// </summary>
    private void LocationInputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" ||
                element == "EL_Skip")
            {
                //次への遷移を禁止する
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                //入力文字変更時
                case "EL_TextChange":
                    {
                        if (vmodel.ScanButtonOff)
                        {
                            break;
                        }
                        LocationScanButton.IsVisible = (LocationEntry.Text == "" ? true : false);
                        break;
                    }
                //スキャンデータ入力
                case "EL_InputScan":
                    {
                        LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        // Stock is searched right after the location input, whether it was scanned
                        // or typed.
                        SearchStockTransition(true);
                        break;
                    }
                //入力完了
                case "EL_InputCompleted":
                    {
                        LocationInputProcess(LocationEntry.Text, "");
                        SearchStockTransition(true);
                        break;
                    }
                //入力アシスト
                case "EL_Assist":
                    {
                        LocationEntry.HideSoftInputAsync(new CancellationToken());

                        //DB検索ロジックで商品の標準状態をセットしている
                        LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        SearchStockTransition(true);
                        break;
                    }
                //スキップ時
                case "EL_Skip":
                    {
                        LocationEntry.HideSoftInputAsync(new CancellationToken());
                        // In edit mode a skip keeps the location already shown. Only new lines
                        // take the default or a blank.
                        if (operatingMode == Mode.Create)
                        {
                            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.Always)
                            {
                                LocationEntry.Text = locationCodeDefault;
                            }
                            else
                            {
                                LocationEntry.Text = "";
                            }
                        }
                        LocationInputProcess(LocationEntry.Text, "");
                        SearchStockTransition(true);
                        break;
                    }
                case "EL_Back":
                    {
                        //前へボタン
                        LocationEntry.HideSoftInputAsync(new CancellationToken());
                        if (operatingMode == Mode.Create)
                        {
                            LocationEntry.Text = "";
                        }

                        // A QR or GS1 read fills article, lots and location together, so going
                        // back clears all of them and restarts at the article.
                        if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            //ロット読取時は全てクリア（場所とロット）
                            ArticleDispClear();
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else
                        {
                            // When Lot1 was read with barcode type 16385, going back skips the
                            // Lot2 step.
                            if (vcHelper.Lot1BarType != 16385 && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                            {
                                //場所利用時はロット２を使用する場合はロット２まで戻る
                                Lot2Entry.Text = "";
                                Lot2InputActivation();
                            }
                            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                            {
                                //場所利用時はロット1使用する場合はロット１まで戻る
                                Lot1Entry.Text = "";
                                Lot2Entry.Text = "";
                                Lot1InputActivation();
                            }
                            else
                            {
                                //場所利用して商品戻りはそれぞれの場所をクリア
                                ArticleDispClear();
                                ArticleInputActivation();
                            }
                        }

                        break;
                    }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }



    #endregion

}
#endregion
