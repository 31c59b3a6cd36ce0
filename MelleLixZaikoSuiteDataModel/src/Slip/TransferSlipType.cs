using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 移動伝票種別
    /// </summary>
    public enum TransferSlipType
    {
        /// <summary>
        /// 在庫移動（1対1の移動伝票）
        /// </summary>
        ArticleToArticle = 0
    }
}
