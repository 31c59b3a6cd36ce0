/*
 * Holds settings as string keys and values in a dictionary marked for data-contract serialization.
 * Typed readers turn a stored string into a string, bool, int, char or enum value, and fall back
 * to a default supplied by the caller. CopyTo replaces the target's entries with this instance's
 * entries. GetApiRecord flattens the dictionary into a key/value array for WCF transport, and
 * ApiRecord.GetOriginal<T> rebuilds a settings object of type T from that array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace MelleLix.ZaikoSuite.Framework.Configuration
{
    /// <summary>
    /// リモート側共有情報基底クラス
    /// </summary>
    [Serializable]
    [DataContract]
    public class RemoteSettingBase
    {
        /// <summary>
        /// シリアライズ可能な設定情報を保持する辞書。
        /// </summary>
        [DataMember]
        protected Dictionary<string, string> settings = new Dictionary<string, string>();

        public Dictionary<string, string> Settings
        {
            get { return settings; }
            set { settings = value; }
        }
        
        /// <summary>
        /// ターゲットに指定のオブジェクトに自分の正本をコピーする。
        /// </summary>
        /// <param name="target">コピー対象のオブジェクト。</param>
        public void CopyTo(RemoteSettingBase target)
        {
            // nullなら自分と同じ型のオブジェクトを生成して使用。
            if (target == null)
            {
                target = GetType().GetConstructor(Type.EmptyTypes).Invoke(null) as RemoteSettingBase;
            }

            // Clearing first removes keys that exist only in the target, and lets Add run without
            // hitting duplicate keys.
            target.settings.Clear();
            foreach (var item in settings)
            {
                // ToString is called on each value, so every value must be non-null for the copy
                // to complete.
                target.settings.Add(item.Key.ToString(), item.Value.ToString());
            }
        }

        /// <summary>
        /// A missing key returns defaultValue; a key that is present returns its stored string
        /// unchanged, even when that string is empty.
        /// </summary>
        protected string parseDictionaryValue(Dictionary<string, string> settingsTable, string key, string defaultValue)
        {
            string value;
            if (!settingsTable.TryGetValue(key, out value))
            {
                return defaultValue;
            }
            else
            {
                return value;
            }
        }
        protected bool parseDictionaryValue(Dictionary<string, string> settingsTable, string key, bool defaultValue)
        {
            string _v;
            // The TryGetValue result is ignored; a missing key leaves _v null, bool.TryParse then
            // fails, and the default is returned.
            settingsTable.TryGetValue(key, out _v);

            bool value;
            // The parse ignores case, so "true" and "False" both parse; "1" or "yes" gives the
            // default.
            if (!bool.TryParse(_v, out value))
            {
                return defaultValue;
            }
            else
            {
                return value;
            }
        }
        protected int parseDictionaryValue(Dictionary<string, string> settingsTable, string key, int defaultValue)
        {
            string _v;
            settingsTable.TryGetValue(key, out _v);

            int value;
            // Text that is not an integer or is out of range, such as "4.2" or "99999999999",
            // returns the default.
            if (!int.TryParse(_v, out value))
            {
                return defaultValue;
            }
            else
            {
                return value;
            }
        }
        protected char parseDictionaryValue(Dictionary<string, string> settingsTable, string key, char defaultValue)
        {
            string _v;
            settingsTable.TryGetValue(key, out _v);

            if (!string.IsNullOrEmpty(_v))
            {
                // Only the first character is kept, so "YES" yields 'Y'; null or "" yields the
                // default.
                return _v.First();
            }
            else
            {
                return defaultValue;
            }
        }

        protected TEnum parseDictionaryValue<TEnum>(Dictionary<string, string> settingsTable, string key, TEnum defaultValue)
            where TEnum : struct
        {
            TEnum value = defaultValue;
            // When the key is missing, the fallback string is defaultValue's name, and that name
            // parses back to defaultValue.
            Enum.TryParse<TEnum>(parseDictionaryValue(settingsTable, key, defaultValue.ToString()), out value);
            return value;
        }

        /// <summary>
        /// 現在の設定状況をハンディタミナルにシリアライズ送信するためのオブジェクトに格納して返却。
        /// </summary>
        public ApiRecord GetApiRecord()
        {
            return new ApiRecord(this);
        }

        /// <summary>
        /// WCFのシリアライズに渡すための入れ物。
        /// </summary>
        [Serializable]
        [DataContract]
        public class ApiRecord
        {
            [DataMember]
            public KeyValuePair<string, string>[] settings;

            /// <summary>
            /// シリアライズで使われるので空のコンストラクタが必須。
            /// </summary>
            public ApiRecord() { }

            /// <summary>
            /// Recordを作るときはリモート環境設定を指定。
            /// </summary>
            public ApiRecord(RemoteSettingBase org)
            {
                // ToArray copies the current pairs, so later changes to the dictionary do not
                // reach the record.
                this.settings = org.Settings.ToArray();
            }

            /// <summary>
            /// 指定のRemote設定情報を保持したインスタンスを返す
            /// </summary>
            public virtual T GetOriginal<T>() where T : RemoteSettingBase, new()
            {
                var ReturnValue = typeof(T).GetConstructor(Type.EmptyTypes).Invoke(null) as T;

                // The array comes from a dictionary, so its keys are unique and ToDictionary does
                // not meet duplicates.
                ReturnValue.Settings = settings.ToDictionary(kv => kv.Key, kv => kv.Value);

                return ReturnValue;
            }
        }
    }
}
