namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

public partial class StockStatusChangePage : ContentPage, UIControls.IBasePage
{
    /// <summary>
    ///0:通常状態
    /// 1:ステータス変更
    /// </summary>
    public enum Mode
    {
        Normal = 0,
        Edit = 1
    }

    /// <summary>
    /// 0:品目入力時
    /// 1:品目選択時
    /// 2:処理区分選択時
    /// </summary>
    public enum PageStatus
    {
        ArticleInput = 0,        // 品目入力
        ArticleSelected = 1,     // 品目選択
        StockStatusSelected = 2  // ステータス選択
    }

    /// <summary>
    /// 伝票一覧画面への遷移
    /// </summary>
    /// <param name="isDataSet">画面遷移時にデータをセットするかどうかのフラグ</param>
    private async void InputSlipListTransition(bool isDataSet = false)
    {
        try
        {
            // 伝票一覧ボタン
            TransitionButtonEnabled(false);

            if (isDataSet)
            {
                // The slip, its lines and the article master are handed over through the shared
                // view model under the "Q_TransferSlip" and "Q_Article" keys, which the list page
                // reads.
                vmodel.SlipDict["Q_TransferSlip"] = (Slip)transferSlip;
                vmodel.SlipDetailListOfDict["Q_TransferSlip"] = ((Slip)transferSlip).Details;

                vmodel.MasterListOfDict["Q_Article"] = articles.ToList<Master>();
            }

            var page = new Common.InputSlipListPage(Common.InputSlipListPage.Mode.StatusChange, false)
            {
                // 編集を終了した場合の再描画処理を追加する。
                AfterDisappearing = InputSlipListResult
            };
            await Navigation.PushAsync(page, false);

            if (operatingMode == Mode.Edit)
            {
                // In edit mode the fields are cleared after a 500 ms delay, once the list page is
                // on screen, so the half-edited line is not shown behind it. UI changes are
                // marshalled back to the main thread.
                await Task.Run(async () =>
                {
                    await Task.Delay(500);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ArticleDispClear();
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        LocationEntry.Text = "";
                        StockStatusEntry.Text = "";
                        DestStockStatusEntry.Text = "";
                        QuantityEntry.Text = "";
                        ArticleInputActivation();
                    });
                });
            }

            // The slip list button is re-enabled only after one second, which guards against a
            // double tap opening the list twice.
            await Task.Delay(1000).ContinueWith((antecedent) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // 伝票一覧ボタン
                    TransitionButtonEnabled(true);
                });
            });
        }
        catch (Exception)
        {
            // 伝票一覧ボタン
            TransitionButtonEnabled(true);
            // The button is re-enabled before rethrowing; since the method is async void, the
            // exception goes to the synchronization context and not to a caller.
            throw;
        }
    }

    /// <summary>
    /// 明細を編集して戻ってきた場合の処理
    /// </summary>
    private void InputSlipListResult()
    {
        if (vmodel.SlipDetailListOfDict["Q_TransferSlip"] != null)
        {
            ((Slip)transferSlip).Details = vmodel.SlipDetailListOfDict["Q_TransferSlip"];
        }

        if (isRetry)
        {
            vcHelper.resultDetail = new TransferSlipDetail();

            ArticleDispClear();

            Lot1Entry.Text = "";
            Lot2Entry.Text = "";

            LocationEntry.Text = "";
            StockStatusEntry.Text = "";
            DestStockStatusEntry.Text = "";

            QuantityEntry.Text = "";

            ArticleInputActivation();

            // 同じ品目が選択された可能性もあるので
            isRetry = false;
        }

        count = ((Slip)transferSlip).Details.Count;
        // The counter is capped at 999; for example, 1200 lines still show as "999行", and zero
        // lines leave the label empty.
        int displayCount = Math.Min(count, 999);
        CounterLabel.Text = displayCount > 0 ? $"{displayCount}行" : "";

        // A line counts as chosen for editing only if a detail is stored and its article barcode
        // is non-empty. Otherwise the controls are set back to the current page status.
        if (vmodel.SlipDetailDict.TryGetValue("Q_TransferSlip", out var parsedValue) && parsedValue != null && parsedValue.Article.Barcode.CodeValue != "")
        {
            vmodel.DetailNo = parsedValue.DetailNo;
            // A clone is held so that edits on this screen do not change the detail stored in the
            // shared dictionary until it is saved again.
            vcHelper.resultDetail = parsedValue.Clone() as TransferSlipDetail;

            // ハンディ端末入力時の商品情報表示
            DispArticle();
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // The literal "[CRLF]" marker in the message is turned into real line breaks.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            string picUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && picUrl != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;

                ArticleImage.Source = picUrl;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            // 品目名称
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            vcHelper.ArticleInputITFJANbowlData = "";

            // ロット１
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot;
            }

            // ロット２
            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2;
            }

            // ロケーション
            LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
            // The loaded location is kept as the default for comparison with later input.
            locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;

            // 数量
            stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
            DispQuantity();

            // The entry is cleared after loading so that a later return from the list without
            // picking a line does not reload the same detail.
            vmodel.SlipDetailDict["Q_TransferSlip"] = null;

            string stockStatusCode = vcHelper.resultDetail.StockStatus.Code.CodeValue;

            // 品目情報入力後の検索処理
            SearchStockTransition(false);

            // SearchStockTransition may overwrite the detail's status code, so the code read
            // before the search is written back here.
            vcHelper.resultDetail.StockStatus.Code.CodeValue = stockStatusCode;

            // ステータス変更は、ステータスを明細両方持っているころがあるので、
            // 作業用の明細から取り出して、検索時に上書きしてされていないことを確認してから、
            // 改めて同じステータスを設定しなおす。
            string destStockStatusCode = (vcHelper.resultDetail as TransferSlipDetail).ChangedStockStatus.Code.CodeValue;
            ((vcHelper.resultDetail as TransferSlipDetail).ChangedStockStatus.Code.CodeValue) = destStockStatusCode;

            // The name is taken from the full status list when the code is found there, and
            // otherwise from the name stored on the detail.
            StockStatus oldStockStatus = stockStatusAllObjectList.FirstOrDefault(x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            StockStatusEntry.Text = oldStockStatus != null ? oldStockStatus.Name : vcHelper.resultDetail.StockStatus.Name;

            StockStatus destStockStatus = stockStatusAllObjectList.FirstOrDefault(x => x.Code.CodeValue == destStockStatusCode);
            DestStockStatusEntry.Text = destStockStatus != null ? destStockStatus.Name : (vcHelper.resultDetail as TransferSlipDetail).ChangedStockStatus.Name;

            // Edit mode is set last, so that the next trip to the slip list clears these fields.
            operatingMode = Mode.Edit;
            StockStatusInputActivation();
        }
        else
        {
            EnableControls(pageStatus);
        }
    }

    /// <summary>
    /// 画面を閉じる。
    /// </summary>
    private void PopAsync()
    {
        // The fields are cleared and the property-changed handler is detached before popping, so
        // the closed page no longer reacts to view model changes.
        AllClear();

        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }
}
