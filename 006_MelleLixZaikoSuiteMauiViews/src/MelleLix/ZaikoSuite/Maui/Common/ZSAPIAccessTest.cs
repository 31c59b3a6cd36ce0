/*
 * Drives end-to-end sequences of ZSAPIAccess calls for arrival, shipment, transfer, stock and
 * miscellaneous lookups, and writes the responses to the debug output through DebugOutput under
 * short labels such as r1 or r7. Every public method passes the one LoginStatus given to the
 * constructor to each call, and several also read its Warehouse or Subscription.ID. The arrival
 * and shipment methods chain their calls: a search picks the first matching slip, and its number
 * and first or second detail feed the detail lookups. Those details then build the
 * ResultSlipDetail that is inspected, completed as a shortage or registered through a registration
 * token. Most steps index Results[0], Details[0] or Details[1], so they need matching data on the
 * server; when a list is shorter, the index throws, the method's catch logs the exception as ERR
 * and the remaining steps are skipped.
 */
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MelleLix.ZaikoSuite.Maui.Common
{
    /// <summary>
    /// Holds no state beyond the login, so each test acts on whatever server data matches its
    /// searches at the moment it is called, and results can differ from one run to the next.
    /// </summary>
    public class ZSAPIAccessTest
    {
        /// <summary>
        /// Session passed to every ZSAPIAccess call; it is set once in the constructor and never
        /// reassigned, and its Warehouse and Subscription.ID are read directly to fill search
        /// conditions, location lookups and registration tokens.
        /// </summary>
        private LoginStatus login;

        /// <summary>
        /// Keeps the reference as given, with no null check; a null login makes the first member
        /// access in a test method throw.
        /// </summary>
        public ZSAPIAccessTest(LoginStatus loginStatus)
        {
            this.login = loginStatus;
        }

        /// <summary>
        /// Arrival round trip: search indication slips in the login warehouse, open the first one,
        /// look up its first detail, list result slips, fetch an initial mobile slip, inspect
        /// detail 1 one unit short, complete the shortage, then register the shortage slip through
        /// the mobile token path. Any exception, including an empty list at Results[0] or
        /// Details[0], ends the sequence and is logged as ERR.
        /// </summary>
        public void Test入荷API()
        {
            try
            {
                // 【１】入荷指示伝票リストを取得する
                var searchCondition = new ArrivalIndicationSlipSearchCondition();
                // Only the warehouse is set here, unlike the inspection tests that also filter by
                // working status; the slip used below is simply the first result.
                searchCondition.WorkWarehouse = this.login.Warehouse;
                var currentList = ZSAPIAccess.ArrivalIndication_Search(this.login, searchCondition);
                // Results is an ICollection, so DebugOutput writes its count followed by each
                // slip's log string.
                DebugOutput("r1", currentList.Results);

                // 【２】入荷指示伝票を取得する
                var slip = ZSAPIAccess.ArrivalIndication_Select(this.login, currentList.Results[0].SlipNo);
                // The selected slip supplies every key for the following steps: its SlipNo, and
                // from Details[0] the barcode, both lots and the location code.
                DebugOutput("r2", slip);

                // 【３】入荷指示伝票の明細情報を取得する
                // 入荷伝票明細取得
                var details = ZSAPIAccess.ArrivalIndication_SearchDetail2(this.login, new SlipDetailSearchCondition() {
                    SlipNo = slip.SlipNo.CodeValue,
                    KeyCode = slip.Details[0].Article.Barcode.CodeValue,
                    Lot1 = slip.Details[0].Lot,
                    Lot2 = slip.Details[0].Lot2,
                    LocationCode = slip.Details[0].Location.Code.CodeValue
                });
                // SearchDetail2 is keyed by the first detail's barcode, lots and location within
                // this slip; its result is only logged and not reused.
                DebugOutput("r3", details);

                // 【４】入荷明細を取得する
                // 作業中データ取得
                var detail = ZSAPIAccess.ArrivalIndication_SelectDetail(this.login, slip.SlipNo.CodeValue, 1);
                DebugOutput("r4", detail);

                // 【５】入荷実績伝票リストを取得する
                var searchResultCondition = new ArrivalResultSlipSearchCondition();
                searchResultCondition.WorkWarehouse = this.login.Warehouse;
                // This result search has only the warehouse set; its list and the initial slip
                // fetched next are only logged, and neither feeds the inspection below.
                var resultList = ZSAPIAccess.Arrival_ResultSearch(this.login, searchResultCondition);
                DebugOutput("r5", resultList.Results);

                // 【６】入荷実績伝票内容を取得する
                // 作業中データ取得
                var newSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(this.login, ResultInputMethod.Mobile);
                DebugOutput("r6", newSlip);

                // 【７】納品明細を検品する（完了作業・入荷実績登録）
                var newDetail = new ResultSlipDetail();
                // Links the new detail to the indication slip, copying article, lots and location
                // from Details[0]; Lot3 to Lot5 are set to empty strings.
                newDetail.RelatedSlipNo = slip.SlipNo;
                // Detail numbers are one-based while the list index is zero-based, so detail 1
                // pairs with Details[0], the same pairing used by the SelectDetail call above.
                newDetail.RelatedDetailNo = 1;
                newDetail.Article = slip.Details[0].Article;
                newDetail.Lot = slip.Details[0].Lot;
                newDetail.Lot2 = slip.Details[0].Lot2;
                newDetail.Lot3 = "";
                newDetail.Lot4 = "";
                newDetail.Lot5 = "";
                newDetail.Location = slip.Details[0].Location;
                // One unit less than indicated, e.g. an indicated 10 gives an inspected 9, before
                // the shortage call for detail 1 below.
                newDetail.Quantity = slip.Details[0].Quantity - 1;

                // Submits the inspection with the current local time; the returned result slip
                // carries the IndicationSlipNo that the shortage step reads.
                var arrivalResultSlip = ZSAPIAccess.Arrival_AddInspectionDetail(this.login, newDetail, DateTime.Now, false);
                DebugOutput("r7", arrivalResultSlip);

                // Passes the indication slip number as a string taken from the returned result
                // slip, together with detail number 1, and logs the slip returned for that
                // shortage.
                var shortageResultSlip = ZSAPIAccess.Arrival_AddInspectionDetailShortage(this.login, arrivalResultSlip.IndicationSlipNo.CodeValue, 1);
                DebugOutput("r8", shortageResultSlip);

                // モバイル版のSPネットワーク処理_入荷実績登録は登録トークンを必要とするため、取得済みの検品伝票を再利用して登録トークンを取得する
                shortageResultSlip.IndicationSlipNo.CodeValue = "";
                ((ResultSlipDetail)shortageResultSlip.Details[0]).RelatedSlipNo.CodeValue = "";
                // The token is created after the numbers above were cleared and is stored on the
                // slip; the same RegistToken value is then passed unchanged to
                // Arrival_ResultAdd_Mobile, so the detail add comes first and the final add
                // follows with that one token.
                shortageResultSlip.RegistToken = shortageResultSlip.CreateRegistToken(this.login.Subscription.ID);
                // The cast on the earlier line already required Details[0] to be a
                // ResultSlipDetail, so the as-conversion here does not produce null.
                ZSAPIAccess.Arrival_ResultAddDetail_Mobile(this.login, shortageResultSlip, shortageResultSlip.Details[0] as ResultSlipDetail);
                // Returns the registered slip number, logged as r9.
                var slipno = ZSAPIAccess.Arrival_ResultAdd_Mobile(this.login, shortageResultSlip.RegistToken);
                DebugOutput("r9", slipno);
            }
            catch (Exception ex)
            {
                // Catches everything from the steps above, so a failure does not leave the method;
                // DebugOutput joins the exception's messages under the ▲ marker.
                DebugOutput("ERR", ex);
            }
        }

        /// <summary>
        /// Inspects the first two lines of an indication slip already in the inspecting status: it
        /// pins one slip number, re-searches and re-selects it, looks up details, inspects detail 1
        /// at its full quantity, re-reads the slip and repeats for detail 2. The slip needs at
        /// least two details, otherwise Details[1] throws into the catch.
        /// </summary>
        public void Test入荷検品API1()
        {
            try
            {
                // 【１】入荷指示伝票リストを取得する
                var searchCondition = new ArrivalIndicationSlipSearchCondition();
                searchCondition.WorkWarehouse = this.login.Warehouse;
                // 状態：検品中
                searchCondition.WorkingStatus = ResultWorkingStatus.Inspecting;
                // The first inspecting slip found fixes slipNo, which every later step in this
                // method reuses.
                var currentList = ZSAPIAccess.ArrivalIndication_Search(this.login, searchCondition);
                DebugOutput("r0", currentList.Results);

                // 指示伝票ＮＯの取得
                var slipNo = currentList.Results[0].SlipNo;

                // 【２】入荷指示伝票を取得する
                var searchConditionSelect = new ArrivalIndicationSlipSearchCondition();
                searchConditionSelect.WorkWarehouse = this.login.Warehouse;
                // Start and end set to the same number narrow the range search to that single slip
                // within the login warehouse.
                searchConditionSelect.SlipNoStart = slipNo;
                searchConditionSelect.SlipNoEnd = slipNo;
                currentList = ZSAPIAccess.ArrivalIndication_Search(this.login, searchConditionSelect);
                DebugOutput("r1", currentList.Results);

                // Fetched by the code object kept from the search, not by its string value.
                var slip = ZSAPIAccess.ArrivalIndication_Select(this.login, slipNo);

                DebugOutput("r2", slip);

                var searchResultCondition = new ArrivalResultSlipSearchCondition();
                searchResultCondition.WorkWarehouse = this.login.Warehouse;
                // Result slips are filtered by their indication slip number with the same
                // one-value range, so r5 lists results recorded against this slip.
                searchResultCondition.IndicationSlipNoStart = slipNo;
                searchResultCondition.IndicationSlipNoEnd = slipNo;
                var resultList = ZSAPIAccess.Arrival_ResultSearch(this.login, searchResultCondition);
                DebugOutput("r5", resultList.Results);

                // 【３】入荷指示伝票の明細情報を取得する
                var details = ZSAPIAccess.ArrivalIndication_SearchDetail2(this.login, new SlipDetailSearchCondition() {
                    SlipNo = slip.SlipNo.CodeValue,
                    KeyCode = slip.Details[0].Article.Barcode.CodeValue,
                    Lot1 = slip.Details[0].Lot,
                    Lot2 = slip.Details[0].Lot2,
                    LocationCode = slip.Details[0].Location.Code.CodeValue
                });
                DebugOutput("r3", details);

                // Sends the same condition as the call above, here and once more below; each
                // response is logged separately under r3 so the repeated calls can be compared.
                details = ZSAPIAccess.ArrivalIndication_SearchDetail2(this.login, new SlipDetailSearchCondition() {
                    SlipNo = slip.SlipNo.CodeValue,
                    KeyCode = slip.Details[0].Article.Barcode.CodeValue,
                    Lot1 = slip.Details[0].Lot,
                    Lot2 = slip.Details[0].Lot2,
                    LocationCode = slip.Details[0].Location.Code.CodeValue
                });
                DebugOutput("r3", details);

                details = ZSAPIAccess.ArrivalIndication_SearchDetail2(this.login, new SlipDetailSearchCondition() {
                    SlipNo = slip.SlipNo.CodeValue,
                    KeyCode = slip.Details[0].Article.Barcode.CodeValue,
                    Lot1 = slip.Details[0].Lot,
                    Lot2 = slip.Details[0].Lot2,
                    LocationCode = slip.Details[0].Location.Code.CodeValue
                });
                DebugOutput("r3", details);

                // 【４】入荷明細を取得する
                var detail = ZSAPIAccess.ArrivalIndication_SelectDetail(this.login, slip.SlipNo.CodeValue, 1);
                DebugOutput("r4", detail);

                // 【６】納品明細を検品する（完了作業・入荷実績登録）
                var newDetail = new ResultSlipDetail();
                newDetail.RelatedSlipNo = slip.SlipNo;
                newDetail.RelatedDetailNo = 1;
                newDetail.Article = slip.Details[0].Article;
                newDetail.Lot = slip.Details[0].Lot;
                newDetail.Lot2 = slip.Details[0].Lot2;
                newDetail.Location = slip.Details[0].Location;
                // Unlike Test入荷API, the full indicated quantity is inspected and no shortage step
                // follows.
                newDetail.Quantity = slip.Details[0].Quantity;

                var arrivalResultSlip = ZSAPIAccess.Arrival_AddInspectionDetail(this.login, newDetail, DateTime.Now, false);
                DebugOutput("r7", arrivalResultSlip);

                // Re-read after the inspection so Details[1] and the logged r2 come from the slip
                // as the server returns it now, not from the copy fetched before detail 1 was
                // inspected.
                slip = ZSAPIAccess.ArrivalIndication_Select(this.login, slipNo);

                DebugOutput("r2", slip);

            // Built once from Details[1] and reused for the three identical searches below,
            // instead of being rebuilt for each call as for the first line.
            var detailSearchCondition = new SlipDetailSearchCondition() {
                    SlipNo = slip.SlipNo.CodeValue,
                    KeyCode = slip.Details[1].Article.Barcode.CodeValue,
                    Lot1 = slip.Details[1].Lot,
                    Lot2 = slip.Details[1].Lot2,
                    LocationCode = slip.Details[1].Location.Code.CodeValue
                };
                details = ZSAPIAccess.ArrivalIndication_SearchDetail2(this.login, detailSearchCondition);
                DebugOutput("r3", details);

                details = ZSAPIAccess.ArrivalIndication_SearchDetail2(this.login, detailSearchCondition);
                DebugOutput("r3", details);

                details = ZSAPIAccess.ArrivalIndication_SearchDetail2(this.login, detailSearchCondition);
                DebugOutput("r3", details);

                // 【４】入荷明細を取得する
                detail = ZSAPIAccess.ArrivalIndication_SelectDetail(this.login, slip.SlipNo.CodeValue, 2);
                DebugOutput("r4", detail);

                // 【６】納品明細を検品する（完了作業・入荷実績登録）
                newDetail = new ResultSlipDetail();
                newDetail.RelatedSlipNo = slip.SlipNo;
                // RelatedDetailNo 2 pairs with Details[1], keeping the one-based detail number
                // against the zero-based list index.
                newDetail.RelatedDetailNo = 2;
                newDetail.Article = slip.Details[1].Article;
                newDetail.Lot = slip.Details[1].Lot;
                newDetail.Lot2 = slip.Details[1].Lot2;
                newDetail.Location = slip.Details[1].Location;
                newDetail.Quantity = slip.Details[1].Quantity;

                // Second inspection, again at full quantity; its result slip replaces the first
                // one in arrivalResultSlip.
                arrivalResultSlip = ZSAPIAccess.Arrival_AddInspectionDetail(this.login, newDetail, DateTime.Now, false);
                DebugOutput("r7", arrivalResultSlip);
            }
            catch (Exception ex)
            {
                DebugOutput("ERR", ex);
            }
        }

        /// <summary>
        /// Same preparation as Test入荷検品API1, then adds article and location lookups and inspects
        /// details 1 and 2 with a fixed quantity of 2 each, calling the shortage step for each
        /// detail and re-reading the slip after every write so r2 shows its state between steps.
        /// </summary>
        public void Test入荷検品API2()
        {
            try
            {
                // 【１】入荷指示伝票リストを取得する
                var searchCondition = new ArrivalIndicationSlipSearchCondition();
                searchCondition.WorkWarehouse = this.login.Warehouse;
                // 状態：検品中
                searchCondition.WorkingStatus = ResultWorkingStatus.Inspecting;
                var currentList = ZSAPIAccess.ArrivalIndication_Search(this.login, searchCondition);
                DebugOutput("r0", currentList.Results);

                // 指示伝票ＮＯの取得
                var slipNo = currentList.Results[0].SlipNo;

                // 【２】入荷指示伝票を取得する
                var searchConditionSelect = new ArrivalIndicationSlipSearchCondition();
                searchConditionSelect.WorkWarehouse = this.login.Warehouse;
                searchConditionSelect.SlipNoStart = slipNo;
                searchConditionSelect.SlipNoEnd = slipNo;
                currentList = ZSAPIAccess.ArrivalIndication_Search(this.login, searchConditionSelect);
                DebugOutput("r1", currentList.Results);

                var slip = ZSAPIAccess.ArrivalIndication_Select(this.login, slipNo);

                DebugOutput("r2", slip);

                var searchResultCondition = new ArrivalResultSlipSearchCondition();
                searchResultCondition.WorkWarehouse = this.login.Warehouse;
                searchResultCondition.IndicationSlipNoStart = slipNo;
                searchResultCondition.IndicationSlipNoEnd = slipNo;
                var resultList = ZSAPIAccess.Arrival_ResultSearch(this.login, searchResultCondition);
                DebugOutput("r5", resultList.Results);

                {
                    // Looks up an article by a fixed barcode with default SystemSettings and logs
                    // its ToString; if the lookup returns null, this line throws and the catch
                    // ends the method.
                    var article = ZSAPIAccess.Article_Select(this.login, new ArticleBarcode("00"), new SystemSettings());
                    DebugOutput(@"r10", article.ToString());
                }

                // 【３】入荷指示伝票の明細情報を取得する
                var details = ZSAPIAccess.ArrivalIndication_SearchDetail2(this.login, new SlipDetailSearchCondition() {
                    SlipNo = slip.SlipNo.CodeValue,
                    KeyCode = slip.Details[0].Article.Barcode.CodeValue,
                    Lot1 = slip.Details[0].Lot,
                    Lot2 = slip.Details[0].Lot2,
                    LocationCode = slip.Details[0].Location.Code.CodeValue
                });
                DebugOutput("r3", details);

                details = ZSAPIAccess.ArrivalIndication_SearchDetail2(this.login, new SlipDetailSearchCondition() {
                    SlipNo = slip.SlipNo.CodeValue,
                    KeyCode = slip.Details[0].Article.Barcode.CodeValue,
                    Lot1 = slip.Details[0].Lot,
                    Lot2 = slip.Details[0].Lot2,
                    LocationCode = slip.Details[0].Location.Code.CodeValue
                });
                DebugOutput("r3", details);

                details = ZSAPIAccess.ArrivalIndication_SearchDetail2(this.login, new SlipDetailSearchCondition() {
                    SlipNo = slip.SlipNo.CodeValue,
                    KeyCode = slip.Details[0].Article.Barcode.CodeValue,
                    Lot1 = slip.Details[0].Lot,
                    Lot2 = slip.Details[0].Lot2,
                    LocationCode = slip.Details[0].Location.Code.CodeValue
                });
                DebugOutput("r3", details);

                {
                    // The warehouse code is taken from the login through an as-conversion, so a
                    // code of another type is passed as null; the location code is a fixed
                    // literal.
                    var location = ZSAPIAccess.Location_Select(this.login, login.Warehouse.Code as WarehouseCode, new LocationCode("0000"));
                    DebugOutput(@"r11", location.ToString());
                }

                // 【４】入荷明細を取得する
                var detail = ZSAPIAccess.ArrivalIndication_SelectDetail(this.login, slip.SlipNo.CodeValue, 1);
                DebugOutput("r4", detail);

                // 【６】納品明細を検品する（完了作業・入荷実績登録）
                var newDetail = new ResultSlipDetail();
                newDetail.RelatedSlipNo = slip.SlipNo;
                newDetail.RelatedDetailNo = 1;
                newDetail.Article = slip.Details[0].Article;
                newDetail.Lot = slip.Details[0].Lot;
                newDetail.Lot2 = slip.Details[0].Lot2;
                newDetail.Location = slip.Details[0].Location;
                // A fixed quantity of 2 is sent regardless of Details[0].Quantity; with an
                // indicated 5, for example, the difference is 3.
                newDetail.Quantity = 2;

                var arrivalResultSlip = ZSAPIAccess.Arrival_AddInspectionDetail(this.login, newDetail, DateTime.Now, false);
                DebugOutput("r7", arrivalResultSlip);

                slip = ZSAPIAccess.ArrivalIndication_Select(this.login, slipNo);
                DebugOutput("r2", slip);

                // The slip number string here comes from CodeLongValue of the kept code, whereas
                // Test入荷API used the result slip's IndicationSlipNo.CodeValue; both are passed as
                // the indication slip number, here for detail 1.
                var shortageResultSlip = ZSAPIAccess.Arrival_AddInspectionDetailShortage(this.login, slipNo.CodeLongValue.ToString(), 1);
                DebugOutput("r8", arrivalResultSlip);

                slip = ZSAPIAccess.ArrivalIndication_Select(this.login, slipNo);
                DebugOutput("r2", slip);

                // 【６】納品明細を検品する（完了作業・入荷実績登録）
                newDetail = new ResultSlipDetail();
                newDetail.RelatedSlipNo = slip.SlipNo;
                newDetail.RelatedDetailNo = 2;
                newDetail.Article = slip.Details[1].Article;
                newDetail.Lot = slip.Details[1].Lot;
                newDetail.Lot2 = slip.Details[1].Lot2;
                newDetail.Location = slip.Details[1].Location;
                // Detail 2 uses the same fixed quantity; the slip re-read just before supplies
                // Details[1].
                newDetail.Quantity = 2;
                arrivalResultSlip = ZSAPIAccess.Arrival_AddInspectionDetail(this.login, newDetail, DateTime.Now, false);
                DebugOutput("r7", arrivalResultSlip);

                slip = ZSAPIAccess.ArrivalIndication_Select(this.login, slipNo);
                DebugOutput("r2", slip);

                // Shortage step for detail 2, after which the slip is read once more for the final
                // r2.
                shortageResultSlip = ZSAPIAccess.Arrival_AddInspectionDetailShortage(this.login, slipNo.CodeLongValue.ToString(), 2);
                DebugOutput("r8", arrivalResultSlip);

                slip = ZSAPIAccess.ArrivalIndication_Select(this.login, slipNo);
                DebugOutput("r2", slip);
            }
            catch (Exception ex)
            {
                DebugOutput("ERR", ex);
            }
        }

        /// <summary>
        /// Reads only the ShipmentReservationEnabled setting and chooses between two shipment
        /// flows. The indication flow mirrors Test入荷API with shipment calls; the reservation flow
        /// starts, stops and restarts picking on the first reservation slip before picking. The
        /// settings call sits before the try, so an exception from it reaches the caller instead of
        /// being logged.
        /// </summary>
        public void Test出荷API()
        {
            // 出荷予約データの有無で処理を切り替える
            SystemSettings settings = ZSAPIAccess.Setting_GetSystemSettings(login, new List<string>() { "ShipmentReservationEnabled" });

            try
            {
                // Only a false setting takes the indication path; any other value runs the
                // reservation path.
                if (settings.ShipmentReservationEnabled == false)
                {
                    // 【１】出荷指示伝票リストを取得する
                    var searchCondition = new ShipmentIndicationSlipSearchCondition();
                    searchCondition.WorkWarehouse = login.Warehouse;
                    var currentList = ZSAPIAccess.ShipmentIndication_Search(login, searchCondition);
                    DebugOutput("r1", currentList.Results);

                    // 【２】出荷指示伝票を取得する
                    var slip = ZSAPIAccess.ShipmentIndication_Select(login, currentList.Results[0].SlipNo);
                    DebugOutput("r2", slip);

                    // 【３】出荷指示伝票の明細情報を取得する
                    var details = ZSAPIAccess.ShipmentIndication_SearchDetail2(login, new SlipDetailSearchCondition() {
                        SlipNo = slip.SlipNo.CodeValue,
                        KeyCode = slip.Details[0].Article.Barcode.CodeValue,
                        Lot1 = slip.Details[0].Lot,
                        Lot2 = slip.Details[0].Lot2,
                        LocationCode = slip.Details[0].Location.Code.CodeValue
                    });
                    DebugOutput("r3", details);

                    // 【４】出荷明細を取得する
                    var detail = ZSAPIAccess.ShipmentIndication_SelectDetail(login, slip.SlipNo.CodeValue, 1);
                    DebugOutput("r4", detail);

                    // 【５】出荷実績伝票リストを取得する
                    var searchResultCondition = new ShipmentResultSlipSearchCondition();
                    searchResultCondition.WorkWarehouse = login.Warehouse;
                    var resultList = ZSAPIAccess.Shipment_ResultSearch(login, searchResultCondition);
                    DebugOutput("r5", resultList.Results);

                    // 【６】出荷実績伝票内容を取得する
                    // 作業中データ取得
                    var newSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(login, ResultInputMethod.Mobile);
                    DebugOutput("r6", newSlip);

                    // 【７】出荷明細を検品する（完了作業・出荷実績登録）
                    var newDetail = new ResultSlipDetail();
                    newDetail.RelatedSlipNo = slip.SlipNo;
                    newDetail.RelatedDetailNo = 1;
                    newDetail.Article = slip.Details[0].Article;
                    newDetail.Lot = slip.Details[0].Lot;
                    newDetail.Lot2 = slip.Details[0].Lot2;
                    // Unlike the arrival flow, Lot3 to Lot5 get fixed non-empty values here.
                    newDetail.Lot3 = "33";
                    newDetail.Lot4 = "44";
                    newDetail.Lot5 = "55";
                    newDetail.Location = slip.Details[0].Location;
                    // One below the indicated quantity, as in the arrival flow, e.g. 10 indicated
                    // gives 9 inspected.
                    newDetail.Quantity = slip.Details[0].Quantity - 1;

                    var shipmentResultSlip = ZSAPIAccess.Shipment_AddInspectionDetail(login, newDetail, DateTime.Now, false);
                    DebugOutput("r7", shipmentResultSlip);


                    // 【8】不足分納品は、新規伝票なので、再度指示伝票を取得して作成する
                    var shortageResultSlip = ZSAPIAccess.Shipment_AddInspectionDetailShortage(login, shipmentResultSlip.IndicationSlipNo.CodeValue, 1);
                    DebugOutput("r8", shortageResultSlip);

                    // モバイル版のSPネットワーク処理_出荷実績登録は登録トークンを必要とするため、取得済みの検品伝票を再利用して登録トークンを取得する
                    shortageResultSlip.SlipNo.CodeValue = "";
                    // The shipment path also clears the slip's own SlipNo on the line above, which
                    // the arrival path does not; all three numbers are emptied before the token is
                    // created and before the detail is added.
                    shortageResultSlip.IndicationSlipNo.CodeValue = "";
                    ((ResultSlipDetail)shortageResultSlip.Details[0]).RelatedSlipNo.CodeValue = "";
                    // Token creation, detail add and final add follow the same order as in the
                    // arrival flow, with the token stored on the slip and passed unchanged to
                    // Shipment_ResultAdd_Mobile.
                    shortageResultSlip.RegistToken = shortageResultSlip.CreateRegistToken(login.Subscription.ID);
                    ZSAPIAccess.Shipment_ResultAddDetail_Mobile(login, shortageResultSlip, shortageResultSlip.Details[0] as ResultSlipDetail);
                    var slipNo = ZSAPIAccess.Shipment_ResultAdd_Mobile(login, shortageResultSlip.RegistToken);
                    DebugOutput("r9", slipNo);
                }
                else
                {
                    // 出荷予約データあり
                    var searchCond = new ShipmentReservationSearchCondition();
                    searchCond.WorkWarehouse = login.Warehouse;
                    // Reservation path: only the warehouse filters the search, and the first
                    // reservation slip found drives every following step.
                    var currentList = ZSAPIAccess.ShipmentReservation_Search(login, searchCond);
                    DebugOutput("r10", currentList.Results);

                    var resSlip = ZSAPIAccess.ShipmentReservation_Select(login, currentList.Results[0].SlipNo);
                    DebugOutput("r11", resSlip);

                    // GetNextPickingDetail
                    var nextPickingDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(login, resSlip.SlipNo.CodeValue, 2, true);
                    DebugOutput("r12", nextPickingDetail);

                    // The next-detail request above passes the reservation's string number with
                    // the arguments 2 and true and is only logged. Starting the pick returns a
                    // slip whose Inspection1StartAccount is logged; the stop call has no return
                    // value, and r14 re-reads the reservation so the accounts before and after
                    // stopping can be compared.
                    var slip = ZSAPIAccess.Shipment_StartPickReservation(login, resSlip.SlipNo, false);
                    DebugOutput("r13", slip.Inspection1StartAccount);

                    // StopResProcess
                    ZSAPIAccess.Shipment_StopPickReservation(login, slip.SlipNo);

                    var stoppedSlip = ZSAPIAccess.ShipmentReservation_Select(login, slip.SlipNo);
                    DebugOutput("r14", stoppedSlip.Inspection1StartAccount);

                    // Starts picking again on the same reservation after the stop; the slip
                    // returned here supplies the number picked below.
                    var pickSlip = ZSAPIAccess.Shipment_StartPickReservation(login, resSlip.SlipNo, false);
                    DebugOutput("r15", pickSlip);

                    bool autoAssignment = false;
                    // The out flag autoAssignment is filled by the call but not read or logged;
                    // the returned slip is logged through an as-conversion, so a value of another
                    // type shows as null.
                    var afterPickSlip = ZSAPIAccess.Shipment_PickReservation(login, pickSlip.SlipNo, 2, out autoAssignment);
                    DebugOutput("r16", afterPickSlip as ShipmentReservationSlip);
                }

            }
            catch (Exception ex)
            {
                DebugOutput("ERR", ex);
            }
        }

        /// <summary>
        /// Inspects two shipment lines in full and checks stock for each. On the indication path it
        /// pins the first inspecting slip, runs the stock-minus and unreserved-minus checks for 10
        /// units on each detail's SKU, then inspects details 1 and 2 at their indicated quantities.
        /// On the reservation path it pins the first completed reservation slip and runs two
        /// start-pick and pick rounds, picking with 1 and then with 2.
        /// </summary>
        public void Test出荷検品API1()
        {
            // As in Test出荷API, this settings call is outside the try, so its exceptions are not
            // logged here.
            SystemSettings settings = ZSAPIAccess.Setting_GetSystemSettings(login, new List<string>() { "ShipmentReservationEnabled" });

            try
            {
                if (settings.ShipmentReservationEnabled == false)
                {

                    // 【１】出荷指示伝票リストを取得する
                    var searchCondition = new ShipmentIndicationSlipSearchCondition();
                    searchCondition.WorkWarehouse = login.Warehouse;
                    searchCondition.WorkingStatus = ResultWorkingStatus.Inspecting;
                    var currentList = ZSAPIAccess.ShipmentIndication_Search(login, searchCondition);
                    DebugOutput("r0", currentList.Results);

                    var slipNo = currentList.Results[0].SlipNo;

                    // 【２】出荷指示伝票を取得する
                    var searchConditionSelect = new ShipmentIndicationSlipSearchCondition();
                    searchConditionSelect.WorkWarehouse = login.Warehouse;
                    searchConditionSelect.SlipNoStart = slipNo;
                    searchConditionSelect.SlipNoEnd = slipNo;
                    currentList = ZSAPIAccess.ShipmentIndication_Search(login, searchConditionSelect);
                    DebugOutput("r1", currentList.Results);

                    var slip = ZSAPIAccess.ShipmentIndication_Select(login, slipNo);
                    DebugOutput("r2", slip);

                    var searchResultCondition = new ShipmentResultSlipSearchCondition();
                    searchResultCondition.WorkWarehouse = login.Warehouse;
                    // The shipment result search is narrowed by SlipNoStart and SlipNoEnd, while
                    // the arrival versions filter results by IndicationSlipNoStart and
                    // IndicationSlipNoEnd.
                    searchResultCondition.SlipNoStart = slipNo;
                    searchResultCondition.SlipNoEnd = slipNo;
                    var resultList = ZSAPIAccess.Shipment_ResultSearch(login, searchResultCondition);
                    DebugOutput("r5", resultList.Results);

                    {
                        var article = ZSAPIAccess.Article_Select(login, new ArticleBarcode("00"), new SystemSettings());
                        DebugOutput(@"r10", article.ToString());
                    }

                    // 【３】出荷指示伝票の明細情報を取得する
                    var details = ZSAPIAccess.ShipmentIndication_SearchDetail2(login, new SlipDetailSearchCondition() {
                        SlipNo = slip.SlipNo.CodeValue,
                        KeyCode = slip.Details[0].Article.Barcode.CodeValue,
                        Lot1 = slip.Details[0].Lot,
                        Lot2 = slip.Details[0].Lot2,
                        LocationCode = slip.Details[0].Location.Code.CodeValue
                    });
                    DebugOutput("r3", details);

                    // GetSKU derives the stock key from the first detail; both checks below ask
                    // about 10 units with the last flag false, whereas Test在庫API passes true.
                    var stock = slip.Details[0].GetSKU();
                    var result = ZSAPIAccess.Stock_CheckStockMinusDetail(login, stock, 10, false);
                    DebugOutput("r11", result);
                    var result2 = ZSAPIAccess.Stock_CheckUnreservedQuantityMinus(login, stock, 10, false);
                    DebugOutput("r12", result2);

                    // 【４】出荷明細を取得する
                    var detail = ZSAPIAccess.ShipmentIndication_SelectDetail(login, slip.SlipNo.CodeValue, 1);
                    DebugOutput("r4", detail);

                    // 【６】出荷明細を検品する（完了作業・出荷実績登録）
                    var newDetail = new ResultSlipDetail();
                    newDetail.RelatedSlipNo = slip.SlipNo;
                    newDetail.RelatedDetailNo = 1;
                    newDetail.Article = slip.Details[0].Article;
                    newDetail.Lot = slip.Details[0].Lot;
                    newDetail.Lot2 = slip.Details[0].Lot2;
                    newDetail.Location = slip.Details[0].Location;
                    newDetail.Quantity = slip.Details[0].Quantity;

                    var shipmentResultSlip = ZSAPIAccess.Shipment_AddInspectionDetail(login, newDetail, DateTime.Now, false);
                    DebugOutput("r7", shipmentResultSlip);


                    {
                        // Second-line steps: inside these braces the outer variables are
                        // reassigned, not redeclared, and the slip is re-read first so Details[1]
                        // comes from the state after detail 1 was inspected.
                        slip = ZSAPIAccess.ShipmentIndication_Select(login, slipNo);
                        DebugOutput("r2", slip);

                        details = ZSAPIAccess.ShipmentIndication_SearchDetail2(login, new SlipDetailSearchCondition() {
                            SlipNo = slip.SlipNo.CodeValue,
                            KeyCode = slip.Details[1].Article.Barcode.CodeValue,
                            Lot1 = slip.Details[1].Lot,
                            Lot2 = slip.Details[1].Lot2,
                            LocationCode = slip.Details[1].Location.Code.CodeValue
                        });
                        DebugOutput("r3", details);

                        stock = slip.Details[1].GetSKU();
                        result = ZSAPIAccess.Stock_CheckStockMinusDetail(login, stock, 10, false);
                        DebugOutput("r11", result);
                        result2 = ZSAPIAccess.Stock_CheckUnreservedQuantityMinus(login, stock, 10, false);
                        DebugOutput("r12", result2);

                        // 【４】出荷明細を取得する
                        detail = ZSAPIAccess.ShipmentIndication_SelectDetail(login, slip.SlipNo.CodeValue, 2);
                        DebugOutput("r4", detail);

                        // 【６】出荷明細を検品する（完了作業・出荷実績登録）
                        newDetail = new ResultSlipDetail();
                        newDetail.RelatedSlipNo = slip.SlipNo;
                        newDetail.RelatedDetailNo = 2;
                        newDetail.Article = slip.Details[1].Article;
                        newDetail.Lot = slip.Details[1].Lot;
                        newDetail.Lot2 = slip.Details[1].Lot2;
                        newDetail.Location = slip.Details[1].Location;
                        newDetail.Quantity = slip.Details[1].Quantity;

                        shipmentResultSlip = ZSAPIAccess.Shipment_AddInspectionDetail(login, newDetail, DateTime.Now, false);
                        DebugOutput("r7", shipmentResultSlip);
                    }
                }
                else
                {
                    // 出荷予約データ作成済みの場合
                    var searchCondRes = new ShipmentReservationSearchCondition();
                    searchCondRes.WorkWarehouse = login.Warehouse;
                    // This path filters reservations by the Completed status, while Test出荷API sets
                    // no status.
                    searchCondRes.WorkingStatus = ResultWorkingStatus.Completed;
                    var currentListRes = ZSAPIAccess.ShipmentReservation_Search(login, searchCondRes);
                    DebugOutput("r00", currentListRes.Results);

                    var slipNo = currentListRes.Results[0].SlipNo;


                    var searchConditionSelectRes = new ShipmentReservationSearchCondition();
                    searchConditionSelectRes.WorkWarehouse = login.Warehouse;
                    searchConditionSelectRes.SlipNoStart = slipNo;
                    searchConditionSelectRes.SlipNoEnd = slipNo;
                    currentListRes = ZSAPIAccess.ShipmentReservation_Search(login, searchConditionSelectRes);
                    DebugOutput("r10", currentListRes.Results);

                    var resSlip = ZSAPIAccess.ShipmentReservation_Select(login, slipNo);
                    DebugOutput("r11", resSlip);


                    {
                        // Each of the two blocks starts the pick anew on the same reservation and
                        // requests the next detail before picking; this first block picks with 1,
                        // the second with 2.
                        var slip = ZSAPIAccess.Shipment_StartPickReservation(login, resSlip.SlipNo, false);
                        DebugOutput("r13", slip.Inspection1StartAccount);

                        // GetNextPickingDetail
                        var nextPickingDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(login, resSlip.SlipNo.CodeValue, 2, true);
                        DebugOutput("r12", nextPickingDetail);

                        {
                            var article = ZSAPIAccess.Article_Select(login, new ArticleBarcode("00"), new SystemSettings());
                            DebugOutput(@"r10", currentListRes.ToString());
                        }

                        bool autoAssignment = false;
                        // Picks on resSlip.SlipNo, the reservation pinned above, not on the number
                        // of the slip returned by the start call.
                        var afterPickSlip = ZSAPIAccess.Shipment_PickReservation(login, resSlip.SlipNo, 1, out autoAssignment);
                        DebugOutput("r16", afterPickSlip as ShipmentReservationSlip);
                    }

                    {
                        var slip = ZSAPIAccess.Shipment_StartPickReservation(login, resSlip.SlipNo, false);
                        DebugOutput("r13", slip.Inspection1StartAccount);

                        // GetNextPickingDetail
                        var nextPickingDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(login, resSlip.SlipNo.CodeValue, 2, true);
                        DebugOutput("r12", nextPickingDetail);

                        {
                            var article = ZSAPIAccess.Article_Select(login, new ArticleBarcode("00"), new SystemSettings());
                            DebugOutput(@"r10", currentListRes.ToString());
                        }

                        bool autoAssignment = false;
                        // Second round picks with 2 after starting again; as in the first round,
                        // the autoAssignment output is not read.
                        var afterPickSlip = ZSAPIAccess.Shipment_PickReservation(login, resSlip.SlipNo, 2, out autoAssignment);
                        DebugOutput("r16", afterPickSlip as ShipmentReservationSlip);
                    }
                }
            }
            catch (Exception ex)
            {
                DebugOutput("ERR", ex);
            }
        }

        /// <summary>
        /// Same layout as Test出荷検品API1, but it inspects a fixed 2 units per line and adds a
        /// shortage step after each inspection. The reservation path runs start, next-detail, stop,
        /// re-search, start, pick with 1, start again and a final stop call.
        /// </summary>
        public void Test出荷検品API2()
        {
            SystemSettings settings = ZSAPIAccess.Setting_GetSystemSettings(login, new List<string>() { "ShipmentReservationEnabled" });

            try
            {
                if (settings.ShipmentReservationEnabled == false)
                {
                    // 【１】出荷指示伝票リストを取得する
                    var searchCondition = new ShipmentIndicationSlipSearchCondition();
                    searchCondition.WorkWarehouse = login.Warehouse;
                    // 状態：検品中
                    searchCondition.WorkingStatus = ResultWorkingStatus.Inspecting;
                    var currentList = ZSAPIAccess.ShipmentIndication_Search(login, searchCondition);
                    DebugOutput("r0", currentList.Results);

                    // 指示伝票ＮＯの取得
                    var slipNo = currentList.Results[0].SlipNo;

                    // 【２】出荷指示伝票を取得する
                    var searchConditionSelect = new ShipmentIndicationSlipSearchCondition();
                    searchConditionSelect.WorkWarehouse = login.Warehouse;
                    searchConditionSelect.SlipNoStart = slipNo;
                    searchConditionSelect.SlipNoEnd = slipNo;
                    currentList = ZSAPIAccess.ShipmentIndication_Search(login, searchConditionSelect);
                    DebugOutput("r1", currentList.Results);

                    var slip = ZSAPIAccess.ShipmentIndication_Select(login, slipNo);

                    DebugOutput("r2", slip);

                    var searchResultCondition = new ShipmentResultSlipSearchCondition();
                    searchResultCondition.WorkWarehouse = login.Warehouse;
                    searchResultCondition.SlipNoStart = slipNo;
                    searchResultCondition.SlipNoEnd = slipNo;
                    var resultList = ZSAPIAccess.Shipment_ResultSearch(login, searchResultCondition);
                    DebugOutput("r5", resultList.Results);

                    {
                        var article = ZSAPIAccess.Article_Select(login, new ArticleBarcode("00"), new SystemSettings());
                        DebugOutput("r10", article.ToString());
                    }

                    // 【３】出荷指示伝票の明細情報を取得する
                    var details = ZSAPIAccess.ShipmentIndication_SearchDetail2(login, new SlipDetailSearchCondition() {
                        SlipNo = slip.SlipNo.CodeValue,
                        KeyCode = slip.Details[0].Article.Barcode.CodeValue,
                        Lot1 = slip.Details[0].Lot,
                        Lot2 = slip.Details[0].Lot2,
                        LocationCode = slip.Details[0].Location.Code.CodeValue
                    });
                    DebugOutput("r3", details);

                    var stock = slip.Details[0].GetSKU();
                    var result = ZSAPIAccess.Stock_CheckStockMinusDetail(login, stock, 10, false);
                    DebugOutput("r11", result);
                    var result2 = ZSAPIAccess.Stock_CheckUnreservedQuantityMinus(login, stock, 10, false);
                    DebugOutput("r12", result2);

                    // 【４】出荷明細を取得する
                    var detail = ZSAPIAccess.ShipmentIndication_SelectDetail(login, slip.SlipNo.CodeValue, 1);
                    DebugOutput("r4", detail);

                    // 【６】出荷明細を検品する（完了作業・出荷実績登録）
                    var newDetail = new ResultSlipDetail();
                    newDetail.RelatedSlipNo = slip.SlipNo;
                    newDetail.RelatedDetailNo = 1;
                    newDetail.Article = slip.Details[0].Article;
                    newDetail.Lot = slip.Details[0].Lot;
                    newDetail.Lot2 = slip.Details[0].Lot2;
                    newDetail.Location = slip.Details[0].Location;
                    // A fixed quantity of 2, independent of Details[0].Quantity, is sent; the
                    // shortage call for detail 1 follows after the slip is re-read.
                    newDetail.Quantity = 2;

                    var shipmentResultSlip = ZSAPIAccess.Shipment_AddInspectionDetail(login, newDetail, DateTime.Now, false);
                    DebugOutput("r7", shipmentResultSlip);

                    // Re-read after inspecting detail 1; the shortage call that follows passes
                    // slipNo.ToString(), a different conversion from the CodeValue and
                    // CodeLongValue used elsewhere.
                    slip = ZSAPIAccess.ShipmentIndication_Select(login, slipNo);
                    DebugOutput("r2", slip);

                    // 【８】出荷明細を未出荷明細を出荷する（未検品伝票作成と未出荷明細の出荷）
                    var shortageResultSlip = ZSAPIAccess.Shipment_AddInspectionDetailShortage(login, slipNo.ToString(), 1);
                    DebugOutput("r2", slip);


                    // Re-read after the shortage step so Details[1] below comes from the latest
                    // slip.
                    slip = ZSAPIAccess.ShipmentIndication_Select(login, slipNo);
                    DebugOutput("r2", slip);

                    // 【３】出荷指示伝票の明細情報を取得する
                    details = ZSAPIAccess.ShipmentIndication_SearchDetail2(login, new SlipDetailSearchCondition() {
                        SlipNo = slip.SlipNo.CodeValue,
                        KeyCode = slip.Details[1].Article.Barcode.CodeValue,
                        Lot1 = slip.Details[1].Lot,
                        Lot2 = slip.Details[1].Lot2,
                        LocationCode = slip.Details[1].Location.Code.CodeValue
                    });
                    DebugOutput("r3", details);

                    stock = slip.Details[1].GetSKU();
                    result = ZSAPIAccess.Stock_CheckStockMinusDetail(login, stock, 10, false);
                    DebugOutput("r11", result);
                    result2 = ZSAPIAccess.Stock_CheckUnreservedQuantityMinus(login, stock, 10, false);
                    DebugOutput("r12", result2);

                    // 【４】出荷明細を取得する
                    detail = ZSAPIAccess.ShipmentIndication_SelectDetail(login, slip.SlipNo.CodeValue, 2);
                    DebugOutput("r4", detail);

                    // 【６】納品明細を検品する（完了作業・出荷実績登録）
                    newDetail = new ResultSlipDetail();
                    newDetail.RelatedSlipNo = slip.SlipNo;
                    newDetail.RelatedDetailNo = 2;
                    newDetail.Article = slip.Details[1].Article;
                    newDetail.Lot = slip.Details[1].Lot;
                    newDetail.Lot2 = slip.Details[1].Lot2;
                    newDetail.Location = slip.Details[1].Location;
                    newDetail.Quantity = 2;

                    shipmentResultSlip = ZSAPIAccess.Shipment_AddInspectionDetail(login, newDetail, DateTime.Now, false);
                    DebugOutput("r7", shipmentResultSlip);

                    // Final re-read before the shortage step for detail 2, which again passes
                    // slipNo.ToString().
                    slip = ZSAPIAccess.ShipmentIndication_Select(login, slipNo);
                    DebugOutput("r2", slip);

                    // 【８】納品明細を未納品明細を納品する（未検品伝票作成と未納品明細の納品）
                    shortageResultSlip = ZSAPIAccess.Shipment_AddInspectionDetailShortage(login, slipNo.ToString(), 2);
                    DebugOutput("r2", slip);
                }
                else
                {
                    var searchCondRes = new ShipmentReservationSearchCondition();
                    searchCondRes.WorkWarehouse = login.Warehouse;
                    searchCondRes.WorkingStatus = ResultWorkingStatus.Completed;
                    var currentListRes = ZSAPIAccess.ShipmentReservation_Search(login, searchCondRes);
                    DebugOutput("r00", currentListRes.Results);

                    var slipNo = currentListRes.Results[0].SlipNo;


                    var searchConditionSelectRes = new ShipmentReservationSearchCondition();
                    searchConditionSelectRes.WorkWarehouse = login.Warehouse;
                    searchConditionSelectRes.SlipNoStart = slipNo;
                    searchConditionSelectRes.SlipNoEnd = slipNo;
                    currentListRes = ZSAPIAccess.ShipmentReservation_Search(login, searchConditionSelectRes);
                    DebugOutput("r10", currentListRes.Results);

                    var resSlip = ZSAPIAccess.ShipmentReservation_Select(login, slipNo);
                    DebugOutput("r11", resSlip);

                    // Starts the pick; after the next-detail request and two article lookups, the
                    // pick is stopped without a pick call.
                    var slip = ZSAPIAccess.Shipment_StartPickReservation(login, resSlip.SlipNo, false);
                    DebugOutput("r13", slip.Inspection1StartAccount);

                    // GetNextPickingDetail
                    var nextPickingDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(login, resSlip.SlipNo.CodeValue, 2, true);
                    DebugOutput("r12", nextPickingDetail);

                    {
                        var article = ZSAPIAccess.Article_Select(login, new ArticleBarcode("00"), new SystemSettings());
                        DebugOutput("r10", currentListRes.ToString());
                    }
                    {
                        var article = ZSAPIAccess.Article_Select(login, new ArticleBarcode("00"), new SystemSettings());
                        DebugOutput("r10", currentListRes.ToString());
                    }

                    // StopResProcess
                    ZSAPIAccess.Shipment_StopPickReservation(login, resSlip.SlipNo);

                    // After the stop, the reservation is searched and selected again, replacing
                    // currentListRes and resSlip, so the next start works on freshly read data.
                    var searchConditionReselectRes = new ShipmentReservationSearchCondition();
                    searchConditionReselectRes.WorkWarehouse = login.Warehouse;
                    searchConditionReselectRes.SlipNoStart = slipNo;
                    searchConditionReselectRes.SlipNoEnd = slipNo;
                    currentListRes = ZSAPIAccess.ShipmentReservation_Search(login, searchConditionReselectRes);
                    DebugOutput("r10", currentListRes.Results);

                    resSlip = ZSAPIAccess.ShipmentReservation_Select(login, slipNo);
                    DebugOutput("r11", resSlip);

                    slip = ZSAPIAccess.Shipment_StartPickReservation(login, resSlip.SlipNo, false);
                    DebugOutput("r13", slip.Inspection1StartAccount);

                    nextPickingDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(login, resSlip.SlipNo.CodeValue, 2, true);
                    DebugOutput("r12", nextPickingDetail);

                    {
                        var article = ZSAPIAccess.Article_Select(login, new ArticleBarcode("00"), new SystemSettings());
                        DebugOutput("r10", currentListRes.ToString());
                    }

                    bool autoAssignment = false;
                    // Picks with 1 on the re-read reservation; the pick is then started again, and
                    // the method ends with the stop call without a second pick.
                    var afterPickSlip = ZSAPIAccess.Shipment_PickReservation(login, resSlip.SlipNo, 1, out autoAssignment);
                    DebugOutput("r16", afterPickSlip as ShipmentReservationSlip);

                    slip = ZSAPIAccess.Shipment_StartPickReservation(login, resSlip.SlipNo, false);
                    DebugOutput("r13", slip.Inspection1StartAccount);

                    nextPickingDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(login, resSlip.SlipNo.CodeValue, 2, true);
                    DebugOutput("r12", nextPickingDetail);

                    // StopResProcess
                    ZSAPIAccess.Shipment_StopPickReservation(login, resSlip.SlipNo);
                }

            }
            catch (Exception ex)
            {
                DebugOutput("ERR", ex);
            }
        }

        /// <summary>
        /// Builds and registers one article-to-article transfer through the mobile path: fetch an
        /// initial slip, set its type and registration token, add one detail with fixed article,
        /// lot, source and destination location codes and quantity 1, send that detail, then
        /// register with the same token.
        /// </summary>
        public void Test振替API()
        {
            try
            {
                var initialSlip = ZSAPIAccess.Transfer_GetInitialSlip(this.login, ResultInputMethod.Mobile);
                DebugOutput("r1", initialSlip);

                initialSlip.SlipType = TransferSlipType.ArticleToArticle;
                // The token is created before any detail exists, unlike the arrival and shipment
                // flows, which create it on a filled slip.
                initialSlip.RegistToken = initialSlip.CreateRegistToken(this.login.Subscription.ID);
                // The nested Article.Barcode, Location.Code, StockStatus.Code and
                // ChangedLocation.Code are written without being created here, so these
                // assignments rely on TransferSlipDetail's constructor providing them.
                var detail = new TransferSlipDetail();
                detail.Article.Barcode.CodeValue = "00";
                detail.Lot = "L001";
                detail.Lot2 = "201810";
                detail.Location.Code.CodeValue = "1-1-1";
                detail.StockStatus.Code.CodeValue = "00";
                // Only the destination's warehouse is set from the login; the source location gets
                // a code but no warehouse here.
                detail.ChangedLocation.Warehouse = this.login.Warehouse;
                detail.ChangedLocation.Code.CodeValue = "1-1-2";
                detail.Quantity = 1;
                // The detail is both appended to the slip's Details and passed separately to the
                // add call.
                initialSlip.Details.Add(detail);
                ZSAPIAccess.Transfer_ResultAddDetail_Mobile(this.login, initialSlip, detail);
                // Returns the new slip number, logged as r2.
                var slipno = ZSAPIAccess.Transfer_ResultAdd_Mobile(this.login, initialSlip.RegistToken);
                DebugOutput("r2", slipno);
            }
            catch (Exception ex)
            {
                DebugOutput("ERR", ex);
            }
        }

        /// <summary>
        /// Reads stock in the login warehouse, picks the row with the largest existing quantity,
        /// searches again for that article alone, and asks the two minus checks about one unit more
        /// than that row's existing and unreserved quantities.
        /// </summary>
        public void Test在庫API()
        {
            try
            {
                // Testでは在庫管理区分をNoにしている場合Stockデータが登録されません
                var condition = new StockSearchCondition();
                condition.Warehouse = this.login.Warehouse;

                // 在庫0件以上の商品を取得する
                var response = ZSAPIAccess.Stock_Search(this.login, condition);
                // Logs only the count; an int has no ToLogString, so DebugOutput falls back to its
                // ToString.
                DebugOutput("r1", response.Results.Count);

                // Ascending order followed by LastOrDefault yields the row with the largest
                // ExistingQuantity.Value; OrderBy is stable, so among equal maxima the last in the
                // original order wins, e.g. quantities 3, 7, 7 pick the second 7. An empty result
                // gives null, and the next line throws into the catch.
                var topStock = response.Results.OrderBy(s => s.ExistingQuantity.Value).LastOrDefault();
                condition.ArticleBarcodeStart = topStock.Article.Barcode;
                // Start and end are the same barcode, narrowing the second search to that one
                // article while keeping the warehouse filter.
                condition.ArticleBarcodeEnd = condition.ArticleBarcodeStart;

                // 単一商品の取得
                var res = ZSAPIAccess.Stock_Search(this.login, condition);
                DebugOutput("r2", res.Results);

                // 在庫0件以上の商品の在庫有数量＋１で在庫有数量＜０の見積りを取得する
                var sku = topStock.GetSKU();

                // Asks about one unit more than exists, e.g. an existing 5 checks 6; the result is
                // a bool, logged as its text plus OK or NG, such as True OK.
                var result = ZSAPIAccess.Stock_CheckStockMinusDetail(this.login, sku, topStock.ExistingQuantity + 1, true);
                DebugOutput("r3", result.ToString() + " " + (result ? "OK" : "NG"));

                // 在庫0件以上の商品の引当可能数＋１で引当可能数＜０の見積りを取得する
                var result2 = ZSAPIAccess.Stock_CheckUnreservedQuantityMinus(this.login, sku, topStock.UnreservedQuantity + 1, true);
                // Same pattern against UnreservedQuantity: 4 unreserved sends 5, and the line
                // reads False NG when the check returns false.
                DebugOutput("r4", result2.ToString() + " " + (result2 ? "OK" : "NG"));
            }
            catch (Exception ex)
            {
                DebugOutput("ERR", ex);
            }
        }

        /// <summary>
        /// Runs three checks: item names with a null argument, an article lookup whose expected
        /// outcome is null, and a mobile arrival detail add that is expected to throw.
        /// </summary>
        public void Testその他API()
        {
            try
            {
                var itemNames = ZSAPIAccess.Setting_GetItemNames(this.login, null);
                DebugOutput("itemNames", itemNames);

                var article = ZSAPIAccess.Article_Select(this.login, new ArticleBarcode(@"??????????"), new SystemSettings());
                // Logs OK when the lookup returns null and NG when an article comes back.
                DebugOutput("article", article == null ? "OK" : "NG");

                //シンプル入荷できるかテスト
                var newSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(this.login, ResultInputMethod.Mobile);
                // The token is set to an empty string, and the detail is left as freshly
                // constructed, before the add call below.
                newSlip.RegistToken = "";
                var newDetail = new ResultSlipDetail();

                // The inner try treats an exception as the expected outcome: it is logged under ex
                // with the ▲ marker, and the outer catch is not reached.
                try
                {
                    ZSAPIAccess.Arrival_ResultAddDetail_Mobile(this.login, newSlip, newDetail);
                    // Reached only when the add call returns normally; typeof(Exception).Name is
                    // the text Exception, so the line reads ●Exception: NG.
                    DebugOutput(typeof(Exception).Name, "NG");
                }
                catch (Exception ex)
                {
                    DebugOutput("ex", ex);
                }
            }
            catch (Exception ex)
            {
                DebugOutput("ERR", ex);
            }
        }

        /// <summary>
        /// Formats one labeled value and writes it as a single debug line of marker, label, colon
        /// and text. The checks run in the order null, Exception, ICollection, other, so a
        /// collection that is also an exception is formatted as an exception, and a string, not
        /// being an ICollection, takes the last branch.
        /// </summary>
        private void DebugOutput(string name, object result)
        {
            // ▲ marks exceptions and ● everything else, null included, e.g. a null value under r1
            // writes ●r1: null.
            string st = result is Exception ? "▲" : "●";
            string str;
            if (result == null)
            {
                str = "null";
            }
            else if (result is Exception ex)
            {
                str = ExceptionUtil.JoinExceptionMessages(ex);
            }
            else if (result is ICollection coll)
            {
                // Each element is formatted by getLogString and joined with comma and space after
                // the count, e.g. a three-item list gives Count:3 a, b, c; an empty collection
                // gives Count:0 followed by a space, and a null element makes getLogString throw.
                str = "Count:" + coll.Count.ToString() + " " + string.Join(", ", coll.Cast<object>().Select(obj => getLogString(obj)));
            }
            else
            {
                var type = result.GetType();
                // The lookup is by name among public instance methods and invokes with no
                // arguments, so it expects a parameterless ToLogString; GetMethod throws
                // AmbiguousMatchException when several overloads share the name.
                var method = type.GetMethod(@"ToLogString", BindingFlags.Public | BindingFlags.Instance);
                // Falls back to ToString when no such method exists or when it returns null or a
                // non-string.
                str = method?.Invoke(result, null) as string ?? result.ToString();
            }
            // Debug.WriteLine is conditional on the DEBUG symbol, so without it nothing is
            // written, though the text above is still computed.
            System.Diagnostics.Debug.WriteLine(st + name + ": " + str);
        }

        /// <summary>
        /// Per-element form of the last DebugOutput branch, used for collection items; it calls
        /// GetType on the element, so a null element throws NullReferenceException.
        /// </summary>
        private string getLogString(object obj)
        {
            var type = obj.GetType();
            var method = type.GetMethod(@"ToLogString", BindingFlags.Public | BindingFlags.Instance);
            return method?.Invoke(obj, null) as string ?? obj.ToString();
        }
    }
}
