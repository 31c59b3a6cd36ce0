// 在庫スイートのクラウドサーバーの代役(ZaikoSuiteServer)：マスタの一覧・検索・選択の API。
using System;
using System.Collections.Generic;
using System.Linq;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Slip;

namespace MelleLix.ZaikoSuite.Server
{
    internal partial class ApiDispatcher
    {
        private void RegisterMasters()
        {
            Api("Warehouse_GetList", r =>
            {
                var login = r.Login;
                Authorize(login);
                var list = data.Warehouses.AsEnumerable();
                if (r.Arg<bool>("accountRestrict"))
                {
                    // 所属倉庫の指定があるアカウントは所属倉庫だけ
                    var membership = FindAccount(login.Subscription.ID, login.Account).MembershipWarehouse;
                    if (membership != null && membership.Count > 0)
                        list = list.Where(w => membership.Any(m => SameCode(m.Code, w.Code)));
                }
                return list.ToList();
            });
            Api("StockStatus_GetList", r => { Authorize(r.Login); return data.StockStatuses.ToList(); });
            Api("Article_GetCategoryList", r =>
            {
                Authorize(r.Login);
                var list = data.ArticleCategories.ToList();
                if (r.Arg<bool>("includeAll"))
                    list.Insert(0, new ArticleCategory());
                return list;
            });
            Api("Article_Search", r => { Authorize(r.Login); return SearchArticles(r.Arg<ArticleMasterSearchCondition>("condition")); });
            Api("Article_Select", r => { Authorize(r.Login); return FindArticle(r.Arg<ArticleBarcode>("articleBarcode")?.CodeValue); });
            Api("Article_SelectExtra", r =>
            {
                Authorize(r.Login);
                var article = FindArticle(r.Arg<ArticleBarcode>("articleBarcode")?.CodeValue)?.Clone() as Article;
                var extra = r.Arg<string[]>("extraParameters") ?? new string[0];
                if (article != null)
                    article.ExtraValues = extra.Select(p => p == "LastArrivalLot" ? LastArrivalLot(article) : "").ToArray();
                return article;
            });
            Api("Location_Select", r =>
            {
                Authorize(r.Login);
                return FindLocation(r.Arg<WarehouseCode>("warehouseCode")?.CodeValue, r.Arg<LocationCode>("locationCode")?.CodeValue);
            });
            Api("Customer_Select", r => { Authorize(r.Login); return FindByCode(data.Customers, r.Arg<CustomerCode>("customerCode")); });
            Api("Supplier_Select", r => { Authorize(r.Login); return FindByCode(data.Suppliers, r.Arg<SupplierCode>("code")); });
            Api("Receiver_Select", r => { Authorize(r.Login); return FindByCode(data.Receivers, r.Arg<ReceiverCode>("code")); });
            Api("Customer_Search", r =>
            {
                Authorize(r.Login);
                var c = r.Arg<CustomerMasterSearchCondition>("condition") ?? new CustomerMasterSearchCondition();
                var found = data.Customers.Where(p => MatchPartner(p, c.CustomerName, c.CustomerNameWordType)).ToList();
                return new CustomerSearchResult { ResultCount = found.Count, Results = Limit(found, c.MaxRecordCount) };
            });
            Api("Supplier_Search", r =>
            {
                Authorize(r.Login);
                var c = r.Arg<SupplierMasterSearchCondition>("condition") ?? new SupplierMasterSearchCondition();
                var found = data.Suppliers.Where(p => MatchPartner(p, c.SupplierName, c.SupplierNameWordType)).ToList();
                return new SupplierSearchResult { ResultCount = found.Count, Results = Limit(found, c.MaxRecordCount) };
            });
            Api("Receiver_Search", r =>
            {
                Authorize(r.Login);
                var c = r.Arg<ReceiverMasterSearchCondition>("condition") ?? new ReceiverMasterSearchCondition();
                var found = data.Receivers.Where(p => MatchPartner(p, c.ReceiverName, c.ReceiverNameWordType)).ToList();
                return new ReceiverSearchResult { ResultCount = found.Count, Results = Limit(found, c.MaxRecordCount) };
            });
        }

        /// <summary>
        /// 商品を検索条件で検索します。JAN ボール・ITF の各コード条件はどれかに一致すれば良く、
        /// OR 検索フラグが立つ時はバーコード・商品コードの条件もその OR に加わります。
        /// </summary>
        private ArticleSearchResult SearchArticles(ArticleMasterSearchCondition c)
        {
            c = c ?? new ArticleMasterSearchCondition();
            var anyOf = new List<Func<Article, bool>>();
            var allOf = new List<Func<Article, bool>>();

            foreach (var code in new Code[] { c.JANbowlcode1Equal, c.JANbowlcode2Equal, c.JANbowlcode3Equal }.Where(HasValue))
                anyOf.Add(a => SameCode(a.JANbowlCode1, code) || SameCode(a.JANbowlCode2, code) || SameCode(a.JANbowlCode3, code));
            foreach (var code in new Code[] { c.ITFcode1Equal, c.ITFcode2Equal, c.ITFcode3Equal }.Where(HasValue))
                anyOf.Add(a => SameCode(a.ITFCode1, code) || SameCode(a.ITFCode2, code) || SameCode(a.ITFCode3, code));

            if (HasValue(c.BarcodeEqual))
                (c.JANbowlKeyCodeOrSearchFlag ? anyOf : allOf).Add(a => SameCode(a.Barcode, c.BarcodeEqual));
            if (HasValue(c.ArticleCodeStart) || HasValue(c.ArticleCodeEnd))
                (c.JANbowlArticleCodeOrSearchFlag ? anyOf : allOf).Add(a => InRange(a.ArticleCode, c.ArticleCodeStart, c.ArticleCodeEnd));
            if (!string.IsNullOrEmpty(c.ArticleName))
                allOf.Add(a => MatchWord(a.CombinedName, c.ArticleName, c.ArticleNameWordType)
                    || MatchWord(a.ShortNameOrCombinedName, c.ArticleName, c.ArticleNameWordType));

            var found = data.Articles
                .Where(a => (anyOf.Count == 0 || anyOf.Any(f => f(a))) && allOf.All(f => f(a)))
                .ToList();
            return new ArticleSearchResult { ResultCount = found.Count, Results = Limit(found, c.MaxRecordCount) };
        }

        /// <summary>
        /// 商品の最終入荷ロット(入荷実績の最後の明細のロット1)
        /// </summary>
        private string LastArrivalLot(Article article)
        {
            var detail = data.ArrivalResults.SelectMany(s => s.Details)
                .LastOrDefault(d => SameCode(d.Article?.Barcode, article.Barcode));
            return detail?.Lot ?? "";
        }

        private Article FindArticle(string barcode) =>
            data.Articles.FirstOrDefault(a => a.Barcode?.CodeValue == barcode);

        private Warehouse FindWarehouse(string code) =>
            data.Warehouses.FirstOrDefault(w => w.Code?.CodeValue == code);

        private Location FindLocation(string warehouseCode, string locationCode) =>
            data.Locations.FirstOrDefault(l => l.Code?.CodeValue == locationCode
                && (string.IsNullOrEmpty(warehouseCode) || l.Warehouse?.Code?.CodeValue == warehouseCode));

        private StockStatus FindStockStatus(string code) =>
            data.StockStatuses.FirstOrDefault(s => s.Code?.CodeValue == code);

        private static T FindByCode<T>(IEnumerable<T> list, Code code) where T : Master =>
            list.FirstOrDefault(m => SameCode(m.Code, code));

        private static bool MatchPartner(Partner partner, string word, InputWordType wordType) =>
            MatchWord(partner.Name1, word, wordType) || MatchWord(partner.ShortNameOrCombinedName, word, wordType);

        private static List<T> Limit<T>(List<T> list, int maxRecordCount) =>
            maxRecordCount > 0 ? list.Take(maxRecordCount).ToList() : list;

        /// <summary>
        /// 名称条件に一致するかどうか(部分一致の指定以外は前方一致)
        /// </summary>
        private static bool MatchWord(string value, string word, InputWordType wordType)
        {
            if (string.IsNullOrEmpty(word))
                return true;
            value = value ?? "";
            return wordType == InputWordType.PartialMatch ? value.Contains(word) : value.StartsWith(word);
        }

        private static bool HasValue(Code code) => !string.IsNullOrEmpty(code?.CodeValue);

        private static bool SameCode(Code a, Code b) => (a?.CodeValue ?? "") == (b?.CodeValue ?? "");

        private static bool InRange(Code value, Code start, Code end)
        {
            string v = value?.CodeValue ?? "";
            return (!HasValue(start) || string.CompareOrdinal(v, start.CodeValue) >= 0)
                && (!HasValue(end) || string.CompareOrdinal(v, end.CodeValue) <= 0);
        }
    }
}
