/*
 * Loads a settings object of a derived type from an XML file with XmlSerializer, and writes it
 * back with Save. When the file is missing or cannot be read, Load builds a new instance with the
 * type's parameterless constructor instead. Load always stores the path it used in ConfigFilePath,
 * and Save writes to the file at that path. An instance created with new rather than through Load
 * keeps the empty path.
 */
using System;

using System.IO;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Framework.Logging;

namespace MelleLix.ZaikoSuite.Framework.Configuration
{
    /// <summary>
    /// 設定情報基底クラス
    /// </summary>    
    public class LocalSettingBase
    {
        /// <summary>
        /// ユーザー設定ファイルパス
        /// </summary>
        protected string ConfigFilePath = "";

        /// <summary>
        /// 設定ファイル取得
        /// </summary>
        /// <param name="myType">設定クラスの型情報(SettingBaseを参照します)</param>
        /// <param name="configFilePath">
        /// 設定ファイルのパス。省略した場合はローカルアプリケーションフォルダのsetting.config</param>
        /// <returns>設定情報を表すクラスのインスタンス</returns>
        public static LocalSettingBase Load(Type myType, string configFilePath)
        {
            LocalSettingBase config = null;

            // SettingBase派生クラスの型情報以外は受け付けません
            if (myType == null || !myType.IsSubclassOf(typeof(LocalSettingBase)))
            {
                // IsSubclassOf is strict, so typeof(LocalSettingBase) itself is rejected here as
                // well as null and unrelated types.
                throw new ArgumentException(
                    "myTypeにはSettingBaseを継承したクラスを指定して下さい。");
            }

            // 省略時はローカルアプリケーションフォルダのsetting.config
            if (configFilePath == null || configFilePath == "")
            {
                // A null or empty path falls back to setting.config inside
                // Application.Instance.LocalApplicationFolderName.
                configFilePath = Application.Instance.LocalApplicationFolderName + "\\setting.config";
            }

            var fi = new FileInfo(configFilePath);

            if (fi.Exists) // ファイルが存在している場合:デシリアライズ
            {
                var xs = new System.Xml.Serialization.XmlSerializer(myType);
                var sr = fi.OpenRead();

                try
                {
                    // A deserialization failure is only logged; config stays null, so the
                    // default-constructed instance below takes its place.
                    config = xs.Deserialize(sr) as LocalSettingBase;
                }
                catch (Exception ex)
                {
                    TraceLogWriter.Instance.WriteLine(
                        $"設定ファイル {configFilePath} 読込失敗 ({ExceptionUtil.JoinExceptionMessages(ex)}");
                }

                sr.Close();
            }

            // どこかで失敗しているか、ファイルが見つからなかった場合
            if (config == null)
            {
                // 既定のコンストラクタで生成
                config = myType.GetConstructor(Type.EmptyTypes).Invoke(null) as LocalSettingBase;
            }

            // パスは常にセットしておきます
            config.ConfigFilePath = configFilePath;

            return config;
        }

        /// <summary>
        /// 現在のインスタンスを保存します。
        /// </summary>
        public void Save()
        {
            var fi = new FileInfo(ConfigFilePath);

            // Open cannot create missing folders, so the directory is created first.
            if (!fi.Directory.Exists)
            {
                fi.Directory.Create();
            }

            var xs = new System.Xml.Serialization.XmlSerializer(GetType());
            // FileMode.Create truncates an existing file, so the whole file is replaced by the
            // current state of this instance.
            var sw = fi.Open(FileMode.Create, FileAccess.Write);
            xs.Serialize(sw, this);
            sw.Close();
        }
    }
}
