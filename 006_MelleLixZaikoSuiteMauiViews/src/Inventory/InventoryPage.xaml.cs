using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Json;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.Maui.Views.Orders;
using MelleLix.ZaikoSuite.WebAPI.Exceptions;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using CommunityToolkit.Maui.Views;

namespace MelleLix.ZaikoSuite.Maui.Views.Inventory
{
	public partial class InventoryPage : ContentPage, IBasePage
	{
		private void background_Tapped(object sender, TappedEventArgs e)
		{
			var input = GetCurrentEntry();
			if (input != null)
			{
				input.HideSoftInputAsync(CancellationToken.None);
			}

			// スキャンボタンのタッチ判定エリア(拡張エリアを含む)外なら画面操作を無効する	
			Grid detailGrid = null;
			Border scanButton = null;
			switch (pageStatus)
			{
				case PageStatus.LocationInput:
					detailGrid = DetailGrid1;
					scanButton = LocationScanButton;
					break;
				case PageStatus.ArticleInput:
					detailGrid = DetailGrid2;
					scanButton = ArticleScanButton;
					break;
				case PageStatus.Lot1Input:
					detailGrid = DetailGrid3;
					scanButton = Lot1ScanButton;
					break;
				case PageStatus.Lot2Input:
					detailGrid = DetailGrid3;
					scanButton = Lot2ScanButton;
					break;
				case PageStatus.StockStatusInput:
					detailGrid = DetailGrid4;
					scanButton = StockStatusChangeButton;
					break;
				case PageStatus.QuantityInput:
					detailGrid = DetailGrid5;
					scanButton = QuantityScanButton;
					break;
				case PageStatus.QuantityConfirm:
					break;
			}

			if (detailGrid != null && scanButton != null)
			{
				// The hit area is the scan button's bounds widened on every side by the medium
				// horizontal margin. For example, a 40x40 button with a margin of 8 gives a 56x56
				// area.
				var enlargeArea = (double)vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
				var touchPoint = e.GetPosition(detailGrid);
				Rect? scanArea = null;
				// A hidden scan button has no hit area, so a tap on the background does nothing.
				if (scanButton.IsVisible == true)
				{
					scanArea = new Rect(scanButton.Bounds.X - enlargeArea, scanButton.Bounds.Y - enlargeArea, scanButton.Width + enlargeArea * 2, scanButton.Height + enlargeArea * 2);

				}
				if (touchPoint.HasValue && scanArea != null)
				{
					// The touch point is taken relative to detailGrid, which has to be the
					// button's parent for the comparison with Bounds to hold.
					if (scanArea.Value.Contains(touchPoint.Value.X, touchPoint.Value.Y))
					{
						// 在庫状態の場合は一覧を表示する
						if (pageStatus == PageStatus.StockStatusInput)
						{
							StockStatus_ShowList(sender, e);
							return;
						}

						// スキャンボタンの処理を実行する
						ScanButton_Clicked(sender, e);
					}
				}
			}
		}

		private void TransitionButtonEnabled(bool isEnabled = true)
		{
			// 前へボタンの操作を制御する
			BackButton.IsEnabled = isEnabled;
			BackLabel.IsEnabled = isEnabled;

			// 入力切替ボタンの操作を制御する
			SwitchButton.IsEnabled = isEnabled;
			SwitchLabel.IsEnabled = isEnabled;

			// 再入力ボタンの操作を制御する
			RedoButton.IsEnabled = isEnabled;
			RedoLabel.IsEnabled = isEnabled;

			// スキップボタンの操作を制御する
			SkipButton.IsEnabled = isEnabled;
			SkipLabel.IsEnabled = isEnabled;
		}

		private void ArticleInputProcess(string inputData, string bartype)
		{
			try
			{
				// 入力値が未入力だったら例外
				if (string.IsNullOrEmpty(inputData))
				{
					throw new Exception("品目を入力してください");
				}

				// 入力値が手入力ならビープ音再生
				if (!vcHelper.scanned)
				{
					vmodel.BeepOK();
				}

				vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, isCompleted =>
				{
					// On a failed lookup, IsEnabledNextEvent(true) is never called, so re-enabling
					// events relies on ArticleInputActivation or on code outside this callback.
					if (isCompleted == false)
					{
						ArticleDispClear();
						ArticleInputActivation();
						return;
					}

					try
					{
						// 変換キーコードの入力チェック（画面遷移中かどうかを取得）
						if (!vcHelper.TransitionKeyCodeInput())
						{
							AfterArticleInputProcess();
						}
					}
					catch (Exception e)
					{
						isCompleted = false;
						ArticleDispClear();
						ArticleInputActivation();
						vcHelper.ExceptionHandling(e);
					}

					// Runs on success and on failure so that the next-event lock taken in
					// ArticleInputOperation is always released.
					vcHelper.IsEnabledNextEvent(true);
				});
			}
			catch (Exception e)
			{
				ArticleDispClear();
				ArticleInputActivation();
				vcHelper.ExceptionHandling(e);
			}
		}

		private void AfterArticleInputProcess()
		{
			if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
			{
				var articleImageUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);

				if (vmodel.SystemSettings.SearchConditionShowPicture && articleImageUrl != "")
				{
					ArticleNameLabel.MaxLines = 4;
					ArticleBorder.IsVisible = true;
					ArticleImage.IsVisible = true;
					ArticleImage.Source = articleImageUrl;
				}
				else
				{
					ArticleBorder.IsVisible = false;
					ArticleImage.IsVisible = false;
					ArticleImage.Source = null;
				}

				if (vmodel.SystemSettings.ArticleCodeInputSearch)
				{
					ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.GetArticleCode();
					ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
				}
				else
				{
					ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
					ArticleCodeLabel.Text = vcHelper.GetArticleCode();
				}

				ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

				if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
				{
					AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
					AttentionMessageCommonLabel.IsVisible = true;
				}

				ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

				#region 数量の差し込み設定

				//⇒（1）数量あり　かつ　数量の差し込み指定のバーコードの場合、
				//格納バッファー
				if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
				{
					// A label-quantity barcode puts its package quantity into Quantity; it is
					// moved to a buffer and Quantity is reset to 0 so it is not taken as the
					// counted amount.
					vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
					vcHelper.resultDetail.Quantity = 0;
				}

				#endregion

				#region ロット差し込み設定


				//⇒（2）ＱＲ　か　ＧＳ１で読み込まれた場合、１次、２次ロット数をクリア
				if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
				{
					// QR and GS1 codes can carry the lots, so lot checks run here and the separate
					// lot steps are skipped. Any lot the warehouse or settings do not use is
					// cleared before the required checks run.
					CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
					string s = null;
					if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) // Lot1利用
					{
						if ((s = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1)) != "")
						{
							// Exceptions thrown here come out of the ArticleInputAsync callback,
							// where the caller clears the article and goes back to article input.
							throw new Exception(s);
						}
					}
					if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) // Lot2利用
					{
						if ((s = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2)) != "")
						{
							throw new Exception(s);
						}
					}

					if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) // Lot1利用
					{
						Lot1Entry.Text = vcHelper.resultDetail.Lot;
					}
					if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) // Lot2利用
					{
						Lot2Entry.Text = vcHelper.resultDetail.Lot2;
					}

					if (vmodel.SystemSettings.StockStateEntrySkip) //在庫状態入力スキップアシスト
					{
						QuantityInputActivation(true);
					}
					else
					{
						StockStatusInputActivation();
					}
				}
				else if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings)))
				{
					Lot1InputActivation();
				}
				else if ((CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings)))
				{
					Lot2InputActivation();
				}
				else if (vmodel.SystemSettings.StockStateEntrySkip) //在庫状態入力スキップアシスト
				{
					QuantityInputActivation(true);
				}
				else
				{
					StockStatusInputActivation();
				}

				#endregion

				// 次から入力が品名切替だったら次から入力をコードに切り替える
				if (vcHelper.articleInputMode == InputMode.ArticleName)
				{
					// Name search applies to one entry only; the next article goes back to the
					// mode set by ArticleCodeInputSearch.
					vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.ArticleName;
				}
			}
		}

		private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
		{
			try
			{
				Lot1Entry.HideSoftInputAsync(CancellationToken.None);
				vcHelper.Lot1Input(inputData, barType, (lot1, lot2, isGS1Input) =>
				{
					// 入力値が手入力ならビープ音再生
					if (!vcHelper.scanned)
					{
						vmodel.BeepOK();
					}

					//一次ロットに値をセットする
					Lot1Entry.Text = lot1;
					vcHelper.resultDetail.Lot = lot1;
					Lot1DisplayLabel.Text = lot1;
					if (isGS1Input)
					{
						//二次ロットに値をセットする
						Lot2Entry.Text = lot2;
						vcHelper.resultDetail.Lot2 = lot2;
						Lot2DisplayLabel.Text = lot2;

						//⇒（1）数量あり　かつ　数量の差し込み指定のバーコードの場合、
						//格納バッファー
						if (vcHelper.resultDetail.Quantity != 0)
						{
							vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
							vcHelper.resultDetail.Quantity = 0;
						}
					}
					afterInput(isGS1Input);
				}, () =>
				{
					Lot1Entry.Text = "";
				});
			}
			catch (Exception e)
			{

				Lot1Entry.Text = "";
				Lot1InputActivation();
				// Rethrown after the entry is reset so the surrounding PageStatusUpdate handler
				// can report the error.
				throw;
			}
		}

		private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
		{
			try
			{
				Lot2Entry.HideSoftInputAsync(CancellationToken.None);
				vcHelper.Lot2Input(inputData, bartype, lot =>
				{
					// 入力値が手入力ならビープ音再生
					if (!vcHelper.scanned)
					{
						vmodel.BeepOK();
					}

					//二次ロットに値をセットする
					Lot2Entry.Text = lot;
					vcHelper.resultDetail.Lot2 = lot;
					Lot2DisplayLabel.Text = lot;
					afterInput();
				});
			}
			catch (Exception e)
			{

				Lot2Entry.Text = "";
				Lot2InputActivation();
				throw;
			}
		}

		private void LocationInputProcess(string inputData, string bartype)
		{
			try
			{
				vcHelper.LocationInput(inputData, bartype, location =>
				{
					// 入力値が手入力ならビープ音再生
					if (!vcHelper.scanned)
					{
						vmodel.BeepOK();
					}

					//ロケーションテキストボックスに値をセットする
					LocationEntry.Text = location.LocationCode.CodeValue;
					vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;

					LocationDisplayLabel.Text = LocationEntry.Text;

				}, true);
			}
			catch (Exception e)
			{
				LocationEntry.Text = "";
				LocationInputActivation();
				throw;
			}
		}

		private async void StockStatus_ShowList(object sender, EventArgs e)
		{
			List<string> list = new List<string>();

			vcHelper.stockStatusList.ForEach(c => list.Add(c.Code.CodeValue + " " + c.Name));
			string[] arraylist = list.ToArray();

			var selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);

			// The cancel result is matched by its label text, so a stock status listed exactly as
			// "キャンセル" could not be picked.
			if (selected != null && selected != "キャンセル")
			{
				var result = arraylist.FirstOrDefault(chk => chk.ToString() == selected);  //一致したものを選択
				StockStatusEntry.Text = result.ToString();

				Thread.Sleep(400);
				// The delay and the Task.Run around PopAsync let the action sheet finish closing
				// before this page is popped; the task is not awaited, so any failure in PopAsync
				// is not observed here.
				var taskPopAsync = Task.Run(async () => await PopAsync());
			}
		}

		private void StockStatusPicker_Completed(int stockStatusIndex)
		{
			try
			{
				// The entry shows only the status name while the detail stores its code; an index
				// outside stockStatusList throws and goes to the handler, which pops the page.
				StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
				vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;
				PageStatusUpdate(EL_InputCompleted);
			}
			catch (Exception e)
			{
				vcHelper.ExceptionHandling(e, () =>
				{
					PopAsync();
				});
			}
		}

		private void QuantityInputProcess(string inputData, string barType)
		{
			vcHelper.QuantityInput(inputData, barType, quantity =>
			{
				// 入力値が手入力ならビープ音再生
				if (!vcHelper.scanned)
				{
					vmodel.BeepOK();
				}

				QuantityEntry.Text = quantity.ToString();
				QuantityDisplayLabel.Text = quantity.ToString();

				//手入力で運用カラムに値がある場合は確認メッセージを出力
				if (((InventorySlipDetail)vcHelper.resultDetail).InventoryHTQuantity != 0)
				{
					QuantityEntry.HideSoftInputAsync(CancellationToken.None);
					QuantityConfirmActivation();
				}
				else
				{
					RegistInventory(false);
				}
			});
		}

		private void QuantityInputAssist()
		{
			try
			{
				TransitionButtonEnabled(false);
				// サブスレッドで処理を実行
				var task = Task.Run(() =>
				{
					// メインスレッドで処理を実行
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						// 数量入力支援ページのインスタンスを作って値をセットしてからプッシュする
						QuantityInputPage page = new QuantityInputPage();
						page.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
						page.ArticleUnit = vcHelper.resultDetail.Article.Unit;

						// ページ遷移するとこの処理を抜ける。Awaitはインジケーターとか表示したい場合に指定する
						await Navigation.PushAsync(page, false); // 遷移先でPopしてきても戻ってこない

						// ページが閉じられたとき（Popされて前ページへ遷移するとき）の処理を定義
						page.Disappearing += (sender, e) =>
						{
							// After an automatic logout the page is already being torn down, so
							// its results are ignored.
							if (AutoLogoutManager.IsAutoLogOut) 
							{
								return;
							}

							// 入力支援ページの合計数が0個より大きいとき
							if (page.TotalQuantity > 0)
							{
								// 合計数の値をセットして枚数入力確認に戻る
								QuantityEntry.Text = page.TotalQuantity.ToString();
								pageStatus = PageStatus.QuantityInput;
								EnableControls(pageStatus);
							}

							// 入力支援ページの合計数をリセットする
							page.PackagedQuantity = "";
							page.TotalQuantity = 0;
						};
						page.AfterDisappearing = () =>
						{
							if (AutoLogoutManager.IsAutoLogOut)
							{
								return;
							}

							// メインスレッドで処理を実行
							MainThread.BeginInvokeOnMainThread(async () =>
							{
								// 再入力ボタンを押下されるとキーボタンを開くようにしている
								// Task.Delayを実行しても、「Popされて前ページへ遷移するとき」の処理が実行されない
								// ページ閉吉際にカーソル位置だけリセットしても、あくまで裏の処理なのでカーソル位置だけリセットされる
								// それを防止するんためTask.Delayを実行してから、カーソル位置をリセットする
								await Task.Delay(500);

								//数量テキストボックスのカーソル位置を0にする
								QuantityEntry.CursorPosition = 0;
								//数量テキストボックスのカーソル位置の長さの全長を選択状態にする
								QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
								//数量テキストボックスにフォーカスする
								vcHelper.QuantitySetFocus(QuantityEntry);
							});
						};

						// ページ遷移で間髪されているため
						await Task.Delay(1000).ContinueWith((_) =>
						{
							// ボタンを活性化させる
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
				// Exceptions only reach this point while Task.Run is being set up; failures inside
				// the main-thread callback do not come back here.
				TransitionButtonEnabled(true);
				throw;
			}
		}

		/// <summary>
		///　在庫登録
		/// </summary>
		/// <param name="isOverWrite"></param>
		private void RegistInventory(bool isOverWrite)
		{
			try
			{
				Quantity inQty = 0;
				// HT実棚に読んだ数量を肯定形にする
				vcHelper.QuantityInput(QuantityEntry.Text, "", qty =>
				{
					inQty = qty;
				});
				//肯定形の数量
				var reslutQty = ((InventorySlipDetail)vcHelper.resultDetail).InventoryHTQuantityisNull ? 0 : ((InventorySlipDetail)vcHelper.resultDetail).InventoryHTQuantity;
				//上書きなら肯定形のみ、追加ならHT実棚＋入力した数量を合計数にセットする
				Quantity sumQty = isOverWrite ? inQty : inQty + reslutQty;

				// 「現品数で検索する」が有効、かつ合計数が論理在庫(現品)数と一致しない場合は警告
				if (!vmodel.SystemSettings.ShowInventoryLogicalQuantity && vcHelper.resultDetail.Quantity != sumQty)
				{
					//警告メッセージ
					var wordingQty = "合計数が論理(現品)数と一致していません。\n登録しますか？\n";
					if (!isOverWrite)//上書きでなかったらHT実棚も表示する
					{
						wordingQty += $"HT実棚　= {reslutQty}\n";
					}
					wordingQty += $"数量　　= {inQty}\n";
					wordingQty += $"合計数　= {sumQty}";
					vcHelper.ShowWarningMessage("警告", wordingQty, () =>
					{
						// Only the newly entered quantity is stored, not the total; IsExclude
						// carries the overwrite choice, so whatever saves the record has to apply
						// the add or overwrite itself.
						vcHelper.resultDetail.Quantity = inQty;
						((InventorySlipDetail)vcHelper.resultDetail).IsExclude = isOverWrite;
						RegistHT();
						vmodel.BeepRegister();
						PageStatusUpdate(EL_Register);
					}, () =>
					{
						return; //キャンセルで何もしない
					}, "はい", "いいえ");
				}
				// 一致する場合、登録処理
				else
				{
					// 数量を入力値に書き換える
					vcHelper.resultDetail.Quantity = inQty;
					((InventorySlipDetail)vcHelper.resultDetail).IsExclude = isOverWrite;
					RegistHT();
					vmodel.BeepRegister();
					PageStatusUpdate(EL_Register);
				}
			}
			catch (Exception e)
			{
				vcHelper.ExceptionHandling(e);
			}
		}

		#region ボタン押下処理

		/// <summary>
		/// 入力画面のハードキー戻る対応
		/// </summary>
		/// <returns></returns>
		protected override bool OnBackButtonPressed()
		{
			// The hardware back key is ignored, so the only way to go back is BackButton and the
			// state machine.
			return true;
		}
		private void BackButton_Clicked(object sender, EventArgs e)
		{
			PageStatusUpdate(EL_Back);
		}

		private void InputSwitchButton_Clicked(object sender, EventArgs e)
		{
			// 品目入力の時のみ実行する
			if (pageStatus == PageStatus.ArticleInput)
			{
				PageStatusUpdate(EL_InputChange);
			}
		}

		private void SwitchButton_Clicked(object sender, EventArgs e)
		{
			// 在庫状態入力の場合、ボタンの動きを変更
			if (pageStatus == PageStatus.StockStatusInput)
			{
				StockStatus_ShowList(sender, e);
				return;
			}

			// 数量入力の場合、ボタンの動きを変更
			if (pageStatus == PageStatus.QuantityInput)
			{
				PageStatusUpdate(EL_Assist);
			}
		}

		private void RedoButton_Clicked(object sender, EventArgs e)
		{
			//ロット１→各入力へフォーカスする
			if (pageStatus == PageStatus.LocationInput || pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input)
			{
				PageStatusUpdate(EL_Assist);
				return;
			}

			// 数量上書き
			if (pageStatus == PageStatus.QuantityConfirm)
			{
				PageStatusUpdate(EL_QuantityOverWrite);
			}
		}

		private void SkipButton_Clicked(object sender, EventArgs e)
		{
			string PageElement = EL_Skip;

			// 数量入力の場合、数量を足せる
			if (pageStatus == PageStatus.QuantityConfirm)
			{
				PageElement = EL_QuantityAdd;
			}

			PageStatusUpdate(PageElement);
		}

		private void ScanButton_Clicked(object sender, EventArgs e)
		{
			var input = GetCurrentEntry();
			if (input != null)
			{
				input.HideSoftInputAsync(CancellationToken.None);
			}

			vcHelper.ShowScannerPage(false);
		}

		private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
		{
			StockStatus_ShowList(sender, e);
		}
		#endregion

		/// <summary>
		/// 前提：
		/// 入力要素で入力されるとき(入力画面に遷移するボタンがクリックされるときも含む)には
		/// パフォーマンスが落ちないようにしたいので、可能な限り入力要素はPageElement_TextChanged内部で制御する。
		/// また、全ての入力要素は常にTextプロパティが値の更新をしている前提とする。
		/// </summary>
		/// <param name="element">オペレーション発火時点の要素</param>
		public void PageStatusUpdate(string element = "")
		{
			try
			{
				// The flag is always cleared in finally, even when an operation throws, so later
				// events are not treated as if they were raised inside an update.
				vcHelper.isPageStatusUpdate = true;
				// 現在のフォーカスに対して、表示、活性状態制御のオペレーションを決定する。
				switch (this.pageStatus)
				{
					case PageStatus.LocationInput:
						LocationInputOperation(element);
						break;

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

					case PageStatus.QuantityInput:
						QuantityInputOperation(element);
						break;

					case PageStatus.QuantityConfirm:
						QuantityConfirmOperation(element);
						break;
				}
			}
			catch (Exception e)
			{
				vcHelper.ExceptionHandling(e);
			}
			finally
			{
				AutoLogoutManager.UpdateAutoLogoutTimer();
				this.vcHelper.isPageStatusUpdate = false;
			}
		}

		private void LocationInputOperation(string element)
		{
			try
			{
				if (element == EL_InputCompleted || element == EL_Skip || element == EL_Back)
				{
					// Steps that move the state take the next-event lock first; if it is already
					// taken the event is dropped, which blocks double submits while async input is
					// still running.
					if (!vcHelper.IsEnabledNextEvent(false))
					{
						return;
					}
				}

				switch (element)
				{
					// 入力要素の値に変更が入る操作は頻発して発生するため、表示非表示や戻り値の判定などのコスト高な操作を含むことはやめる。
					case EL_TextChange:
						// TextChanged fires on every keystroke, so only the scan button's
						// visibility is updated; with ScanButtonOff that is skipped too.
						if (vmodel.ScanButtonOff)
						{
							break;
						}

						// スキャンボタン表示
						LocationScanButton.IsVisible = LocationEntry.Text == "";
						break;

					case EL_InputScan:
						LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
						ArticleInputActivation();
						break;

					// Entryの入力完了時のイベント
					case EL_InputCompleted:
						this.LocationInputProcess(LocationEntry.Text, "");
						ArticleInputActivation();
						break;

					case EL_Assist:
						string message = "";
						// 初期ロケーション設定
						if (!initialLocationSetting)
						{
							//データを読み込んだ直後はロケーションの初期値はなしの状態になっている
							message = "ロケーションの都度入力に\n切り替えますか？";
						}
						else
						{
							//データを読み込んだ直後はロケーションの初期値はなしの状態になっている
							message = "ロケーション(前回値)の自動入力に\n切り替えますか？";
						}
						// 入力アシスト
						vcHelper.ShowWarningMessage("確認", message, () =>
						{
							// OKならオプションを反転して設定を更新する
							if (!initialLocationSetting) // データを読み込んだ直後はロケーションの初期値はなしの状態になっている
							{
								//データを読み込んだ直後だったら都度入力にしたいのでロケーションの初期値を削除
								locationCodeDefault = "";
							}

							LocationEntry.Text = "";
							LocationDisplayLabel.Text = "";

							// オプションを反転して設定を更新する
							initialLocationSetting = !initialLocationSetting;
							DispLocationSetting();
							SaveDefaultValues();
						}, () =>
						{
							return; //キャンセルで何もしない
						}, "はい", "いいえ");
						break;

					case EL_Skip:
						// ロケーション入力のスキップはロケーションの and ロケーションの設定が都度入力の時に有効。
						LocationEntry.HideSoftInputAsync(CancellationToken.None);
						// On skip, the previous location fills in only when auto-fill is on and
						// HT_LocationDefault is not Nothing; in every other case an empty location
						// is submitted.
						if (!initialLocationSetting
							// EL_Skipで（初期入力を）常に適応する動きになっているので、移動前ロケーションの設定を合わせて持つようにする   or,  HT_LocationDefaultの設定が都度入力の時
							|| vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.Nothing)
						{
							LocationEntry.Text = "";
						}
						else
						{
							LocationEntry.Text = locationCodeDefault;
						}

						LocationInputProcess(LocationEntry.Text, "");
						ArticleInputActivation();
						break;

					case EL_Back:
						PopAsync();
						break;
				}
			}
			catch (Exception e)
			{
				vcHelper.ExceptionHandling(e);
			}
		}
		private void ArticleInputOperation(string element)
		{
			try
			{
				if (element == EL_InputCompleted || element == EL_Skip || element == EL_Back)
				{
					if (!vcHelper.IsEnabledNextEvent(false))
					{
						return;
					}
				}

				switch (element)
				{
					// 入力要素の値に変更が入る操作は頻発して発生するため、表示非表示の計算などのコスト高な操作を含むことはやめる。
					case EL_TextChange:
						if (vmodel.ScanButtonOff)
						{
							break;
						}

						// スキャンボタン表示
						ArticleScanButton.IsVisible = ArticleEntry.Text == "";
						break;

					case EL_InputScan:
						ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
						break;

					case EL_InputCompleted:
						ArticleInputProcess(ArticleEntry.Text, "");
						break;

					case EL_InputChange:
						vcHelper.articleInputMode = vcHelper.articleInputMode.NextInputMode(vmodel.SystemSettings.DisplayArticleCode);
						vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
						ArticleInputActivation();
						break;

					case EL_Article_Select: // コード入力モードで品目コードが手入力で入力されたとき
						AfterArticleInputProcess();
						break;

					case EL_Back:
						// Back goes to location input only when locations are in use; otherwise it
						// leaves the page.
						if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
						{
							ArticleEntry.Text = "";
							if (vcHelper.articleInputMode == InputMode.ArticleName)
							{
								vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.ArticleName;
							}
							LocationInputActivation();
						}
						else
						{
							PopAsync();
						}
						break;
				}
			}
			catch (Exception e)
			{
				vcHelper.ExceptionHandling(e);
			}
		}
	}
}
