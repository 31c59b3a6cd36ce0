// 在庫スイートのクラウドサーバーの代役(ZaikoSuiteServer)：入荷指示・出荷指示・出荷引当の検索・選択と、検品・ピッキングの API。
using System;
using System.Collections.Generic;
using System.Linq;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Exceptions;

namespace MelleLix.ZaikoSuite.Server
{
    internal partial class ApiDispatcher
    {
        private void RegisterIndications()
        {
            // 入荷指示
            Api("ArrivalIndication_Search", r =>
            {
                var login = r.Login;
                Authorize(login);
                var c = r.Arg<ArrivalIndicationSlipSearchCondition>("condition") ?? new ArrivalIndicationSlipSearchCondition();
                var found = data.ArrivalIndications.Where(s => MatchSlip(s, login, c.WorkWarehouse, c.SlipNoStart, c.SlipNoEnd, c.OriginalNoStart, c.OriginalNoEnd)
                    && (c.WorkingStatus == null || s.WorkingStatus <= c.WorkingStatus)).ToList();
                return new ArrivalIndicationSlipSearchResult { ResultCount = found.Count, Results = Limit(found, c.MaxRecordCount) };
            });
            Api("ArrivalIndication_Select", r => { Authorize(r.Login); return FindSlip(data.ArrivalIndications, r.Arg<SlipNo>("slipNo")); });
            Api("ArrivalIndication_SearchDetail2", r =>
            {
                Authorize(r.Login);
                return SearchDetails(data.ArrivalIndications, r.Arg<SlipDetailSearchCondition>("condition")).OfType<ArrivalIndicationSlipDetail>().ToList();
            });
            Api("ArrivalIndication_SelectDetail", r =>
            {
                Authorize(r.Login);
                return FindDetail(data.ArrivalIndications, r.Arg<string>("slipNo"), r.Arg<int>("detailNo")) as ArrivalIndicationSlipDetail;
            });
            Api("Arrival_AddInspectionDetail", r =>
            {
                var login = r.Login;
                Authorize(login);
                var detail = r.Arg<ResultSlipDetail>("receiptSlipDetail");
                var indication = FindSlip(data.ArrivalIndications, detail?.RelatedSlipNo)
                    ?? throw new InspectionException(1, "入荷指示伝票がありません。");
                var target = Inspect(indication, detail, r.Arg<bool>("force"));
                var result = ArrivalResultOf(indication, login);
                AddResultDetail(result, detail, target, login, 1);
                indication.WorkingStatus = result.WorkingStatus = AllDone(indication) ? ResultWorkingStatus.Completed : ResultWorkingStatus.Inspecting;
                return result;
            });
            Api("Arrival_AddInspectionDetailShortage", r =>
            {
                var login = r.Login;
                Authorize(login);
                var indication = FindSlip(data.ArrivalIndications, new SlipNo(r.Arg<string>("slipNo")))
                    ?? throw new InspectionException(1, "入荷指示伝票がありません。");
                CloseShortage(indication, r.Arg<int>("detailNo"));
                var result = ArrivalResultOf(indication, login);
                indication.WorkingStatus = result.WorkingStatus = AllDone(indication) ? ResultWorkingStatus.Completed : ResultWorkingStatus.Inspecting;
                return result;
            });

            // 出荷指示
            Api("ShipmentIndication_Search", r =>
            {
                var login = r.Login;
                Authorize(login);
                var c = r.Arg<ShipmentIndicationSlipSearchCondition>("condition") ?? new ShipmentIndicationSlipSearchCondition();
                var found = data.ShipmentIndications.Where(s => MatchSlip(s, login, c.WorkWarehouse, c.SlipNoStart, c.SlipNoEnd, c.OriginalNoStart, c.OriginalNoEnd)
                    && (c.WorkingStatus == null || s.WorkingStatus <= c.WorkingStatus)).ToList();
                return new ShipmentIndicationSlipSearchResult { ResultCount = found.Count, Results = Limit(found, c.MaxRecordCount) };
            });
            Api("ShipmentIndication_Select", r => { Authorize(r.Login); return FindSlip(data.ShipmentIndications, r.Arg<SlipNo>("slipNo")); });
            Api("ShipmentIndication_SearchDetail2", r =>
            {
                Authorize(r.Login);
                return SearchDetails(data.ShipmentIndications, r.Arg<SlipDetailSearchCondition>("condition")).OfType<ShipmentIndicationSlipDetail>().ToList();
            });
            Api("ShipmentIndication_SelectDetail", r =>
            {
                Authorize(r.Login);
                return FindDetail(data.ShipmentIndications, r.Arg<string>("slipNo"), r.Arg<int>("detailNo")) as ShipmentIndicationSlipDetail;
            });
            Api("Shipment_AddInspectionDetail", r =>
            {
                var login = r.Login;
                Authorize(login);
                var detail = r.Arg<ResultSlipDetail>("shipmentSlipDetail");
                var indication = FindSlip(data.ShipmentIndications, detail?.RelatedSlipNo)
                    ?? throw new InspectionException(1, "出荷指示伝票がありません。");
                var target = Inspect(indication, detail, r.Arg<bool>("force"));
                var result = ShipmentResultOf(indication, login);
                AddResultDetail(result, detail, target, login, -1);
                if (target is ShipmentIndicationSlipDetail shipmentDetail)
                    shipmentDetail.UndoneQuantity = shipmentDetail.UndoneRealQuantity;
                indication.WorkingStatus = result.WorkingStatus = AllDone(indication) ? ResultWorkingStatus.Completed : ResultWorkingStatus.Inspecting;
                return result;
            });
            Api("Shipment_AddInspectionDetailShortage", r =>
            {
                var login = r.Login;
                Authorize(login);
                var indication = FindSlip(data.ShipmentIndications, new SlipNo(r.Arg<string>("slipNo")))
                    ?? throw new InspectionException(1, "出荷指示伝票がありません。");
                CloseShortage(indication, r.Arg<int>("detailNo"));
                var result = ShipmentResultOf(indication, login);
                indication.WorkingStatus = result.WorkingStatus = AllDone(indication) ? ResultWorkingStatus.Completed : ResultWorkingStatus.Inspecting;
                return result;
            });

            // 出荷引当(ピッキング)
            Api("ShipmentReservation_Search", r =>
            {
                var login = r.Login;
                Authorize(login);
                var c = r.Arg<ShipmentReservationSearchCondition>("condition") ?? new ShipmentReservationSearchCondition();
                var found = data.ShipmentReservations.Where(s => MatchSlip(s, login, c.WorkWarehouse, c.SlipNoStart, c.SlipNoEnd, c.OriginalNoStart, c.OriginalNoEnd)
                    && (c.WorkingStatus == null || s.WorkingStatus <= c.WorkingStatus)).ToList();
                return new ShipmentReservationSearchResult { ResultCount = found.Count, Results = Limit(found, c.MaxRecordCount) };
            });
            Api("ShipmentReservation_Select", r => { Authorize(r.Login); return FindSlip(data.ShipmentReservations, r.Arg<SlipNo>("slipNo")); });
            Api("ShipmentReservation_SelectSortByLocation", r =>
            {
                Authorize(r.Login);
                var slip = FindSlip(data.ShipmentReservations, r.Arg<SlipNo>("slipNo"))?.Clone() as ShipmentReservationSlip;
                if (slip != null)
                    slip.Details = slip.Details.OrderBy(d => d.Location?.Code?.CodeValue ?? "", StringComparer.Ordinal).ThenBy(d => d.DetailNo).ToList();
                return slip;
            });
            Api("ShipmentReservation_SelectDetail", r =>
            {
                Authorize(r.Login);
                return FindDetail(data.ShipmentReservations, r.Arg<string>("slipNo"), r.Arg<int>("detailNo")) as ReservationSlipDetail;
            });
            Api("ShipmentReservation_SelectNextDetail", r =>
            {
                Authorize(r.Login);
                var slip = FindSlip(data.ShipmentReservations, new SlipNo(r.Arg<string>("slipNo")));
                int detailNo = r.Arg<int>("detailNo");
                var undone = slip?.Details.Where(d => !d.IsDone).OrderBy(d => d.DetailNo).ToList() ?? new List<SlipDetail>();
                var next = r.Arg<bool>("forward")
                    ? undone.FirstOrDefault(d => d.DetailNo > detailNo)
                    : undone.LastOrDefault(d => d.DetailNo < detailNo);
                return next as ReservationSlipDetail;
            });
            Api("Shipment_StartPickReservation", r =>
            {
                var login = r.Login;
                Authorize(login);
                var slip = FindSlip(data.ShipmentReservations, r.Arg<SlipNo>("reservationSlipNo"))
                    ?? throw new InspectionException(1, "出荷引当伝票がありません。");
                if (slip.WorkingStatus == ResultWorkingStatus.Completed)
                    throw new InspectionException(2, "この伝票は検品完了済みです。");
                // 他のアカウントがピッキング中で強制でない時は、伝票をそのまま返す(アプリは作業開始済を知らせ、続ける時は強制で呼び直す)
                var other = slip.Inspection1StartAccount;
                if (HasValue(other?.ID) && !SameCode(other.ID, login.Account.ID) && !r.Arg<bool>("force"))
                    return slip;
                slip.Inspection1StartAccount = login.Account;
                slip.WorkingStatus = ResultWorkingStatus.Inspecting;
                return slip;
            });
            Api("Shipment_PickReservation", r =>
            {
                var login = r.Login;
                Authorize(login);
                var slip = FindSlip(data.ShipmentReservations, r.Arg<SlipNo>("reservationSlipNo"))
                    ?? throw new InspectionException(1, "出荷引当伝票がありません。");
                var detail = slip.Details.FirstOrDefault(d => d.DetailNo == r.Arg<int>("detailNo"))
                    ?? throw new InspectionException(1, "出荷引当明細がありません。");
                if (detail.IsDone)
                    throw new InspectionException(4, "この明細はピッキング済みです。");
                detail.IsDone = true;
                detail.Inspection1DoneDate = DateTime.Now;

                // 引当済みの在庫を出荷する
                var result = ShipmentResultOf(slip, login);
                AddResultDetail(result, new ResultSlipDetail { Quantity = detail.Quantity, RelatedSlipNo = slip.SlipNo, RelatedDetailNo = detail.DetailNo },
                    detail, login, -1, reserved: true);
                if (!AllDone(slip))
                    return slip;
                slip.WorkingStatus = result.WorkingStatus = ResultWorkingStatus.Completed;
                slip.Inspection1StartAccount = null;
                return (Slip)result;
            });
            Api("Shipment_StopPickReservation", r =>
            {
                Authorize(r.Login);
                var slip = FindSlip(data.ShipmentReservations, r.Arg<SlipNo>("reservationSlipNo"));
                if (slip != null)
                    slip.Inspection1StartAccount = null;
            });
        }

        /// <summary>
        /// 伝票の共通検索条件(作業倉庫・伝票No範囲・元伝票No範囲)に一致するかどうか
        /// </summary>
        private static bool MatchSlip(Slip slip, LoginStatus login, Warehouse workWarehouse, SlipNo start, SlipNo end, string originalStart, string originalEnd)
        {
            string warehouse = workWarehouse?.Code?.CodeValue ?? login.Warehouse?.Code?.CodeValue;
            return (string.IsNullOrEmpty(warehouse) || slip.Details.Count == 0 || slip.Details.Any(d => d.Warehouse?.Code?.CodeValue == warehouse))
                && InRange(slip.SlipNo, start, end)
                && InRange(new Code(slip.OriginalNo ?? ""), new Code(originalStart), new Code(originalEnd));
        }

        private static T FindSlip<T>(IEnumerable<T> slips, SlipNo slipNo) where T : Slip =>
            HasValue(slipNo) ? slips.FirstOrDefault(s => SameCode(s.SlipNo, slipNo)) : null;

        private static SlipDetail FindDetail<T>(IEnumerable<T> slips, string slipNo, int detailNo) where T : Slip =>
            FindSlip(slips, new SlipNo(slipNo))?.Details.FirstOrDefault(d => d.DetailNo == detailNo);

        /// <summary>
        /// 伝票明細を検索します(キーコードは商品バーコード・商品コード・ITF・JAN ボールのどれか)。
        /// </summary>
        private static IEnumerable<SlipDetail> SearchDetails<T>(IEnumerable<T> slips, SlipDetailSearchCondition c) where T : Slip
        {
            c = c ?? new SlipDetailSearchCondition();
            return slips.Where(s => string.IsNullOrEmpty(c.SlipNo) || s.SlipNo?.CodeValue == c.SlipNo)
                .SelectMany(s => s.Details)
                .Where(d => (string.IsNullOrEmpty(c.KeyCode) || IsKeyCodeOf(d.Article, c.KeyCode))
                    && (string.IsNullOrEmpty(c.Lot1) || d.Lot == c.Lot1)
                    && (string.IsNullOrEmpty(c.Lot2) || d.Lot2 == c.Lot2)
                    && (string.IsNullOrEmpty(c.LocationCode) || d.Location?.Code?.CodeValue == c.LocationCode)
                    && (string.IsNullOrEmpty(c.StockStatusCode) || d.StockStatus?.Code?.CodeValue == c.StockStatusCode));
        }

        private static bool IsKeyCodeOf(Article article, string keyCode) =>
            article != null && new Code[] { article.Barcode, article.ArticleCode, article.ITFCode1, article.ITFCode2, article.ITFCode3,
                article.JANbowlCode1, article.JANbowlCode2, article.JANbowlCode3 }.Any(code => code?.CodeValue == keyCode);

        private static bool AllDone(Slip slip) => slip.Details.All(d => d.IsDone || d.IsShortageDone);

        /// <summary>
        /// 検品した数量を指示明細の未済数から引きます。
        /// </summary>
        /// <param name="indication">指示伝票</param>
        /// <param name="detail">検品明細(RelatedDetailNo が 0 の時は商品・ロット・ロケーションが一致する未済の明細)</param>
        /// <param name="force">数量超過を許すかどうか</param>
        /// <returns>検品した指示明細</returns>
        private static IndicationSlipDetail Inspect(Slip indication, ResultSlipDetail detail, bool force)
        {
            if (AllDone(indication))
                throw new InspectionException(2, "この伝票は検品完了済みです。");
            var candidates = indication.Details.OfType<IndicationSlipDetail>();
            var target = detail.RelatedDetailNo > 0
                ? candidates.FirstOrDefault(d => d.DetailNo == detail.RelatedDetailNo)
                : candidates.FirstOrDefault(d => !d.IsDone && !d.IsShortageDone && SameCode(d.Article?.Barcode, detail.Article?.Barcode)
                    && (string.IsNullOrEmpty(detail.Lot) || d.Lot == detail.Lot)
                    && (string.IsNullOrEmpty(detail.Lot2) || d.Lot2 == detail.Lot2)
                    && (!HasValue(detail.Location?.Code) || SameCode(d.Location?.Code, detail.Location.Code)));
            if (target == null)
                throw new InspectionException(1, "指示明細がありません。：" + detail.Article?.Barcode?.CodeValue);
            if (target.IsDone || target.IsShortageDone)
                throw new InspectionException(3, "この明細は検品済みです。");

            decimal quantity = detail.Quantity;
            if (quantity > target.UndoneRealQuantity.Value && !force)
                throw new InspectionException(4, "数量超過発生：残り" + target.UndoneRealQuantity.ToStringHT());
            target.UndoneRealQuantity = Math.Max(0, target.UndoneRealQuantity.Value - quantity);
            target.IsDone = target.UndoneRealQuantity.Value == 0;
            target.Inspection1DoneDate = DateTime.Now;
            return target;
        }

        /// <summary>
        /// 指示明細の残りを欠品として完了にします。
        /// </summary>
        private static void CloseShortage(Slip indication, int detailNo)
        {
            var target = indication.Details.FirstOrDefault(d => d.DetailNo == detailNo)
                ?? throw new InspectionException(1, "指示明細がありません。");
            if (target.IsDone || target.IsShortageDone)
                throw new InspectionException(3, "この明細は検品済みです。");
            target.IsShortageDone = true;
            target.Inspection1DoneDate = DateTime.Now;
        }

        /// <summary>
        /// 入荷指示伝票の検品で作る入荷実績伝票(無ければ登録します)
        /// </summary>
        private ArrivalResultSlip ArrivalResultOf(ArrivalIndicationSlip indication, LoginStatus login)
        {
            var result = data.ArrivalResults.FirstOrDefault(s => SameCode(s.IndicationSlipNo, indication.SlipNo));
            if (result == null)
            {
                result = new ArrivalResultSlip
                {
                    SlipNo = data.NewSlipNo(),
                    SlipType = ArrivalResultSlipType.Result,
                    Supplier = indication.Supplier,
                    OriginalNo = indication.OriginalNo,
                    Outline = indication.Outline,
                    IndicationSlipNo = indication.SlipNo,
                    InspectionStartAccount = login.Account,
                };
                data.ArrivalResults.Add(result);
            }
            return result;
        }

        /// <summary>
        /// 出荷指示・出荷引当伝票の検品で作る出荷実績伝票(無ければ登録します)
        /// </summary>
        private ShipmentResultSlip ShipmentResultOf(Slip indication, LoginStatus login)
        {
            var result = data.ShipmentResults.FirstOrDefault(s => SameCode(s.IndicationSlipNo, indication.SlipNo));
            if (result == null)
            {
                var target = (indication as ShipmentIndicationSlip)?.TargetWarehouse ?? (indication as ReservationSlip)?.TargetWarehouse;
                result = new ShipmentResultSlip
                {
                    SlipNo = data.NewSlipNo(),
                    // 倉庫間移動の指示・引当から出荷した実績は倉庫間移動出荷（両アプリの検品画面はこの種別で入荷の同時登録を出す）
                    SlipType = (indication as ShipmentIndicationSlip)?.SlipType == ShipmentIndicationSlipType.Logi
                        || (indication as ShipmentReservationSlip)?.SlipType == ShipmentReservationSlipType.Logi
                        ? ShipmentResultSlipType.WarehouseTransfer : ShipmentResultSlipType.ShippingInstruction,
                    SlipDate = DateTime.Today,
                    Warehouse = login.Warehouse,
                    TargetWarehouse = target,
                    Receiver = (indication as ShipmentIndicationSlip)?.Receiver ?? (indication as ShipmentReservationSlip)?.Receiver,
                    Customer = indication.Customer,
                    OriginalNo = indication.OriginalNo,
                    Outline = indication.Outline,
                    IndicationSlipNo = indication.SlipNo,
                    Account = login.Account,
                    Inspection1StartAccount = login.Account,
                };
                data.ShipmentResults.Add(result);
            }
            return result;
        }

        /// <summary>
        /// 検品・ピッキングした明細を実績伝票に加え、在庫を増減します。
        /// 商品・ロット・ロケーション・在庫状態の指定が無い項目は指示明細から取ります。
        /// </summary>
        private void AddResultDetail(ResultSlip result, ResultSlipDetail detail, SlipDetail indicationDetail, LoginStatus login, int sign, bool reserved = false)
        {
            var added = new ResultSlipDetail
            {
                SlipNo = result.SlipNo,
                DetailNo = result.Details.Count == 0 ? 1 : result.Details.Max(d => d.DetailNo) + 1,
                Warehouse = indicationDetail.Warehouse ?? login.Warehouse,
                Article = indicationDetail.Article,
                Lot = string.IsNullOrEmpty(detail.Lot) ? indicationDetail.Lot : detail.Lot,
                Lot2 = string.IsNullOrEmpty(detail.Lot2) ? indicationDetail.Lot2 : detail.Lot2,
                Location = HasValue(detail.Location?.Code) ? detail.Location : indicationDetail.Location,
                StockStatus = HasValue(detail.StockStatus?.Code) ? detail.StockStatus : indicationDetail.StockStatus,
                Quantity = detail.Quantity,
                RelatedSlipNo = detail.RelatedSlipNo,
                RelatedDetailNo = indicationDetail.DetailNo,
                Reason = detail.Reason,
                Remark = detail.Remark,
                IsDone = true,
                Inspection1DoneDate = DateTime.Now,
            };
            ResolveDetail(added, login);
            result.Details.Add(added);
            MoveStock(added.Warehouse?.Code?.CodeValue, added, sign * added.Quantity.Value, reserved);
        }
    }
}
