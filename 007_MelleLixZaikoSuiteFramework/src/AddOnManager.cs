using System;
using System.IO;
using System.Collections;

namespace MelleLix.ZaikoSuite.Framework
{
	/// <summary>
	/// AddOnを管理するシングルトンクラス
	/// </summary>
	public class AddOnManager
	{
		/// <summary>
		/// AddOnフォルダ名定数
		/// </summary>
		public const string AddOnFolder = "addon";

		/// <summary>
		/// AddOn一覧
		/// </summary>
		private Hashtable addons;

		private static AddOnManager instance;

		public static AddOnManager Instance
		{
			get
			{
				if (AddOnManager.instance == null)
				{
					instance = new AddOnManager();
				}
				return instance;
			}
		}

		/// <summary>
		/// アセンブリを読み込みます
		/// </summary>
		public void LoadAddOnAssemblies()
		{
			// Each call replaces the table, so entries from an earlier load are dropped rather
			// than merged.
			addons = new Hashtable();

            // カレントフォルダ以下の addon フォルダを検索
			if(Directory.Exists(Environment.CurrentDirectory + @"\" + AddOnFolder))
			{
				foreach(string s in Directory.GetFiles(Environment.CurrentDirectory + @"\" + AddOnFolder, "*.dll"))
				{
					string n = Path.GetFileNameWithoutExtension(s);
					AddOn ao = new AddOn(n, s);
					// Keys are file names without extension; a name already taken here is skipped
					// when the application folder is searched.
					addons.Add(n, ao);
				}
			}

			// アプリケーションフォルダ以下の addon フォルダを検索
            if (Directory.Exists(Application.Instance.AllUserApplicationFolderName + @"\" + AddOnFolder))
			{
                foreach (string s in Directory.GetFiles(Application.Instance.AllUserApplicationFolderName + @"\" + AddOnFolder, "*.dll"))
				{
					string n = Path.GetFileNameWithoutExtension(s);
					if (addons.ContainsKey(n))
					{
						continue;
					}
					AddOn ao = new AddOn(n, s);
					addons.Add(n, ao);
				}
			}
		}

		public AddOn this[object name]
		{
			get
			{
				if(addons == null)
				{
					// Loading happens lazily on the first lookup if it was never run.
					LoadAddOnAssemblies();
				}
				object o = addons[name.ToString()];
				if(o == null)
				{
					// An unknown name yields a fresh AddOn with a null path instead of null; it is
					// not stored, so each miss builds a new one.
					return new AddOn(name.ToString(), null);
				}
				return o as AddOn;
			}
		}
	}
}
