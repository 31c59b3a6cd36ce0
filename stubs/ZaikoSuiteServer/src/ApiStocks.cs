// 在庫スイートのクラウドサーバーの代役(ZaikoSuiteServer)：在庫の増減・検索・チェックと棚卸の API。
using System;
using System.Collections.Generic;
using System.Linq;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using StockData = MelleLix.ZaikoSuite.DataModel.Stock.Stock;

namespace MelleLix.ZaikoSuite.Server
{
    internal partial class ApiDispatcher
    {
        private void RegisterStocks()
        {
            Api("Stock_Search", r =>
            {
                var login = r.Login;
                Authorize(login);
                var c = r.Arg<StockSearchCondition>("condition") ?? new StockSearchCondition();
                string warehouse = HasValue(c.Warehouse?.Code) ? c.Warehouse.Code.CodeValue : login.Warehouse?.Code?.CodeValue;
                var found = data.Stocks.Where(s => s.ExistingQuantity.Value != 0
                        && StockWarehouse(s) == warehouse
                        && (!HasValue(c.ArticleBarcodeEqual) || SameCode(s.Article.Barcode, c.ArticleBarcodeEqual))
                        && InRange(s.Article.Barcode, c.ArticleBarcodeStart, c.ArticleBarcodeEnd)
                        && (!HasValue(c.LocationCodeEqual) || SameCode(s.Location?.Code, c.LocationCodeEqual))
                        && (c.Lot1Equal == null || (s.Lot ?? "") == c.Lot1Equal)
                        && (c.Lot2Equal == null || (s.Lot2 ?? "") == c.Lot2Equal)
                        && (MatchWord(s.Article.CombinedName, c.ArticleName, c.ArticleNameWordType)
                            || MatchWord(s.Article.ShortNameOrCombinedName, c.ArticleName, c.ArticleNameWordType))
                        && (!HasValue(c.ArticleCategory?.Code) || SameCode(s.Article.ArticleCategory?.Code, c.ArticleCategory.Code))
                        && InRange(new Code(s.Lot ?? ""), new Code(c.Lot1Start), new Code(c.Lot1End))
                        && InRange(new Code(s.Lot2 ?? ""), new Code(c.Lot2Start), new Code(c.Lot2End))
                        && (!HasValue(c.StockStatus?.Code) || SameCode(s.Status?.Code, c.StockStatus.Code)))
                    .ToList();
                return new StockSearchResult { ResultCount = found.Count, Results = Limit(found, c.MaxRecordCount) };
            });
            Api("Stock_SearchSummary", r =>
            {
                var login = r.Login;
                Authorize(login);
                var c = r.Arg<StockSummarySearchCondition>("condition") ?? new StockSummarySearchCondition();
                var warehouse = FindWarehouse(HasValue(c.Warehouse?.Code) ? c.Warehouse.Code.CodeValue : login.Warehouse?.Code?.CodeValue);
                var found = data.Articles
                    .Where(a => (!HasValue(c.ArticleBarcodeEqual) || SameCode(a.Barcode, c.ArticleBarcodeEqual))
                        && (!HasValue(c.Barcode) || SameCode(a.Barcode, c.Barcode))
                        && (string.IsNullOrEmpty(c.ArticleName) || MatchWord(a.CombinedName, c.ArticleName, c.ArticleNameWordType)
                            || MatchWord(a.ShortNameOrCombinedName, c.ArticleName, c.ArticleNameWordType))
                        && (!HasValue(c.ArticleCategory?.Code) || SameCode(a.ArticleCategory?.Code, c.ArticleCategory.Code))
                        && (!c.ArticleCategoryNotSpecified || !HasValue(a.ArticleCategory?.Code)))
                    .Select(a => Summarize(warehouse, a))
                    .Where(s => s.ExistingQuantity.Value != 0 || s.ArrivalScheduledQuantity.Value != 0 || s.ShipmentIndicatedQuantity.Value != 0)
                    .ToList();
                return new StockSummarySearchResult { ResultCount = found.Count, Results = Limit(found, c.MaxRecordCount) };
            });
            Api("Stock_CheckStockMinusDetail", r =>
            {
                Authorize(r.Login);
                var sku = r.Arg<SKU>("sku");
                decimal quantity = r.Arg<Quantity>("effectiveExistingQuantity");
                return StocksOf(sku).Sum(s => s.ExistingQuantity.Value) - quantity < 0;
            });
            Api("Stock_CheckUnreservedQuantityMinus", r =>
            {
                Authorize(r.Login);
                var sku = r.Arg<SKU>("sku");
                decimal quantity = r.Arg<Quantity>("effectiveReservedQuantity");
                return StocksOf(sku).Sum(s => s.UnreservedQuantity.Value) - quantity < 0;
            });
        }

        private void RegisterInventories()
        {
            Api("Inventory_SearchSummary", r =>
            {
                var login = r.Login;
                Authorize(login);
                var c = r.Arg<InventorySearchCondition>("condition") ?? new InventorySearchCondition();
                string warehouse = c.Warehouse?.Code?.CodeValue ?? login.Warehouse?.Code?.CodeValue;
                var found = data.Inventories
                    .Where(s => s.Details.Count == 0 || s.Details.Any(d => d.Warehouse?.Code?.CodeValue == warehouse))
                    .ToList();
                return new InventorySlipSearchResult { ResultCount = found.Count, Results = found };
            });
            Api("Inventory_GetSlipDetail", r =>
            {
                Authorize(r.Login);
                var slip = FindSlip(data.Inventories, r.Arg<SlipNo>("slipNo"));
                var sku = r.Arg<SKU>("sku");
                return slip?.Details.OfType<InventorySlipDetail>().FirstOrDefault(d => MatchSku(d, sku));
            });
            Api("Inventory_ExcludedChk", r =>
            {
                Authorize(r.Login);
                var slip = FindSlip(data.Inventories, r.Arg<SlipNo>("slipNo"));
                var sku = WithWarehouse(r.Arg<SKU>("sku"), r.Arg<string>("warehouseCode"));
                return slip?.Details.OfType<InventorySlipDetail>().Any(d => d.IsExclude && MatchSku(d, sku)) ?? false;
            });
            Api("Inventory_RegistDetail_Mobile", r =>
            {
                var login = r.Login;
                Authorize(login);
                var slip = FindSlip(data.Inventories, r.Arg<SlipNo>("slipNo"))
                    ?? throw new MobileResultException(1, "棚卸伝票がありません。");
                var sku = WithWarehouse(r.Arg<SKU>("sku"), r.Arg<string>("warehouseCode"));
                decimal counted = r.Arg<Quantity>("inventoryQuantity");
                var detail = slip.Details.OfType<InventorySlipDetail>().FirstOrDefault(d => MatchSku(d, sku));
                if (detail == null)
                {
                    // 棚卸対象に無い在庫は明細を追加する
                    var article = FindArticle(sku.ArticleBarcode?.CodeValue)
                        ?? throw new MobileResultException(1, "商品が見つかりません。：" + sku.ArticleBarcode?.CodeValue);
                    string warehouse = sku.WarehouseCode?.CodeValue;
                    detail = new InventorySlipDetail
                    {
                        SlipNo = slip.SlipNo,
                        DetailNo = slip.Details.Count == 0 ? 1 : slip.Details.Max(d => d.DetailNo) + 1,
                        Warehouse = FindWarehouse(warehouse),
                        Article = article,
                        Lot = sku.Lot ?? "",
                        Lot2 = sku.Lot2 ?? "",
                        Location = FindLocation(warehouse, sku.LocationCode?.CodeValue) ?? new Location { LocationCode = sku.LocationCode ?? new LocationCode() },
                        StockStatus = FindStockStatus(sku.StockStatusCode?.CodeValue ?? data.SystemSettings.InitialStockStatusCode),
                        InventoryHTQuantityisNull = true,
                    };
                    slip.Details.Add(detail);
                }
                if (detail.IsExclude)
                    throw new MobileResultException(1, "棚卸対象外の在庫です。");

                decimal before = detail.InventoryHTQuantityisNull ? 0 : detail.InventoryHTQuantity.Value;
                detail.InventoryHTQuantity = r.Arg<bool>("isOverWrite") ? counted : before + counted;
                detail.InventoryHTQuantityisNull = false;
                detail.IsDone = true;

                // 棚卸数を在庫有数量にする
                var stock = StockOf(detail.Warehouse?.Code?.CodeValue, detail, detail.StockStatus);
                decimal difference = detail.InventoryHTQuantity.Value - stock.ExistingQuantity.Value;
                stock.ExistingQuantity = stock.ExistingQuantity.Value + difference;
                stock.UnreservedQuantity = stock.UnreservedQuantity.Value + difference;
            });
        }

        private static SKU WithWarehouse(SKU sku, string warehouseCode)
        {
            sku = sku ?? new SKU();
            if (!string.IsNullOrEmpty(warehouseCode))
                sku.WarehouseCode = new WarehouseCode(warehouseCode);
            return sku;
        }

        /// <summary>
        /// 明細が SKU に一致するかどうか(SKU の指定の無い項目は問わない)
        /// </summary>
        private static bool MatchSku(SlipDetail detail, SKU sku) =>
            sku != null
            && (!HasValue(sku.WarehouseCode) || SameCode(detail.Warehouse?.Code, sku.WarehouseCode))
            && SameCode(detail.Article?.Barcode, sku.ArticleBarcode)
            && (!HasValue(sku.LocationCode) || SameCode(detail.Location?.Code, sku.LocationCode))
            && (!HasValue(sku.StockStatusCode) || SameCode(detail.StockStatus?.Code, sku.StockStatusCode))
            && (sku.Lot == null || (detail.Lot ?? "") == sku.Lot)
            && (sku.Lot2 == null || (detail.Lot2 ?? "") == sku.Lot2);

        /// <summary>
        /// SKU に一致する在庫(SKU の指定の無い項目は問わない)
        /// </summary>
        private IEnumerable<StockData> StocksOf(SKU sku) =>
            sku == null ? Enumerable.Empty<StockData>() : data.Stocks.Where(s =>
                (!HasValue(sku.WarehouseCode) || StockWarehouse(s) == sku.WarehouseCode.CodeValue)
                && SameCode(s.Article?.Barcode, sku.ArticleBarcode)
                && (!HasValue(sku.LocationCode) || SameCode(s.Location?.Code, sku.LocationCode))
                && (!HasValue(sku.StockStatusCode) || SameCode(s.Status?.Code, sku.StockStatusCode))
                && (sku.Lot == null || (s.Lot ?? "") == sku.Lot)
                && (sku.Lot2 == null || (s.Lot2 ?? "") == sku.Lot2));

        private static string StockWarehouse(StockData stock) => stock.Location?.Warehouse?.Code?.CodeValue;

        /// <summary>
        /// 倉庫・明細の商品・ロット・ロケーションと在庫状態の在庫を取得します(無ければ 0 で作ります)。
        /// </summary>
        private StockData StockOf(string warehouseCode, SlipDetail detail, StockStatus status, Location location = null)
        {
            location = location ?? detail.Location;
            string locationCode = location?.Code?.CodeValue ?? "";
            string statusCode = status?.Code?.CodeValue ?? "";
            var stock = data.Stocks.FirstOrDefault(s => StockWarehouse(s) == warehouseCode
                && SameCode(s.Article?.Barcode, detail.Article?.Barcode)
                && (s.Location?.Code?.CodeValue ?? "") == locationCode
                && (s.Status?.Code?.CodeValue ?? "") == statusCode
                && (s.Lot ?? "") == (detail.Lot ?? "")
                && (s.Lot2 ?? "") == (detail.Lot2 ?? ""));
            if (stock == null)
            {
                var warehouse = FindWarehouse(warehouseCode);
                var stockLocation = FindLocation(warehouseCode, locationCode)
                    ?? new Location { LocationCode = new LocationCode(locationCode), Warehouse = warehouse };
                stock = new StockData
                {
                    Article = FindArticle(detail.Article?.Barcode?.CodeValue) ?? detail.Article,
                    Location = stockLocation,
                    Status = FindStockStatus(statusCode) ?? status,
                    Lot = detail.Lot ?? "",
                    Lot2 = detail.Lot2 ?? "",
                };
                data.Stocks.Add(stock);
            }
            return stock;
        }

        /// <summary>
        /// 在庫を増減します。
        /// </summary>
        /// <param name="warehouseCode">倉庫コード</param>
        /// <param name="detail">明細(商品・ロット・ロケーション・在庫状態)</param>
        /// <param name="quantity">増減する数量</param>
        /// <param name="reserved">引当済みの在庫の出荷かどうか(引当可能数は変えない)</param>
        private void MoveStock(string warehouseCode, SlipDetail detail, decimal quantity, bool reserved = false,
            Location location = null, StockStatus status = null)
        {
            var stock = StockOf(warehouseCode, detail, status ?? detail.StockStatus, location);
            stock.ExistingQuantity = stock.ExistingQuantity.Value + quantity;
            if (!reserved)
                stock.UnreservedQuantity = stock.UnreservedQuantity.Value + quantity;
        }

        /// <summary>
        /// 倉庫の商品の在庫集計
        /// </summary>
        private StockSummary Summarize(Warehouse warehouse, Article article)
        {
            string code = warehouse?.Code?.CodeValue;
            var stocks = data.Stocks.Where(s => StockWarehouse(s) == code && SameCode(s.Article?.Barcode, article.Barcode)).ToList();
            decimal existing = stocks.Sum(s => s.ExistingQuantity.Value);
            decimal unreserved = stocks.Sum(s => s.UnreservedQuantity.Value);
            decimal arrivalScheduled = data.ArrivalIndications.SelectMany(s => s.Details).OfType<IndicationSlipDetail>()
                .Where(d => !d.IsDone && !d.IsShortageDone && d.Warehouse?.Code?.CodeValue == code && SameCode(d.Article?.Barcode, article.Barcode))
                .Sum(d => d.UndoneRealQuantity.Value);
            decimal shipmentIndicated = data.ShipmentIndications.SelectMany(s => s.Details).OfType<IndicationSlipDetail>()
                .Where(d => !d.IsDone && !d.IsShortageDone && d.Warehouse?.Code?.CodeValue == code && SameCode(d.Article?.Barcode, article.Barcode))
                .Sum(d => d.UndoneRealQuantity.Value);
            return new StockSummary
            {
                Warehouse = warehouse,
                Article = article,
                ExistingQuantity = existing,
                AvailableQuantity = unreserved,
                ShippableQuantity = unreserved,
                ShipmentReservedQuantity = existing - unreserved,
                ArrivalScheduledQuantity = arrivalScheduled,
                ShipmentIndicatedQuantity = shipmentIndicated,
            };
        }
    }
}
