using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Storage;
using CommunityToolkit.Maui.Behaviors;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Resources;
using MelleLix.ZaikoSuite.DataModel.Api;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.DataModel.Settings;
using MelleLix.ZaikoSuite.DataModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment
{
    public partial class ShipmentResultPage2 : ContentPage, IBasePage
    {
        void EnableControls(PageStatus status)
        {
            // フッターメニューの種類の一時的格納変数を初期化する
            FooterMenuType BackButtonType = FooterMenuType.Space;
            FooterMenuType SwitchButtonType = FooterMenuType.Space;
            FooterMenuType ScanButtonType = FooterMenuType.Space;
            FooterMenuType SkipButtonType = FooterMenuType.Space;

            ArticleDisplayLabel.Text = ArticleEntry.Text;
            LocationDisplayLabel.Text = LocationEntry.Text;

            // 数量表示ラベルへ整形して反映する
            if (!string.IsNullOrEmpty(TotalQuantityEntry.Text))
            {
                // A text that does not parse leaves the value 0, so the label then shows a zero
                // quantity, not the raw text.
                decimal.TryParse(TotalQuantityEntry.Text, out decimal totalQuantityValue);
                TotalQuantityDisplayLabel.Text = ((Quantity)totalQuantityValue).ToString();
            }
            else
            {
                TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text;
            }
            if (!string.IsNullOrEmpty(QuantityEntry.Text))
            {
                decimal.TryParse(QuantityEntry.Text, out decimal quantityValue);
                QuantityDisplayLabel.Text = ((Quantity)quantityValue).ToString();
            }
            else
            {
                QuantityDisplayLabel.Text = QuantityEntry.Text;
            }

            //ScanButton
            if (vmodel.ScanButtonOff)
            {
                ArticleScanButton.IsVisible = LocationScanButton.IsVisible = false;
            }
            else
            {
                ArticleScanButton.IsVisible = status == PageStatus.ArticleInput;
                LocationScanButton.IsVisible = status == PageStatus.LocationInput;
            }

            //QTYScanButton
            if (vmodel.ScanButtonOffQuantity)
            {
                TotalQuantityScanButton.IsVisible = QuantityScanButton.IsVisible = false;
            }
            else
            {
                TotalQuantityScanButton.IsVisible = status == PageStatus.TotalQuantityInput;
                QuantityScanButton.IsVisible = status == PageStatus.QuantityInput;
            }

            //物品コード
            if (vmodel.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.IsVisible = true;
            }
            else if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                // Without the DisplayArticleCode setting, the code label is shown only when an
                // ITF/JAN value is held. During article input it is shown only while
                // isArticleInputWorking is set.
                ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput
                    || isArticleInputWorking;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }

            //入力モードラベル表示
            if (status == PageStatus.Result)
            {
                ArticleInputModeLabel.IsVisible = false;
                ArticleInputModeDammyLabel.IsVisible = true;
            }
            else
            {
                ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;
                ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput;
            }

            // ラベル表示
            StockMinusLabel.Text = "在庫マイナス！";
            TitleLabel.Text = operatingMode == Mode.Edit ? "出荷実績 - 修正中" : "出荷実績";

            //空白キータイにて戻る/メニュー切換え
            if (onlyDetailInput)
            {
                // Both conditions are tested before the screen changes. The footer offers Menu on
                // the first step of the flow: the result step when locations are used, or article
                // input when they are not. Every other step offers Back.
                if ((CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && status == PageStatus.Result)
                    || (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && status == PageStatus.ArticleInput)) // 画面更新前に判定
                {
                    BackLabel.Text = "メニュー";
                    BackButtonType = FooterMenuType.Menu;
                }
                else
                {
                    BackLabel.Text = "戻る";
                    BackButtonType = FooterMenuType.Back;
                }
            }
            else
            {
                BackLabel.Text = "戻る";
                BackButtonType = FooterMenuType.Back;
            }

            if (status == PageStatus.ArticleInput)
            {
                SkipLabel.Text = "登録"; // 表示文言設定
                SkipButtonType = FooterMenuType.Register;
            }
            else
            {
                SkipLabel.Text = "SKIP"; // 表示文言設定
                SkipButtonType = FooterMenuType.Skip; // フッターの選択予定メニューを格納しておく
            }
            (string skipButtonImage, string skipButtonTitile) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
            if (status == PageStatus.ArticleInput)
            {
                (skipButtonImage, skipButtonTitile) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
            }
            SkipButton.Source = ImageSource.FromFile(skipButtonImage);

            // 数量入力時のアシストボタンの表示
            InputSwitchButton.IsVisible = status == PageStatus.ArticleInput; // 物品入力時のみ入力モード変更ボタンを表示する

            // InputChange is the default type, but the switch button is made visible only in the
            // two quantity steps. In all other steps the footer therefore receives Space for this
            // slot.
            SwitchButtonType = FooterMenuType.InputChange;
            var switchButtonData = CommonFunc.GetFotterImageAndTitle(SwitchButtonType);
            if (status == PageStatus.TotalQuantityInput || status == PageStatus.QuantityInput)
            {
                SwitchButtonType = FooterMenuType.InputAssist;
                switchButtonData = CommonFunc.GetFotterImageAndTitle(SwitchButtonType);

                SwitchLabel.Text = switchButtonData.Item2; // 表示文言設定
                SwitchButton.Source = ImageSource.FromFile(switchButtonData.Item1); // フッターの選択予定メニューを格納しておく

                SwitchButton.IsVisible = SwitchLabel.IsVisible = true;
                ScoreStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

                ArticleInfoGrid.Background = DetailGrid1.Background
                    = DetailGrid2.Background
                    = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
                ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            }
            else
            {
                SwitchButton.IsVisible = SwitchLabel.IsVisible = false;
                ScoreStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");

                ArticleInfoGrid.Background = DetailGrid1.Background
                    = DetailGrid2.Background
                    = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
                ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
            }

            // The extra quantity-action button (quantity input, addition or overwrite) is shown
            // only after some quantity has been accumulated. In the location and result steps it
            // stays visible but keeps the Space type.
            if (TotalQuantity > 0)
            {
                StdLocationButton.IsVisible = StdLocationLabel.IsVisible = true;
                if (status == PageStatus.ArticleInput)
                {
                    ScanButtonType = FooterMenuType.QuantityInput; // フッターの選択予定メニューを格納しておく

                    (string scanButtonImage, string scanButtonTitile) = CommonFunc.GetFotterImageAndTitle(ScanButtonType);
                    StdLocationLabel.Text = scanButtonTitile;
                    StdLocationButton.Source = ImageSource.FromFile(scanButtonImage);
                }
                else if (status == PageStatus.TotalQuantityInput)
                {
                    ScanButtonType = FooterMenuType.Addition; // フッターの選択予定メニューを格納しておく

                    (string scanButtonImage, string scanButtonTitile) = CommonFunc.GetFotterImageAndTitle(ScanButtonType);
                    StdLocationLabel.Text = scanButtonTitile;
                    StdLocationButton.Source = ImageSource.FromFile(scanButtonImage);
                }
                else if (status == PageStatus.QuantityInput)
                {
                    ScanButtonType = FooterMenuType.Overwrite; // フッターの選択予定メニューを格納しておく

                    (string scanButtonImage, string scanButtonTitile) = CommonFunc.GetFotterImageAndTitle(ScanButtonType);
                    StdLocationLabel.Text = scanButtonTitile;
                    StdLocationButton.Source = ImageSource.FromFile(scanButtonImage);
                }
            }
            else
            {
                // 合計数量が０なら２個ボタンは非表示
                StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
            }

            // During article input, the Register action appears only once the slip has at least
            // one line (count > 0). On the result step it is always offered.
            if ((status == PageStatus.ArticleInput && count > 0) || status == PageStatus.Result)
            {
                SkipButton.IsVisible = SkipLabel.IsVisible = true;
            }
            else
            {
                SkipButton.IsVisible = SkipLabel.IsVisible = false;
            }

            // Location fields are updated only when the warehouse uses locations. Otherwise their
            // visibility is left as it was.
            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                LocationEntry.IsVisible = status == PageStatus.LocationInput;
                LocationDisplayLabel.IsVisible = status != PageStatus.Result;
            }
            ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
            ArticleDisplayLabel.IsVisible = !(status == PageStatus.ArticleInput);
            TotalQuantityEntry.IsVisible = status == PageStatus.TotalQuantityInput;
            TotalQuantityDisplayLabel.IsVisible = !(status == PageStatus.TotalQuantityInput);
            QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
            QuantityDisplayLabel.IsVisible = !(status == PageStatus.QuantityInput);
            InfoLabel.IsVisible = status == PageStatus.QuantityInput;

            var entry = GetCurrentEntry();
            if (entry != null)
            {
                // Only buttons that are visible pass their menu type to the footer; hidden ones
                // are sent as Space so the key mapping never points at an action the worker cannot
                // see. BackButton's visibility is not changed in this method, so it keeps whatever
                // state it already had.
                ps.SetFooterManu(entry, BackButton.IsVisible ? BackButtonType : FooterMenuType.Space
                        , SwitchButton.IsVisible ? SwitchButtonType : FooterMenuType.Space
                        , StdLocationButton.IsVisible ? ScanButtonType : FooterMenuType.Space
                        , SkipButton.IsVisible ? SkipButtonType : FooterMenuType.Space);
            }
        }

        /// <summary>
        /// 現在使用可能な入力項目の取得
        /// </summary>
        /// <returns></returns>
        public InputView GetCurrentEntry()
        {
            // The Result step has no editable field, so null is returned, and callers skip
            // keyboard and footer handling.
            InputView entry = null;
            switch (pageStatus)
            {
                case PageStatus.LocationInput:
                    entry = LocationEntry;
                    break;
                case PageStatus.ArticleInput:
                    entry = ArticleEntry;
                    break;
                case PageStatus.TotalQuantityInput:
                    entry = TotalQuantityEntry;
                    break;
                case PageStatus.QuantityInput:
                    entry = QuantityEntry;
                    break;
                default:
                    break;
            }
            return entry;
        }

        public ScannerTargetItem GetScannerTargetItem()
        {
            // Steps without their own target, such as TotalQuantityInput and Result, use the
            // Default scanner target. Article input follows the current input mode, with Keycode
            // as the fallback.
            ScannerTargetItem target = ScannerTargetItem.Default;
            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    if (vcHelper.articleInputMode == InputMode.ArticleName)
                    {
                        target = ScannerTargetItem.ArticleName;
                    }
                    else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                    {
                        target = ScannerTargetItem.ArticleCode;
                    }
                    else
                    {
                        target = ScannerTargetItem.Keycode;
                    }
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
        ///  ス リップ情報入力部分に入力されているかどうか
        /// </summary>
        /// <param name="slip"></param>
        /// <returns></returns>
        private bool IsInputHeader(ShipmentResultSlip slip)
        {
            // When a default customer code is stored, a customer equal to that default does not
            // count as header input; only a different code does. Without a default, any customer
            // code or name counts.
            if (!string.IsNullOrEmpty(initialCustomerCode))
            {
                var cc = new CustomerCode(initialCustomerCode);
                if (slip.Customer.Code.CodeValue != cc.CodeValue)
                {
                    return true;
                }
            }
            else if (slip.Customer.Code.CodeValue != "" || slip.Customer.ShortNameOrCombinedName != "")
            {
                return true;
            }
            if (slip.Receiver.Code.CodeValue != "" || slip.Receiver.ShortNameOrCombinedName != "")
            {
                return true;
            }
            if (slip.WorkNo != "")
            {
                return true;
            }
            if (slip.OriginalNo != "")
            {
                return true;
            }
            if (slip.Outline != "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// スリップ入力リストの遷移
        /// </summary>
        /// <param name="isDataSet"></param>
        async void InputSlipListTransition(bool isDataSet = false)
        {
            try
            {
                TransitionButtonEnabled(false);

                var entry = GetCurrentEntry();
                if (entry != null)
                {
                    // The soft keyboard is hidden before leaving so it does not stay open over the
                    // list page.
                    await entry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                }

                /*ScreenTransitions*/
                if (isDataSet)
                {
                    // The list page reads and writes the slip through the shared "Q_ShipmentSlip"
                    // keys, so the header and details are stored before it opens.
                    vmodel.SlipDict["Q_ShipmentSlip"] = shipmentResultSlip;
                    vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] = shipmentResultSlip.Details;
                }
                var nextPage = new InputSlipListPage(
                    InputSlipListPage.Mode.ShipmentResult,
                    true)
                {
                    AfterDisappearing = InputSlipListResult
                };
                await Navigation.PushAsync(nextPage, false);

                // In edit mode, the half-finished correction is cleared 0.5 s after the list page
                // is pushed. The reset happens behind the list, and the worker comes back to a
                // fresh location or article step.
                if (operatingMode == Mode.Edit)
                {
                    // 「リスト」ボタンから遷移してきた場合の処理
                    // 0.5秒後に入力中の物品情報をクリアして入力を最初からやり直す
                    await Task.Run(async () =>
                    {
                        await Task.Delay(500);
                        // The reset touches controls, so it is posted back to the main thread from
                        // the background task.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            ArticleDispClear();
                            QuantityClear();
                            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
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

                // The transition buttons stay disabled for 1 s after the push so a repeated tap
                // cannot open the list twice.
                await Task.Delay(1000).ContinueWith(_ =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        TransitionButtonEnabled(true);
                    });
                });
            }
            catch (Exception)
            {
                // The buttons are re-enabled before rethrowing, so a failed transition does not
                // leave them locked. Because the method is async void, the rethrown exception goes
                // to the UI synchronization context, not to a caller.
                TransitionButtonEnabled(true);
                throw;
            }
        }

        /// <summary>
        /// スリップ入力リストでの修正後の処理
        /// </summary>
        void InputSlipListResult()
        {
            if (vmodel.SlipDict["Q_ShipmentSlip"] != null)
            {
                shipmentResultSlip = vmodel.SlipDict["Q_ShipmentSlip"] as ShipmentResultSlip;
            }
            if (vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] != null)
            {
                shipmentResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ShipmentSlip"];
            }

            // キーコードで検索した場合、前画面でList化したデータを受け取る。
            count = shipmentResultSlip.Details.Count;
            decimal totalQty = shipmentResultSlip.Details.Sum(x => x.Quantity);
            // The total is shown only when there are lines and the sum fits in int. A sum above
            // int.MaxValue leaves the counter empty.
            if (count > 0 && int.MaxValue >= totalQty)
            {
                CounterLabel.Text = $"合計　{totalQty.ToString(Quantity.DEFAULT_FORMAT)}点";
            }
            else
            {
                CounterLabel.Text = "";
            }

            // A line in SlipDetailDict with a non-empty barcode means the worker picked that line
            // in the list for correction. It is loaded back into the input fields, and the screen
            // switches to edit mode.
            if (vmodel.SlipDetailDict.TryGetValue("Q_ShipmentSlip", out SlipDetail detail) && detail != null &&
                detail.Article.Barcode.CodeValue != "")
            {
                // 物品情報を表示する
                vmodel.DetailNo = detail.DetailNo;
                vcHelper.resultDetail = detail.Clone() as SlipDetail;
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
                }
                // The location of the loaded line becomes the reference used to match lines after
                // the list closes.
                locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;
                vcHelper.ArticleInputITFJANbowlData = "";

                // 物品付加情報を更新する
                DispArticle();

                if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                {
                    // The "[CRLF]" marker in attention messages is turned into real line breaks
                    // for display.
                    AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.
                        Replace("[CRLF]", Environment.NewLine);
                    AttentionMessageCommonLabel.IsVisible = true;
                }
                else
                {
                    AttentionMessageCommonLabel.Text = "";
                    AttentionMessageCommonLabel.IsVisible = false;
                }
                if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
                {
                    AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.
                        Replace("[CRLF]", Environment.NewLine);
                    AttentionMessageShipmentLabel.IsVisible = true;
                }
                else
                {
                    AttentionMessageShipmentLabel.Text = "";
                    AttentionMessageShipmentLabel.IsVisible = false;
                }

                string articlePhotoUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
                if (vmodel.SystemSettings.SearchConditionShowPicture && articlePhotoUrl != "")
                {
                    // With a picture shown, the article name is limited to 4 lines to leave room
                    // for the image.
                    ArticleNameLabel.MaxLines = 4;
                    ArticleBorder.IsVisible = true;
                    ArticleImage.IsVisible = true;
                    ArticleImage.Source = articlePhotoUrl;
                }
                else
                {
                    ArticleBorder.IsVisible = false;
                    ArticleImage.IsVisible = false;
                    ArticleImage.Source = null;
                }

                ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
                stockQuantityString = vcHelper.resultDetail.Quantity.ToString(); // string型の数量として在庫数量を保持しておく
                // In edit mode TotalQuantity holds the line's recorded quantity and the new input
                // starts at 0. For example, a line of 12 shows total 12 with an empty quantity
                // field.
                InputQuantity = 0;
                QuantityDisplayLabel.Text = QuantityEntry.Text = "";

                // 修正対象スリップの行情報を格納してotalQuantityDisplayLabelに反映する
                TotalQuantity = detail.Quantity;
                TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                // The hand-over entry is cleared so that a later return from the list does not
                // reload the same line a second time.
                vmodel.SlipDetailDict["Q_ShipmentSlip"] = null;

                // 対象物品写真のURLと物品情報を退避
                urlBefore = articlePhotoUrl;
                articleBefore = vcHelper.resultDetail.Article;

                operatingMode = Mode.Edit;

                // Correction resumes at quantity input. Location and article are already filled
                // from the chosen line.
                QuantityInputActivation(false);
                return;
            }

            // This runs when no line was chosen. Input in progress is reset when the slip has no
            // lines left, or when no line still matches the article being entered. A match needs
            // the same barcode (compared case-insensitively) and the same location as
            // locationCodeDefault. When articleBefore is null, only the empty-slip case triggers
            // the reset.
            if (!shipmentResultSlip.Details.Any()
                || (articleBefore != null && !shipmentResultSlip.Details.Any(x => string.Compare(x.Article.Barcode.CodeValue, articleBefore.Barcode.CodeValue, true) == 0 &&
                x.Location.Code.CodeValue == locationCodeDefault)))
            {
                // スリップリストから画面遷移される場合
                // 明細が無い、または入力途中の物品情報と一致する明細が無くなった場合の処理
                // 入力途中の物品情報を削除し新規物品情報開始状態とする
                ArticleDispClear();
                QuantityClear();
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    LocationInputActivation();
                }
                else
                {
                    ArticleInputActivation();
                }
            }
        }

        void PopAsync()
        {
            // Fields are cleared and the property handler is detached before popping, so no
            // view-model change reaches this page after it leaves.
            AllClear();

            // イベントの解放
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;

            // helper
            vcHelper.ViewUnloaded();

            // The pop is not awaited, so OnPageResult runs without waiting for the navigation to
            // finish.
            Navigation.PopAsync(false);

            OnPageResult?.Invoke();
        }

        void loadDefaultValues()
        {
            // 得意先デフォルトコードを取得
            initialCustomerCode = Preferences.Get("InitialCustomerCode", "");
        }
    }
}
