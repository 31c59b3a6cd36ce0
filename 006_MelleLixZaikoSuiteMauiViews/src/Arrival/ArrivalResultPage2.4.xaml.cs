using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Param;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using System;
using System.Linq;
using System.Reflection.Metadata;
using static MelleLix.ZaikoSuite.Maui.UIControls.CommonComboBox;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

// 入庫入力ページ
public partial class ArrivalResultPage2 : ContentPage, IBasePage
{
    // 画面モード
    enum PageStatus
    {
        ArticleInput, LocationInput, QuantityInput
    }
    //登録モード
    enum Mode
    {
        Add, Edit
    }

    /// <summary>
    /// 現在の入力対象（ヘルプアクセス対象）の項目
    /// </summary>
    /// <returns>ScannerTargetItem列挙子</returns>
    public ScannerTargetItem GetScannerTargetItem()
    {
        var target = ScannerTargetItem.Default;

        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == InputMode.ArticleName) target = ScannerTargetItem.ArticleName;
                else if (vcHelper.articleInputMode == InputMode.ArticleCode) target = ScannerTargetItem.ArticleCode;
                else target = ScannerTargetItem.Keycode;
                break;
            case PageStatus.LocationInput:
                target = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                target = ScannerTargetItem.Quantity;
                break;
        }

        return target;
    }

    /// <summary>
    /// ヘッダ情報を入力しているか
    /// </summary>
    /// <param name="slip">伝票情報</param>
    /// <returns>入力しているかどうか</returns>
    private bool IsInputHeader(ArrivalResultSlip slip)
    {
        //仕入先コードが設定されている場合は設定値と比較して変更が無ければ前回入力扱いにしない
        if (!string.IsNullOrEmpty(initialSupplierCode))
        {
            var initialCode = new SupplierCode(initialSupplierCode);
            if (slip.Supplier.Code.CodeValue != initialCode.CodeValue)
            {
                return true;
            }
        }
        else if(slip.Supplier.Code.CodeValue != "" || slip.Supplier.ShortNameOrCombinedName != "")
        {
            return true;
        }
        // An empty string means "not entered"; any other work number, original number or outline
        // counts as header input.
        if (slip.WorkNo != "")           return true;
        if (slip.OriginalNo != "")       return true;
        if (slip.Outline != "")          return true;

        return false;
    }

    /// <summary>
    /// 入庫入力一覧に遷移する
    /// </summary>
    /// <param name="isDataSet">データ設定後遷移かどうか</param>
    private async void InputSlipListTransition(bool isDataSet = false)
    {
        try
        {
            TransitionButtonEnabled(false);

            //アクティブなEntryのフォーカス外しを実行
            await GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);

            if (isDataSet)
            {
                // Publishes the current slip and its details under the shared key so the list page
                // edits the same data.
                vmodel.SlipDict["Q_ArrivalSlip"] = arrivalResultSlip;
                vmodel.SlipDetailListOfDict["Q_ArrivalSlip"] = arrivalResultSlip.Details;
            }

            // 入庫入力一覧 に遷移
            InputSlipListPage inputSlipListPage = new(InputSlipListPage.Mode.ArrivalResult, true);
            // Runs on the list page's disappearing, which refreshes the total and may load a line
            // for editing.
            inputSlipListPage.AfterDisappearing = InputSlipListResult;
            await Navigation.PushAsync(inputSlipListPage, false);

            #region 修正の場合にフォーカスが数量から移動しない場合があるので修正
            if (operatingMode == Mode.Edit)
            {
                await Task.Run(async () =>
                {
                    // UIスレッドの更新処理が完了するのを待つ
                    await Task.Delay(500);

                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        //値をクリアしてタブ順番に従ってフォーカスを移動させる
                        ArticleDispClear();
                        QuantityClear();
                        if (vmodel.LoginStatus.Warehouse.UseLocation(vmodel.SystemSettings))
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
            #endregion
            #region ボタンの再有効化
            // The transition buttons stay disabled for one second after the push, so a repeated
            // tap cannot open the list page twice.
            await Task.Delay(1000).ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() =>
            {
                //ボタンを連続して押あせない様に念の為1秒後にボタンを押せるように設定する
                TransitionButtonEnabled(true);
            }));
            #endregion
        }
        catch (Exception)
        {
            // Re-enables the buttons before rethrowing, so a failed transition does not leave them
            // disabled.
            TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// 入庫入力一覧戻り時処理
    /// </summary>
    private void InputSlipListResult()
    {
        //データ設定(戻り時)
        if (vmodel.SlipDict["Q_ArrivalSlip"] != null)
        {
            arrivalResultSlip = vmodel.SlipDict["Q_ArrivalSlip"] as ArrivalResultSlip;
        }
        if (vmodel.SlipDetailListOfDict["Q_ArrivalSlip"] != null)
        {
            arrivalResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ArrivalSlip"];
        }
        count = arrivalResultSlip.Details.Count;
        var sumOfQuantity = arrivalResultSlip.Details.Sum(x => (decimal)x.Quantity);

        // The total is shown only while it fits in an int and at least one line exists; otherwise
        // the label is blank. For example, lines of 3 and 2.5 show "合計 5.5点" in the
        // DEFAULT_FORMAT.
        var MaxValue = int.MaxValue;
        if (count > 0 && MaxValue >= sumOfQuantity)
        {
            this.CounterLabel.Text = "合計　" + sumOfQuantity.ToString(Quantity.DEFAULT_FORMAT) + "点";
        }
        else
        {
            this.CounterLabel.Text = "";
        }

        //データ設定 (編集でも戻った場合)
        if (vmodel.SlipDetailDict.TryGetValue("Q_ArrivalSlip", out var slipDetail) && slipDetail != null && slipDetail.Article.Barcode.CodeValue != "")
        {
            vmodel.DetailNo = slipDetail.DetailNo;
            // Edits go to a clone, so changes are not made on the object held in SlipDetailDict
            // until they are saved.
            vcHelper.resultDetail = slipDetail.Clone() as SlipDetail;

            //棚を使用していたら棚を設定
            if (vmodel.LoginStatus.Warehouse.UseLocation(vmodel.SystemSettings))
            {
                LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
            }

            // Remembers the location of the line being edited. On a later return, this value and
            // articleBefore decide whether the inputs must be cleared.
            locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;

            #region 入庫入力と同じ処理
            vcHelper.ArticleInputITFJANbowlData = "";
            DispArticle();
            
            #region HT注意メッセージ対応
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // Stored messages mark line breaks with the literal token "[CRLF]"; it is replaced
                // with the platform newline for display.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            else
            {
                AttentionMessageCommonLabel.Text = "";
                AttentionMessageCommonLabel.IsVisible = false;
            }

            if (vmodel.SystemSettings.HT_AttentionMessageArrivalEnabled && vcHelper.resultDetail.Article.AttentionMessageArrival != "")
            {
                AttentionMessageArrivalLabel.Text = vcHelper.resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageArrivalLabel.IsVisible = true;
            }
            else
            {
                AttentionMessageArrivalLabel.Text = "";
                AttentionMessageArrivalLabel.IsVisible = false;
            }
            #endregion

            #region 画像
            var url = vcHelper.resultDetail.Article.GetArticleImageURL();

            if (vmodel.SystemSettings.SearchConditionShowPicture == true && url != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;

                ArticleImage.Source = url;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            #endregion

            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            // In edit mode, the quantity entry starts at zero and the existing line quantity is
            // shown as the total.
            InputQuantity = 0;

            QuantityDisplayLabel.Text = QuantityEntry.Text = "";

            TotalQuantity = slipDetail.Quantity;

            TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
            #endregion

            // Consumed here so the same detail is not reloaded on the next return from the list.
            vmodel.SlipDetailDict["Q_ArrivalSlip"] = null;//クリア
            urlBefore = url;
            articleBefore = vcHelper.resultDetail.Article;

            operatingMode = Mode.Edit;// 修正モード
            QuantityInputActivation(false);
        }
        else if (!arrivalResultSlip.Details.Any()
            || (articleBefore is not null
            && !arrivalResultSlip.Details.Any(x => String.Compare(x.Article.Barcode.CodeValue, articleBefore.Barcode.CodeValue,true) == 0 && x.Location.Code.CodeValue == locationCodeDefault)))
        {
            //クリア
            ArticleDispClear();
            //数量入力をクリア
            QuantityClear();
            //ロケーションを使用する時
            if (vmodel.LoginStatus.Warehouse.UseLocation(vmodel.SystemSettings))
            {
                //次の入力の為、ロケーション入力を開始
                LocationInputActivation();
            }
            else
            {
                //次の入力の為、商品入力を開始
                ArticleInputActivation();
            }
        }
    }

    /// <summary>
    /// 画面を閉じて呼び出し元に戻る
    /// </summary>
    private void PopAsync()
    {
        AllClear();

        // Detaches the handler before popping, so a closed page no longer reacts to view-model
        // changes.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();

        _ = Navigation.PopAsync(false); // アニメーションなし
        // The caller's callback runs without waiting for the pop animation task to finish.
        OnPageResult?.Invoke();
    }

    // 既定値の読み込み
    private void loadDefaultValues()
    {
        // Empty when no initial supplier is stored, so IsInputHeader then treats any supplier
        // value as input.
        initialSupplierCode = Preferences.Get("InitialSupplierCode", "");
    }
}
