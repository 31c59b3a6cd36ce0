/*
 * Base line item of a slip, carrying warehouse, article, lots, location, stock status, quantity
 * and completion flags. GetSKU copies the stock-keying codes into a new SKU, and Clone builds an
 * independent copy through a JSON round trip so nested objects are not shared with the original.
 * Slip.Clone calls Clone on each detail, so this method decides how deep a whole slip copy goes.
 */
using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Common;
    using MelleLix.ZaikoSuite.DataModel.Master;
    using MelleLix.ZaikoSuite.DataModel.Stock;

    /// <summary>
    /// 伝票明細の基底クラス<br />
    /// 品目・ロット・ロケーション・在庫状態と数量を持ちます。
    /// </summary>
    public class SlipDetail : ICloneable
    {
        /// <summary>
        /// 伝票番号を取得、または設定します。
        /// </summary>
        public SlipNo SlipNo { get; set; } = new SlipNo();

        /// <summary>
        /// 明細番号を取得、または設定します。
        /// </summary>
        public int DetailNo { get; set; }

        /// <summary>
        /// 倉庫を取得、または設定します。
        /// </summary>
        public Warehouse Warehouse { get; set; }

        /// <summary>
        /// 品目を取得、または設定します。
        /// </summary>
        public Article Article { get; set; } = new Article();

        /// <summary>
        /// 品目分類を取得、または設定します。
        /// </summary>
        public ArticleCategory ArticleCategory { get; set; }

        /// <summary>
        /// ロット1を取得、または設定します。
        /// </summary>
        public string Lot { get; set; } = "";

        /// <summary>
        /// ロット2を取得、または設定します。
        /// </summary>
        public string Lot2 { get; set; } = "";

        /// <summary>
        /// ロケーションを取得、または設定します。
        /// </summary>
        public Location Location { get; set; } = new Location();

        /// <summary>
        /// 在庫状態を取得、または設定します。
        /// </summary>
        public StockStatus StockStatus { get; set; } = new StockStatus();

        /// <summary>
        /// 数量を取得、または設定します。
        /// </summary>
        public Quantity Quantity { get; set; }

        /// <summary>
        /// 完了しているかどうかを取得、または設定します。
        /// </summary>
        public bool IsDone { get; set; }

        /// <summary>
        /// 欠品で完了しているかどうかを取得、または設定します。
        /// </summary>
        public bool IsShortageDone { get; set; }

        /// <summary>
        /// 検品完了日時を取得、または設定します。
        /// </summary>
        public DateTime Inspection1DoneDate { get; set; }

        /// <summary>
        /// この明細の在庫の単位（SKU）を返します。
        /// </summary>
        /// <returns>倉庫・品目・ロケーション・在庫状態・ロットを写したSKU</returns>
        public SKU GetSKU()
        {
            // Each code is read through null-conditionals, so a null Warehouse, Article, Location
            // or StockStatus leaves that SKU field null instead of throwing. Lot and Lot2 are
            // copied as they are. Unlike Stock.GetSKU, the warehouse comes from the detail's own
            // Warehouse, not from the location.
            return new SKU
            {
                WarehouseCode = Warehouse?.WarehouseCode,
                ArticleBarcode = Article?.Barcode,
                LocationCode = Location?.LocationCode,
                StockStatusCode = StockStatus?.StockStatusCode,
                Lot = Lot,
                Lot2 = Lot2,
            };
        }

        /// <summary>
        /// 複製を作成します（品目・ロケーション・在庫状態なども複製し、元の明細と共有しません）。
        /// </summary>
        /// <returns>複製した明細</returns>
        public virtual object Clone()
        {
            // TypeNameHandling.Auto writes a type name wherever a value's runtime type differs
            // from its declared type, so derived objects held in properties come back as the same
            // subclass.
            var settings = new Newtonsoft.Json.JsonSerializerSettings { TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto };
            // Deserializing to GetType() keeps the derived detail type; for example, cloning a
            // TransferSlipDetail gives a TransferSlipDetail. Only members that Json.NET serializes
            // are copied, and the rest keep whatever the constructor and initializers give them.
            return Newtonsoft.Json.JsonConvert.DeserializeObject(Newtonsoft.Json.JsonConvert.SerializeObject(this, settings), GetType(), settings);
        }
    }
}
