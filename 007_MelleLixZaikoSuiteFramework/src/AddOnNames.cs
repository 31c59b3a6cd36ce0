namespace MelleLix.ZaikoSuite.Framework
{
    /// <summary>
    /// アドオン名一覧
    /// </summary>
    public enum AddOnNames
    {
        /// <summary>
        /// Members carry no explicit values, so each is numbered by position starting at 0;
        /// inserting or reordering shifts every later number and breaks any stored or transmitted
        /// value.
        /// </summary>
        AddOn_ArrivalIndication ,       // 入荷指示入力
        AddOn_ArrivalIndicationList,    // 入荷指示入力一覧
        AddOn_ArrivalInspection,        // 入荷検品
        AddOn_ArrivalResult,            // 入荷実績入力
        AddOn_ArrivalResultList,        // 入荷実績一覧
        AddOn_ShipmentIndication,       // 出荷棚指示入力
        AddOn_ShipmentIndicationList,   // 出荷棚指示一覧
        AddOn_ShipmentReservation,      // 出荷予約
        AddOn_ShipmentReservationList,  // 出荷予約一覧
        AddOn_ShipmentInspection,       // 出荷棚指示検品
        AddOn_ShipmentResult,           // 出荷実績入力
        AddOn_ShipmentResultList,       // 出荷実績一覧
        AddOn_Transfer,                 // 商品在庫移動
        AddOn_TransferList,             // 商品在庫移動一覧
        AddOn_StockSummary,             // 在庫一覧
        AddOn_Stock,                    // 商品在庫一覧
        AddOn_History,                  // 商品在庫履歴
        AddOn_StockPriceAggregation,    // 在庫集計表
        AddOn_StockTrend,               // 在庫推移表
        AddOn_ABCAnalysis,              // 商品ABC分析
        AddOn_UnitPriceShipmentsABC,    // 単価順ABC
        AddOn_CostPriceShipmentsABC,    // 原価順ABC
        AddOn_ShipmentFrequencyABC,     // 出荷頻度順ABC
        AddOn_StockPriceABC,            // 在庫残高順ABC
        AddOn_StockRetention,           // 在庫保持日数分析表
        AddOn_StockTurnover,            // 在庫回転率分析表
        AddOn_Inventory,                // 棚卸入力
        /// <summary>
        /// The Ex1 to Ex3 members come in groups of three per screen area, so a new area should
        /// follow the same three-member pattern to keep the naming consistent.
        /// </summary>
        AddOn_ArrivalEx1,               // 入荷入力拡張1
        AddOn_ArrivalEx2,               // 入荷入力拡張2
        AddOn_ArrivalEx3,               // 入荷入力拡張3
        AddOn_ShipmentEx1,              // 出荷入力拡張1
        AddOn_ShipmentEx2,              // 出荷入力拡張2
        AddOn_ShipmentEx3,              // 出荷入力拡張3
        AddOn_TransferEx1,              // 在庫移動入力拡張1
        AddOn_TransferEx2,              // 在庫移動入力拡張2
        AddOn_TransferEx3,              // 在庫移動入力拡張3
        AddOn_StockEx1,                 // 在庫入力拡張1
        AddOn_StockEx2,                 // 在庫入力拡張2
        AddOn_StockEx3,                 // 在庫入力拡張3
        AddOn_HistoryEx1,               // 商品在庫履歴拡張1
        AddOn_HistoryEx2,               // 商品在庫履歴拡張2
        AddOn_HistoryEx3,               // 商品在庫履歴拡張3
        AddOn_InventoryEx1,             // 棚卸入力拡張1
        AddOn_InventoryEx2,             // 棚卸入力拡張2
        AddOn_InventoryEx3,             // 棚卸入力拡張3
        AddOn_MasterEx1,                // 商品入力拡張1
        AddOn_MasterEx2,                // 商品入力拡張2
        /// <summary>
        /// The trailing comma is legal C#, so a new member can be appended after this line without
        /// editing it.
        /// </summary>
        AddOn_MasterEx3,                // 商品入力拡張3
    }
}
