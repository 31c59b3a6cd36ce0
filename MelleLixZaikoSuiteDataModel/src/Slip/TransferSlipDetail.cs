using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 移動伝票明細
    /// </summary>
    public class TransferSlipDetail : ResultSlipDetail
    {
        /// <summary>
        /// 移動先ロケーションを取得、または設定します。
        /// </summary>
        public Location ChangedLocation { get; set; } = new Location();

        /// <summary>
        /// 変更後の在庫状態を取得、または設定します。
        /// </summary>
        public StockStatus ChangedStockStatus { get; set; } = new StockStatus();
    }
}
