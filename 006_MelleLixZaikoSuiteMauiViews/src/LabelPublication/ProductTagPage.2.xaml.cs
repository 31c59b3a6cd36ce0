using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.LabelPublication;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.NgReason;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Server.Resource;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.PageLibrary;

namespace MelleLix.ZaikoSuite.Maui.Views.LabelPublication;

/// <summary>
/// 現品票発行 ContentPage
/// </summary>
public partial class ProductTagPage : ContentPage, IBasePage
{

    private void NumberInputOperation(string element)
    {
        try
        {


            // Only these elements pass the re-entry guard, so a second completion, skip or assist
            // event is dropped while one is still being handled.
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
            {
                if (vcHelper.IsEnabledNextEvent() == false)
                {
                    return;
                }
            }

            switch (element)
            {
                // 枚数入力TextChange
                case "EL_TextChange":
                    // The scan button is shown only while the count field is empty, unless the
                    // view model turns it off for quantity input.
                    if (!vmodel.ScanButtonOffQuantity)
                    {
                        // QRコード、GS1-128は枚数欄が数値のみ入るため、以下は使用しない
                        NumberScanButton.IsVisible = (NumberEntry.Text == "");
                    }
                    break;

                // 枚数入力Scan
                case "EL_InputScan":
                    NumberInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;

                // 枚数入力完了
                case "EL_InputCompleted":
                    NumberInputProcess(NumberEntry.Text, "");
                    break;

                // 補助ボタン
                case "EL_Assist":
                    PackagedQuantityInputActivation();
                    break;

                // 数量入力補助完了
                case "EL_InputChange":
                    // Toggles the pack quantity: if it still equals the item master value, switch
                    // to the label value (the lot value when non-zero, otherwise the item value);
                    // otherwise restore the master value. For example, with a master of 10, a lot
                    // value of 12 and an item value of 8, a first press gives 12 and a second
                    // press gives 10 again.
                    if (PackagedQuantity == vcHelper.resultDetail.Article.PackagedQuantity)
                    {
                        Quantity quantity = LabelPackagedQuantityArticle;
                        // A non-zero lot label quantity takes priority over the item label
                        // quantity.
                        if (LabelPackagedQuantityLot != 0) quantity = LabelPackagedQuantityLot;
                        PackagedQuantity = quantity;
                        PackagedQuantityEntry.Text = PackagedQuantityDisplayLabel.Text = quantity.ToString();
                    }
                    else
                    {
                        PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity;
                        // A master pack quantity of zero is shown as an empty field rather than
                        // "0".
                        PackagedQuantityEntry.Text = PackagedQuantityDisplayLabel.Text = (vcHelper.resultDetail.Article.PackagedQuantity != 0)
                            ? vcHelper.resultDetail.Article.PackagedQuantity.ToString() : "";
                    }
                    NumberEntry.HideSoftInputAsync();
                    break;

                // 戻るボタン
                case "EL_Back":
                    NumberEntry.HideSoftInputAsync();
                    NumberEntry.Text = "";
                    if (labelTemplateSetting.DisplayItemType == 1)
                    {
                        PackagedQuantityEntry.Text = PackagedQuantityDisplayLabel.Text = labelPackageQuantityDefaultString;
                        // Where the item came from a QR or GS1 code, the previous step was item
                        // input, so the item and both lots are cleared together.
                        if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            //１次元QRorGS1の場合、前画面が商品入力のため、移動先は商品入力
                            ArticleDispClear();
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else
                        {
                            // 前画面の品番の取得方法　1次元、1次元ITFJAN　onstatus2,1次元QRorGS1  onstatus3移動先
                            // 前画面が1次元だと、ステータスはRESETで来ているが、1次元Lot1、Lot2（振分区分ｘが2）を見る
                            // 品番のLot1も取る場合もあるので、1次元QRorGS1の段落参照
                            if (vcHelper.Lot1BarType != (int)CodeKind.AutoReset && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                            {
                                Lot2Entry.Text = "";
                                Lot2InputActivation();
                            }
                            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                            {
                                Lot1Entry.Text = "";
                                Lot2Entry.Text = "";
                                Lot1InputActivation();
                            }
                            else
                            {
                                ArticleDispClear();
                                ArticleInputActivation();
                            }
                        }
                    }
                    else
                    {
                        ArticleDispClear();
                        ArticleInputActivation();
                    }
                    break;

                // 確認ボタン
                case "EL_Register":
                    ArticleInputActivation();
                    break;

                default:
                    break;
            }

        }
        catch (Exception ex)
        {
            // The pack quantity is cleared before recovery, so the operator is returned to count
            // input with no stale quantity shown.
            PackagedQuantityEntry.Text = "";
            vcHelper.ExceptionHandling(ex, () =>
            {
                NumberInputActivation(isWait: false);
            });
        }
    }


    private void DetailConfirmOperation(string element)
    {
        // Only quantity add and overwrite pass the re-entry guard here; register and back run even
        // while another event is pending.
        if (element == "EL_QuantityAdd" || element == "EL_QuantityOverWrite")
        {
            if (vcHelper.IsEnabledNextEvent() == false)
            {
                return;
            }
        }

        try
        {
            switch (element)
            {
                // 確認ボタン
                case "EL_Register":
                    vmodel.BeepOK();
                    ProductLabel();
                    break;

                // 戻るボタン
                case "EL_Back":
                    PackagedQuantityEntry.Text = "";
                    NumberInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }


    /// <summary>
    /// ラベル発行
    /// </summary>
    void ProductLabel()
    {
        try
        {
            // The article is cloned so that overwriting PackagedQuantity on the tag leaves the
            // detail's master data unchanged.
            ProductTag productTag = new()
            {
                Article = vcHelper.resultDetail.Article.Clone() as Article,
                Lot = vcHelper.resultDetail.Lot,
                Lot2 = vcHelper.resultDetail.Lot2,
                Number = this.Number
            };
            productTag.Article.PackagedQuantity = PackagedQuantity;
            
            // The print runs inside the progress popup. On success the page resets for the next
            // item; on failure the entered data is kept so the print can be retried.
            vcHelper.ShowProgressPopup("ラベル発行中", "しばらくお待ちください。",
              () =>
              {
                  ps.ProductLabel(productTag, labelTemplateSetting, printerMacAddress);
              },
              () =>
              {
                  AllClear();
                  ArticleInputActivation();
                  TransitionButtonEnabled(true);
              },
              (ex) =>
              {
                  TransitionButtonEnabled(true);
                  vcHelper.ExceptionHandling(ex);
              });


        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
        finally
        {
            // Runs as soon as the popup has been started, whether the print succeeded or failed,
            // so later events are accepted again.
            vcHelper.IsEnabledNextEvent(true);
        }
    }


    /// <summary>
    /// 品目入力画面を初期表示、または画面再表示します
    /// </summary>
    void ArticleInputActivation()
    {
        // ページのステータスを更新
        pageStatus = PageStatus.ArticleInput;

        // コントローラの表示を更新
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(ArticleEntry);

        ArticleNameLabel.MaxLines = 2;

        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }

    void Lot1InputActivation()
    {
        // This clears the lot pack quantity from an earlier lot, so it cannot override the item
        // value shown by DispQuantity.
        vcHelper.labelPackageQuantityStringLotInput = ""; // リセット

        // ページのステータスを更新
        pageStatus = PageStatus.Lot1Input;

        // コントローラの表示を更新
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(Lot1Entry);
    }
    void Lot2InputActivation()
    {
        // ページのステータスを更新
        pageStatus = PageStatus.Lot2Input;

        // コントローラの表示を更新
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(Lot2Entry);
    }

    /// <summary>
    /// 包装数入力専用 起動処理
    /// </summary>
    void PackagedQuantityInputActivation()
    {
        // ページのステータスを更新
        pageStatus = PageStatus.PackagedQuantityInput;

        // コントローラの表示を更新
        EnableControls(pageStatus);

        // The selection is collapsed and the cursor moved to the start before selecting the whole
        // text, so the next keypress replaces the old quantity.
        PackagedQuantityEntry.SelectionLength = 0;
        PackagedQuantityEntry.CursorPosition = 0;
        // Text is expected to be non-null here; every clearing path sets it to an empty string.
        PackagedQuantityEntry.SelectionLength = PackagedQuantityEntry.Text.Length;
        vcHelper.QuantitySetFocus(PackagedQuantityEntry);
    }


    /// <summary>
    /// 枚数入力専用 起動処理
    /// </summary>
    void NumberInputActivation(bool isWait = false) // メイン入力画面
    {
        // ページのステータスを更新
        pageStatus = PageStatus.NumberInput;

        // コントローラの表示を更新
        EnableControls(pageStatus);

        NumberEntry.SelectionLength = 0;
        // Focus is queued back onto the main thread so that it is applied after the controls
        // enabled above have been updated.
        _ = Task.Run(async () =>
        {
            MainThread.BeginInvokeOnMainThread(() => { vcHelper.QuantitySetFocus(NumberEntry); });
        });
    }

    void DetailConfirmActivation()
    {
        // ページのステータスを更新
        pageStatus = PageStatus.DetailConfirm;

        // コントローラの表示を更新
        EnableControls(pageStatus);
    }


    /// <summary>各ラベルにItems.xmlのラベル名を設定します</summary>
    /// <remarks>各ラベルのテキストプロパティにXAMLで直接値を入力しないでください。 </remarks>
    void SetUIItems()
    {
        TitleLabel.Text = "現品票発行";
        ArticleTitleLabel.Text = ItemName.Instance[Items.Hinban];
        Lot1TitleLabel.Text = ItemName.Instance[Items.CompanyLotShort]; // 社内LOT（略）
        Lot2TitleLabel.Text = ItemName.Instance[Items.CustomerLotShort]; // 得意先LOT（略）
        Lot1Entry.Placeholder = ItemName.Instance[Items.CompanyLot]; // 社内LOT
        Lot2Entry.Placeholder = ItemName.Instance[Items.CustomerLot]; // 得意先LOT
        
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;

        //Lot1使用判定
        if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }

        if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }

        ps.SetQuantityKeyboard(PackagedQuantityEntry);

        // TelCelで直接入力時、半角にできない課題の対応
        ps.SetQuantityKeyboard(NumberEntry);

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);  //戻る
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);  //参照
        vcHelper.SetFooterMenuBackColor(LayoutButton, LayoutLabel, 3);  //レイアウト
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);  //スキップ
    }

    /// <summary>
    /// 品番情報表示切替
    /// </summary>
    void DispArticle()
    {
        //表示切替のため、ラベルとentryの入れ替え
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            ArticleEntry.Text = vcHelper.GetArticleCode();
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
            ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode();
        }
    }
    
    /// <summary>
    /// 品目画像・品番・品名をクリアする
    /// </summary>
    void ArticleDispClear()
    {
        // This sets Article to null, so later paths that read resultDetail.Article must not run
        // until an item has been entered again.
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        // A full-width space keeps the label's height when no code is shown.
        ArticleCodeLabel.Text = "　";
        ArticleNameLabel.Text = "";

        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;

        PackagedQuantityEntry.Text = ""; // 包装数未設定
        PackagedQuantityDisplayLabel.Text = ""; // 包装数表示をリセット

        vcHelper.labelPackageQuantityString = ""; // 包装数の疑似値
        vcHelper.labelPackageQuantityStringLotInput = ""; // LOT入力時の包装数の疑似値

        LabelPackagedQuantityArticle = 0; // LOT入力時の包装数の疑似値
        LabelPackagedQuantityLot = 0; // LOT入力時の包装数の疑似値

        vcHelper.ArticleInputITFJANbowlData = "";
        AttentionMessageCommonLabel.IsVisible = false;
    }

    void AllClear()
    {
        // A fresh detail replaces the previous one, so no lot or article from the printed tag
        // carries over.
        vcHelper.resultDetail = new ResultSlipDetail();
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        PackagedQuantityEntry.Text = "";
        NumberEntry.Text = "";

        ArticleDispClear();
        // The input mode is reset to the system default: barcode when item code input search is
        // on, otherwise item code.
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.Barcode : InputMode.ArticleCode;
    }

    void DispQuantity()
    {
        // The lot-input pack quantity takes priority over the item value whenever it is non-empty.
        PackagedQuantityEntry.Text = (!string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput))
            ? vcHelper.labelPackageQuantityStringLotInput
            : vcHelper.labelPackageQuantityString;
    }

}
