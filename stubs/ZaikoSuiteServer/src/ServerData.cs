// 在庫スイートのクラウドサーバーの代役(ZaikoSuiteServer)：サーバーのデータベースの代わりに、メモリ上にマスタ・伝票・在庫を持つ。
// 起動時に実行ファイルと同じフォルダのデータファイル(ZaikoSuiteServerData.json)から読み込む。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Management;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using Newtonsoft.Json;
using StockData = MelleLix.ZaikoSuite.DataModel.Stock.Stock;

namespace MelleLix.ZaikoSuite.Server
{
    /// <summary>
    /// サーバーのデータ
    /// </summary>
    public class ServerData
    {
        /// <summary>契約</summary>
        public List<Subscription> Subscriptions { get; set; } = new List<Subscription>();

        /// <summary>契約ID → その契約のアカウント(パスワードを含む)</summary>
        public Dictionary<string, List<Account>> Accounts { get; set; } = new Dictionary<string, List<Account>>();

        /// <summary>倉庫</summary>
        public List<Warehouse> Warehouses { get; set; } = new List<Warehouse>();

        /// <summary>ロケーション</summary>
        public List<Location> Locations { get; set; } = new List<Location>();

        /// <summary>在庫状態</summary>
        public List<StockStatus> StockStatuses { get; set; } = new List<StockStatus>();

        /// <summary>商品分類</summary>
        public List<ArticleCategory> ArticleCategories { get; set; } = new List<ArticleCategory>();

        /// <summary>商品</summary>
        public List<Article> Articles { get; set; } = new List<Article>();

        /// <summary>仕入先</summary>
        public List<Supplier> Suppliers { get; set; } = new List<Supplier>();

        /// <summary>得意先</summary>
        public List<Customer> Customers { get; set; } = new List<Customer>();

        /// <summary>納品先</summary>
        public List<Receiver> Receivers { get; set; } = new List<Receiver>();

        /// <summary>システム設定</summary>
        public SystemSettings SystemSettings { get; set; } = new SystemSettings();

        /// <summary>項目名称(項目キー → 名称)</summary>
        public Dictionary<string, DefinedItemName> ItemNames { get; set; } = new Dictionary<string, DefinedItemName>();

        /// <summary>アプリ名ごとのバージョン閾値</summary>
        public Dictionary<string, AppVersionThreshold> AppVersionThresholds { get; set; } = new Dictionary<string, AppVersionThreshold>();

        /// <summary>在庫</summary>
        public List<StockData> Stocks { get; set; } = new List<StockData>();

        /// <summary>入荷指示伝票</summary>
        public List<ArrivalIndicationSlip> ArrivalIndications { get; set; } = new List<ArrivalIndicationSlip>();

        /// <summary>出荷指示伝票</summary>
        public List<ShipmentIndicationSlip> ShipmentIndications { get; set; } = new List<ShipmentIndicationSlip>();

        /// <summary>出荷引当伝票</summary>
        public List<ShipmentReservationSlip> ShipmentReservations { get; set; } = new List<ShipmentReservationSlip>();

        /// <summary>棚卸伝票</summary>
        public List<InventorySlip> Inventories { get; set; } = new List<InventorySlip>();

        /// <summary>入荷実績伝票</summary>
        public List<ArrivalResultSlip> ArrivalResults { get; set; } = new List<ArrivalResultSlip>();

        /// <summary>出荷実績伝票</summary>
        public List<ShipmentResultSlip> ShipmentResults { get; set; } = new List<ShipmentResultSlip>();

        /// <summary>振替伝票</summary>
        public List<TransferSlip> Transfers { get; set; } = new List<TransferSlip>();

        /// <summary>最後に採番した伝票No</summary>
        public long LastSlipNo { get; set; }

        /// <summary>モバイル登録中の伝票(登録トークン → 伝票)</summary>
        [JsonIgnore]
        public Dictionary<string, ResultSlip> StagedSlips { get; } = new Dictionary<string, ResultSlip>();

        /// <summary>
        /// データファイルから読み込みます。
        /// </summary>
        /// <param name="path">データファイルのパス</param>
        public static ServerData Load(string path)
        {
            return JsonConvert.DeserializeObject<ServerData>(File.ReadAllText(path), ApiDispatcher.JsonSettings);
        }

        /// <summary>
        /// 新しい伝票Noを採番します。
        /// </summary>
        public SlipNo NewSlipNo()
        {
            LastSlipNo++;
            return new SlipNo(LastSlipNo.ToString("D10"));
        }
    }
}
