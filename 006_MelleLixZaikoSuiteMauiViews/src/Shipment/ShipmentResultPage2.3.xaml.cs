using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.LifecycleEvents;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Service;
using System.ComponentModel.Design;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentResultPage2 : ContentPage, IBasePage
{
    /* -------------------------------------------------------------------------------------------------
     * イベント処理(ボタン・タグ読み込み・スキャナー読み込み)
     * -------------------------------------------------------------------------------------------------*/
    /// <summary>
    /// 入力内容表示ボタン押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
    }

    /// <summary>
    /// 比較／修正切替ボタン押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == ShipmentResultPage2.PageStatus.TotalQuantityInput || pageStatus == ShipmentResultPage2.PageStatus.QuantityInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// 標ロケーションボタン押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_Assist");
        }
        else if (pageStatus == PageStatus.TotalQuantityInput)
        {
            PageStatusUpdate("EL_QuantityAdd");
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate("EL_QuantityOverWrite");
        }
    }

    /// <summary>
    /// スキップボタン押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        string ce = "EL_Skip";
        if (pageStatus == PageStatus.ArticleInput)
        {
            ce = "EL_Register";
        }
        PageStatusUpdate(ce);
    }

    /// <summary>
    /// [ListIcon]押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputListIcon_Clicked(object sender, EventArgs e)
    {
        vmodel.BeepOK();
        InputSlipListTransition(true);
        //入力明細一覧コントロールへの切り替えは時間がかかるため、非同期処理に変更
        Task.Run(() =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.JanCode;
                }
                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
            });
        });
    }

    /// <summary>
    /// スキャンボタン押下時の処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        var view = GetCurrentEntry();
        if (view is not null)
        {
            view.HideSoftInputAsync(cancellationToken: CancellationToken.None);
        }
        vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// ページステータスに応じた処理が呼び出される入口
    /// </summary>
    /// <param name="element"></param>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // The flag stays set only while one event is being dispatched and is cleared in
            // finally, so it is reset even when a handler throws or returns early.
            vcHelper.isPageStatusUpdate = true;
            switch (pageStatus)
            {
                case PageStatus.LocationInput:
                    LocationInputOperation(element);
                    break;
                case PageStatus.ArticleInput:
                    ArticleInputOperation(element);
                    break;
                case PageStatus.TotalQuantityInput:
                    TotalQuantityInputOperation(element);
                    break;
                case PageStatus.QuantityInput:
                    QuantityInputOperation(element);
                    break;
                default:
                    break;
            }            
        }
        catch(Exception ex)
        {
            ExceptionHandling(ex);
        }
        finally
        {
            // Every dispatched event, including ignored ones, restarts the auto-logout timer.
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// ページステータスがロケーション入力状態である場合の処理
    /// </summary>
    /// <param name="element"></param>
    private void LocationInputOperation(string element)
    {
        try
        {
            // Completion, skip and back are dropped while IsEnabledNextEvent reports false, so a
            // repeated key press or scan cannot run the same step twice.
            if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Back")
                && vcHelper.IsEnabledNextEvent() == false)
            {
                return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOff)
                    {
                        LocationScanButton.IsVisible = LocationEntry.Text == "";
                    }
                    break;
                case "EL_InputScan":
                    LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    ArticleInputActivation();
                    break;
                case "EL_InputCompleted":
                    LocationInputProcess(LocationEntry.Text, "");
                    ArticleInputActivation();
                    break;
                case "EL_Assist":
                    // Uses the standard location of the article already held in resultDetail; this
                    // assumes an article with a standard location is loaded, otherwise the chained
                    // member access throws and falls into ExceptionHandling.
                    LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                    ArticleInputActivation();
                    break;
                case "EL_Skip":
                    // With the Forbid setting, skipping keeps the remembered default location
                    // code; otherwise skipping leaves the location empty.
                    if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.Forbid)
                    {
                        LocationEntry.Text = locationCodeDefault;
                    }
                    else
                    {
                        LocationEntry.Text = "";
                    }
                    LocationInputProcess(LocationEntry.Text, "");
                    ArticleInputActivation();
                    break;
                case "EL_Back":
                    LocationEntry.Text = "";
                    // Three back paths: a warning before leaving when a header was entered and
                    // nothing is counted yet, a warning of the other kind when details are already
                    // counted, and a plain pop when neither applies.
                    if (!onlyDetailInput && IsInputHeader(shipmentResultSlip) && count == 0)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, LocationInputActivation);
                    }
                    else
                    {
                        if (count > 0)
                        {
                            vcHelper.ShowWarningDispose(() => 
                            {
                                PopAsync();
                            }, LocationInputActivation, false);
                        }
                        else
                        {
                            PopAsync();
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// ページステータスが商品入力状態である場合の処理
    /// </summary>
    /// <param name="element"></param>
    private void ArticleInputOperation(string element)
    {
        try
        {
            // Register is gated twice: first by the general next-event check, then by its own
            // register check.
            if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                && vcHelper.IsEnabledNextEvent() == false)
            {
                return;
            }

            if ((element == "EL_Register") && vcHelper.IsEnabledNextEventForRegister() == false)
            {
                return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOff)
                    {
                        ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                    }
                    break;
                case "EL_InputScan":
                    ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    ArticleInputProcess(ArticleEntry.Text);
                    break;
                case "EL_InputChange":
                    // Cycles to the next article search mode; DisplayArticleCode is passed so the
                    // cycle depends on whether article codes are shown.
                    vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation();
                    break;
                case "EL_Article_Select":
                    AfterArticleInputProcess();
                    break;
                case "EL_Assist":
                    vmodel.BeepOK();
                    // Article-name mode is not kept when moving on; it falls back to article-code
                    // or JAN-code search depending on ArticleCodeInputSearch, the same rule used
                    // on back and in the list icon handler.
                    if (vcHelper.articleInputMode == InputMode.ArticleName)
                    {
                        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.JanCode;
                    }
                    QuantityInputActivation();
                    break;
                case "EL_Register":
                    RegistValidate();
                    break;
                case "EL_Back":
                    // When locations are used, back returns to location input after clearing
                    // article and quantities; without locations this state is the first one, so
                    // back leaves the page.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        ArticleDispClear();
                        QuantityClear();
                        if (vcHelper.articleInputMode == InputMode.ArticleName)
                        {
                            vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.JanCode;
                        }
                        LocationInputActivation();
                    }
                    else
                    {
                        if (!onlyDetailInput && IsInputHeader(shipmentResultSlip) && count == 0)
                        {
                            vcHelper.ShowWarningDispose(() =>
                            {
                                PopAsync();
                            }, ArticleInputActivation);
                        }
                        else
                        {
                            if (count > 0)
                            {
                                vcHelper.ShowWarningDispose(() =>
                                {
                                    PopAsync();
                                }, ArticleInputActivation,false);
                            }
                            else
                            {
                                PopAsync();
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// ページステータスが総出庫数入力状態である場合の処理
    /// </summary>
    /// <param name="element"></param>
    private void TotalQuantityInputOperation(string element)
    {
        try
        {
            // Unlike the location and article states, back is not gated here, so it always runs
            // even while the next event is disabled.
            if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                && vcHelper.IsEnabledNextEvent() == false)
            {
                return;
            }
            
            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOffQuantity)
                    {
                        TotalQuantityScanButton.IsVisible = TotalQuantityEntry.Text == "";
                    }
                    break;
                case "EL_InputScan":
                    TotalQuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    TotalQuantityInputProcess(TotalQuantityEntry.Text);
                    break;
                case "EL_Assist":
                    QuantityInputAssist(TotalQuantityEntry);
                    break;
                case "EL_QuantityAdd":
                    // A Before value of zero is read as nothing to restore, so a saved total of
                    // exactly 0 is never written back.
                    if (TotalQuantityBefore != 0)
                    {
                        TotalQuantity = TotalQuantityBefore;
                        TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                    }
                    QuantityInputActivation();
                    break;
                case "EL_Back":
                    // In edit mode back returns to the input slip list instead of stepping back to
                    // article input.
                    if (operatingMode == Mode.Edit)
                    {
                        InputSlipListTransition(false);
                    }
                    else
                    {
                        // Restores the values saved on activation, for example InputQuantityBefore
                        // 12 puts 12 back into both the label and the entry; zero values are left
                        // as they are.
                        if (InputQuantityBefore != 0)
                        {
                            InputQuantity = InputQuantityBefore;
                            QuantityDisplayLabel.Text = QuantityEntry.Text = InputQuantity.ToString();
                        }
                        if (TotalQuantityBefore != 0)
                        {
                            TotalQuantity = TotalQuantityBefore;
                            TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                        }
                        ArticleInputActivation();
                    }
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// ページステータスが入数入力状態である場合の処理
    /// </summary>
    /// <param name="element"></param>
    private void QuantityInputOperation(string element)
    {
        try
        {
            if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                && vcHelper.IsEnabledNextEvent() == false)
            {
                return;
            }
            
            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOffQuantity)
                    {
                        QuantityScanButton.IsVisible = QuantityEntry.Text == "";
                    }
                    break;
                case "EL_InputScan":
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    QuantityInputProcess(QuantityEntry.Text);
                    break;
                case "EL_Assist":
                    QuantityInputAssist(QuantityEntry);
                    break;
                case "EL_QuantityOverWrite":
                    TotalQuantityInputActivation();
                    break;
                case "EL_Back":
                    if (operatingMode == Mode.Edit)
                    {
                        InputSlipListTransition(false);
                    }
                    else
                    {
                        if (InputQuantityBefore != 0)
                        {
                            InputQuantity = InputQuantityBefore;
                            QuantityDisplayLabel.Text = QuantityEntry.Text = InputQuantity.ToString();
                        }
                        else
                        {
                            // Unlike the total quantity state, a zero saved quantity clears the
                            // quantity display instead of leaving it unchanged.
                            QuantityDisplayLabel.Text = QuantityEntry.Text = "";
                        }
                        if (TotalQuantityBefore != 0)
                        {
                            TotalQuantity = TotalQuantityBefore;
                            TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                        }
                        ArticleInputActivation();
                    }
                    break;
                case "EL_Register":
                    ArticleInputActivation();
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }


    /* -------------------------------------------------------------------------------------------------
     * ページステータス:ロケーション入力状態への変更
     * -------------------------------------------------------------------------------------------------*/
    /// <summary>
    /// Activation
    /// ロケーション入力状態へ
    /// </summary>
    private void LocationInputActivation()
    {
        // Leaving for location input always resets to input mode and forgets the default location
        // and the previous URL.
        operatingMode = Mode.Input;
        LocationEntry.Text = "";
        locationCodeDefault = "";
        urlBefore = "";
        pageStatus = PageStatus.LocationInput;
        // The entry was just emptied, so this puts the cursor at position 0.
        LocationEntry.CursorPosition = LocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
    }



    /* -------------------------------------------------------------------------------------------------
     * ページステータス:商品入力状態への変更
     * -------------------------------------------------------------------------------------------------*/
    /// <summary>
    /// Activation
    /// 商品入力状態へ
    /// </summary>
    private void ArticleInputActivation()
    {
        operatingMode = Mode.Input;
        // Call ArticleDispClear before this method when the previous article must be dropped; this
        // method clears only the entry text.
        ArticleEntry.Text = "";
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        ArticleNameLabel.MaxLines = 2;
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }



    /* -------------------------------------------------------------------------------------------------
     * ページステータス:総出庫数量入力状態への変更
     * -------------------------------------------------------------------------------------------------*/
    /// <summary>
    /// Activation
    /// 総出庫数量入力状態へ
    /// </summary>
    /// <returns></returns>
    private void TotalQuantityInputActivation(bool isWait = false)
    {
        // Saves the current values first so back can restore them; the entry is then emptied, and
        // the saved values are what the back and quantity-add handlers use.
        InputQuantityBefore = InputQuantity;
        TotalQuantityBefore = TotalQuantity;
        QuantityEntry.Text = "";
        QuantityDisplayLabel.Text = "";
        pageStatus = PageStatus.TotalQuantityInput;
        EnableControls(pageStatus);
        TotalQuantityEntry.SelectionLength = 0;
        // The 500 ms delay lets the state change and control enabling settle before the text is
        // selected and focus is set; the selection work is marshalled back to the main thread.
        Task.Run(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                TotalQuantityEntry.CursorPosition = 0;
                // Selects the whole current text so the next key press replaces it.
                TotalQuantityEntry.SelectionLength = TotalQuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(TotalQuantityEntry);
            });
        });
    }


    /* -------------------------------------------------------------------------------------------------
     * ページステータス:入数入力状態への変更
     * -------------------------------------------------------------------------------------------------*/
    /// <summary>
    /// Activation
    /// 入数入力状態へ
    /// </summary>
    /// <returns></returns>
    private void QuantityInputActivation(bool isWait = false)
    {
        // Same save-then-clear order as TotalQuantityInputActivation, so both quantity states can
        // restore each other's values on back.
        InputQuantityBefore = InputQuantity;
        TotalQuantityBefore = TotalQuantity;
        QuantityEntry.Text = "";
        QuantityDisplayLabel.Text = "";
        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);
        QuantityEntry.SelectionLength = 0;
        Task.Run(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
            });
        });
    }


    /* -------------------------------------------------------------------------------------------------
     * 例外処理
     * -------------------------------------------------------------------------------------------------*/
    /// <summary>
    /// 例外が発生した際の処理
    /// </summary>
    /// <param name="ex"></param>
    private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
    {
        // ExceptionHandling maps the exception to a title and message. If GetErrorMessage gives no
        // mapping, the inner exception message is used in preference to the outer one and any text
        // returned is appended.
        string title = "エラー";
        string errMessage = "";
        if(!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
        {
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        ErrInfo errInfo = new ErrInfo();
        // A message that matches a known error code is replaced by the text for that code, so code
        // strings thrown, for example by AllClear, reach the user as readable text.
        ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
        if (errCode != ErrInfo.ErrCode.NONE)
        {
            errMessage = errInfo.Message(errCode);
        }

        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {
            // These two messages mean the session has ended elsewhere, so the user is sent to the
            // logout page and closePage and afterAction are ignored.
            if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                await Navigation.PushAsync(new LogoutPage(), false);
            }
            else
            {
                if (closePage)
                {
                    //ページを閉じる
                    PopAsync();
                }
                else if(afterAction != null)
                {
                    //アクションメソッドを実行
                    afterAction();
                }
            }
        });
    }

    /// <summary>
    /// RegistHT registers the slip first; the clearing below runs only after the server call
    /// returns, so a failed registration keeps all entered data on screen.
    /// </summary>
    private void RegistHT()
    {
        try
        {
            ZSAPIAccess.Shipment_ResultAdd(vmodel.LoginStatus, shipmentResultSlip);
            ArticleDispClear();
            QuantityClear();
            LocationDisplayLabel.Text = "";
            LocationEntry.Text = "";
            // Drops the cached shipment slip and its details so a later start does not reuse the
            // registered slip.
            vmodel.SlipDict["Q_ShipmentSlip"] = null;
            vmodel.SlipDetailDict["Q_ShipmentSlip"] = null;
            vmodel.MessageList = null;
            // Re-enables the next-event and register gates, which must be open again for the next
            // slip.
            vcHelper.IsEnabledNextEvent(true);
            vcHelper.IsEnabledNextEventForRegister(true);
            vmodel.BeepRegister();
            
            // Detail-only startup stays on the page for another slip and starts again at location
            // or article input; otherwise registering closes the page.
            if (onlyDetailInput)
            {
                AllClear();
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    LocationInputActivation();
                }
                else
                {
                    ArticleInputActivation();
                }
            }
            else
            {
                PopAsync();
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    private void SetUIItems()
    {
        TitleLabel.Text = "出荷実績";
        ArticleTitleLabel.Text = ItemName.Instance[Items.ITEM164];
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;
        if (vmodel.SystemSettings.DisplayArticleCode == false)
        {
            ArticleCodeLabel.IsVisible = false;
        }

        // The Email keyboard is used for location entry.
        LocationEntry.Keyboard = Keyboard.Email;
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }

        //「総移動数」「単位」ラベルの配置を保存設定によって切り替える
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);

        ps.SetQuantityKeyboard(QuantityEntry);
        ps.SetQuantityKeyboard(TotalQuantityEntry);

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    /// 商品情報表示処理
    /// </summary>
    private void DispArticle()
    {
        // ArticleCodeInputSearch swaps which value goes to the barcode label and which to the code
        // label.
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            ArticleBarcodeLabel.Text = vcHelper.GetArticleCode();
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
            ArticleBarcodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode();
        }
        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
    }

    /// <summary>
    /// 商品情報表示クリア
    /// ArticleInputActivationより先に実行する必要がある
    /// </summary>
    private void ArticleDispClear()
    {
        urlBefore = "";
        // Setting Article to null means a later "EL_Assist" in location input would fail until a
        // new article is loaded.
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        // A single space rather than an empty string is put in these labels.
        ArticleBarcodeLabel.Text = " ";
        ArticleCodeLabel.Text = " ";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        stockQuantityString = "";
        vcHelper.ArticleInputITFJANbowlData = "";
        isArticleInputWorking = false;
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageShipmentLabel.IsVisible = false;
    }

    /// <summary>
    /// 数量クリア
    /// </summary>
    private void QuantityClear()
    {
        InputQuantity = 0;
        TotalQuantity = 0;
        InputQuantityBefore = 0;
        TotalQuantityBefore = 0;
        QuantityEntry.Text = "";
        QuantityDisplayLabel.Text = "";
        TotalQuantityEntry.Text = "";
        TotalQuantityDisplayLabel.Text = "";
    }

    /// <summary>
    /// 明細情報終了処理
    /// </summary>
    private void AllClear()
    {
        if (onlyDetailInput)
        {
            //ヘッダーなし立ち上げの場合、受払伝票情報をクリアする
            vmodel.SlipDict["Q_ShipmentSlip"] = null;
        }
       
        //ヘッダ無しスタートする際には初期表示が設定されている場合は初期表示を優先的に選択状態にする
        Customer initialCustomer = new Customer();
        // An empty initial customer code leaves a new, empty Customer on the slip; a code that is
        // missing from the master throws with the NO_MASTER_INITIAL_CUSTOMER code text, which
        // ExceptionHandling then turns into a message.
        if (!string.IsNullOrEmpty(initialCustomerCode))
        {
            initialCustomer = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(initialCustomerCode));
            if (initialCustomer == null)
            {
                //初期取引先がマスタに存在しない場合はエラー
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_CUSTOMER.ToString());
            }
        }

        //出荷実績受払伝票初期表示
        shipmentResultSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.HTInput);
        shipmentResultSlip.SlipType = ShipmentResultSlipType.出荷;
        shipmentResultSlip.Customer = initialCustomer;

        vcHelper.resultDetail = new ResultSlipDetail();
        locationCodeDefault = "";
        count = 0;
        CounterLabel.Text = "";
        LocationEntry.Text = "";
        QuantityEntry.Text = "";
        ArticleDispClear();
        // Resets the search mode to the same code or JAN default used elsewhere, so article-name
        // mode never survives a new slip.
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.JanCode;
    }
}
