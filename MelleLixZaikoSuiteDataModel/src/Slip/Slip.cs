using System;
using System.Collections.Generic;
using System.Linq;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 伝票の基底クラス<br />
    /// 伝票番号と明細の一覧を持ちます。
    /// </summary>
    public class Slip : ICloneable
    {
        /// <summary>
        /// 伝票番号を取得、または設定します。
        /// </summary>
        public SlipNo SlipNo { get; set; } = new SlipNo();

        /// <summary>
        /// 元伝票番号（外部の伝票番号）を取得、または設定します。
        /// </summary>
        public string OriginalNo { get; set; } = "";

        /// <summary>
        /// 摘要を取得、または設定します。
        /// </summary>
        public string Outline { get; set; } = "";

        /// <summary>
        /// 作業番号を取得、または設定します。
        /// </summary>
        public string WorkNo { get; set; } = "";

        /// <summary>
        /// 得意先を取得、または設定します。
        /// </summary>
        public Customer Customer { get; set; } = new Customer();

        /// <summary>
        /// 作業者を取得、または設定します。
        /// </summary>
        public Worker Worker { get; set; }

        /// <summary>
        /// ゲストコードを取得、または設定します。
        /// </summary>
        public Code GuestCode { get; set; }

        /// <summary>
        /// 明細の一覧を取得、または設定します。
        /// </summary>
        public List<SlipDetail> Details { get; set; } = new List<SlipDetail>();

        /// <summary>
        /// 複製を作成します。明細の一覧は明細ごとに複製します。
        /// </summary>
        /// <returns>複製した伝票</returns>
        public virtual object Clone()
        {
            var clone = (Slip)MemberwiseClone();
            clone.Details = Details?.Select(d => d?.Clone() as SlipDetail).ToList();
            return clone;
        }
    }
}
