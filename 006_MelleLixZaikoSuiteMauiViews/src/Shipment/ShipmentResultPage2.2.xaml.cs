using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Common;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Common.CommonInfo;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Details;
using MelleLix.ZaikoSuite.Maui.Views.Masters;
using MelleLix.ZaikoSuite.Maui.Views.Slip;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using System;
using System.Linq;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentResultPage2 : ContentPage, IBasePage
{
	private void AfterArticleInputProcess()
	{
		// 出荷商品の場合、スキャンで商品への遷移はなくなったはずだが、とりあえずフローは残しておく。
		if(vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "") {

			var detail = shipmentResultSlip.Details.Where(x => string.Compare(x.Article.Barcode.CodeValue, vcHelper.resultDetail.Article.Barcode.CodeValue, true) == 0 && x.Location.Code.CodeValue == LocationDisplayLabel.Text).FirstOrDefault();
			// The 300-line limit applies only when this article and location pair would create a
			// new line. Adding to an existing line is still allowed when 300 lines are present.
			if(detail == null && shipmentResultSlip.Details.Count >= 300) {
				var message = $"{300}行超えました。\nこれ以上登録できません。";
				vcHelper.ShowErrorMessage("エラー", message, () => ArticleInputActivation());
				return;
			}


			var url = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
			if(vmodel.SystemSettings.SearchConditionShowPicture && url != "") {
				ArticleNameLabel.MaxLines = 4;
				ArticleBorder.IsVisible = true;
				ArticleImage.IsVisible = true;
				ArticleImage.Source = url;
			} else {
				ArticleBorder.IsVisible = false;
				ArticleImage.IsVisible = false;
				ArticleImage.Source = null;
			}

			ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

			if(vmodel.SystemSettings.ArticleCodeInputSearch) {
				ArticleBarcodeLabel.Text = vcHelper.GetArticleCode();
				ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
			} else {
				ArticleBarcodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
				ArticleCodeLabel.Text = vcHelper.GetArticleCode();
			}

			if(vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "") {
				AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
				AttentionMessageCommonLabel.IsVisible = true;
			} else {
				AttentionMessageCommonLabel.Text = "";
				AttentionMessageCommonLabel.IsVisible = false;
			}
			if(vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "") {
				AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
				AttentionMessageShipmentLabel.IsVisible = true;
			} else {
				AttentionMessageShipmentLabel.Text = "";
				AttentionMessageShipmentLabel.IsVisible = false;
			}

			ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

			if(CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType)) {
				CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
			}

			// A label-quantity barcode, or data from ITFJANbowl, can carry its own quantity. That
			// quantity is moved into InputQuantity and cleared from the detail, so AddDetail does
			// not count it twice. If the quantity is 0, a single unit is assumed.
			if(CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) || vcHelper.ArticleInputITFJANbowlData != "") {
				if(vcHelper.resultDetail.Quantity != 0) {
					InputQuantity = vcHelper.resultDetail.Quantity;
					vcHelper.resultDetail.Quantity = 0;
				} else {
					InputQuantity = 1;
				}
			} else {
				InputQuantity = 1;
			}

			// 明細の置き場がなかったので追加。
			TotalQuantity = detail != null ? detail.Quantity : 0;

			TotalQuantity += InputQuantity;
			QuantityDisplayLabel.Text = QuantityEntry.Text = InputQuantity.ToString();
			TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();

			isArticleInputWorking = true;

			if(vcHelper.articleInputMode == InputMode.ArticleName) {
				vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.Barcode;
			}

			AddDetail();
		}
	}

	/// <summary>
	/// ロケーション入力処理
	/// </summary>
	/// <param name="inputData"></param>
	/// <param name="bartype"></param>
	private void LocationInputProcess(string inputData, string bartype)
	{
		try {
			vcHelper.LocationInput(inputData, bartype, location => {
				if(!vcHelper.scanned) {
					vmodel.BeepOK();
				}
				LocationEntry.Text = location.LocationCode.CodeValue;
				vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
				LocationDisplayLabel.Text = LocationEntry.Text;
			});
		} catch(Exception) {
			// The location entry is cleared and focused again, and the exception is rethrown for
			// the caller to handle.
			LocationEntry.Text = "";
			LocationInputActivation();
			throw;
		}
	}

	/// <summary>
	/// 合計数量キーパンチ入力
	/// </summary>
	/// <param name="inputData"></param>
	/// <param name="bartype"></param>
	private void TotalQuantityInputProcess(string inputData, string bartype)
	{
		bool focusArticle = false;
		try {

			if(string.IsNullOrEmpty(inputData)) {
				vmodel.BeepNG();
				return;
			}

			// 小数点のみの入力であるなど不正データの場合はキーパンチ数量確認エラーのためパース処理前で数量チェック処理
			if(!decimal.TryParse(inputData, out decimal intputResult)) {
				throw new Exception("数量を入力してください。");
			}

			vcHelper.DecimalCheck(intputResult);

			if(intputResult == decimal.Zero) {
				throw new Exception("数量に0は指定できません。有効な値を入力してください。");
			}
			if(intputResult < decimal.Zero) {
				throw new Exception(ErrInfo.ErrCode.QUANTITY_MINUS.ToString());
			}

			if(!vcHelper.scanned) {
				vmodel.BeepOK();
			}

			Quantity inQty = 0;
			vcHelper.QuantityInput(inputData, bartype, qty => inQty = (Quantity)qty);

			TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = inQty.ToString();
			// Keying the total replaces the running total outright. InputQuantity is reset so the
			// next scan counts from this value.
			TotalQuantity = inQty;
			vcHelper.resultDetail.Quantity = inQty;

			InputQuantity = 0;
			InputQuantityBefore = 0;
			TotalQuantityBefore = 0;

			AddDetail();
		} catch(Exception ex) {
			ExceptionHandling(ex, false, () => {
				if(!focusArticle) {
					TotalQuantityInputActivation(false);
				}
			});
		}
	}

	/// <summary>
	/// 数量入力
	/// </summary>
	/// <param name="inputData"></param>
	/// <param name="bartype"></param>
	private void QuantityInputProcess(string inputData, string bartype)
	{
		bool focusArticle = false;
		try {

			if(string.IsNullOrEmpty(inputData)) {
				vmodel.BeepNG();
				return;
			}

			// 小数点のみの入力であるなど不正データの場合はキーパンチ数量確認エラーのためパース処理前で数量チェック処理
			if(!decimal.TryParse(inputData, out decimal intputResult)) {
				throw new Exception("数量を入力してください。");
			}

			vcHelper.DecimalCheck(intputResult);

			if(intputResult == decimal.Zero) {
				throw new Exception("数量に0は指定できません。有効な値を入力してください。");
			}
			if(intputResult < decimal.Zero) {
				ErrInfo.ErrCode e = ErrInfo.ErrCode.QUANTITY_MINUS;
				throw new Exception(e.ToString());
			}

			if(!vcHelper.scanned) {
				vmodel.BeepOK();
			}

			Quantity inQty = 0;
			vcHelper.QuantityInput(inputData, bartype, qty => inQty = (Quantity)qty);

			QuantityDisplayLabel.Text = QuantityEntry.Text = inQty.ToString();

			InputQuantity = inQty;
			TotalQuantity += InputQuantity;
			// This adds to the running total: a total of 4 plus an entry of 3 gives 7, and 7 is
			// stored on the detail.
			vcHelper.resultDetail.Quantity = TotalQuantity;

			TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();

			InputQuantityBefore = 0;
			TotalQuantityBefore = 0;

			AddDetail();
		} catch(Exception ex) {
			ExceptionHandling(ex, false, () => {
				if(!focusArticle) {
					QuantityInputActivation(false);
				}
			});
		}
	}

	/// <summary>
	/// 数量エントリーの入力補助処理
	/// </summary>
	/// <param name="inputEntry">数量項目のエントリー</param>
	private void QuantityInputAssist(Entry inputEntry)
	{
		try {

			TransitionButtonEnabled(false);

			Task.Run(() => {
				// Index:0 = 数字 , 1 = 加算 , 2 = 減算
				string[] inputAssist = vmodel.QuantityInputAssist;
				Task[] tasks = new Task[inputAssist.Length];

				// Tasks are created in reverse index order (subtract, add, digits), but all start
				// at once, so the order in which they run is not guaranteed. Each non-empty entry
				// goes through QuantityInputProcess, which adds to TotalQuantity and calls
				// AddDetail.
				for(int j = 0, i = inputAssist.Length - 1; j < inputAssist.Length; j++, i--) {
					int index = i;
					tasks[j] = Task.Factory.StartNew(new Action(() => {
						if(string.IsNullOrEmpty(inputAssist[index]))
							return;
						try { QuantityInputProcess(inputAssist[index], ""); }
						finally { InvokeOnMainThread(() => vmodel.BeepOK()); }
					}));
				}
				// The continuation runs on a pool thread after every task has ended, including
				// ones that threw, and then re-enables the buttons and refocuses the entry.
				Task.WhenAll(tasks).ContinueWith(r => {
					TransitionButtonEnabled(true);
					inputEntry.Focus();
				});
			});
		} catch(Exception) {
			TransitionButtonEnabled(true);
			throw;
		}
	}

	/// <summary>
	/// 明細登録
	/// </summary>
	private void AddDetail()
	{
		try {

			// On shipment, the stock status is always set to "00".
			vcHelper.resultDetail.StockStatus.Code.CodeValue = "00"; // 出荷時は有効在庫固定

			var detail = vcHelper.resultDetail as ResultSlipDetail;

			// ロケーションがなかった場合、ディフォルトをセットする。
			if(detail.Location.Code.CodeValue == "" && locationCodeDefault != "") {
				detail.Location.Code.CodeValue = locationCodeDefault;
			}

			// If no article is set, the previous article is reused, so keying a quantity alone
			// adds to the last article.
			if(detail.Article.Barcode.CodeValue == "" && articleBefore != null) {
				detail.Article = articleBefore;
			}

			Quantity inQty = 0;
			// The total is passed back through QuantityInput so the stored quantity is parsed the
			// same way as keyed input. For example, an existing line of 5 plus a scan of 1 gives
			// 6, and 6 is stored.
			vcHelper.QuantityInput(TotalQuantity.ToStringHT(), "", qty => inQty = (Quantity)qty);
			detail.Quantity = inQty; // 合計数量で登録する。

			// Line numbers follow the current maximum plus one, so removing lines never causes a
			// number to be reused.
			if(shipmentResultSlip.Details.Count == 0) {
				detail.DetailNo = 1;
			} else {
				detail.DetailNo = shipmentResultSlip.Details.Max(x => x.DetailNo) + 1;
			}

			// 同一商品かつ同一ロケーションが存在した場合その明細の合計数量に足し込む
			var sameSlipDetail = shipmentResultSlip.Details.Where(x => string.Compare(x.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0 && x.Location.Code.CodeValue == detail.Location.Code.CodeValue).FirstOrDefault();
			if(sameSlipDetail != null) {
				sameSlipDetail.Quantity = detail.Quantity;
				sameSlipDetail.Article.Barcode = detail.Article.Barcode;
				sameSlipDetail.Article.PackagedQuantity = detail.Article.PackagedQuantity;
			} else {
				shipmentResultSlip.Details.Add(detail);
			}

			// カウンター
			count = shipmentResultSlip.Details.Count;
			var quantity = shipmentResultSlip.Details.Sum(x => (decimal)x.Quantity);
			// The total is shown only when it fits in an int. A larger sum, or an empty list,
			// leaves the counter blank.
			if((count > 0) && (int.MaxValue >= quantity)) {
				CounterLabel.Text = "合計　" + quantity.ToString(DataModel.Common.Quantity.DEFAULT_FORMAT) + "点";
			} else {
				CounterLabel.Text = "";
			}

			// The location is copied before resultDetail is replaced. It is carried to the next
			// detail only under the BeforeInput setting, but it always becomes the fallback that
			// AddDetail uses.
			var locDef = vcHelper.resultDetail.Location.Clone() as Location;

			if(vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "") {
				// 商品が登録できてたら商品名を更新する。
				ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

			}
			articleBefore = vcHelper.resultDetail.Article;
			urlBefore = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
			vcHelper.resultDetail = new ResultSlipDetail();

			if(vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.BeforeInput) {
				vcHelper.resultDetail.Location = locDef;
			}
			locationCodeDefault = locDef.Code.CodeValue;

			vcHelper.IsEnabledNextEvent(true);
			if(this.operatingMode == 0) {
				ArticleInputActivation();
			} else {
				InputSlipListTransition(true);
			}
		} catch(Exception ex) {
			ExceptionHandling(ex, false);
		}
	}

	/// <summary>
	/// 登録前バリデート
	/// </summary>
	private void RegistValidate()
	{
		try {
			var result = ZSAPIAccess.Shipment_ResultValidate(vmodel.LoginStatus, shipmentResultSlip, false);
			// Any Error result stops the save. The results that remain are warnings, which are
			// grouped below by matching text in their messages.
			result.ForEach(r => { if(r.Status == SlipValidateResultStatus.Error) throw new ApplicationException(r.Detail); });

			var messageList = new List<MessageInfo>();

			if(result.Any()) {
				if(result.Any(x => x.Detail.Contains(ItemName.Instance[Items.SafetyStock] + "を割り込み"))) {
					// Each warning maps back to its article through DetailNo. First throws if no
					// line has that number.
					messageList.Add(new MessageInfo() { title = ItemName.Instance[Items.SafetyStock] + "を割り込みます。", articles = result.Where(val => val.Detail.Contains(ItemName.Instance[Items.SafetyStock] + "を割り込み")).Select(val => shipmentResultSlip.Details.First(x => x.DetailNo == val.DetaiNo).Article).ToList() });
				}
				if(result.Any(x => x.Detail.Contains("現品在庫がマイナス"))) {
					messageList.Add(new MessageInfo() { title = "現品在庫がマイナスになります。", articles = result.Where(val => val.Detail.Contains("現品在庫がマイナス")).Select(val => shipmentResultSlip.Details.First(x => x.DetailNo == val.DetaiNo).Article).ToList() });
				}
				// This group covers plain stock-minus messages, leaving out the available-stock
				// and on-hand variants that have their own groups.
				if(result.Any(x => !x.Detail.Contains("有効在庫") && !x.Detail.Contains("現品在庫") && x.Detail.Contains("在庫がマイナス"))) {
					messageList.Add(new MessageInfo() { title = "在庫がマイナスになります。", articles = result.Where(val => !val.Detail.Contains("有効在庫") && !val.Detail.Contains("現品在庫") && val.Detail.Contains("在庫がマイナス")).Select(val => shipmentResultSlip.Details.First(x => x.DetailNo == val.DetaiNo).Article).ToList() });
				}
				if(result.Any(x => x.Detail.Contains("有効在庫がマイナス"))) {
					messageList.Add(new MessageInfo() { title = "有効在庫がマイナスになります。", articles = result.Where(val => val.Detail.Contains("有効在庫がマイナス")).Select(val => shipmentResultSlip.Details.First(x => x.DetailNo == val.DetaiNo).Article).ToList() });
				}
			}

			if(!messageList.Any()) {
				RegistHT();
			} else {
				vmodel.MessageList = messageList;
				// The user can confirm to save anyway. Cancelling clears the message list and
				// returns to article input.
				vcHelper.ShowStockMinusMessage("在庫マイナス", () => RegistHT(), () => {
					vmodel.MessageList = null;
					ArticleInputActivation();
				});
			}
		} catch(Exception ex) {
			ExceptionHandling(ex, false);
		}
	}

	/// <summary>
	/// ハードウェアボタンによるページ遷移の抑止
	/// </summary>
	/// <returns></returns>
	protected override bool OnBackButtonPressed()
	{
		// Returning true blocks the hardware back button, so leaving the page goes through the
		// on-screen back button instead.
		return true;
	}

	/// <summary>
	/// 戻るボタン押下
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void BackButton_Clicked(object sender, EventArgs e) => PageStatusUpdate("EL_Back");
}
