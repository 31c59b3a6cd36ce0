using System;
using System.IO;

namespace MelleLix.Utility.Csv {
	/// <summary>
	/// CSVファイルを1行ずつ読み取るクラス
	/// </summary>
	internal class CSVReader : IDisposable {
		private TextReader reader;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="reader">CSVの文字列を読み取るリーダー</param>
		internal CSVReader(TextReader reader) {
			this.reader = reader;
		}

		/// <summary>
		/// 次の行があるかどうかを返します。
		/// </summary>
		internal bool HasNext() {
			return reader.Peek() >= 0;
		}

		/// <summary>
		/// 1行読み取ります(改行文字は含みません)。
		/// </summary>
		internal string ReadLine() {
			return reader.ReadLine();
		}

		public void Dispose() {
			reader.Dispose();
		}
	}
}
