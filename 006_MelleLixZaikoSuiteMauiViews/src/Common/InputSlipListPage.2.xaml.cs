using System.ComponentModel;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.Maui.Views.Menu;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace MelleLix.ZaikoSuite.Maui.Views.Common
{
    public partial class InputSlipListPage : ContentPage, IBasePage
    {
        // スリップ処理モード
        enum Mode
        {
            ArrivalResult,      // 入荷実績
            ArrivalReturn,      // 入荷返品
            ShipmentResult,     // 出荷実績
            ShipmentReturn,     // 出荷返品
            ShipmentWarehouse,  // 倉庫間出荷
            LocationMove,       // 移動
            StatusChange,       // 在庫状態変更
        }

        // スリップ明細画面状態
        enum PageStatus
        {
            SlipDetailBrowse,
        }

        /// <summary>
        /// 明細情報作成
        /// </summary>
        /// <param name="slip"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private SlipDetailItem createNewItem(SlipDetail slip, int index)
        {
            var item = new SlipDetailItem()
            {
                Index = index,
                QuantityRowCount = operatingMode == Mode.LocationMove || operatingMode == Mode.StatusChange ? 1 : 0
            };
            item.BorderRowCount = item.QuantityRowCount + 1;

            item.DetailNo = slip.DetailNo.ToString() ?? "";
            var image = CommonFunc.GetArticleImageURL(slip.Article);
            if (image != "" && vmodel.SystemSettings.SearchConditionShowPicture)
            {
                item.ArticleImageVisible = true;
                item.ArticleImage = image;
            }

            // The search setting swaps which code is the key and which is secondary. With
            // ArticleCodeInputSearch on, the article code is the key and the barcode is shown
            // beside it.
            item.KeyCode = vmodel.SystemSettings.ArticleCodeInputSearch ? slip.Article.ArticleCode.CodeValue : slip.Article.Barcode.CodeValue;
            item.ArticleCode = vmodel.SystemSettings.ArticleCodeInputSearch ? slip.Article.Barcode.CodeValue : slip.Article.ArticleCode.CodeValue;
            // KeyCodeが空の場合は下記が発生する
            // 　・FlexLayoutにFlexLayout.BasisPropertyが定義されていない
            // → KeyCode、ArticleCodeのどちらかには文字列を入れる処理にしたうえで、元の文字列に空を代入
            if (item.KeyCode == "")
            {
                item.KeyCode = " ";
            }
            if (item.ArticleCode == "")
            {
                item.ArticleCode = " ";
            }
            item.ArticleCodeVisible = vmodel.SystemSettings.DisplayArticleCode;
            item.ArticleName = slip.Article.ShortNameOrCombinedName;
            // Without a picture the name gets 2 lines, with a picture 4, since the picture makes
            // the row taller.
            item.ArticleNameMaxLines = item.ArticleImageVisible ? 4 : 2;

            var lotVisible = false;
            var locationVisible = false;
            var lot1 = "";
            var lot2 = "";
            var location = "";

            // 「移動」モードの場合は『ロケーション → 変更後ロケーション』をロケーションに表示
            var str2 = "";
            // The "from → to" form is used only when the detail really is a TransferSlipDetail.
            // Otherwise even LocationMove falls back to the plain location.
            if (operatingMode == Mode.LocationMove && slip is TransferSlipDetail)
            {
                var tran = slip as TransferSlipDetail;
                str2 = $"{tran.Location} → {tran.ChangedLocation}";
            }
            else
            {
                str2 = slip.Location.ToString();
            }

            // When locations are off, the location column is reused for a single lot, while both
            // lots together still go in the lot columns. SetUIItems uses the same branching for
            // the header titles, so the two must change together.
            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    lotVisible = true;
                    lot1 = slip.Lot;
                    lot2 = CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? slip.Lot2 : "";
                }
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    lotVisible = true;
                    lot1 = slip.Lot2;
                }
                locationVisible = true;
                location = str2;
            }
            else
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    lotVisible = true;
                    lot1 = slip.Lot;
                    lot2 = slip.Lot2;
                }
                else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    locationVisible = true;
                    location = slip.Lot;
                }
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    locationVisible = true; 
                    location = slip.Lot2;
                }
            }
            // Lot1Visible and Lot2Visible are only ever cleared here, never set true, so they keep
            // whatever the item initialised them to when lots are in use.
            if (!lotVisible)
            {
                item.Lot1Visible = false;
                item.Lot2Visible = false;
            }
            // Lot1,Lot2,locationのどれかには文字列を入れる処理にしたうえで、元の文字列に空を代入
            if (lot1 == "") lot1 = " ";
            if (lot2 == "") lot2 = " ";
            if (location == "") location = " ";

            item.Lot1 = lot1;
            item.Lot2 = lot2;
            item.Location = location;
            item.LocationVisible = locationVisible;

            item.Quantity = slip.Quantity.ToString();
            item.QuantityVisible = true;
            item.Unit = slip.Article.Unit;
            item.UnitVisible = true;

            // An empty status code falls back to a placeholder with code "00", which is drawn
            // without a coloured background. A non-empty code missing from
            // stockStatusAllObjectList makes First throw, and the item is not built.
            var stockStatus = slip.StockStatus.Code.CodeValue != "" ? stockStatusAllObjectList.First(x => x.StockStatusCode.CodeValue == slip.StockStatus.Code.CodeValue) : new StockStatus { Code = { CodeValue = "00" } };
            if (operatingMode == Mode.StatusChange)
            {
                // In StatusChange mode the location cell is hidden only when neither a location
                // nor a lot took its place. This matches the header rule in SetUIItems.
                if(!locationVisible && !CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    item.LocationVisible = false;
                }
                item.StockStatus = stockStatus.ToString();
                if (stockStatus.Code.CodeValue != "00")
                {
                    item.StockStatusBackGround = new Color(stockStatus.ColorR, stockStatus.ColorG, stockStatus.ColorB);
                }

                StockStatus stockStatusChange = null;
                if (slip is TransferSlipDetail)
                {
                    var transfer = slip as TransferSlipDetail;
                    if (transfer.ChangedStockStatus.Code.CodeValue != "")
                    {
                        // First throws when the changed status code is not in
                        // stockStatusAllObjectList. An empty changed code falls through to the
                        // "00" placeholder below.
                        stockStatusChange = stockStatusAllObjectList.First(x => x.StockStatusCode.CodeValue == transfer.ChangedStockStatus.Code.CodeValue);
                    }
                };
                if (stockStatusChange == null)
                {
                    stockStatusChange = new StockStatus { Code = { CodeValue = "00" } };
                }
                item.StockStatusChange = stockStatusChange.ToString();
                item.StockStatusChangeVisible = true;
                if (stockStatusChange.Code.CodeValue != "00")
                {
                    item.StockStatusChangeBackGround = new Color(stockStatusChange.ColorR, stockStatusChange.ColorG, stockStatusChange.ColorB);
                }
            }
            else
            {
                item.StockStatus = stockStatus.ToString();
                // The status cell follows its header. SetUIItems clears the header text for modes
                // and settings without a status column, so it must run before items are built.
                item.StockStatusVisible = StockStatusTitleLabel.Text != "";
                if (stockStatus.Code.CodeValue != "00")
                {
                    item.StockStatusBackGround = new Color(stockStatus.ColorR, stockStatus.ColorG, stockStatus.ColorB);
                }
            }
            return item;
        }

        /// <summary>
        /// グリッドタップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridTapped(object sender, EventArgs e)
        {
            var grid = (Grid)sender;
            // A tap toggles focus, and the background colour is swapped to match.
            if (grid.IsFocused)
            {
                grid.BackgroundColor = vmodel.GetResourceDictionaryColors("BarcodeScanner_BackColor");
                grid.Unfocus(); // フォーカスを解除
            }
            else
            {
                grid.BackgroundColor = vmodel.GetResourceDictionaryColors("Transparent");
                grid.Focus(); // フォーカスをセット
            }
        }

        private void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ３つ目以降の入力画面では画面遷移時にプロパティ変更通知が飛んでくる可能性あり
            var mainPage = Application.Current.MainPage as AppShell;
            // Notifications are ignored unless this page is the shell's current page and has
            // finished loading. This keeps a function key pressed on another screen from acting
            // here.
            if (mainPage == null || mainPage?.CurrentPage != this || !isLoaded)
            {
                return;
            }

            if (e.PropertyName == nameof(vmodel.FunctionKey))
            {
                switch (vmodel.FunctionKey)
                {
                    case "F1":      // 「戻る」ファンクションキー押下
                        // A function key acts only when its on-screen button is visible, so hidden
                        // actions can't be reached by key.
                        if (BackButton.IsVisible)
                        {
                            BackButton_Clicked(null, null);
                        }
                        break;

                    case "F3":      // 「削除」ファンクションキー押下
                        if (DeleteButton.IsVisible)
                        {
                            DeleteButton_Clicked(null, null);
                        }
                        break;

                    case "F4":      // 「修正」ファンクションキー押下
                        if (CopyButton.IsVisible)
                        {
                            CopyButton_Clicked(null, null);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// イベントハンドラの設定
        /// </summary>
        private void SetEventHandler()
        {
            // 戻るボタン
            BackButton.Clicked += BackButton_Clicked;
            // 明細切替
            SwitchButton.Clicked += SwitchButton_Clicked;
            // 削除
            DeleteButton.Clicked += DeleteButton_Clicked;
            // 修正
            CopyButton.Clicked += CopyButton_Clicked;
            // βままだとイメージにスタイルが適応しないのでラベルを別に配置
            var gesture = new TapGestureRecognizer();
            // The same handlers are attached to the labels, so tapping the caption works like
            // tapping the button.
            gesture.Tapped += BackButton_Clicked;
            BackLabel.GestureRecognizers.Add(gesture);
            gesture = new TapGestureRecognizer();
            gesture.Tapped += SwitchButton_Clicked;
            SwitchLabel.GestureRecognizers.Add(gesture);
            gesture = new TapGestureRecognizer();
            gesture.Tapped += DeleteButton_Clicked;
            DeleteLabel.GestureRecognizers.Add(gesture);
            gesture = new TapGestureRecognizer();
            gesture.Tapped += CopyButton_Clicked;
            CopyLabel.GestureRecognizers.Add(gesture);
            // 選択時処理
            DetailCollectionView.SelectionChanged += OnCollectionViewSelectionChanged;
            DetailCollectionView.ItemFocusChanged += OnCollectionViewItemFocusChanged;
        }

        /// <summary>
        /// スクロール中処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnCollectionViewScrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            CollectionView collectionView = (CollectionView)sender;

            if (collectionView.ItemsSource != null)
            {
                // 現在のアイテム数取得
                int itemsCount = collectionView.ItemsSource.Cast<object>().Count();

                int threshold = 0;  // 余りアイテム数（トリガー）
                // スクロール下
                if (e.VerticalDelta > 0 && (e.LastVisibleItemIndex + 1 - itemsCount) >= threshold)
                {
                    addDisplayRow();
                }
                // スクロール上
                else if (e.VerticalDelta < 0 && e.FirstVisibleItemIndex <= threshold)
                {
                    insertDisplayRow();
                }
            }
        }

        /// <summary>
        /// 戻る（ハードウェアボタン）ボタン押下判定処理
        /// </summary>
        /// <returns>
        /// true : Base.OnBackButtonPressed() を実行しない。
        /// false : Base.OnBackButtonPressed() を実行する。
        /// </returns>
        protected override bool OnBackButtonPressed()
        {
            // Returning true swallows the hardware back key. Leaving the page goes only through
            // the Back button or F1.
            return true;
        }

        /// <summary>
        /// 「戻る」ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Unsubscribing before leaving stops later view-model notifications from reaching this
            // page once it is off screen.
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;
            PageStatusUpdate("EL_Back");
        }

        /// <summary>
        /// 「明細切替」ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 「削除」ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteButton_Clicked(object sender, EventArgs e)
        {
            PageStatusUpdate("EL_Delete");
        }

        /// <summary>
        /// 「修正」ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyButton_Clicked(object sender, EventArgs e)
        {
            // ヘッダー選択されている場合
            if (isHeaderSelect)
            {
                PageStatusUpdate("EL_Assist");
            }
            else
            {
                PageStatusUpdate("EL_InputCompleted");
            }
        }

        /// <summary>
        /// 画面状態更新
        /// </summary>
        /// <param name="element">イベント情報</param>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                // The flag is set for the whole update and cleared in finally, so it is reset even
                // when an operation throws.
                vcHelper.isPageStatusUpdate = true;
                switch (pageStatus)
                {
                    case PageStatus.SlipDetailBrowse:
                        SlipDetailBrowseOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>
        /// ヘルプ：スリップ明細参照状態
        /// </summary>
        /// <param name="element"></param>
        private void SlipDetailBrowseOperation(string element)
        {
            try
            {
                // 明細読込
                if (element == "EL_InputCompleted" || element == "EL_Back" || element == "EL_Assist")
                {
                    // Only navigation-type events are gated by IsEnabledNextEvent. Delete first
                    // asks for confirmation, so it skips the gate.
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_InputCompleted":          // 「確定」ボタン押下
                        {
                            if (selectedSlipDetail == null)
                            {
                                // This is thrown into the catch below, so the user sees it as an
                                // error dialog rather than a crash.
                                throw new Exception("明細が選択されていません");
                            }

                            vmodel.BeepOK();
                            string viewModelString = GetViewModelString();
                            // The chosen detail is stored under the view-model key only when the
                            // key is non-empty. Otherwise the page closes without handing back a
                            // detail.
                            if (viewModelString != "")
                            {
                                vmodel.SlipDetailDict[viewModelString] = selectedSlipDetail;
                            }
                            PopAsync();
                            // This blocks the calling thread for 300 ms after the pop is started.
                            Task.Delay(300).Wait();
                        }
                        break;

                    case "EL_Delete":          // 「削除」ボタン押下
                        {
                            if (selectedSlipDetail == null)
                            {
                                throw new Exception("明細が選択されていません");
                            }

                            // Deletion runs only in the "はい" callback. "いいえ" does nothing and
                            // keeps the page as it is.
                            vcHelper.ShowWarningMessage("警告", "選択した明細を削除します。",
                                    () =>
                                    {
                                        // 削除処理
                                        SlipDetailDelete();
                                    },
                                    () =>
                                    {

                                    }, "はい", "いいえ");
                        }
                        break;

                    case "EL_Assist":          // 「補助」ボタン押下
                        {
                            vmodel.BeepOK();
                            TransitionHeaderEdit();
                        }
                        break;

                    case "EL_Back":            // 「戻る」ボタン押下
                        {
                            PopAsync();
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
        /// 読込状態からファンクション更新する場合
        /// </summary>
        private void SelectActivation()
        {
            pageStatus = PageStatus.SlipDetailBrowse;
        }

        /// <summary>
        /// エラーハンドリング
        /// </summary>
        /// <param name="ex"></param>
        private void ExceptionHandling(Exception ex, bool closePage = false)
        {
            // エラータイトル
            string errTitle = "エラー";
            string errMessage = "";
            // エラーメッセージを取得
            if (!vcHelper.GetErrorMessage(ex, ref errTitle, ref errMessage))
            {
                // When no mapped message is found, the inner exception's text is preferred, since
                // a wrapped exception carries the underlying cause.
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            var err = new ErrInfo();
            // If the text matches a known error code, the implemented message for that code
            // replaces it.
            var code = ErrInfo.Code(errMessage);
            // コードが検索できたらメッセージを実装コードから取得
            if (code != ErrInfo.ErrCode.E_OK)
            {
                errMessage = err.Message(code);
            }

            // エラーメッセージ表示
            vcHelper.ShowErrorMessage(errTitle, errMessage, async () =>
            {
                // Login-conflict messages are matched by their text and lead to logout before any
                // other handling. The menu route below is for result or session errors, including
                // ones wrapped by the REST layer and identified by the original type name.
                if (errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    await Navigation.PushAsync(new LogoutPage(), false);
                    return;
                }

                // 端末処理結果例外またはセッション切れ例外の場合、メニュー画面に遷移する
                if (ex is MobileResultException ||
                    ((ex.InnerException as RestApiException)?.OriginalTypeName == typeof(MobileResultException).Name))
                {
                    await Navigation.PushAsync(new MenuPage(), false);
                    return;
                }

                // 画面を閉じる
                if (closePage)
                {
                    PopAsync();
                }
            });
        }

        /// <summary>
        /// 画面項目設定
        /// </summary>
        private void SetUIItems()
        {
            // タイトル
            switch (operatingMode)
            {
                case Mode.ArrivalResult:       // 入荷実績
                    TitleLabel.Text = "入荷実績 - 入力中";
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusTitleLabel.Text = "状態";
                        StockStatusTitleLabel.IsVisible = true;
                    }
                    else
                    {
                        // An empty title marks the status column as off. createNewItem reads this
                        // text to decide whether each row shows its status.
                        StockStatusTitleLabel.Text = "";
                    }
                    break;
                case Mode.ArrivalReturn:       // 入荷返品
                    TitleLabel.Text = "入荷返品 - 入力中";
                    break;
                case Mode.ShipmentResult:       // 出荷実績
                    TitleLabel.Text = "出荷実績 - 入力中";
                    if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                    {
                        StockStatusTitleLabel.Text = "状態";
                        StockStatusTitleLabel.IsVisible = true;
                    }
                    else
                    {
                        StockStatusTitleLabel.Text = "";
                    }
                    break;
                case Mode.ShipmentReturn:       // 出荷返品
                    TitleLabel.Text = "出荷返品 - 入力中";
                    break;
                case Mode.ShipmentWarehouse:       // 倉庫間出荷
                    TitleLabel.Text = "倉庫間出荷 - 入力中";
                    break;
                case Mode.LocationMove:       // 移動
                    TitleLabel.Text = "移動 - 入力中";
                    break;
                case Mode.StatusChange:       // 在庫状態変更
                    TitleLabel.Text = "在庫状態変更 - 入力中";
                    StockStatusTitleLabel.IsVisible = false;
                    StockStatusChangeTitleLabel.IsVisible = true;
                    break;
            }

            // 数量
            if (operatingMode == Mode.StatusChange)
            {
                QuantityTitleLabel.IsVisible = false;
                StatusChangeQuantityTitleLabel.Text = ItemName.Instance[Items.数量];
                StatusChangeQuantityTitleLabel.IsVisible = true;
            }
            else
            {
                QuantityTitleLabel.Text = ItemName.Instance[Items.数量];
            }

            var lot1Name = "";
            var lot2Name = "";
            var locationName = "";
            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    lot1Name = ItemName.Instance[Items.ロット1];
                    lot2Name = CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? ItemName.Instance[Items.ロット2] : "";
                }
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    lot1Name = ItemName.Instance[Items.ロット2];
                }
                locationName = ItemName.Instance[Items.ロケーション];
            }
            else
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    lot1Name = ItemName.Instance[Items.ロット1];
                    lot2Name = ItemName.Instance[Items.ロット2];
                }
                else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    locationName = ItemName.Instance[Items.ロット1];
                }
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    locationName = ItemName.Instance[Items.ロット2];
                }
            }
            if (lot1Name == "" && lot2Name == "")
            {
                // Both lot headers are hidden together only when neither has a name. Otherwise an
                // empty second header is kept to hold the column.
                Lot1TitleLabel.IsVisible = Lot2TitleLabel.IsVisible = false;
            }
            Lot1TitleLabel.Text = lot1Name;
            Lot2TitleLabel.Text = lot2Name;

            if (operatingMode == Mode.LocationMove)
            {
                LocationMoveTitleLabel.Text = locationName;
                LocationMoveTitleLabel.IsVisible = true;
                LocationTitleLabel.IsVisible = false;
            }
            else
            {
                LocationTitleLabel.Text = locationName;
                LocationMoveTitleLabel.IsVisible = false;
                if (operatingMode == Mode.StatusChange)
                {
                    // In StatusChange mode the location header is hidden only when no location or
                    // lot uses that column. Unit is never shown in this mode.
                    if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        !CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        !CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationTitleLabel.IsVisible = false;
                    }
                    UnitTitleLabel.IsVisible = false;
                }
                else
                {
                    LocationTitleLabel.IsVisible = true;
                }
            }

            // 削除
            DeleteLabel.Text = "削除";
            // 修正
            CopyLabel.Text = "修正";

            // SLIP画面ヘッダー部
            SetHeaderInfoLayout(operatingMode, ResultSlip);

            // フッターボタン（戻る）
            vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
            // フッターボタン（明細切替）
            vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
            // フッターボタン（削除）
            vcHelper.SetFooterMenuBackColor(DeleteButton, DeleteLabel, 3);
            // フッターボタン（修正）
            vcHelper.SetFooterMenuBackColor(CopyButton, CopyLabel, 4);
        }
    }
}
