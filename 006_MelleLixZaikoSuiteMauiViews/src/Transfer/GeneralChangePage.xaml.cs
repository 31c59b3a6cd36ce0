using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Common.ErrInfo;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Binder;
using Microsoft.Maui.Graphics;
using MelleLix.ZaikoSuite.Maui.Services;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

public partial class GeneralChangePage : IBasePage
{
    private void SetEventHandler()
    {
        // Entryのイベントハンドラ設定
        List<Entry> entryList = [
            InputEntry,
            InputDummyEntry
        ];
        foreach (Entry entry in entryList)
        {
            entry.TextChanged += (sender, e) =>
            {
                // Text set by PageStatusUpdate itself raises TextChanged as well; this flag stops
                // those changes from firing another status update.
                if (!vcHelper.isPageStatusUpdate)
                {
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

        // 倉庫ロケーションが使用される場合はラベルタッチ
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            TapGestureRecognizer LocationLabelTap = new();
            LocationLabelTap.Tapped += LocationDisplayLabel_Touch;
            LocationDisplayLabel.GestureRecognizers.Add(LocationLabelTap);
            TapGestureRecognizer DestLocationLabelTap = new();
            DestLocationLabelTap.Tapped += DestLocationDisplayLabel_Touch;
            DestLocationDisplayLabel.GestureRecognizers.Add(DestLocationLabelTap);
        }
        TapGestureRecognizer StockStatusStartLabelTap = new();
        StockStatusStartLabelTap.Tapped += StockStatusStartDisplayLabel_Touch;
        StockStatusStartDisplayLabel.GestureRecognizers.Add(StockStatusStartLabelTap);
        TapGestureRecognizer StockStatusEndLabelTap = new();
        StockStatusEndLabelTap.Tapped += StockStatusEndDisplayLabel_Touch;
        StockStatusEndDisplayLabel.GestureRecognizers.Add(StockStatusEndLabelTap);
        TapGestureRecognizer QuantityLabelTap = new();
        QuantityLabelTap.Tapped += QuantityDisplayLabel_Touch;
        QuantityDisplayLabel.GestureRecognizers.Add(QuantityLabelTap);

        TapGestureRecognizer StockStatusEntry2Tap = new();
        StockStatusEntry2Tap.Tapped += StockStatus_ShowList;
        InputEntry2.GestureRecognizers.Add(StockStatusEntry2Tap);

        // InputEntry_TouchでForcus奪ったらソフトウェアキーボードが出なくなるのでクリック部分で処理
        InputChangeImageButton.Clicked += InputChangeButton_Clicked;
        InputScanImageButton.Clicked += ScanButton_Clicked;
        // dummy
        if (IsDummy)
        {
            InputDummyScanImageButton.Clicked += ScanButton_Clicked;
            TapGestureRecognizer InputDummyScanButtonTap = new();
            InputDummyScanButtonTap.Tapped += ScanButton_Clicked;
            InputDummyScanButton.GestureRecognizers.Add(InputDummyScanButtonTap);
        }

        // 各ボタンを押した時の処理
        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        StdLocationButton.Clicked += StdLocationButton_Clicked;
        SkipButton.Clicked += SkipButton_Clicked;
        TapGestureRecognizer BackButtonLabelTap = new();
        BackButtonLabelTap.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(BackButtonLabelTap);
        TapGestureRecognizer SwitchButtonLabelTap = new();
        SwitchButtonLabelTap.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(SwitchButtonLabelTap);
        TapGestureRecognizer StdLocationButtonLabelTap = new();
        StdLocationButtonLabelTap.Tapped += StdLocationButton_Clicked;
        StdLocationLabel.GestureRecognizers.Add(StdLocationButtonLabelTap);
        TapGestureRecognizer SkipButtonLabelTap = new();
        SkipButtonLabelTap.Tapped += SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(SkipButtonLabelTap);

        TapGestureRecognizer InputEntry_Tapped = new();
        InputEntry_Tapped.Tapped += InputEntry_Touch;
        InputEntry.GestureRecognizers.Add(InputEntry_Tapped);

        TapGestureRecognizer backgroundTap = new();
        backgroundTap.Tapped += background_Tapped;
        // フォーカスが外される不具合が起きるので戻せる要素のみ
        HeaderStack.GestureRecognizers.Add(backgroundTap);
        DetailStack.GestureRecognizers.Add(backgroundTap);
    }

    /// <summary>
    /// 背景タップ
    /// エントリーのフォーカスクリア
    /// 用途に合わせた処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        // エントリーのフォーカスを解除する
        InputDummyEntry.HideSoftInputAsync(CancellationToken.None);
        InputEntry.HideSoftInputAsync(CancellationToken.None);

        // 条件に合わせたフローティングのGridとボタンを取得
        Grid? targetGrid = null;
        Border? targetButton = null;
        switch (pageStatus)
        {
            // 保管場所入力
            case PageStatus.DescLocationSourceInput:
            case PageStatus.QuantityInput:
                targetGrid = InputGrid;
                targetButton = InputScanButton;
                break;
            // ステータス変更中
            case PageStatus.StockStatusInput:
                targetGrid = InputGrid;
                targetButton = InputChangeButton;
                break;
            // フローティング要素の全体が画面に含まれているので処理の必要がない
            default:
                break;
        }

        // フローティング要素が没状態ならその中のボタンの矩形を取得
        if (targetGrid != null && targetButton != null)
        {
            // The button bounds are widened by the style margin on every side. Example: a 40×40
            // button with a margin of 8 gives a 56×56 hit area.
            double btn_margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            Point? inputGridPoint = e.GetPosition(targetGrid);
            Rect? btnRect = null;
            // A hidden button gets no hit area, so a tap where it would be does nothing.
            if (targetButton.IsVisible)
            {
                btnRect = new Rect(targetButton.Bounds.X - btn_margin, targetButton.Bounds.Y - btn_margin, targetButton.Width + btn_margin * 2, targetButton.Height + btn_margin * 2);
            }

            // クリックした要素が矩形に含まれているか判定
            if (inputGridPoint.HasValue && btnRect.HasValue && btnRect.Value.Contains(inputGridPoint.Value.X, inputGridPoint.Value.Y))
            {
                //共通コードなのでpageStatusで分岐
                if (pageStatus == PageStatus.StockStatusInput) StockStatus_ShowList(sender, e);
                else ScanButton_Clicked(sender, e);
            }
        }
    }

    /// <summary>
    /// フォーカスをスキャンエントリーから奪われるのを防ぐ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnEntryFocused(object sender, FocusEventArgs e)
    {
        // While entering the destination, focus is pushed back to the dummy entry so the scanner
        // input is not taken by another control.
        if (pageStatus == PageStatus.DescLocationSourceInput)
        {
            InputDummyEntry.Focus();
        }
    }

    /// <summary>
    /// 遷移ボタンのイベントを無効化
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        StdLocationButton.IsEnabled = isEnabled;
        StdLocationLabel.IsEnabled = isEnabled;
        SkipButton.IsEnabled = isEnabled;
        SkipLabel.IsEnabled = isEnabled;
    }

    /// <summary>
    /// エントリータップ処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputEntry_Touch(object? sender, TappedEventArgs e)
    {
        if (!InputEntry.IsFocused)
        {
            if (pageStatus == PageStatus.DescLocationSourceInput)
            {
                ps.SetInputDummyFocus(InputEntry, InputDummyEntry);

            }
            else if (pageStatus == PageStatus.QuantityInput)
            {
                ps.LayoutSubviewsAction(InputEntry, InputDummyEntry);
            }
        }
    }

    /// <summary>
    /// ロケーションラベルタッチ処理
    /// エントリーなどのフォーカスがある場合、入力ページ表示などの処理が起こるため、フォーカスがないときに処理を行う
    /// 入力前の場合は移動先ロケーション入力へ
    /// 入力後の場合は何もしない
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void LocationDisplayLabel_Touch(object? sender, TappedEventArgs e)
    {
        if (!LocationDisplayLabel.IsFocused)
        {
            // The source label opens destination input only while no destination is set;
            // afterwards only the destination label opens it again.
            if(DestLocationDisplayLabel.Text == "")
            {
                LocationDestinationInputActivation();
            }
        }
    }

    /// <summary>
    /// 移動先ロケーションタッチ処理
    /// エントリーなどのフォーカスがある場合、入力ページ表示などの処理が起こるため、フォーカスがないときに処理を行う
    /// 入力前の場合は移動先ロケーション入力へ
    /// 入力後の場合は移動先ロケーション入力へ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DestLocationDisplayLabel_Touch(object? sender, TappedEventArgs e)
    {
        if (!DestLocationDisplayLabel.IsFocused)
        {
            LocationDestinationInputActivation();
        }
    }

    /// <summary>
    /// 在庫ステータス開始ラベルタッチ処理
    /// エントリーなどのフォーカスがある場合、入力ページ表示などの処理が起こるため、フォーカスがないときに処理を行う
    /// 入力前の場合は在庫ステータス入力へ
    /// 入力後の場合は何もしない
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StockStatusStartDisplayLabel_Touch(object? sender, TappedEventArgs e)
    {
        if (!StockStatusStartDisplayLabel.IsFocused)
        {
            // 入力前の場合は在庫ステータス入力へ
            if (StockStatusEndDisplayLabel.Text == "")
            {
                StockStatusInputActivation();
            }
        }
    }

    /// <summary>
    /// 在庫ステータス終了ラベルタッチ処理
    /// エントリーなどのフォーカスがある場合、入力ページ表示などの処理が起こるため、フォーカスがないときに処理を行う
    /// 入力前の場合は在庫ステータス入力へ
    /// 入力後の場合は在庫ステータス入力へ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StockStatusEndDisplayLabel_Touch(object? sender, TappedEventArgs e)
    {
        if (!StockStatusEndDisplayLabel.IsFocused)
        {
            {
                StockStatusInputActivation();
            }

        }
    }

    /// <summary>
    /// 数量ラベルタッチ処理
    /// エントリーなどのフォーカスがある場合、入力ページ表示などの処理が起こるため、フォーカスがないときに処理を行う
    /// 数量入力へ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void QuantityDisplayLabel_Touch(object? sender, TappedEventArgs e)
    {
        if (!QuantityDisplayLabel.IsFocused)
        {
            QuantityInputActivation(false);
        }
    }

    /// <summary>
    /// 商品コード入力処理
    /// 商品コードのチェック、存在すれば商品エントリーエリアに表示
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="bartype">バーコード種別</param>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            // The completion callback always calls IsEnabledNextEvent, even after an exception, so
            // input is not left blocked.
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
            {
                try
                {
                    // When TransitionKeyCodeInput returns true, the article labels are not
                    // refreshed here.
                    if (!vcHelper.TransitionKeyCodeInput())
                    {
                        AfterArticleInputProcess();
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex, false);
                }
                vcHelper.IsEnabledNextEvent();
            });
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex, false);
        }
    }

    private void AfterArticleInputProcess()
    {
        //商品読み取り後
        //各ラベル更新
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            // データ取れたので入力に表示
            string imageUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && imageUrl != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = imageUrl;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            if (vmodel.SystemSettings.ArticleCodeInputSearch)
            {
                ArticleDisplayLabel.Text = vcHelper.GetArticleCode();
                ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleDisplayLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = vcHelper.GetArticleCode();
            }
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
            // 共通注意事項使う場合
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // Stored messages use the "[CRLF]" marker in place of line breaks; it is turned
                // into the platform newline for display.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

            //ラベル数量バーコードタイプの場合、商品入力で取得した数量に初期化する
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType))
            {
                //数量が0でない場合商品情報を0クリアする
                if (vcHelper.resultDetail.Quantity != 0)
                {
                    vcHelper.resultDetail.Quantity = 0;
                }
            }

            return;
        }
    }

    /// <summary>
    /// ロケーション移動先入力処理
    /// ロケーションのチェック、存在すればロケーションエリアに表示
    /// </summary>
    /// <param name="inputData"></param>
    /// <param name="bartype"></param>
    /// <param name="isStockBrowse"></param>
    private void LocationDestinationInputProcess(string inputData, string bartype, bool isStockBrowse = false)
    {
        try
        {
            //移動元と移動先が同じ場合の処理見直し（同じところに移動しない）
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                // 移動元と移動先が同じ場合の処理見直し（同じところに移動しない）
                if (vcHelper.resultDetail.Location.Code.CodeValue == location.Code.CodeValue)
                {
                    ErrCode errCode = ErrCode.SAME_LOCATION;
                    // The error is carried as the exception message; the catch tells it apart by
                    // comparing the message with ErrCode.SAME_LOCATION.ToString(), so both sides
                    // must keep using the same text.
                    throw new Exception(errCode.ToString());
                }
                // スキャンされた場合は既にOKビープを鳴らしている
                if (!vcHelper.scanned && !isStockBrowse)
                {
                    vmodel.BeepOK();
                }
                if (location.Code.CodeValue != "")
                {
                    // データ取れたので入力に表示
                    (vcHelper.resultDetail as TransferSlipDetail).ChangedLocation.Code.CodeValue = DestLocationDisplayLabel.Text = location.Code.CodeValue;
                }
                else
                {
                    (vcHelper.resultDetail as TransferSlipDetail).ChangedLocation.Code.CodeValue = DestLocationDisplayLabel.Text = " ";
                }
                DefaultInputActivation();
            });
        }
        catch (Exception ex)
        {
            InputEntry.Text = "";
            if (IsDummy) InputDummyEntry.Text = "";
            if (ex.Message == ErrCode.SAME_LOCATION.ToString())
            {
                ExceptionHandling(ex, false, () =>
                {
                    LocationDestinationInputActivation();
                });
            }
            else
            {
                ExceptionHandling(ex, false, () =>
                {
                    DestLocationDisplayLabel.Focus();
                });
            }
        }
    }



    /// <summary>
    /// 在庫参照処理
    /// </summary>
    private void StockReference()
    {
        try
        {
            //on fly start 連打させないようにボタンを無効化
            TransitionButtonEnabled(false);

            //商品切り替えビープ音
            vmodel.BeepOK();

            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var stockDetailPage = new StockDetailPage(StockDetailPage.Mode.Select);

                    stockDetailPage.AfterDisappearing = () =>
                    {
                        // During auto logout the page is being torn down, so nothing is redrawn or
                        // filled in.
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        DispArticle();
                        // Only a stock row whose article has a non-empty code counts as a
                        // selection; any other return just redraws the article.
                        if (vmodel.StockDict.TryGetValue("Q_Stock", out var stockValue) && stockValue != null && stockValue.Article.Barcode.CodeValue != "")
                        {
                            //画面遷移前の設定キープか各回出し分け
                            if (pageStatus == PageStatus.StockStatusInput)
                            {
                                InputEntry2.Text = stockValue.Status.Code.CodeValue;
                                // IndexOf depends on how the status type defines equality; a
                                // result of -1 would make the list lookup in
                                // StockStatusPicker_Completed throw.
                                var indexOfStockStatus = vcHelper.stockStatusList.IndexOf(stockValue.Status);
                                StockStatusPicker_Completed(indexOfStockStatus);
                                StockStatusInputActivation();
                            }
                            else
                            {
                                if (IsDummy)
                                {
                                    InputDummyEntry.Text = stockValue.Location.Code.CodeValue;
                                    // The third argument being true skips the OK beep in
                                    // LocationDestinationInputProcess, because no scan or typed
                                    // entry took place here.
                                    LocationDestinationInputProcess(InputDummyEntry.Text, "", true);
                                }
                                else
                                {
                                    InputEntry.Text = stockValue.Location.Code.CodeValue;
                                    LocationDestinationInputProcess(InputEntry.Text, "", true);
                                }
                                LocationDestinationInputActivation();
                            }
                            // The shared result is cleared once used, so a later return from the
                            // stock page without a selection does not apply the same stock again.
                            vmodel.StockDict["Q_Stock"] = null;
                        }
                    };

                    await Navigation.PushAsync(stockDetailPage, false);

                    // The transition buttons are turned back on one second after the push, whether
                    // or not the pushed page has closed by then.
                    await Task.Delay(1000).ContinueWith((_) =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled(true);
                        });
                    });
                });
            });
            //on fly end
        }
        catch (Exception)
        {
            // This catch only sees exceptions raised before Task.Run returns; failures inside the
            // queued work never reach it.
            TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// 状態一覧情報表示
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void StockStatus_ShowList(object sender, EventArgs e)
    {
        List<string> list = new List<string>();
        vcHelper.stockStatusList.ForEach(reason => list.Add(reason.Name));
        var arraylist = list.ToArray();
        var selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);
        // Cancel comes back as the "キャンセル" text or null, and both leave the status unchanged.
        if (selected != null && selected != "キャンセル")
        {
            // The main thread is blocked here for 400 ms after the action sheet closes, before the
            // selection is applied.
            System.Threading.Thread.Sleep(400);
            var viewModelTask = Task.Run(async () =>
            {
                //選択された状態名ラベルのテキストを更新
                StockStatusPicker_Completed(Array.IndexOf(arraylist, selected));
            });
        }
    }

    /// <summary>
    /// 状態一覧情報表示のイベント処理
    /// </summary>
    /// <param name="stockStatusIndex">入力データ</param>
    private void StockStatusPicker_Completed(int stockStatusIndex)
    {
        try
        {
            //状態が変わっていない場合の処理抜け（状態に変更がある場合のみ先に進める）
            if (detailBefore.StockStatus.Code.CodeValue == vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue)
            {
                // The catch below matches this message text to reopen status input rather than
                // focusing the end label.
                Exception ex = new(ErrCode.SAME_STOCKSTATUS.ToString());
                throw ex;
            }
            StockStatusEndDisplayLabel.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
            // The label shows the name but the detail takes the code, so both must come from the
            // same list entry.
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;

            // データ取れたので次画面OKなのでアクションさせる
            PageStatusUpdate("EL_InputCompleted");
        }
        catch (Exception ex)
        {
            InputEntry2.Text = "";
            if (ex.Message == ErrCode.SAME_STOCKSTATUS.ToString())
            {
                ExceptionHandling(ex, false, () =>
                {
                    StockStatusInputActivation();
                });
            }
            else
            {
                ExceptionHandling(ex, false, () =>
                {
                    StockStatusEndDisplayLabel.Focus();
                });
            }
        }
    }

    /// <summary>
    /// 数量入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="barType">バーコード種別</param>
    private void QuantityInputProcess(string inputData, string barType)
    {
        try
        {
            // An empty entry only beeps NG and leaves the page as it is, with no error dialog.
            if (string.IsNullOrEmpty(inputData))
            {
                vmodel.BeepNG();
                return;
            }
            vcHelper.QuantityInput(inputData, barType, (quantity) =>
            {
                // スキャンされた場合は既にOKビープを鳴らしている
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                //マイナス在庫警告処理
                decimal num = quantity;
                // The limit is the quantity on the line before the change; a larger amount is
                // refused unless the warehouse setting is Approve, in which case any amount
                // passes. Example: 12 on hand, 15 entered, setting not Approve, gives
                // STOCK_QUANTITY_MINUS.
                if (vmodel.LoginStatus.Warehouse.NoStockMinusWarning != StockMinusWarningType.Approve && num > detailBefore.Quantity)
                {
                    Exception ex = new(ErrCode.STOCK_QUANTITY_MINUS.ToString());
                    throw ex;
                }
                // スキャンされた場合は既にOKビープを鳴らしている
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                // データ取れたので入力に表示
                QuantityDisplayLabel.Text = quantity.ToString();
                vcHelper.resultDetail.Quantity = quantity;
                DefaultInputActivation();
            });
        }
        catch (Exception ex)
        {
            InputEntry.Text = "";
            if (IsDummy)
            {
                InputDummyEntry.Text = "";
                // With the dummy entry in use, focus goes back to InputEntry with the keyboard
                // hidden so the scan entry is ready again.
                ps.SetFocusAndHydeKeyboard(InputEntry);
            }
            // 入力エリアのボタン表示
            if (!vmodel.ScanButtonOffQuantity)
            {
                InputScanButton.IsVisible = true;
                if (IsDummy) InputDummyScanButton.IsVisible = true;
            }
            ExceptionHandling(ex, false, () =>
            {
                Task.Run(async () =>
                {
                    // The refocus waits 500 ms after the error dialog so it is not lost while the
                    // dialog closes.
                    await Task.Delay(500);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        if (IsDummy)
                        {
                            ps.LayoutSubviewsAction(InputEntry, InputDummyEntry);
                        }
                        else
                        {
                            vcHelper.QuantitySetFocus(InputEntry);
                        }
                    });
                });
            });
        }
    }

    /// <summary>
    /// 数量入力へ遷移する
    /// </summary>
    private void QuantityInputAssist()
    {
        //矢印ボタン
        try
        {
            //on fly start 連打させないようにボタンを無効化
            TransitionButtonEnabled(false);

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var quantityInputPage = new Views.InputHelp.QuantityInputPage();

                    //本当はViewmodel内で実行したい。。
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                    await Navigation.PushAsync(quantityInputPage, false);

                    // The Disappearing handler is attached after PushAsync returns, so it is in
                    // place before the user can close the page.
                    quantityInputPage.Disappearing += (object? sender, System.EventArgs e) =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        DispArticle();
                        //数量入力が空でないか判定
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                            if (IsDummy)
                            {
                                InputDummyEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            }
                            else
                            {
                                InputEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            }

                        }
                        // The page's values are reset after they are read so that reusing the
                        // instance does not carry the old totals over.
                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = 0;
                    };
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        //自動ログアウト中は自動ログアウト処理が入るので、これ以降の処理が不要
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            //300だと遷移処理で下の処理が先に進んでしまうので500で様子見
                            await Task.Delay(500);
                            if (IsDummy)
                            {
                                ps.LayoutSubviewsAction(InputEntry, InputDummyEntry);
                            }
                            else
                            {
                                //数量入力エントリーを全選択
                                InputEntry.SelectionLength = 0;
                                InputEntry.CursorPosition = 0;
                                // This assumes InputEntry.Text is not null once the page has come
                                // back.
                                InputEntry.SelectionLength = InputEntry.Text.Length;
                                vcHelper.QuantitySetFocus(InputEntry);
                            }
                        });
                    };

                    await Task.Delay(1000).ContinueWith((_) =>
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
            TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// バックキー無効化
    /// </summary>
    /// <returns></returns>
    protected override bool OnBackButtonPressed()
    {
        // ナビゲーションバーが非表示なので、イベント非発生
        return true;
    }

    /// <summary>
    /// 戻るボタン連動
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object? sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// 切替ボタン連動
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object? sender, EventArgs e)
    {
        if (pageStatus == PageStatus.DescLocationSourceInput
            || pageStatus == PageStatus.StockStatusInput)
        {
            // 保管場所ソース入力・ステータス入力で在庫参照
            StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            // 数量入力訂正入力
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// デフォルトロケーションボタン連動
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StdLocationButton_Clicked(object? sender, EventArgs e)
    {
        if (pageStatus == PageStatus.DescLocationSourceInput)
        {
            // 保管場所ソース入力のみ
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// スキップボタン連動
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object? sender, EventArgs e)
    {
        string el = "EL_Skip";
        // In quantity input the same button registers the change; in every other status it sends a
        // skip.
        if (pageStatus == PageStatus.QuantityInput)
        {
            // 数量入力
            el = "EL_Register";
        }
        PageStatusUpdate(el);
    }
}
