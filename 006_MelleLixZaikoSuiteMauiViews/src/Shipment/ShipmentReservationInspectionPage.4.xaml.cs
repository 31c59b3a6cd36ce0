using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.FileAccess;
using MelleLix.ZaikoSuite.Maui.NetAccess;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.WebAccess;
using MelleLix.ZaikoSuite.Maui.CommonApplication;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Logic;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Property;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentReservationInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    /// <summary>
    /// Rebuilds the whole screen for one input step. Every control's visibility, highlight,
    /// placeholder and keyboard is set again on each call, so the order of steps matters: shared
    /// labels are reset to neutral first, then the active step's title is highlighted.
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        // The four footer slots start as Space. A slot keeps Space unless a later branch assigns
        // it, and it is also sent as Space when its button ends up hidden.
        FooterMenuType befback = FooterMenuType.Space;
        FooterMenuType befchange = FooterMenuType.Space;
        FooterMenuType nextcal = FooterMenuType.Space;
        FooterMenuType nextskip = FooterMenuType.Space;
        // コントロールの表示有効非表示処理

        // 予約No名
        ReservationNoTitleLabel.IsVisible = true;

        // 予約No
        ReservationNoDisplayLabel.IsVisible = true;

        // 明細情報背景色
        ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
        DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
        DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
        DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
        DetailGrid5.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
        DetailGrid6.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
        StockStatusGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

        // ---------------------------------------------
        // 明細情報（検品対象明細の各項目）
        // ---------------------------------------------
        if (targetReservationDetail.Article.Barcode.CodeValue != "")
        {
            // 場所
            LocationDisplayLabel.Text = targetReservationDetail.Location.Code.CodeValue;
            // ロット1
            Lot1DisplayLabel.Text = targetReservationDetail.Lot;
            // ロット2
            Lot2DisplayLabel.Text = targetReservationDetail.Lot2;
            // 状態
            StockStatusDisplayLabel.Text = targetReservationDetail.StockStatus.Name;
            // 実績数
            QuantityDisplayLabel.Text = targetReservationDetail.Quantity.ToString();

            // 品目の画像URL作成
            string articleImageURL = CommonFunc.GetArticleImageURL(targetReservationDetail.Article);
            // The picture is shown only when the setting is on and an image URL could be built. If
            // the URL is empty, the image and its border are hidden and the source is cleared, so
            // an image from an earlier line is not left on screen.
            if (vmodel.SystemSettings.SearchConditionShowPicture == true && articleImageURL != "")
            {
                // MaxLines is set only in the picture branch and is not restored in the else
                // branch.
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = articleImageURL;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }

            // This setting decides which code is the main display and which is the sub-display.
            // With it on, the article code is the main display and the barcode is the sub-display;
            // otherwise the two are swapped.
            if (vmodel.SystemSettings.ArticleCodeInputSearch == true)
            {
                // 品目コードを検索キーにする場合

                // 品目
                ArticleDisplayLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                // 副表示コード
                ArticleCodeLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
            }
            else
            {
                // JANコードを検索キーにする場合

                // 品目
                ArticleDisplayLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                // 副表示コード
                ArticleCodeLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
            }
            // 単位数
            ArticleUnitLabel.Text = targetReservationDetail.Article.Unit;

            // This null check comes after Article has already been dereferenced in the enclosing
            // condition and in the lines above. If Article is null, the method fails before
            // reaching this point.
            if (targetReservationDetail.Article != null)
            {
                ArticleNameLabel.Text = targetReservationDetail.Article.ShortNameOrCombinedName;
            }
        }

        // ---------------------------------------------
        // スキャンボタン（値入力中のQRフッターを表示するかしないか）
        // ---------------------------------------------

        if (status == PageStatus.QuantityInput)
        {
            // Quantity input has its own scan-button setting, separate from ScanButtonOff.
            if (vmodel.ScanButtonOffQuantity == true)
            {
                InputScanButton.IsVisible = false;
            }
            else
            {
                InputScanButton.IsVisible = true;
            }
        }
        else
        {
            if (vmodel.ScanButtonOff == true)
            {
                InputScanButton.IsVisible = false;
            }
            else
            {
                // Outside quantity input, the scan button follows ScanButtonOff, except that the
                // detail view always hides it. The stock-condition case later hides it again
                // regardless of this setting.
                InputScanButton.IsVisible = (status == PageStatus.DetailArticle) ? false : true;
            }
        }

        // ---------------------------------------------
        // 入力欄
        // ---------------------------------------------
        // 常に使う入力欄
        InputGrid.IsVisible = (status == PageStatus.DetailArticle) ? false : true;
        // InputEntry and InputEntry2 are never shown together. The stock-condition step uses
        // InputEntry2, every other step uses InputEntry, and the detail view hides both.
        InputEntry.IsVisible = (status == PageStatus.DetailArticle || status == PageStatus.StockStatusInput) ? false : true;
        InputEntry2.IsVisible = (status == PageStatus.DetailArticle) ? false : status == PageStatus.StockStatusInput;
        ArticleCodeLabel.IsVisible = vmodel.SystemSettings.DisplayArticleCode;

        // 戻る
        BackLabel.Text = "戻る";
        befback = FooterMenuType.Back;

        // 入力切替（以前は「前回値貼り付け」として使っていた場所）
        befchange = FooterMenuType.InputChange;
        // Both the title and the icon are looked up from the footer type. Quantity input swaps the
        // type to InputAssist below, so the Switch slot shows assist there and input change only
        // in article input.
        var changeItem = CommonFunc.GetFotterImageAndTitle(befchange);
        if (status == PageStatus.ArticleInput)
        {
            // In article input, the switch is offered only when the article code is displayed,
            // since the switch toggles between barcode and article-code input.
            if (vmodel.SystemSettings.DisplayArticleCode)
            {
                SwitchLabel.Text = changeItem.title;
                SwitchButton.Source = ImageSource.FromFile(changeItem.image);
                SwitchButton.IsVisible = status == PageStatus.ArticleInput;
                SwitchLabel.IsVisible = status == PageStatus.ArticleInput;
            }
            else
            {
                SwitchButton.IsVisible = false;
                SwitchLabel.IsVisible = false;
            }
        }
        else if (status == PageStatus.QuantityInput)
        {
            befchange = FooterMenuType.InputAssist;
            changeItem = CommonFunc.GetFotterImageAndTitle(befchange);

            SwitchLabel.Text = changeItem.title;
            SwitchButton.Source = ImageSource.FromFile(changeItem.image);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }

        // 日付入力補助（以前は「子タグ選択」として使っていた場所）
        if ((status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1 == true) || (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2 == true))
        {
            nextcal = FooterMenuType.CalendarInput;
            var nextcalItem = CommonFunc.GetFotterImageAndTitle(nextcal);
            PrevLabel.Text = nextcalItem.title;
            PrevButton.Source = ImageSource.FromFile(nextcalItem.image);
            PrevButton.IsVisible = true;
            PrevLabel.IsVisible = true;
        }
        else
        {
            PrevButton.IsVisible = false;
            PrevLabel.IsVisible = false;
        }

        // 完了（以前は「戻る」として使っていた場所）
        nextskip = FooterMenuType.Skip;
        var nextItem = CommonFunc.GetFotterImageAndTitle(nextskip);
        SkipLabel.Text = nextItem.title;
        SkipButton.Source = ImageSource.FromFile(nextItem.image);

        // 各ページ共通で表示されるタイトルラベルを一旦クリアしておく
        LocationTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
        ArticleTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
        Lot1TitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
        Lot2TitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
        StockStatusTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
        QuantityTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");

        LocationTitleLabel.TextColor = Colors.Black;
        ArticleTitleLabel.TextColor = Colors.Black;
        Lot1TitleLabel.TextColor = Colors.Black;
        Lot2TitleLabel.TextColor = Colors.Black;
        StockStatusTitleLabel.TextColor = Colors.Black;
        QuantityTitleLabel.TextColor = Colors.Black;

        // 各ページで個別に表示コントロールを設定する
        switch (status)
        {
            case PageStatus.LocationInput:
                // ブランクスキャン
                SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterLocation;
                SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterLocation;

                LocationTitleLabel.TextColor = Colors.White;
                LocationTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");

                IndicationTitleLabel.Text = LocationTitleLabel.Text;
                InputTitleLabel.Text = LocationTitleLabel.Text;
                IndicationDisplayLabel.Text = LocationDisplayLabel.Text;
                // A single space rather than an empty string.
                InputEntry.Placeholder = " "; // Android版と表記を合わせる為に追加
                // With IsDummy set, the dummy entry and its labels get the prompt and keyboard
                // instead of InputEntry. The Indication and Input labels are still filled in
                // either way.
                if (IsDummy == true)
                {
                    InputDummyTitleLabel.Text = LocationTitleLabel.Text;
                    IndicationDummyTitleLabel.Text = LocationTitleLabel.Text;
                    IndicationDummyDisplayLabel.Text = LocationDisplayLabel.Text;
                    InputDummyEntry.Placeholder = " "; // Android版と表記を合わせる為に追加
                    InputDummyEntry.Keyboard = Keyboard.Email;
                }
                else
                {
                    ps.SetDefaultKeyboard(InputEntry);
                    InputEntry.Keyboard = Keyboard.Email;
                }
                break;

            case PageStatus.ArticleInput:
                // ブランクスキャン
                SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterArticle;
                SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterArticle;

                ArticleTitleLabel.TextColor = Colors.White;
                ArticleTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");

                IndicationTitleLabel.Text = ArticleTitleLabel.Text;
                InputTitleLabel.Text = ArticleTitleLabel.Text;

                // The expected value shown follows the current input mode, barcode or article
                // code, not the ArticleCodeInputSearch setting.
                if (vcHelper.articleInputMode == InputMode.JanCode)
                {
                    IndicationDisplayLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                }
                else
                {
                    IndicationDisplayLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                }

                // The placeholder names the other code only when the mode differs from the
                // configured search key. For example, with search by article code but barcode
                // mode, it shows "(article code)". When mode and setting agree, it is a blank
                // space.
                if (vmodel.SystemSettings.ArticleCodeInputSearch == true && vcHelper.articleInputMode == InputMode.JanCode)
                {
                    InputEntry.Placeholder = "(" + ItemName.Instance[Items.ArticleCode] + ")";
                }
                else if (vmodel.SystemSettings.ArticleCodeInputSearch == false && vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    InputEntry.Placeholder = "(" + ItemName.Instance[Items.Keycode] + ")";
                }
                else
                {
                    InputEntry.Placeholder = " "; // Android版と表記を合わせる為に追加
                }
                if (IsDummy == true)
                {
                    InputDummyTitleLabel.Text = ArticleTitleLabel.Text;
                    IndicationDummyTitleLabel.Text = ArticleTitleLabel.Text;

                    if (vcHelper.articleInputMode == InputMode.JanCode)
                    {
                        IndicationDummyDisplayLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                    }
                    else
                    {
                        IndicationDummyDisplayLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                    }
                    if (vmodel.SystemSettings.ArticleCodeInputSearch == true && vcHelper.articleInputMode == InputMode.JanCode)
                    {
                        InputDummyEntry.Placeholder = "(" + ItemName.Instance[Items.ArticleCode] + ")";
                    }
                    else if (vmodel.SystemSettings.ArticleCodeInputSearch == false && vcHelper.articleInputMode == InputMode.ArticleCode)
                    {
                        InputDummyEntry.Placeholder = "(" + ItemName.Instance[Items.Keycode] + ")";
                    }
                    else
                    {
                        InputDummyEntry.Placeholder = " "; // Android版と表記を合わせる為に追加
                    }
                    InputDummyEntry.Keyboard = Keyboard.Email;
                }
                else
                {
                    // On the real entry, the article keyboard is used only when the half-width
                    // setting is on. Otherwise the Email keyboard is used, as in the other text
                    // steps.
                    if (vmodel.SystemSettings.AndroidHalfWidthCharacterArticle == true)
                    {
                        ps.SetArticleKeyboard(InputEntry);
                    }
                    else
                    {
                        InputEntry.Keyboard = Keyboard.Email;
                    }
                }

                break;

            case PageStatus.Lot1Input:
                // ブランクスキャン
                SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterLot1;
                SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterLot1;

                Lot1TitleLabel.TextColor = Colors.White;
                Lot1TitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");

                IndicationTitleLabel.Text = Lot1TitleLabel.Text;
                InputTitleLabel.Text = Lot1TitleLabel.Text;
                IndicationDisplayLabel.Text = Lot1DisplayLabel.Text;
                InputEntry.Placeholder = ItemName.Instance[Items.Lot];
                if (IsDummy == true)
                {
                    InputDummyTitleLabel.Text = Lot1TitleLabel.Text;
                    IndicationDummyTitleLabel.Text = Lot1TitleLabel.Text;
                    IndicationDummyDisplayLabel.Text = Lot1DisplayLabel.Text;
                    InputDummyEntry.Placeholder = ItemName.Instance[Items.Lot];
                    InputDummyEntry.Keyboard = Keyboard.Email;
                }
                else
                {
                    ps.SetDefaultKeyboard(InputEntry);
                    InputEntry.Keyboard = Keyboard.Email;
                }
                break;

            case PageStatus.Lot2Input:
                // ブランクスキャン
                SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterLot2;
                SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterLot2;

                Lot2TitleLabel.TextColor = Colors.White;
                Lot2TitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");

                IndicationTitleLabel.Text = Lot2TitleLabel.Text;
                InputTitleLabel.Text = Lot2TitleLabel.Text;
                IndicationDisplayLabel.Text = Lot2DisplayLabel.Text;
                InputEntry.Placeholder = ItemName.Instance[Items.Lot2];
                if (IsDummy == true)
                {
                    InputDummyTitleLabel.Text = Lot2TitleLabel.Text;
                    IndicationDummyTitleLabel.Text = Lot2TitleLabel.Text;
                    IndicationDummyDisplayLabel.Text = Lot2DisplayLabel.Text;
                    InputDummyEntry.Placeholder = ItemName.Instance[Items.Lot2];
                    InputDummyEntry.Keyboard = Keyboard.Email;
                }
                else
                {
                    ps.SetDefaultKeyboard(InputEntry);
                    InputEntry.Keyboard = Keyboard.Email;
                }
                break;

            case PageStatus.StockStatusInput:
                // ブランクスキャン
                SkipButton.IsVisible = true;
                SkipLabel.IsVisible = true;

                StockStatusTitleLabel.TextColor = Colors.White;
                StockStatusTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");

                IndicationTitleLabel.Text = StockStatusTitleLabel.Text;
                InputTitleLabel.Text = StockStatusTitleLabel.Text;
                IndicationDisplayLabel.Text = StockStatusDisplayLabel.Text;
                // Default flags give a plain keyboard for InputEntry2. The entry is pre-filled
                // with the expected condition so the worker can accept it as is.
                KeyboardFlags keyboardFlags = new KeyboardFlags();
                Keyboard keyboard = Keyboard.Create(keyboardFlags);
                InputEntry2.Keyboard = keyboard;
                InputEntry2.Text = StockStatusDisplayLabel.Text;

                InputScanButton.IsVisible = false;

                break;

            case PageStatus.QuantityInput:
                // ブランクスキャン
                SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterQuantity;
                SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterQuantity;

                QuantityTitleLabel.TextColor = Colors.White;
                QuantityTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");

                IndicationTitleLabel.Text = QuantityTitleLabel.Text;
                // The input title is a fixed label, not QuantityTitleLabel.Text, even though the
                // indication title still copies that label.
                InputTitleLabel.Text = "実績数";
                IndicationDisplayLabel.Text = QuantityDisplayLabel.Text;
                InputEntry.Placeholder = " "; // Android版と表記を合わせる為に追加
                if (IsDummy == true)
                {
                    InputDummyEntry.Placeholder = " "; // Android版と表記を合わせる為に追加
                    InputDummyTitleLabel.Text = "実績数";
                    IndicationDummyTitleLabel.Text = QuantityTitleLabel.Text;
                    IndicationDummyDisplayLabel.Text = QuantityDisplayLabel.Text;
                    ps.SetQuantityKeyboard(InputDummyEntry);
                }
                else
                {
                    ps.SetQuantityKeyboard(InputEntry);
                }

                break;
        }

        // The footer menu is built from the final visibility of each button, not from the status.
        // A slot whose button was hidden by any earlier branch is sent as Space, even if its local
        // variable was assigned.
        var currentEntry = GetCurrentEntry();
        if (currentEntry != null)
        {
            // Passed through to SetInputFooterMenu together with the current entry and the dummy
            // stack.
            int maxminusCount = 2;
            ps.SetInputFooterMenu(currentEntry, this, InputDummyStack, maxminusCount,
                BackButton.IsVisible ? befback : FooterMenuType.Space,
                SwitchButton.IsVisible ? befchange : FooterMenuType.Space,
                PrevButton.IsVisible ? nextcal : FooterMenuType.Space,
                SkipButton.IsVisible ? nextskip : FooterMenuType.Space);
        }
    }

    /// <summary>
    /// 現在の入力コントロールを取得
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
    {
        // Always returns InputEntry, even during stock-condition input where InputEntry is hidden
        // and InputEntry2 is the visible field.
        InputView result = null;
        result = InputEntry;

        return result;
    }

    /// <summary>
    /// 現在の画面でスキャナー使用した際に表示されている項目の値を入力するか
    /// </summary>
    /// <remarks>アプリケーション制御用。</remarks>
    /// <returns>対象項目</returns>
    public ScannerTargetItem GetScannerTargetItem()
    {
        // Steps with no scanner target, such as stock condition and the detail view, fall back to
        // Default.
        ScannerTargetItem result = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                // Article code mode maps to ArticleCode; any other mode maps to Keycode.
                if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    result = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    result = ScannerTargetItem.Keycode;
                }
                break;

            case PageStatus.Lot1Input:
                result = ScannerTargetItem.Lot1;
                break;
            case PageStatus.Lot2Input:
                result = ScannerTargetItem.Lot2;
                break;

            case PageStatus.LocationInput:
                result = ScannerTargetItem.Location;
                break;

            case PageStatus.QuantityInput:
                result = ScannerTargetItem.Quantity;
                break;
        }

        return result;
    }

    /// <summary>
    /// Counts details whose first inspection date differs from DateTime.MinValue, which is treated
    /// as "not yet inspected".
    /// </summary>
    private void StartInspection(ShipmentReservationSlip slip)
    {
        InspectionDoneCount = 0;

        // 検品済み件数を取得
        if (slip != null)
        {
            foreach (ReservationSlipDetail detail in slip.Details)
            {
                if (detail.Inspection1DoneDate != DateTime.MinValue)
                {
                    InspectionDoneCount++;
                }
            }
        }

        // A null slip shows "000/000". The counts are padded to three digits, so 7 of 25 becomes
        // "007/025"; values of 1000 or more print in full.
        int detailCount = (slip != null) ? slip.Details.Count : 0;
        CounterLabel.Text = InspectionDoneCount.ToString("000") + "/" + detailCount.ToString("000");
    }
    private void CheckInputLocation(Location location)
    {
        try
        {
            // 場所が存在しているか
            if (string.Compare(location.Code.CodeValue, targetReservationDetail.Location.Code.CodeValue, true) != 0)
            {
                // ブランク入力以外でロケーションがマッチしない場合
                if (vmodel.SystemSettings.EnableBlankEnterLocation == false || location.Code.CodeValue != "")
                {
                    throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }
}
