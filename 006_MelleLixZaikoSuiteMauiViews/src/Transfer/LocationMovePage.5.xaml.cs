using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MemoryToolkit.Maui;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

public partial class LocationMovePage : ContentPage, IBasePage
{
    void InputSlipListResult()
    {
        if (vmodel.SlipDetailListOfDict["Q_TransferSlip"] != null)
        {
            transferSlip.Details = vmodel.SlipDetailListOfDict["Q_TransferSlip"];
        }

        // 不正QR読取時リトライ 2024/6/4
        if (isRetry)
        {
            // A retry after an unreadable QR scan starts from an empty detail and blank inputs,
            // then returns focus to article entry; the flag is cleared so this runs once per
            // retry.
            vcHelper.resultDetail = new TransferSlipDetail();
            ArticleDispClear();
            Lot1Entry.Text = "";
            Lot2Entry.Text = "";
            LocationEntry.Text = "";
            DestLocationEntry.Text = "";
            StockStatusEntry.Text = "";
            QuantityEntry.Text = "";
            ArticleInputActivation();
            isRetry = false;
        }

        // 明細行数
        count = transferSlip.Details.Count;
        // The counter shows at most 999 rows, and it is left blank when the slip has no rows.
        var displayCount = Math.Min(count, 999);
        CounterLabel.Text = displayCount > 0 ? $"{displayCount}行" : "";

        // Only a picked line whose article barcode is non-empty opens edit mode; otherwise the
        // controls are simply refreshed for the current page state.
        if (vmodel.SlipDetailDict.TryGetValue("Q_TransferSlip", out var slipDetail)
            && slipDetail != null
            && slipDetail.Article.Barcode.CodeValue != "")
        {
            // 明細の設定
            vmodel.DetailNo = slipDetail.DetailNo; // （Webサーバ送信時点の）正しい明細行番号 2024/5/7 仕様変更対象

            // 基本情報部の表示
            vcHelper.resultDetail = slipDetail.Clone() as TransferSlipDetail;
            DispArticle();

            // 共通注意メッセージ 2023/5/19
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // The notice text stores line breaks as the literal token "[CRLF]", which is
                // turned into real newlines for display.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            // 商品画像の設定
            string sArticleImageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            // The picture is shown only when the setting allows it and a URL exists; otherwise the
            // source is cleared so an earlier item's image does not remain.
            if (vmodel.SystemSettings.SearchConditionShowPicture && sArticleImageURL != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = sArticleImageURL;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            // JANバーコードITFスキャンの（カートン数の）読み替えを行っていた場合の退避値をクリア
            vcHelper.ArticleInputITFJANbowlData = "";

            // ロット１使用モードの場合は、ロット番号を設定
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot;
            }
            // ロット２使用モードの場合は、ロット番号を設定
            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2;
            }

            LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
            // The source location at selection time is kept as a separate string, so it can be
            // compared after the entry text is edited.
            locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;
            DestLocationEntry.Text = (vcHelper.resultDetail as TransferSlipDetail).ChangedLocation.Code.CodeValue;
            stockQuantityString = vcHelper.resultDetail.Quantity.ToString();

            DispQuantity();

            // Memo: ドリルダウン時に先頭に戻す
            vmodel.SlipDetailDict["Q_TransferSlip"] = null;

            // The stock-status search overwrites the status code on the detail being edited, so
            // the code from the picked line is saved here and restored right after.
            var cdSave = vcHelper.resultDetail.StockStatus.Code.CodeValue;
            SearchStockTransition(false);
            vcHelper.resultDetail.StockStatus.Code.CodeValue = cdSave;

            var first = stockStatusAllObjectList.FirstOrDefault(
                x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            StockStatusEntry.Text = first != null ? first.Name : vcHelper.resultDetail.StockStatus.Name;

            // 明細内容の詳細表示に移行
            operatingMode = Mode.Edit;
            StockStatusInputActivation();
        }
        else
        {
            // プロパティの変更による再描画
            EnableControls(pageStatus);
        }
    }

    void PopAsync()
    {
        // State is cleared and the property handler detached before popping, so the page gets no
        // more updates once it leaves; the caller is told afterwards.
        AllClear();
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }
}
