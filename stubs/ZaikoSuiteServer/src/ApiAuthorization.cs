// 在庫スイートのクラウドサーバーの代役(ZaikoSuiteServer)：認証・設定・バージョン関連の API。
using System;
using System.Collections.Generic;
using System.Linq;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Management;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;

namespace MelleLix.ZaikoSuite.Server
{
    internal partial class ApiDispatcher
    {
        private void RegisterAuthorization()
        {
            Api("Login3", r => Login(r.Body<LoginStatus>()));
            Api("Logout", r => { Authorize(r.Body<LoginStatus>()); });
            Api("AppVersion_GetThreshold", r =>
            {
                Authorize(r.Login);
                string appName = r.Arg<string>("appName") ?? "";
                return data.AppVersionThresholds.TryGetValue(appName, out var threshold) ? threshold : null;
            });
            Api("Subscription_GetNinushiSyncList", r =>
            {
                // 同じアカウントID・パスワードでログインできる荷主(契約)の一覧
                var login = r.Body<LoginStatus>();
                Authorize(login);
                return data.Subscriptions
                    .Where(s => s.IsNinushiOptionValid && FindAccount(s.ID, login.Account) != null)
                    .ToList();
            });
            Api("Setting_GetItemNames", r =>
            {
                Authorize(r.Login);
                var items = r.Arg<List<Items>>("items");
                if (items == null)
                    return new Dictionary<string, DefinedItemName>(data.ItemNames);
                var keys = items.Select(i => i.ToString()).ToList();
                return data.ItemNames.Where(kv => keys.Contains(kv.Key)).ToDictionary(kv => kv.Key, kv => kv.Value);
            });
            Api("Setting_GetSystemSettings", r =>
            {
                // アプリが送る設定キー名(systemSettingNames)はプロパティ名と一致しないものがあるため、持っている設定を全て返す
                Authorize(r.Login);
                return data.SystemSettings;
            });
            Api("Helper_GetSystemDateTime", r =>
            {
                Authorize(r.Body<LoginStatus>());
                return DateTime.Now;
            });
        }

        /// <summary>
        /// 契約ID・アカウントID・パスワードを照合し、ログイン情報を作ります。
        /// </summary>
        private LoginStatus Login(LoginStatus request)
        {
            var subscription = data.Subscriptions.FirstOrDefault(s => s.ID == request?.Subscription?.ID);
            var account = subscription == null ? null : FindAccount(subscription.ID, request.Account);
            if (account == null || account.Password != request.Account.Password)
                throw new AuthorizationException();

            var login = new LoginStatus
            {
                Subscription = subscription,
                Account = account.Clone() as Account,
                Warehouse = FindWarehouse(account.Warehouse?.Code?.CodeValue) ?? data.Warehouses.FirstOrDefault(),
                ClientProgramVersion = request.ClientProgramVersion,
                HandyLogin = request.HandyLogin,
                PasLogin = request.PasLogin,
                IsNinushiOptionCommonLogin = request.IsNinushiOptionCommonLogin,
            };
            login.Account.Warehouse = login.Warehouse;
            return login;
        }

        /// <summary>
        /// ログイン情報のアカウントが存在することを確かめます。
        /// </summary>
        private void Authorize(LoginStatus login)
        {
            var account = FindAccount(login?.Subscription?.ID, login?.Account);
            if (account == null || account.Password != login.Account.Password)
                throw new AuthorizationException();
        }

        private Account FindAccount(string subscriptionID, Account account)
        {
            string accountID = account?.ID?.CodeValue;
            if (subscriptionID == null || accountID == null || !data.Accounts.TryGetValue(subscriptionID, out var accounts))
                return null;
            return accounts.FirstOrDefault(a => a.ID.CodeValue == accountID);
        }
    }
}
