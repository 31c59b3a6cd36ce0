// 在庫スイートのクラウドサーバーの代役(ZaikoSuiteServer)：入荷実績・出荷実績・振替伝票の登録と、
// 登録トークンで明細を溜めてから登録するモバイル登録(*_Mobile)の API。登録した伝票は在庫を増減する。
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
        private void RegisterResults()
        {
            // 入荷実績
            Api("Arrival_ResultSearch", r =>
            {
                var login = r.Login;
                Authorize(login);
                var c = r.Arg<ArrivalResultSlipSearchCondition>("condition") ?? new ArrivalResultSlipSearchCondition();
                var found = data.ArrivalResults.Where(s => MatchSlip(s, login, c.WorkWarehouse, null, null, null, null)
                    && InRange(s.IndicationSlipNo, c.IndicationSlipNoStart, c.IndicationSlipNoEnd)).ToList();
                return new ArrivalResultSlipSearchResult { ResultCount = found.Count, Results = found };
            });
            Api("Arrival_ResultGetInitialSlip", r =>
            {
                var login = r.Login;
                Authorize(login);
                return new ArrivalResultSlip
                {
                    SlipType = ArrivalResultSlipType.Result,
                    Supplier = new Supplier(),
                    WorkingStatus = ResultWorkingStatus.Incomplete,
                    RegistToken = NewRegistToken(login),
                };
            });
            Api("Arrival_ResultAdd", r =>
            {
                var login = r.Login;
                Authorize(login);
                var slip = r.Arg<ArrivalResultSlip>("slip") ?? throw new MobileResultException(1, "伝票がありません。");
                RegisterSlip(slip, login);
                return slip;
            });
            Api("Arrival_ResultAddFromShipment", r => AddArrivalFromShipment(r));
            Api("Arrival_ResultAddFromShipment2", r => AddArrivalFromShipment(r));
            Api("Arrival_CopyFromShipmentResult", r =>
            {
                var login = r.Login;
                Authorize(login);
                var shipment = FindSlip(data.ShipmentResults, r.Arg<SlipNo>("slipNo"));
                if (shipment == null)
                    return null;
                // 入荷済み(その出荷伝票から登録した入荷実績の明細)の数量を引き、残りのある明細だけを返す
                var arrival = ArrivalFromShipment(shipment, login);
                var received = data.ArrivalResults.SelectMany(a => a.Details).OfType<ResultSlipDetail>()
                    .Where(d => SameCode(d.RelatedSlipNo, shipment.SlipNo)).ToList();
                foreach (var detail in arrival.Details)
                    detail.Quantity = detail.Quantity.Value - received.Where(d => d.RelatedDetailNo == detail.DetailNo).Sum(d => d.Quantity.Value);
                arrival.Details.RemoveAll(d => d.Quantity.Value <= 0);
                return arrival;
            });
            RegisterMobile<ArrivalResultSlip, ResultSlipDetail>("Arrival", true);

            // 出荷実績
            Api("Shipment_ResultSearch", r =>
            {
                var login = r.Login;
                Authorize(login);
                var c = r.Arg<ShipmentResultSlipSearchCondition>("condition") ?? new ShipmentResultSlipSearchCondition();
                var found = data.ShipmentResults.Where(s => MatchSlip(s, login, c.WorkWarehouse, c.SlipNoStart, c.SlipNoEnd, c.OriginalNoStart, c.OriginalNoEnd)
                    && InRange(s.IndicationSlipNo, c.IndicationSlipNoStart, c.IndicationSlipNoEnd)
                    && (c.SlipType == null || s.SlipType == c.SlipType)).ToList();
                return new ShipmentResultSlipSearchResult { ResultCount = found.Count, Results = found };
            });
            Api("Shipment_ResultSelect", r => { Authorize(r.Login); return FindSlip(data.ShipmentResults, r.Arg<SlipNo>("slipNo")); });
            Api("Shipment_ResultGetInitialSlip", r =>
            {
                var login = r.Login;
                Authorize(login);
                return new ShipmentResultSlip
                {
                    SlipType = ShipmentResultSlipType.Pick,
                    SlipDate = DateTime.Today,
                    Warehouse = login.Warehouse,
                    Customer = new Customer(),
                    Receiver = new Receiver(),
                    Account = login.Account,
                    InputMethod = r.Arg<ResultInputMethod>("method"),
                    WorkingStatus = ResultWorkingStatus.Incomplete,
                    RegistToken = NewRegistToken(login),
                };
            });
            Api("Shipment_ResultValidate", r =>
            {
                var login = r.Login;
                Authorize(login);
                var slip = r.Arg<ShipmentResultSlip>("slip") ?? new ShipmentResultSlip();
                return ValidateShipment(slip, login);
            });
            Api("Shipment_ResultAdd", r =>
            {
                var login = r.Login;
                Authorize(login);
                var slip = r.Arg<ShipmentResultSlip>("slip") ?? throw new MobileResultException(1, "伝票がありません。");
                RegisterSlip(slip, login);
                return slip;
            });
            RegisterMobile<ShipmentResultSlip, ResultSlipDetail>("Shipment", true);
            Api("Shipment_ResultAdd_Mobile2", r =>
            {
                // 倉庫間出荷で同時登録の対象倉庫なら、移動先倉庫の入荷実績も登録する
                var login = r.Login;
                Authorize(login);
                var slip = TakeStaged<ShipmentResultSlip>(r.Arg<string>("token"));
                RegisterSlip(slip, login);
                if (ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(data.SystemSettings, slip.Warehouse, slip.TargetWarehouse))
                    RegisterSlip(ArrivalFromShipment(slip, login), login);
                return slip.SlipNo;
            });

            // 振替
            Api("Transfer_GetInitialSlip", r =>
            {
                var login = r.Login;
                Authorize(login);
                return new TransferSlip { RegistToken = NewRegistToken(login) };
            });
            Api("Transfer_Add", r =>
            {
                var login = r.Login;
                Authorize(login);
                var slip = r.Arg<TransferSlip>("slip") ?? throw new MobileResultException(1, "伝票がありません。");
                // 移動＆在庫状態変更の伝票は移動元の行と移動後の行の対: 移動後の行のロケーション・在庫状態へ移す(移動後の行は変更先が空なので在庫は動かない)
                var lines = slip.Details.OfType<TransferSlipDetail>().OrderBy(d => d.DetailNo).ToList();
                for (int i = 0; i + 1 < lines.Count; i += 2)
                {
                    lines[i].ChangedLocation = lines[i + 1].Location;
                    lines[i].ChangedStockStatus = lines[i + 1].StockStatus;
                }
                RegisterSlip(slip, login);
                return slip;
            });
            RegisterMobile<TransferSlip, TransferSlipDetail>("Transfer", false);
        }

        /// <summary>
        /// モバイル登録の API 群({種別}_Result*_Mobile*)を登録します。
        /// </summary>
        /// <param name="kind">API名の種別(Arrival / Shipment / Transfer)</param>
        /// <param name="withHeaderUpdate">ヘッダ更新 API があるかどうか</param>
        private void RegisterMobile<TSlip, TDetail>(string kind, bool withHeaderUpdate)
            where TSlip : ResultSlip where TDetail : SlipDetail
        {
            Api(kind + "_ResultSelect_Mobile2", r =>
            {
                Authorize(r.Login);
                string token = r.Arg<string>("token") ?? "";
                return data.StagedSlips.TryGetValue(token, out var slip) ? slip as TSlip : null;
            });
            Api(kind + "_ResultDetailCount_Mobile", r =>
            {
                Authorize(r.Login);
                string token = r.Arg<string>("token") ?? "";
                return data.StagedSlips.TryGetValue(token, out var slip) ? slip.Details.Count : 0;
            });
            Api(kind + "_ResultAddDetail_Mobile", r => { AddStagedDetail<TSlip, TDetail>(r); });
            Api(kind + "_ResultAddDetail_Mobile2", r => AddStagedDetail<TSlip, TDetail>(r));
            if (withHeaderUpdate)
                Api(kind + "_ResultUpdateHeader_Mobile", r =>
                {
                    Authorize(r.Login);
                    var header = r.Arg<TSlip>("header");
                    var staged = Staged<TSlip>(header?.RegistToken, header);
                    header.Details = staged.Details;
                    data.StagedSlips[header.RegistToken] = header;
                });
            Api(kind + "_ResultUpdateDetail_Mobile2", r =>
            {
                var login = r.Login;
                Authorize(login);
                var header = r.Arg<TSlip>("header");
                var detail = r.Arg<TDetail>("detail") ?? throw new MobileResultException(1, "明細がありません。");
                var staged = Staged<TSlip>(header?.RegistToken, null);
                int index = staged.Details.FindIndex(d => d.DetailNo == detail.DetailNo);
                if (index < 0)
                    throw new MobileResultException(1, "明細がありません。：" + detail.DetailNo);
                ResolveDetail(detail, login);
                staged.Details[index] = detail;
                return staged.Details.Count;
            });
            Api(kind + "_ResultRemoveDetail_Mobile", r =>
            {
                Authorize(r.Login);
                var header = r.Arg<TSlip>("header");
                var detail = r.Arg<TDetail>("detail") ?? throw new MobileResultException(1, "明細がありません。");
                Staged<TSlip>(header?.RegistToken, null).Details.RemoveAll(d => d.DetailNo == detail.DetailNo);
            });
            Api(kind + "_ResultAdd_Mobile", r =>
            {
                var login = r.Login;
                Authorize(login);
                var slip = TakeStaged<TSlip>(r.Arg<string>("token"));
                RegisterSlip(slip, login);
                return slip.SlipNo;
            });
        }

        /// <summary>
        /// 登録トークン(契約ID&amp;アカウントID&amp;識別子)を作ります。
        /// </summary>
        private static string NewRegistToken(LoginStatus login) =>
            login.Subscription.ID + "&" + login.Account.ID.CodeValue + "&" + Guid.NewGuid().ToString("N");

        /// <summary>
        /// 登録トークンの伝票を取得します。無い時は header が渡されればそれで作ります。
        /// </summary>
        private TSlip Staged<TSlip>(string token, TSlip header) where TSlip : ResultSlip
        {
            if (string.IsNullOrEmpty(token))
                throw new MobileResultException(2, "登録トークンが指定されていません。");
            if (data.StagedSlips.TryGetValue(token, out var staged))
                return staged as TSlip ?? throw new MobileResultException(2, "登録トークンの伝票の種類が違います。");
            if (header == null)
                throw new MobileResultException(2, "登録トークンが無効です。");
            var slip = (TSlip)header.Clone();
            slip.Details = new List<SlipDetail>();
            data.StagedSlips[token] = slip;
            return slip;
        }

        /// <summary>
        /// 登録トークンの伝票に明細を加え、明細数を返します。
        /// </summary>
        private int AddStagedDetail<TSlip, TDetail>(ApiRequest r) where TSlip : ResultSlip where TDetail : SlipDetail
        {
            var login = r.Login;
            Authorize(login);
            var header = r.Arg<TSlip>("header");
            var detail = r.Arg<TDetail>("detail") ?? throw new MobileResultException(1, "明細がありません。");
            var staged = Staged(header?.RegistToken, header);
            ResolveDetail(detail, login);
            if (detail.DetailNo <= 0 || staged.Details.Any(d => d.DetailNo == detail.DetailNo))
                detail.DetailNo = staged.Details.Count == 0 ? 1 : staged.Details.Max(d => d.DetailNo) + 1;
            staged.Details.Add(detail);
            return staged.Details.Count;
        }

        /// <summary>
        /// 登録トークンの伝票を取り出します(登録に使うので溜めた伝票からは消します)。
        /// </summary>
        private TSlip TakeStaged<TSlip>(string token) where TSlip : ResultSlip
        {
            var slip = Staged<TSlip>(token, null);
            if (slip.Details.Count == 0)
                throw new MobileResultException(3, "登録する明細がありません。");
            data.StagedSlips.Remove(token);
            return slip;
        }

        /// <summary>
        /// 明細の倉庫・商品・ロケーション・在庫状態をマスタの内容にします。
        /// </summary>
        private void ResolveDetail(SlipDetail detail, LoginStatus login)
        {
            string warehouse = HasValue(detail.Warehouse?.Code) ? detail.Warehouse.Code.CodeValue : login.Warehouse?.Code?.CodeValue;
            detail.Warehouse = FindWarehouse(warehouse) ?? login.Warehouse;
            string barcode = detail.Article?.Barcode?.CodeValue;
            detail.Article = FindArticle(barcode) ?? throw new MobileResultException(1, "商品が見つかりません。：" + barcode);
            detail.Lot = detail.Lot ?? "";
            detail.Lot2 = detail.Lot2 ?? "";
            detail.Location = ResolveLocation(warehouse, detail.Location);
            detail.StockStatus = ResolveStockStatus(detail.StockStatus, data.SystemSettings.InitialStockStatusCode);
            if (detail is TransferSlipDetail transfer)
            {
                // 振替先ロケーションが空なら元のロケーションのまま(在庫状態変更)。空の振替先在庫状態が元の状態のままなのと同じ
                if (!HasValue(transfer.ChangedLocation?.Code))
                    transfer.ChangedLocation = detail.Location;
                string changedWarehouse = HasValue(transfer.ChangedLocation?.Warehouse?.Code)
                    ? transfer.ChangedLocation.Warehouse.Code.CodeValue : warehouse;
                transfer.ChangedLocation = ResolveLocation(changedWarehouse, transfer.ChangedLocation);
                transfer.ChangedStockStatus = ResolveStockStatus(transfer.ChangedStockStatus, detail.StockStatus.Code.CodeValue);
            }
        }

        private Location ResolveLocation(string warehouse, Location location)
        {
            string code = location?.Code?.CodeValue ?? "";
            return FindLocation(warehouse, code)
                ?? new Location { LocationCode = new LocationCode(code), Warehouse = FindWarehouse(warehouse) };
        }

        private StockStatus ResolveStockStatus(StockStatus status, string defaultCode)
        {
            string code = HasValue(status?.Code) ? status.Code.CodeValue : defaultCode;
            return FindStockStatus(code) ?? throw new MobileResultException(1, "在庫状態が見つかりません。：" + code);
        }

        /// <summary>
        /// 伝票を登録し(伝票Noを採番)、在庫を増減します。
        /// </summary>
        private void RegisterSlip(ResultSlip slip, LoginStatus login)
        {
            slip.SlipNo = data.NewSlipNo();
            slip.RegistToken = null;
            foreach (var detail in slip.Details)
            {
                detail.SlipNo = slip.SlipNo;
                ResolveDetail(detail, login);
            }
            switch (slip)
            {
                case ArrivalResultSlip arrival:
                    arrival.WorkingStatus = ResultWorkingStatus.Completed;
                    int arrivalSign = arrival.SlipType == ArrivalResultSlipType.Return ? -1 : 1;
                    foreach (var detail in slip.Details)
                        MoveStock(detail.Warehouse?.Code?.CodeValue, detail, arrivalSign * detail.Quantity.Value);
                    data.ArrivalResults.Add(arrival);
                    break;
                case ShipmentResultSlip shipment:
                    shipment.WorkingStatus = ResultWorkingStatus.Completed;
                    shipment.Warehouse = shipment.Warehouse ?? login.Warehouse;
                    shipment.Account = shipment.Account ?? login.Account;
                    if (shipment.SlipDate == default)
                        shipment.SlipDate = DateTime.Today;
                    int shipmentSign = shipment.SlipType == ShipmentResultSlipType.Return ? 1 : -1;
                    foreach (var detail in slip.Details)
                        MoveStock(detail.Warehouse?.Code?.CodeValue, detail, shipmentSign * detail.Quantity.Value);
                    data.ShipmentResults.Add(shipment);
                    break;
                case TransferSlip transfer:
                    foreach (var detail in slip.Details.OfType<TransferSlipDetail>())
                    {
                        MoveStock(detail.Warehouse?.Code?.CodeValue, detail, -detail.Quantity.Value);
                        MoveStock(detail.ChangedLocation.Warehouse?.Code?.CodeValue ?? detail.Warehouse?.Code?.CodeValue, detail,
                            detail.Quantity.Value, location: detail.ChangedLocation, status: detail.ChangedStockStatus);
                    }
                    data.Transfers.Add(transfer);
                    break;
            }
        }

        /// <summary>
        /// 出荷実績伝票から、移動先倉庫への入荷実績伝票(未登録)を作ります。
        /// </summary>
        private ArrivalResultSlip ArrivalFromShipment(ShipmentResultSlip shipment, LoginStatus login)
        {
            var target = shipment.TargetWarehouse ?? login.Warehouse;
            return new ArrivalResultSlip
            {
                Supplier = new Supplier(),
                OriginalNo = shipment.OriginalNo,
                Outline = shipment.Outline,
                WorkNo = shipment.WorkNo,
                Details = shipment.Details.Select(d => (SlipDetail)new ResultSlipDetail
                {
                    DetailNo = d.DetailNo,
                    Warehouse = target,
                    Article = d.Article,
                    Lot = d.Lot,
                    Lot2 = d.Lot2,
                    Location = FindLocation(target?.Code?.CodeValue, d.Location?.Code?.CodeValue) ?? new Location { Warehouse = target },
                    StockStatus = d.StockStatus,
                    Quantity = d.Quantity,
                    RelatedSlipNo = shipment.SlipNo,
                    RelatedDetailNo = d.DetailNo,
                }).ToList(),
            };
        }

        private ArrivalResultSlip AddArrivalFromShipment(ApiRequest r)
        {
            var login = r.Login;
            Authorize(login);
            var shipment = r.Arg<ShipmentResultSlip>("slip") ?? throw new MobileResultException(1, "伝票がありません。");
            var arrival = ArrivalFromShipment(shipment, login);
            RegisterSlip(arrival, login);
            return arrival;
        }

        /// <summary>
        /// 出荷実績伝票の明細を検査します(商品が無い明細はエラー、在庫がマイナスになる明細は警告)。
        /// </summary>
        private List<SlipValidateResult> ValidateShipment(ShipmentResultSlip slip, LoginStatus login)
        {
            var results = new List<SlipValidateResult>();
            foreach (var detail in slip.Details)
            {
                string warehouse = HasValue(detail.Warehouse?.Code) ? detail.Warehouse.Code.CodeValue : login.Warehouse?.Code?.CodeValue;
                if (FindArticle(detail.Article?.Barcode?.CodeValue) == null)
                {
                    results.Add(new SlipValidateResult { Status = SlipValidateResultStatus.Error, DetaiNo = detail.DetailNo, Detail = "商品が見つかりません。" });
                    continue;
                }
                if (slip.SlipType == ShipmentResultSlipType.Return)
                    continue;
                var sku = detail.GetSKU();
                sku.WarehouseCode = new WarehouseCode(warehouse);
                sku.LocationCode = new LocationCode(detail.Location?.Code?.CodeValue ?? "");
                sku.StockStatusCode = new StockStatusCode(detail.StockStatus?.Code?.CodeValue ?? data.SystemSettings.InitialStockStatusCode);
                decimal existing = StocksOf(sku).Sum(s => s.ExistingQuantity.Value);
                // 在庫のマイナスは警告: アプリは確認の後に登録を続ける(出荷入力の在庫マイナスのお知らせ)
                if (existing - detail.Quantity.Value < 0)
                    results.Add(new SlipValidateResult
                    {
                        Status = SlipValidateResultStatus.Warning,
                        DetaiNo = detail.DetailNo,
                        Detail = "在庫がマイナスになります。在庫数：" + existing.ToString("0.####"),
                    });
            }
            return results;
        }
    }
}
