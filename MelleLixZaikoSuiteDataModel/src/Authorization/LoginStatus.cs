using System;

namespace MelleLix.ZaikoSuite.DataModel.Authorization
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// ログイン状態<br />
    /// ログインした契約・アカウント・作業倉庫を保持し、サーバーの各APIに渡されます。
    /// </summary>
    public class LoginStatus
    {
        /// <summary>
        /// 契約を取得、または設定します。
        /// </summary>
        public Subscription Subscription { get; set; }

        /// <summary>
        /// アカウントを取得、または設定します。
        /// </summary>
        public Account Account { get; set; }

        /// <summary>
        /// 作業倉庫を取得、または設定します。
        /// </summary>
        public Warehouse Warehouse { get; set; }

        /// <summary>
        /// 作業者を取得、または設定します。
        /// </summary>
        public Worker Worker { get; set; }

        /// <summary>
        /// 利用者を取得、または設定します。
        /// </summary>
        public Account User { get; set; }

        /// <summary>
        /// 得意先を取得、または設定します。
        /// </summary>
        public Customer Customer { get; set; }

        /// <summary>
        /// ゲストコードを取得、または設定します。
        /// </summary>
        public Code GuestCode { get; set; }

        /// <summary>
        /// クライアントプログラムのバージョンを取得、または設定します。
        /// </summary>
        public string ClientProgramVersion { get; set; }

        /// <summary>
        /// 荷主オプションの共通ログインかどうかを取得、または設定します。
        /// </summary>
        public bool IsNinushiOptionCommonLogin { get; set; }

        /// <summary>
        /// ハンディからのログインかどうかを取得、または設定します。
        /// </summary>
        public bool HandyLogin { get; set; }

        /// <summary>
        /// PASからのログインかどうかを取得、または設定します。
        /// </summary>
        public bool PasLogin { get; set; }

        /// <summary>
        /// 契約・アカウント・倉庫を空で用意したログイン状態を返します。ログイン前に入力値を詰めるために使います。
        /// </summary>
        /// <returns>空のログイン状態</returns>
        public static LoginStatus GetEmpty()
        {
            return new LoginStatus
            {
                Subscription = new Subscription(),
                Account = new Account(),
                Warehouse = new Warehouse(),
            };
        }
    }
}
