#pragma warning disable CS0168

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;
// 出荷指示検品画面
public partial class ShipmentReservationInspectionPage : ContentPage, UIControls.IBasePage, UIControls.IArticleInputPage
{
    enum PageStatus
    {
        LocationInput,
        ArticleInput,
        Lot1Input,
        Lot2Input,
        StockStatusInput,
        QuantityInput
    }

    // 前処理へ移る
    private void BackActivation(PageStatus status)
    {
        switch (status)
        {
            // ロケーション入力を移る
            case PageStatus.LocationInput:
                // 倉庫マスタでロケーション管理するか
                if (!IsPickReservationTimeOutError)
                {
                    Common.ZSAPIAccess.Shipment_StopPickReservation(vmodel.LoginStatus, reservationSlip.SlipNo);
                }

                PopAsync();
                break;

            // 商品入力へ移る
            case PageStatus.ArticleInput:
                // 倉庫マスタでロケーション管理するか && 前回ロケーション入力済であるなら
                if (Common.CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && targetReservationDetail.Location.Code.CodeValue != "")
                {
                    LocationInputActivation();
                }
                else
                {
                    // Same release as when leaving from location input: without location
                    // management or a recorded location there is no earlier step, so the page
                    // closes.
                    if (!IsPickReservationTimeOutError)
                    {
                        Common.ZSAPIAccess.Shipment_StopPickReservation(vmodel.LoginStatus, reservationSlip.SlipNo);
                    }

                    PopAsync();
                }

                break;

            // Lot1入力へ移る
            case PageStatus.Lot1Input:
                AttentionMessageCommonLabel.IsVisible = false;
                AttentionMessageShipmentLabel.IsVisible = false;
                ArticleInputActivation();
                break;

            // Lot2入力へ移る
            case PageStatus.Lot2Input:
                // 倉庫・商品マスタでLot1管理するか && Lot1入力済であるなら
                if (Common.CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                    Common.CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings) &&
                    targetReservationDetail.Lot != "")
                {
                    Lot1InputActivation();
                }
                else
                {
                    AttentionMessageCommonLabel.IsVisible = false;
                    AttentionMessageShipmentLabel.IsVisible = false;
                    ArticleInputActivation();
                }

                break;

            // 在庫状態入力へ移る
            case PageStatus.StockStatusInput:
                // 入力された商品コード・JANコードがQRコビーなら
                if (Common.CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                {
                    AttentionMessageCommonLabel.IsVisible = false;
                    AttentionMessageShipmentLabel.IsVisible = false;
                    ArticleInputActivation();
                    break;
                }

                // Lot2の入力が必要なら
                if (vcHelper.Lot1BarType != (int)DataModel.Master.CodeType.BarType.LOT_CONTINUED
                    && Common.CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && Common.CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings)
                    && targetReservationDetail.Lot2 != "")
                {
                    Lot2InputActivation();
                }
                // Lot1の入力が必要なら
                else if (Common.CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                           && Common.CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings)
                           && targetReservationDetail.Lot != "")
                {
                    Lot1InputActivation();
                }
                else
                {
                    AttentionMessageCommonLabel.IsVisible = false;
                    AttentionMessageShipmentLabel.IsVisible = false;
                    ArticleInputActivation();
                }

                break;

            // 出荷数入力へ移る
            case PageStatus.QuantityInput:

                // 出荷指示伝票タイプ=通常出荷 && 出荷指示時に在庫状態の入力をしないなら
                if (reservationSlip.SlipType == DataModel.Slip.ShipmentReservationSlipType.SAMEWAREHOUSE &&
                    !vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                {
                    // 在庫状態入力へ移る
                    goto case PageStatus.StockStatusInput;
                }

                StockStatusInputActivation();
                break;
        }
    }

    // ロケーション入力へ移る
    private void LocationInputActivation(bool isBack = false)
    {
        InputEntry.Text = "";
        InputDummyEntry.Text = "";

        IndicationVisible(false);

        pageStatus = PageStatus.LocationInput;
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(InputEntry);
        // The text was just cleared, so this selection has length 0.
        InputEntry.SelectionLength = InputEntry.Text.Length;
    }

    // 商品入力へ移る
    private void ArticleInputActivation()
    {
        InputEntry.Text = "";
        InputDummyEntry.Text = "";
        vcHelper.labelPackageQuantityString = "";

        IndicationVisible(false);

        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(InputEntry);
        InputEntry.SelectionLength = InputEntry.Text.Length;
    }

    // Lot1入力へ移る
    private void Lot1InputActivation()
    {
        InputEntry.Text = "";
        InputDummyEntry.Text = "";

        IndicationVisible(false);

        vcHelper.labelPackageQuantityStringLotInput = "";

        pageStatus = PageStatus.Lot1Input;
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(InputEntry);
        InputEntry.SelectionLength = InputEntry.Text.Length;
    }

    // Lot2入力へ移る
    private void Lot2InputActivation()
    {
        InputEntry.Text = "";
        InputDummyEntry.Text = "";

        IndicationVisible(false);

        pageStatus = PageStatus.Lot2Input;
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(InputEntry);
        InputEntry.SelectionLength = InputEntry.Text.Length;
    }

    // 在庫状態入力へ移る
    private void StockStatusInputActivation()
    {
        InputEntry.Text = "";
        InputDummyEntry.Text = "";

        IndicationVisible(false);

        pageStatus = PageStatus.StockStatusInput;
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(InputEntry);
        InputEntry.SelectionLength = InputEntry.Text.Length;
    }

    // 出荷数入力へ移る
    private void QuantityInputActivation(bool isWait = false)
    {
        InputEntry.HideSoftInputAsync(CancellationToken.None);
        // 出荷数の入力を隠すのでクリア
        InputEntry.Text = "";
        InputDummyEntry.Text = "";

        // 入力値読み込みの表示のみ出せばよい
        IndicationVisible(false);

        // Shows the package quantity from lot input when it is set, otherwise the one from article
        // input.
        DispQuantity();

        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);

        // Only the entry currently in use has its selection reset, so the pre-filled quantity is
        // not selected.
        if (IsDummy)
        {
            InputDummyEntry.SelectionLength = 0;
        }
        else
        {
            InputEntry.SelectionLength = 0;
        }

        Task.Run(async () =>
        {
            if (isWait)
            {
                await Task.Delay(200);
            }
            _ = vcHelper.LoopConvertBarCodeToArticle(
                ArticleDisplayLabel.Text, true,
                1, vmodel.SystemSettings.SearchExcludeArticleDailyAutoCode, true);
        });
    }

    // エラーメッセージを表示する
    private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
    {
        var caption = "エラー";
        var errMessage = "";

        // When the helper finds no message, the inner exception's message is preferred over the
        // outer one.
        if (!vcHelper.GetErrorMessage(ex, ref caption, ref errMessage))
        {
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        var errInfo = new Common.ErrInfo();
        var code = Common.ErrInfo.Code(errMessage);

        // Error codes carried in the message are replaced by their display text; for quantity
        // mismatches the wording is changed from planned quantity to allocated quantity.
        if (code != Common.ErrInfo.ErrCode.NO_ERROR)
        {
            errMessage = errInfo.Message(code);
            if (ex.Message == Common.ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString() ||
                ex.Message == Common.ErrInfo.ErrCode.UNMATCH_SMALLER_QUANTITY.ToString())
            {
                errMessage = errMessage.Replace("予定数", "引当数");
            }
        }

        // Mismatch codes are inspection results rather than failures: a smaller quantity is shown
        // as a shortage, all others as a wrong shipment, and afterAction runs once the message is
        // closed.
        if (ex.Message == Common.ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString() ||
            ex.Message == Common.ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString() ||
            ex.Message == Common.ErrInfo.ErrCode.UNMATCH_LOT1.ToString() ||
            ex.Message == Common.ErrInfo.ErrCode.UNMATCH_LOT2.ToString() ||
            ex.Message == Common.ErrInfo.ErrCode.UNMATCH_LOCATION.ToString() ||
            ex.Message == Common.ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString() ||
            ex.Message == Common.ErrInfo.ErrCode.UNMATCH_SMALLER_QUANTITY.ToString())
        {
            IndicationVisible(false);

            if (ex.Message == Common.ErrInfo.ErrCode.UNMATCH_SMALLER_QUANTITY.ToString())
            {
                caption = "欠 品 ！";
            }
            else
            {
                caption = "誤 出 荷";
            }

            vcHelper.ShowInspectionErrorMessage(caption, errMessage, () =>
            {
                if (afterAction != null)
                {
                    afterAction.Invoke();
                }
            });
        }
        else
        {
            vcHelper.ShowErrorMessage(caption, errMessage, async () =>
            {
                // A duplicate login or logout from another device sends the user to the logout
                // page, taking priority over closePage and afterAction.
                if (errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    await Navigation.PushAsync(new Login.LogoutPage(), false);
                }
                else
                if (closePage)
                {
                    PopAsync();
                }
                else
                {
                    if (afterAction != null)
                    {
                        afterAction.Invoke();
                    }
                }
            });
        }
    }

    // 登録処理をする
    private void RegistProcess()
    {
        InputEntry.HideSoftInputAsync(CancellationToken.None);

        var retSlip = Common.ZSAPIAccess.Shipment_PickReservation(vmodel.LoginStatus, reservationSlip.SlipNo, targetReservationDetail.DetailNo,
            out IsPickReservationTimeOutError);

        // A result slip comes back only once every line has been inspected; otherwise the slip is
        // reloaded and inspection moves on to the next detail.
        if (retSlip is DataModel.Slip.ShipmentResultSlip)
        {
            // For warehouse-to-warehouse slips where concurrent registration applies to both
            // warehouses, the message also announces registration of the matching inter-warehouse
            // receipt.
            if (reservationSlip.SlipType == DataModel.Slip.ShipmentReservationSlipType.WAREHOUSETOSAME &&
                DataModel.Slip.ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, reservationSlip.TargetWarehouse))
            {
                vcHelper.ShowCompleteMessage2("検品完了", "全て検品済です\r\n\r\n\r\n対応する倉庫間入荷伝票も\r\n登録します",
                    retSlip.SlipNo, () => PopAsync());
            }
            else
                vcHelper.ShowCompleteMessage("検品完了", "全て検品済です", () => PopAsync());
        }
        else
        {
            var targetSlip = Common.ZSAPIAccess.ShipmentReservation_Select(vmodel.LoginStatus, reservationSlip.SlipNo);

            if (targetSlip == null)
            {
                // A missing slip is raised as an error code, which ExceptionHandling turns into
                // display text.
                throw new Exception(Common.ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
            }

            StartInspection(targetSlip);

            vcHelper.resultDetail = new DataModel.Slip.ResultSlipDetail();
            // The next detail is fetched after StartInspection so that it comes from the reloaded
            // slip.
            targetReservationDetail = Common.ZSAPIAccess.ShipmentReservation_SelectNextDetail(vmodel.LoginStatus, reservationSlip.SlipNo.ToString(), 0, true);

            vmodel.BeepLineEntry();

            NextActivation(PageStatus.QuantityInput);
        }
    }

    // 指示検品明細クリアする
    private void SlipDetailClear()
    {
        vcHelper.resultDetail = new DataModel.Slip.ResultSlipDetail();

        ArticleDispClear();

        Lot1DisplayLabel.Text = "";
        Lot2DisplayLabel.Text = "";
        StockStatusDisplayLabel.Text = "";
        LocationDisplayLabel.Text = "";
        QuantityDisplayLabel.Text = "";
    }

    // 画面項目を取得する
    private void SetUIItems()
    {
        TitleLabel.Text = "出荷検品";
        ArticleTitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.Article];
        Lot1TitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.Lot1];
        Lot2TitleLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.Lot2];

        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;

        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        if (!Common.CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            DetailGrid2.IsVisible = false;
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
        }

        if (!Common.CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
        }

        if (!Common.CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
        }

        vcHelper.SetQuantityAndUnitColumn(StockStatusGrid);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid6);
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(PrevButton, PrevLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    /// 入力値読み込み表示の表示状態を切り替える
    /// </summary>
    /// <param name="visible">表示するか</param>
    private void IndicationVisible(bool visible)
    {
        // 在庫状態画面の場合は何もしない
        if (pageStatus == PageStatus.StockStatusInput)
        {
            return;
        }

        // The indicator is toggled only for the real entry; when the dummy entry is in use it is
        // never changed.
        if (!IsDummy)
        {
            InputIndicationGrid.IsVisible = visible;
        }
    }

    // 商品情報のテキストをクリアする
    private void ArticleDispClear()
    {
        // Clearing the article also drops the package quantity strings from both article and lot
        // input, so DispQuantity then shows an empty quantity.
        vcHelper.resultDetail.Article = null;

        ArticleDisplayLabel.Text = "";
        ArticleCodeLabel.Text = "　";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.labelPackageQuantityString = "";
        vcHelper.labelPackageQuantityStringLotInput = "";
        vcHelper.ArticleInputITFJANbowlData = "";
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageShipmentLabel.IsVisible = false;
    }

    // 初期クリアをする
    private void AllClear()
    {
        // Removes any result slip left from an earlier visit before the page is filled again.
        vmodel.SlipDict["Q_ShipmentSlip"] = null;
        vcHelper.resultDetail = new DataModel.Slip.ResultSlipDetail();

        CounterLabel.Text = "";
        Lot1DisplayLabel.Text = "";
        Lot2DisplayLabel.Text = "";
        StockStatusDisplayLabel.Text = "";
        LocationDisplayLabel.Text = "";
        QuantityDisplayLabel.Text = "";
        ArticleDispClear();

        // The article input mode is reset from settings every time, discarding any mode switched
        // during use.
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? Common.InputMode.SEARCH : Common.InputMode.INPUT;
    }

    // 出荷数を表示する
    private void DispQuantity()
    {
        InputEntry.Text = !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) ?
        vcHelper.labelPackageQuantityStringLotInput : vcHelper.labelPackageQuantityString;
    }
}
