using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 実績伝票の基底クラス<br />
    /// モバイルからの登録では、登録トークンで一時保存中の伝票を識別します。
    /// </summary>
    public class ResultSlip : Slip
    {
        /// <summary>
        /// 登録トークンを取得、または設定します。
        /// </summary>
        public string RegistToken { get; set; }

        /// <summary>
        /// 新しい登録トークンを作成します。
        /// </summary>
        /// <param name="subscriptionID">契約ID</param>
        /// <returns>契約IDと一意な値からなる登録トークン</returns>
        public string CreateRegistToken(string subscriptionID)
        {
            return $"{subscriptionID}_{Guid.NewGuid():N}";
        }
    }
}
