/*
 * Holds one shared application object that is created on first use. It keeps a shared key/value
 * store and the per-user and all-users data folders, and it creates those folders on demand when
 * they are first read. The folder names are exposed without a trailing backslash, and AddOnManager
 * appends @"\" and the add-on folder name to the all-users name. It also keeps a settable
 * deployment location, formats version numbers for display and reports whether the process is
 * running as a service.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;

namespace MelleLix.ZaikoSuite.Framework
{
    /// <summary>
    /// アプリケーションのシングルトンクラス
    /// </summary>
    public class Application
    {
        /// <summary>
        /// Set only by the Instance getter; every later read returns this same object.
        /// </summary>
        private static Application instance;

		/// <summary>
		/// オフィスのグローバルIPアドレス
		/// </summary>
		public const string MelleLixOfficeGlobalAddress = "203.0.113.10";

		/// <summary>
		/// オフィスのグローバルIPアドレスのlongデータ型値
		/// </summary>
		public const long MelleLixOfficeGlobalAddressLongValue = 3405803786L;

		/// <summary>
		/// 旧WEBアプリケーションサーバのグローバルIPアドレス
		/// </summary>
		public const string SolleroWebAppServerAddress = "203.0.113.20";

		/// <summary>
		/// 旧WEBアプリケーションサーバのグローバルIPアドレスのlongデータ型値
		/// </summary>
		public const long SolleroWebAppServerAddressLongValue = 3405803796L;

		/// <summary>
		/// テンプレートフォルダ名
		/// </summary>
		private const string TEMPLATE_NAME = "Template";

		/// <summary>
		/// ディクショナリ構造のapp共有データストレージ
		/// </summary>
		private Hashtable dataStore;

		/// <summary>
		/// app固有データフォルダ
		/// </summary>
		private DirectoryInfo localApplicationFolder;

		/// <summary>
		/// app固有開始データフォルダ
		/// </summary>
		private DirectoryInfo allUserApplicationFolder;

		/// <summary>
		/// 稼働サーバの種類
		/// </summary>
		private ServerDeploymentLocation serverDeploymentLocation;


		/// <summary>
		/// app全体の共有シングルトンオブジェクトを返します。
		/// </summary>
		public static Application Instance
		{
			get
			{
				// The instance is built lazily on the first read, so the constructor runs once for
				// the application object.
				if(Application.instance == null)
				{
					instance = new Application();
				}
				return instance;
			}
		}

		/// <summary>
		/// app固有データフォルダ名
		/// </summary>
		private readonly string LOCAL_APPLICATION_FOLDER_NAME = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\MelleLix\在庫スイートクラウド\";


		/// <summary>
		/// app固有開始データフォルダ名
		/// </summary>
		private readonly string ALL_USER_APPLICATION_FOLDER_NAME = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\MelleLix\在庫スイートクラウド\";


		/// <summary>
		/// コンストラクタ
		/// </summary>
		private Application()
		{
			// Because the store is created here, DataStore always returns a dictionary and never
			// null.
			dataStore = new Hashtable();
		}


		/// <summary>
		/// Frameworkの利用者が必要に応じて参照する共有ディクショナリ構造のディクショナリを返します。
		/// </summary>
		public IDictionary DataStore
		{
			get
			{
				return dataStore;
			}
		}


		/// <summary>
		/// app固有データフォルダ
		/// </summary>
		public DirectoryInfo LocalApplicationFolder
		{
			get
			{
				// The DirectoryInfo is cached after it is first built, while existence is checked
				// on each read so a missing folder is created before it is returned.
				if(localApplicationFolder == null)
				{
					localApplicationFolder = new DirectoryInfo(LOCAL_APPLICATION_FOLDER_NAME);
				}
				if(!localApplicationFolder.Exists)
				{
					localApplicationFolder.Create();
				}
				return localApplicationFolder;
			}
		}


		/// <summary>
		/// app固有データフォルダ名
		/// </summary>
		public string LocalApplicationFolderName
		{
			get
			{
				string path = LocalApplicationFolder.FullName;
				// The base path ends in a backslash, so FullName does too; "...\在庫スイートクラウド\"
				// becomes "...\在庫スイートクラウド", letting callers append @"\" + name without doubling
				// it.
				if(path.EndsWith(@"\"))
				{
					path = path.Remove(path.Length - 1, 1);	// 末尾が\記号なら削除
				}
				return path;
			}
		}

		/// <summary>
		/// app固有開始データフォルダ
		/// </summary>
		public DirectoryInfo AllUserApplicationFolder
		{
			get
			{
				if(allUserApplicationFolder == null)
				{
					allUserApplicationFolder = new DirectoryInfo(ALL_USER_APPLICATION_FOLDER_NAME);
				}
				if(!allUserApplicationFolder.Exists)
				{
					allUserApplicationFolder.Create();
				}
				return allUserApplicationFolder;
			}
		}


		/// <summary>
		/// app固有開始データフォルダ名
		/// </summary>
		public string AllUserApplicationFolderName
		{
			get
			{
				string path = AllUserApplicationFolder.FullName;
				// The same trimming lets AddOnManager build "...\在庫スイートクラウド\addon" with a single
				// separator.
				if(path.EndsWith(@"\"))
				{
					path = path.Remove(path.Length - 1, 1);	// 末尾が\記号なら削除
				}
				return path;
			}
		}
		/// <summary>
		/// 稼働サーバの種類
		/// </summary>
		public ServerDeploymentLocation ServerDeploymentLocation
		{
			get
			{
				return serverDeploymentLocation;
			}
			set
			{
				serverDeploymentLocation = value;
			}
		}


		/// <summary>
		/// サーバーフォルダ名
		/// </summary>
		public string ServerDeploymentFolderName
		{
			get
			{
				// When no location has been set, callers get an empty string instead of null.
				if(serverDeploymentLocation == null)
				{
					return "";
				}
				return serverDeploymentLocation.DirectoryPath;
			}
		}

		/// <summary>
		/// 表示用のバージョン番号を整形して返す
		/// </summary>
		public static string ToDisplayVersion(Version ver)
		{
			return string.Format("{0}.{1:D2}.{2}.{3}", ver.Major, ver.Minor, ver.Build, ver.Revision);
		}

		/// <summary>
		/// サービスかどうかを返す
		/// </summary>
		public static bool IsService
		{
			get{
				// True when the process is not user-interactive, or when there is no managed entry
				// assembly.
				return !Environment.UserInteractive || Assembly.GetEntryAssembly() == null;
			}
		}
	}
}
