/*
 * Holds the program's database connection settings in one shared object per process. The first
 * read of Instance runs the constructor, which loads key/value pairs from an XML file in the
 * all-users application folder into a NameValueCollection. The server address, instance name and
 * SA password properties read that collection and fall back to built-in defaults when a key is
 * absent. Connection strings are built from those properties and the SALogin flag, and Save writes
 * the collection back in the same XML layout that load reads. Setter changes apply at once to
 * later connection strings but reach the file only when Save is called.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Xml;
using System.Data.Common;
using MelleLix.ZaikoSuite.Framework;
using System.Collections.Specialized;
using MelleLix.ZaikoSuite.Framework.Definition;

namespace MelleLix.ZaikoSuite.Framework.Configuration
{
	/// <summary>
	/// DB設定クラス
	/// </summary>
	public class Database
	{
		/// <summary>
		/// Singletonインスタンス
		/// </summary>
		static private Database instance = null;
		/// <summary>
		/// SQL Serverに接続する際に使用するINITIAL CATALOG
		/// </summary>
		private const string DATABASE_NAME = "ZAIKOS3";
		/// <summary>
		/// SQL Serverに接続する際に使用するこのプログラム用のログインID
		/// </summary>
		private const string DATASOURCE_USER_ID = "zaikos";
		/// <summary>
		/// SQL Serverに接続する際に使用するこのプログラム用のpassward
		/// </summary>
		private const string DATASOURCE_PASSWORD = "<DB_USER_PASSWORD>";

        /// <summary>
		/// SQL Serverに接続する際に使用する最高権限者としてのログインID
		/// </summary>
		private const string DATASOURCE_SA_USER_ID = "sa";
		/// <summary>
		/// SQL Serverに接続する際に使用する最高権限者としてのpassward
		/// </summary>
		private const string DATASOURCE_SA_PASSWORD = "<DB_SA_PASSWORD>";
		

		/// <summary>
		/// SQL Server(Azure)に接続するのに使うドメイン名
		/// </summary>
		public const string DATABASE_AZURE_DOMAIN_NAME = "database.windows.net";
		/// <summary>
		/// SQL Server(Azure)に接続する際に使用するこのプログラム用のpassward
		/// </summary>
		private const string DATASOURCE_AZURE_PASSWORD = "<AZURE_DB_PASSWORD>";

		/// <summary>
		/// SQL Serverにログインする際に使用する情報
		/// </summary>
		private const string DATASOURCE_NAME_PREFIX = "Persist Security Info=False;Initial Catalog=ZAIKOS3;";
		/// <summary>
		/// SQL Serverにログインする際に使用する情報
		/// </summary>
		private const string DATASOURCE_NAME_MASTER_PREFIX = "Persist Security Info=False;Initial Catalog=master;";

		/// <summary>
		/// SAアカウントでログインするかどうかのフラグ
		/// </summary>
		private bool _saLogin = false;

		/// <summary>
		/// 設定ファイル名
		/// </summary>
		private const string CONFIG_FILE_NAME = "database.config";
		/// <summary>
		/// DBサーバーアドレスの設定キー
		/// </summary>
		private const string DATABASE_SERVER_ADDRESS_KEY = "DatabaseServerAddress";
		/// <summary>
		/// DBサーバーアドレスの既定値
		/// </summary>
		public const string DATABASE_SERVER_ADDRESS_DEFAULT = "(local)";
		/// <summary>
		/// インスタンス名の設定キー
		/// </summary>
		private const string DATABASE_INSTANCE_NAME_KEY = "DatabaseInstanceName";
		/// <summary>
		/// インスタンス名の既定値
		/// </summary>
		public const string DATABASE_INSTANCE_NAME_DEFAULT = "ZAIKOS3";
		/// <summary>
		/// SAパスワードの設定キー
		/// </summary>
		private const string SA_PASSWORD_KEY = "SAPWD";


		/// <summary>
		/// Singletonインスタンス
		/// </summary>
		static public Database Instance
		{
			get
			{
				// The object is created on the first read and reused after that, so the settings
				// file is read only once for that object's lifetime; later edits to the file are
				// not picked up.
				if (instance == null) instance = new Database();
				return instance;
			}
		}

		/// <summary>
		/// 設定ファイルから読み込んだ値を格納するハッシュテーブル
		/// </summary>
		private System.Collections.Specialized.NameValueCollection configTable = new System.Collections.Specialized.NameValueCollection();

		/// <summary>
		/// Settingファイルからコピーして生成したサブセットDBの名称などに使用してるもの
		/// </summary>
		private string _historySubName = string.Empty;

		/// <summary>
		/// プライベートコンストラクタ
		/// </summary>
		private Database()
		{
			// load fills configTable before any property can be read. When the file does not exist
			// the collection stays empty, so every getter returns its default.
			this.load();
		}


		#region 設定ファイルから読み込んだ設定値

		#region 設定ファイルから読み込んだ設定値・DB系

		/// <summary>
		/// データベースをホストするサーバーのIPアドレス
		/// </summary>
		/// <enabled>true</enabled>
		/// <editable>true</editable>
		/// <requiredrestart>true</requiredrestart>
		/// <title>DB/PC名(機能の再起動が必要)</title>
		/// <description>
		/// Zaiko Ssuiteで使用するデータベースをホストしているサーバのIPアドレスまたはPC名を指定します。<BR/>
		/// 省略した場合は"(local)"となります。(機能の再起動が必要）
		/// </description>
		/// <shortdescription>DBをホストしているサーバのIPアドレスまたはPC名。省略時は"(local)"となります</shortdescription>
		/// <category>④その他</category>
		/// <parent></parent>
		/// <valuetype>string</valuetype>
		/// <defaultvalue>(local)</defaultvalue>
		/// <minimumvalue></minimumvalue>
		/// <maximumvalue></maximumvalue>
		public string DatabaseServerAddress
		{
			get
			{
				string ret = this.configTable[DATABASE_SERVER_ADDRESS_KEY];
				// Null means the key was neither in the file nor set. An empty string from the
				// file is kept as is and is not replaced by "(local)".
				if (ret == null) ret = DATABASE_SERVER_ADDRESS_DEFAULT;
				return ret;
			}
			set
			{
				this.configTable[DATABASE_SERVER_ADDRESS_KEY] = value;
			}
		}

		/// <summary>
		/// 別のユーザープロファイルで作成されたデータベースを使用する場合に指定するインスタンス名
		/// </summary>
		/// <enabled>true</enabled>
		/// <editable>true</editable>
		/// <requiredrestart>true</requiredrestart>
		/// <title>インスタンス名(機能の再起動が必要)</title>
		/// <description>
		/// 他のPCやサーバ側ですでに作成済みのZaiko suiteのデータベースを使用する場合のみ、そのデータベースが関連づけられているインスタンス名を指定します。<BR/>
		/// 省略した場合は"ZAIKOS3"となります。(機能の再起動が必要)
		/// </description>
		/// <shortdescription>他のPCやサーバ側ですでに作成済みのZaiko suiteのデータベースを使用する場合に指定するインスタンス名</shortdescription>
		/// <category>④その他</category>
		/// <parent></parent>
		/// <valuetype>string</valuetype>
		/// <defaultvalue>ZAIKOS3</defaultvalue>
		/// <minimumvalue></minimumvalue>
		/// <maximumvalue></maximumvalue>
		public string DatabaseInstanceName
		{
			get
			{
				string ret = this.configTable[DATABASE_INSTANCE_NAME_KEY];
				// An empty instance name is returned unchanged, and GetDataSourceName then leaves
				// out the backslash part, so the server's default instance is used.
				if (ret == null) ret = DATABASE_INSTANCE_NAME_DEFAULT;
				return ret;
			}
			set
			{
				this.configTable[DATABASE_INSTANCE_NAME_KEY] = value;
			}
		}

		/// <summary>
		/// DBをSAでログインする際のパスワード
		/// </summary>
		/// <enabled>true</enabled>
		/// <editable>true</editable>
		/// <requiredrestart>true</requiredrestart>
		/// <title>データベースSAパスワード(機能の再起動が必要)</title>
		/// <description>
		/// データベースをSAのパスワードで接続する場合にこのオプションで指定します（機能の再起動が必要）
		/// </description>
		/// <shortdescription>データベースをSAのパスワードで接続する場合にこのオプションで指定</shortdescription>
		/// <category>④その他</category>
		/// <parent></parent>
		/// <valuetype>string</valuetype>
		/// <defaultvalue></defaultvalue>
		/// <minimumvalue></minimumvalue>
		/// <maximumvalue></maximumvalue>
		public string SA_Password
		{
			get
			{
				string ret = this.configTable[SA_PASSWORD_KEY];
				// With no SAPWD entry in the file, the built-in SA password constant is used.
				if (ret == null) ret = DATASOURCE_SA_PASSWORD;
				return ret;
			}
			set
			{
				this.configTable[SA_PASSWORD_KEY] = value;
			}
		}

		#endregion

		#endregion

		#region 設定ファイルから読み込んだ設定値 DBSPECIAL

		/// <summary>
		/// SQL Serverにログインする際に使用するデータソース名
		/// </summary>
		public string DataSourceName
		{
			get
			{
				// Reads both properties on every call, so a setter change shows up in the next
				// connection string without reloading.
				return this.GetDataSourceName(this.DatabaseServerAddress, this.DatabaseInstanceName);
			}
		}

		/// <summary>
		/// SQL Server(master)にログインする際に使用するデータソース名
		/// </summary>
		public string DataSourceNameMaster
		{
			get
			{
				return this.GetDataSourceNameMaster(DatabaseServerAddress,DatabaseInstanceName);
			}
		}

		/// <summary>
		/// データソース名を引数に応じて取ってくる
		/// </summary>
		/// <param name="ip">ipの文字</param>
		/// <param name="instance">instanceの文字</param>
		/// <returns></returns>
		public string GetDataSourceName(string ip, string instance)
		{
			// Worked example: ip "SERVER01" with instance "ZAIKOS3" gives "...Data
			// Source=SERVER01\ZAIKOS3;", and an empty instance gives "...Data Source=SERVER01;".
			// The leading literal must match DATASOURCE_NAME_PREFIX character for character,
			// because GetDataSourceNameMaster finds and replaces that exact text.
			string ret = "Persist Security Info=False;Initial Catalog=ZAIKOS3;Data Source=" + ip + (instance == "" ? "" : "\\" + instance) + ";";
            if (ip == Database.DATABASE_SERVER_ADDRESS_DEFAULT)  // Windows認証を使って入る場合
            {
                ret += "Trusted_Connection=Yes;";
            }
            else
            {
                // IsAzureDB tests the stored DatabaseServerAddress, not the ip argument, so the
                // Azure credentials are chosen by the saved setting even when a different ip is
                // passed.
                if (IsAzureDB)
                {
                    ret += "User ID=zaikos;Password=<AZURE_DB_PASSWORD>;";
                }
                else
                {
                    // When SALogin is true the "sa" login is used with SA_Password, which is the
                    // configured value or the built-in default. Otherwise the program's own login
                    // and its fixed password are used.
                    ret += "User ID=" + (this._saLogin ? Database.DATASOURCE_SA_USER_ID : Database.DATASOURCE_USER_ID) + ";Password=" + (this._saLogin ? this.SA_Password : Database.DATASOURCE_PASSWORD) + ";";
                }
            }
			return ret;
		}
		/// <summary>
		/// masterに接続するデータソース名を引数に応じて取ってくる
		/// </summary>
		/// <param name="ip">ipの文字</param>
		/// <param name="instance">instanceの文字</param>
		/// <returns></returns>
		public string GetDataSourceNameMaster(string ip, string instance)
		{
			// Only the catalog part is swapped, from ZAIKOS3 to master. If the prefix literal in
			// GetDataSourceName and DATASOURCE_NAME_PREFIX ever differ, Replace matches nothing
			// and the result still points at ZAIKOS3.
			return GetDataSourceName(ip, instance).Replace(DATASOURCE_NAME_PREFIX,DATASOURCE_NAME_MASTER_PREFIX);
		}
		/// <summary>
		/// DBの名前を返す
		/// </summary>
		/// <returns></returns>
		public string DatabaseName
		{
			get
			{
				// Worked example: HistorySubName "_SUB" gives "ZAIKOS3_SUB". The connection
				// strings above always name ZAIKOS3 as the catalog whatever this property returns.
				return this._historySubName != string.Empty ? DATABASE_NAME + this._historySubName : DATABASE_NAME;
			}
		}

		/// <summary>
		/// DBのユーザIDを返す
		/// </summary>
		/// <returns></returns>
		public string DatabaseUserID
		{
			get
			{
				// Returns the program's own login even while SALogin is true.
				return Database.DATASOURCE_USER_ID;
			}
		}

		/// <summary>
		/// SAログインのフラグのプロパティ
		/// </summary>
		public bool SALogin
		{
			get
			{
				return this._saLogin;
			}
			set
			{
				// The flag is read on each GetDataSourceName call, so it must be set before the
				// connection string is built.
				this._saLogin = value;
			}
		}

		/// <summary>
		/// 接続先のDBサーバーがローカルホストか
		/// </summary>
		internal bool IsLocalHostDBServer
		{
			get
			{
				bool ret = (DatabaseServerAddress.Equals(Database.DATABASE_SERVER_ADDRESS_DEFAULT, StringComparison.OrdinalIgnoreCase) || 
							DatabaseServerAddress.Equals(System.Environment.MachineName, StringComparison.OrdinalIgnoreCase) || 
							DatabaseServerAddress.Equals("localhost", StringComparison.OrdinalIgnoreCase) || 
							DatabaseServerAddress.Equals("127.0.0.1"));
				if (!ret)
				{
					try
					{
						IPAddress[] adrArr = Dns.GetHostAddresses(System.Environment.MachineName);
						
						for (int i = 0; i < adrArr.Length; i++)
						{
							if (DatabaseServerAddress.Equals(adrArr[i].ToString())) ret = true;
						}
					}
						//例外発生時は、ホストされているマシン名と一致しない
					catch
					{
						// Any failure while resolving the machine's addresses is treated as a
						// remote server.
						ret = false;
					}
				}
				return ret;
			}
		}

		/// <summary>
		/// SQL Server=Azureか
		/// </summary>
		private bool IsAzureDB
		{
			get
			{
				// This is a case-insensitive suffix test with a null culture, so
				// "MyServer.DATABASE.windows.net" also counts as Azure.
				return this.DatabaseServerAddress.EndsWith(Database.DATABASE_AZURE_DOMAIN_NAME, true, null);
			}
		}
		#endregion

		#region 過去履歴特殊取得メソッド
		/// <summary>
		/// Settingファイルからコピーして生成したサブセットDBの名称などに使用してるもの
		/// </summary>
		public string HistorySubName
		{
			get { return _historySubName; }
			set { _historySubName = value; }
		}
		#endregion

		#region プログラムで使用する値の取得

		/// <summary>
		/// データベース名を取得する
		/// </summary>
		/// <returns>データベース名</returns>
		public string GetOriginalDatabaseName()
		{
			// Returns the base name and ignores HistorySubName, unlike DatabaseName.
			return Database.DATABASE_NAME;
		}

		/// <summary>
		/// ユーザーIDを取得する
		/// </summary>
		/// <returns>ユーザーID</returns>
		public string GetOriginalUserID()
		{
			// Returns the same fixed login as DatabaseUserID, whatever the SALogin flag is.
			return Database.DATASOURCE_USER_ID;
		}
		#endregion

		#region 共通の設定ファイル読み込みメソッド
		/// <summary>
		/// 設定ファイルからテーブルに値を読み込みます
		/// </summary>
		protected void load()
		{
			/// データベース設定は全ユーザーに関わるので全ユーザーの環境に置くものにした
			string fileName = Framework.Application.Instance.AllUserApplicationFolderName + @"\" + CONFIG_FILE_NAME;

			/// ファイルが存在しない場合は既定値のまま
			if (!File.Exists(fileName)) return;

			// External references such as DTDs are not resolved, because XmlResolver is set to
			// null before Load.
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			// A malformed file makes Load throw; the exception leaves load, the constructor and
			// the first Instance read.
			doc.Load(fileName);

			// The file must contain configuration/databaseSettings. If either element is missing,
			// the indexer returns null and the foreach throws.
			foreach (XmlNode node in (doc["configuration"])["databaseSettings"])
			{
				// Comments, whitespace and other non-element nodes are skipped.
				if (node.NodeType == XmlNodeType.Element)
				{
					XmlNode keyAttribute = node.Attributes.GetNamedItem("key");
					XmlNode valueAttribute = node.Attributes.GetNamedItem("value");

					// The element name is compared ignoring case, and both attributes must be
					// present. Entries without them are skipped.
					if (node.Name.Equals("setting", StringComparison.CurrentCultureIgnoreCase) && keyAttribute != null && valueAttribute != null)
					{
						// The indexer set replaces any earlier value, so with a duplicate key the
						// last entry in the file wins.
						this.configTable[keyAttribute.Value] = valueAttribute.Value;
					}
				}
			}
		}

		/// <summary>
		/// テーブルを設定ファイルに保存します
		/// </summary>
		public void Save()
		{
			/// データベース設定は全ユーザーに関わるので全ユーザーの環境に置くものにした
			string fileName = Framework.Application.Instance.AllUserApplicationFolderName + @"\" + CONFIG_FILE_NAME;


			//なにはともあれ作成するのじゃ。
			XmlDocument doc = new XmlDocument();
			// The declaration is written first so that it comes before the root element.
			XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
			doc.AppendChild(dec);


			// Builds configuration/databaseSettings, the same path load walks, so a saved file can
			// be read back.
			XmlNode configuration = doc.CreateNode(XmlNodeType.Element, "configuration", null);
			doc.AppendChild(configuration);

			XmlNode databaseSettings = doc.CreateNode(XmlNodeType.Element, "databaseSettings", null);
			configuration.AppendChild(databaseSettings);

			// Writes every key in the collection, both those loaded from the file and those added
			// through setters. Defaults that were never set are not written.
			foreach (string key in this.configTable.AllKeys)
			{
				XmlNode setting = doc.CreateNode(XmlNodeType.Element, "setting", null);

				XmlAttribute keyAttribute = doc.CreateNode(XmlNodeType.Attribute, "key", null) as XmlAttribute;
				keyAttribute.Value = key;
				
				setting.Attributes.Append(keyAttribute);

				XmlAttribute valueAttribute = doc.CreateNode(XmlNodeType.Attribute, "value", null) as XmlAttribute;
				valueAttribute.Value = this.configTable[key];

				setting.Attributes.Append(valueAttribute);
		
				// Each key becomes one setting element with key and value attributes. Saving then
				// overwrites the whole file.
				databaseSettings.AppendChild(setting);
			}

			//フルパスで保存だ
			doc.Save(fileName);
		}
		#endregion
	}
}
