namespace MelleLix.ZaikoSuite.Framework
{
	/// <summary>
	/// AddOnManagerが管理するアドオン1件分の情報
	/// </summary>
	public class AddOn
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="name">アドオン名(DLLファイル名から拡張子を除いたもの)</param>
		/// <param name="path">DLLファイルのパス。見つからないアドオンはnull</param>
		public AddOn(string name, string path)
		{
			Name = name;
			Path = path;
		}

		/// <summary>
		/// アドオン名
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// DLLファイルのパス(見つからないアドオンはnull)
		/// </summary>
		public string Path { get; }
	}
}
