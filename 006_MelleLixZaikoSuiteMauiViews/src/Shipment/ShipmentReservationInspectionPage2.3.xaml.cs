using MelleLix.ZaikoSuite.Common.Convert;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Utility;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Styles;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Layouts;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment {
    public partial class ShipmentReservationInspectionPage2 : ContentPage, IBasePage, IArticleInputPage {
        /// <summary>
        /// Rebuilds the whole page for one step: header labels, article info, input area, title
        /// highlight, keyboard and footer buttons. Every branch sets visibility explicitly, so
        /// calling it again for another status leaves nothing from the previous step behind.
        /// </summary>
        private void EnableControls (PageStatus status) {
            var prevKind = FooterMenuType.Space;
            var switchKind = FooterMenuType.Space;
            var skipKind = FooterMenuType.Space;
            var cancelKind = FooterMenuType.Space;

            this.ReservationNoTitleLabel.IsVisible = true;
            this.ReservationNoDisplayLabel.IsVisible = true;

            // Detail grids are reset to the item info background each time, so any colour set for
            // an earlier state is overwritten.
            this.ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            this.DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            this.DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            this.DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            //商品情報
            if (targetReservationDetail.Article.Barcode.CodeValue != string.Empty) {
                this.LocationDisplayLabel.Text = targetReservationDetail.Location.Code.CodeValue;
                this.QuantityDisplayLabel.Text = targetReservationDetail.Quantity.ToString();
                string imageUrl = CommonFunc.GetArticleImageURL(targetReservationDetail.Article);
                // The picture is shown only when the setting allows it and an image URL exists;
                // otherwise the image source is cleared so a previous article's picture is not
                // kept.
                if (vmodel.SystemSettings.SearchConditionShowPicture && imageUrl != string.Empty) {
                    this.ArticleNameLabel.MaxLines = 4;
                    this.ArticleBorder.IsVisible = true;
                    this.ArticleImage.IsVisible = true;
                    this.ArticleImage.Source = imageUrl;
                } else {
                    this.ArticleBorder.IsVisible = false;
                    this.ArticleImage.IsVisible = false;
                    this.ArticleImage.Source = null;
                }

                // With code-based search the article code is the main label and the barcode the
                // secondary one; without it the two swap places.
                if (vmodel.SystemSettings.ArticleCodeInputSearch) {
                    this.ArticleDisplayLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                    this.ArticleCodeLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                } else {
                    this.ArticleDisplayLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                    this.ArticleCodeLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                }
                this.ArticleUnitLabel.Text = targetReservationDetail.Article.Unit;

                if (this.targetReservationDetail.Article != null) {
                    //ShortNameName 取得
                    this.ArticleNameLabel.Text = targetReservationDetail.Article.ShortNameOrCombinedName;
                }
            }

            // Quantity input has its own scan-button switch; other steps use the general one, and
            // detail selection never shows the scan button.
            if (status == PageStatus.QuantityInput) {
                if (vmodel.ScanButtonOffQuantity) {
                    this.InputScanButton.IsVisible = false;
                } else {
                    this.InputScanButton.IsVisible = true;
                }
            } else {
                if (vmodel.ScanButtonOff) {
                    this.InputScanButton.IsVisible = false;
                } else {
                    this.InputScanButton.IsVisible = (status != PageStatus.DetailSelect) ? true : false;
                }
            }
            // The input area is hidden while selecting a detail and after inspection is done,
            // since nothing is typed in those states.
            this.InputGrid.IsVisible = (status != PageStatus.DetailSelect && status != PageStatus.InspectionDone) ? true : false;
            this.InputEntry.IsVisible = (status != PageStatus.DetailSelect && status != PageStatus.InspectionDone) ? true : false;

            this.ArticleCodeLabel.IsVisible = vmodel.SystemSettings.DisplayArticleCode;
            this.InspectionDoneLabel.IsVisible = (status == PageStatus.InspectionDone);
            this.BackLabel.Text = "戻る";

            //ボタンフォーマット
            prevKind = FooterMenuType.Back;

            // The switch button starts as the input mode change and is only shown in article input
            // when the article code is displayed, because there is nothing to switch to otherwise.
            switchKind = FooterMenuType.InputChange;
            var button = CommonFunc.GetFotterImageAndTitle(switchKind);
            if (status == PageStatus.ArticleInput) {
                if (vmodel.SystemSettings.DisplayArticleCode) {
                    this.SwitchLabel.Text = button.Item2;
                    this.SwitchButton.Source = ImageSource.FromFile(button.Item1);
                    this.SwitchButton.IsVisible = status == PageStatus.ArticleInput;
                    this.SwitchLabel.IsVisible = status == PageStatus.ArticleInput;
                } else {
                    this.SwitchButton.IsVisible = false;
                    this.SwitchLabel.IsVisible = false;
                }
            } else {
                if (status == PageStatus.QuantityInput) {
                    // In quantity input the same button becomes the input assist instead.
                    switchKind = FooterMenuType.InputAssist;
                    button = CommonFunc.GetFotterImageAndTitle(switchKind);
                    this.SwitchLabel.Text = button.Item2;
                    this.SwitchButton.Source = ImageSource.FromFile(button.Item1);
                    this.SwitchButton.IsVisible = true;
                    this.SwitchLabel.IsVisible = true;
                } else {
                    this.SwitchButton.IsVisible = false;
                    this.SwitchLabel.IsVisible = false;
                }
            }
            // The prev slot shows the quantity input button only in article input once some
            // quantity has already been counted.
            if (status == PageStatus.ArticleInput && TotalQuantity > 0) {
                cancelKind = FooterMenuType.QuantityInput;
                var button2 = CommonFunc.GetFotterImageAndTitle(cancelKind);
                this.PrevLabel.Text = button2.Item2;
                this.PrevButton.Source = ImageSource.FromFile(button2.Item1);
                this.PrevButton.IsVisible = true;
                this.PrevLabel.IsVisible = true;
            } else {
                this.PrevButton.IsVisible = false;
                this.PrevLabel.IsVisible = false;
            }

            skipKind = FooterMenuType.Skip;
            var button3 = CommonFunc.GetFotterImageAndTitle(skipKind);
            this.SkipLabel.Text = button3.Item2;
            this.SkipButton.Source = ImageSource.FromFile(button3.Item1);

            // All three title labels are reset to black on transparent first, so only the label
            // for the current step ends up highlighted.
            this.LocationTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            this.ArticleTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            this.QuantityTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            this.LocationTitleLabel.TextColor = Colors.Black;
            this.ArticleTitleLabel.TextColor = Colors.Black;
            this.QuantityTitleLabel.TextColor = Colors.Black;
            switch (status) {
                case PageStatus.LocationInput:
                    // Skip is offered per step only when the matching blank entry setting is on;
                    // after inspection it is always hidden.
                    this.SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterLocation;
                    this.SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterLocation;

                    this.LocationTitleLabel.TextColor = Colors.White;
                    this.LocationTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");
                    this.IndicationTitleLabel.Text = LocationTitleLabel.Text;
                    this.InputTitleLabel.Text = LocationTitleLabel.Text;
                    this.IndicationDisplayLabel.Text = this.LocationDisplayLabel.Text;
                    InputEntry.Placeholder = " ";

                    // With the dummy input in use, titles, indications and keyboard go to the
                    // dummy entry; otherwise they are applied to the real entry.
                    if (IsDummy) {
                        InputDummyTitleLabel.Text = LocationTitleLabel.Text;
                        IndicationDummyTitleLabel.Text = LocationTitleLabel.Text;
                        IndicationDummyDisplayLabel.Text = this.LocationDisplayLabel.Text;
                        InputDummyEntry.Placeholder = " ";
                        InputDummyEntry.Keyboard = Keyboard.Email;
                    } else {
                        ps.SetDefaultKeyboard(InputEntry);
                        InputEntry.Keyboard = Keyboard.Email;
                    }
                    break;
                case PageStatus.ArticleInput:
                    this.SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterArticle;
                    this.SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterArticle;

                    this.ArticleTitleLabel.TextColor = Colors.White;
                    this.ArticleTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");
                    this.IndicationTitleLabel.Text = ArticleTitleLabel.Text;
                    this.InputTitleLabel.Text = ArticleTitleLabel.Text;
                    // The expected value shown follows the current input mode: barcode in JAN
                    // mode, article code otherwise.
                    if (vcHelper.articleInputMode == InputMode.JanCode) {
                        IndicationDisplayLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                    } else {
                        IndicationDisplayLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                    }

                    // A hint is shown only when the current input mode differs from the code the
                    // search setting expects, so the worker sees which code to enter; otherwise
                    // the placeholder is a single space.
                    if (vmodel.SystemSettings.ArticleCodeInputSearch && vcHelper.articleInputMode == InputMode.JanCode) {
                        InputEntry.Placeholder = "(" + ItemName.Instance[Items.JANCode] + ")";
                    } else if (!vmodel.SystemSettings.ArticleCodeInputSearch && vcHelper.articleInputMode == InputMode.ArticleCode) {
                        InputEntry.Placeholder = "(" + ItemName.Instance[Items.ArticleCode] + ")";
                    } else {
                        InputEntry.Placeholder = " ";
                    }

                    if (IsDummy) {
                        InputDummyTitleLabel.Text = ArticleTitleLabel.Text;
                        IndicationDummyTitleLabel.Text = ArticleTitleLabel.Text;
                        if (vcHelper.articleInputMode == InputMode.JanCode) {
                            IndicationDummyDisplayLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                        } else {
                            IndicationDummyDisplayLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                        }
                        if (vmodel.SystemSettings.ArticleCodeInputSearch && vcHelper.articleInputMode == InputMode.JanCode) {
                            InputDummyEntry.Placeholder = "(" + ItemName.Instance[Items.JANCode] + ")";
                        } else if (!vmodel.SystemSettings.ArticleCodeInputSearch && vcHelper.articleInputMode == InputMode.ArticleCode) {
                            InputDummyEntry.Placeholder = "(" + ItemName.Instance[Items.ArticleCode] + ")";
                        } else {
                            InputDummyEntry.Placeholder = " ";
                        }
                        InputDummyEntry.Keyboard = Keyboard.Email;
                    } else {
                        // The half-width article keyboard replaces the email keyboard only when
                        // that setting is on.
                        if (vmodel.SystemSettings.AndroidHalfWidthCharacterArticle) {
                            ps.SetArticleKeyboard(InputEntry);
                        } else {
                            InputEntry.Keyboard = Keyboard.Email;
                        }
                    }
                    break;
                case PageStatus.QuantityInput:
                    this.SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterQuantity;
                    this.SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterQuantity;

                    this.QuantityTitleLabel.TextColor = Colors.White;
                    this.QuantityTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");
                    this.IndicationTitleLabel.Text = QuantityTitleLabel.Text;
                    this.InputTitleLabel.Text = "実績数";
                    this.IndicationDisplayLabel.Text = this.QuantityDisplayLabel.Text;
                    this.TotalQuantityInputDisplayLabel.Text = TotalQuantityDisplayLabel.Text;
                    InputEntry.Placeholder = " ";

                    if (IsDummy) {
                        InputDummyEntry.Placeholder = " ";
                        InputDummyTitleLabel.Text = "実績数";
                        IndicationDummyTitleLabel.Text = QuantityTitleLabel.Text;
                        IndicationDummyDisplayLabel.Text = this.QuantityDisplayLabel.Text;
                        TotalQuantityInputDummyDisplayLabel.Text = TotalQuantityDisplayLabel.Text;
                        ps.SetQuantityKeyboard(InputDummyEntry);
                    } else {
                        ps.SetQuantityKeyboard(InputEntry);
                    }
                    break;
                case PageStatus.InspectionDone:
                    this.SkipButton.IsVisible = false;
                    this.SkipLabel.IsVisible = false;
                    break;
                default:
                    break;
            }
            Microsoft.Maui.Controls.InputView currentEntry = this.GetCurrentEntry();
            if (currentEntry != null) {
                // Quantity input shows three footer slots, other steps two.
                int visibleCount = (status == PageStatus.QuantityInput) ? 3 : 2;
                // Hidden buttons are passed as Config1 so the footer menu only offers actions that
                // are visible on the page.
                ps.SetInputFooterMenu(currentEntry, this, InputDummyStack, visibleCount,
                    (this.BackButton.IsVisible) ? prevKind : FooterMenuType.Config1,
                    (this.SwitchButton.IsVisible) ? switchKind : FooterMenuType.Config1,
                    (this.PrevButton.IsVisible) ? cancelKind : FooterMenuType.Config1,
                    (this.SkipButton.IsVisible) ? skipKind : FooterMenuType.Config1);
            }
        }

        public InputView GetCurrentEntry () {
            InputView currentEntry = null;
            currentEntry = this.InputEntry;
            return currentEntry;
        }

        /// <summary>
        /// Maps the current step to what the scanner should read; article input follows the article
        /// input mode, and any other step falls back to Default.
        /// </summary>
        public ScannerTargetItem GetScannerTargetItem () {
            ScannerTargetItem targetItem = ScannerTargetItem.Default;
            switch (this.pageStatus) {
                case PageStatus.ArticleInput:
                    if (vcHelper.articleInputMode == InputMode.ArticleCode) {
                        targetItem = ScannerTargetItem.ArticleCode;
                    } else {
                        targetItem = ScannerTargetItem.Keycode;
                    }
                    break;
                case PageStatus.LocationInput:
                    targetItem = ScannerTargetItem.Location;
                    break;
                case PageStatus.QuantityInput:
                    targetItem = ScannerTargetItem.Quantity;
                    break;
            }
            return targetItem;
        }

        /// <summary>
        /// Counts details already inspected (a done date other than DateTime.MinValue) and shows it
        /// as done/total with three digits, for example 7 of 12 gives "007/012". A null slip gives
        /// "000/000".
        /// </summary>
        private void StartInspection (ShipmentReservationSlip slip) {
            InspectionDoneCount = 0;
            if (slip != null) {
                foreach (ReservationSlipDetail detail in slip.Details) {
                    if (detail.Inspection1DoneDate != DateTime.MinValue) {
                        InspectionDoneCount++;
                    }
                }
            }
            CounterLabel.Text = InspectionDoneCount.ToString("000") + "/" + (slip != null ? slip.Details.Count : 0).ToString("000");
        }

        /// <summary>
        /// Opens the list of unchecked lines; transition buttons are disabled until the push
        /// completes and re-enabled if it throws.
        /// </summary>
        private async void TransitionInspectionUndoneList () {
            try {
                TransitionButtonEnabled(false);
                vmodel.BeepOK();
                //今回開いているスリップ詳細を保持(やり直し用)
                this.targetReservationDetail_bak = this.targetReservationDetail.Clone() as ReservationSlipDetail;

                vmodel.SlipDict["Q_ShipmentSlip"] = (ShipmentReservationSlip)this.reservationSlip;
                var nextPage = new ShipmentInspectionUndoneListPage(ShipmentInspectionUndoneListPage.Mode.ShipmentReservation, targetReservationDetail.DetailNo, TotalQuantity > 0);
                // Runs when the list closes; only acts if a detail number was chosen, and clears
                // it right away so it is not processed twice.
                nextPage.AfterDisappearing = () => {
                    if (vmodel.DetailNo != null) {
                        int detailNo = (int)vmodel.DetailNo;
                        vmodel.DetailNo = null;
                        try {
                            this.targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectDetail(vmodel.LoginStatus, reservationSlip.SlipNo.CodeValue, detailNo);
                            if (targetReservationDetail == null) {
                                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
                            }
                            // A detail that is already inspected is refused like a missing one.
                            if (this.targetReservationDetail.Inspection1DoneDate != DateTime.MinValue) {
                                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
                            }
                            SlipDetailClear();
                        } catch (Exception ex) {
                            // When the slip itself is missing the page is also left, in addition
                            // to restoring and reporting below.
                            if (ex.Message == ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString()) {
                                //指示なければ引き返す
                                this.ExceptionHandling(ex, true);
                            }
                            // On any failure the previous detail is restored from the backup and
                            // the backup is replaced with an empty detail.
                            this.targetReservationDetail = this.targetReservationDetail_bak.Clone() as ReservationSlipDetail;
                            this.targetReservationDetail_bak = new ReservationSlipDetail();
                            this.ExceptionHandling(ex, false);
                        } finally {
                            // Whatever the outcome, the page returns to detail selection.
                            this.NextActivation(PageStatus.DetailSelect);
                        }
                    }
                };
                await this.Navigation.PushAsync(nextPage, false);
                TransitionButtonEnabled(true);
            } catch (Exception) {
                TransitionButtonEnabled(true);
                throw;
            }
        }

        /// <summary>
        /// Clears state and unhooks the view model handler before popping, so the page stops
        /// reacting to view model changes once it is gone; the result callback is raised after the
        /// pop has been requested.
        /// </summary>
        private void PopAsync () {
            this.AllClear();
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;
            vcHelper.ViewUnloaded();
            this.Navigation.PopAsync(false);
            OnPageResult?.Invoke();
        }
    }
}
