using System.Collections.Generic;

namespace MelleLix.Utility.Csv {
	/// <summary>
	/// CSVの1レコード分の項目値
	/// </summary>
	internal class CSVRecord {
		private List<string> fields = new List<string>();

		/// <summary>
		/// レコードが終わるファイル上の行番号(1から)
		/// </summary>
		internal int LineNo { get; set; }

		/// <summary>
		/// レコード番号(1から)
		/// </summary>
		internal int RecordNo { get; set; }

		/// <summary>
		/// 項目数
		/// </summary>
		internal int Count {
			get { return fields.Count; }
		}

		/// <summary>
		/// 指定位置の項目値
		/// </summary>
		internal string this[int index] {
			get { return fields[index]; }
		}

		/// <summary>
		/// 項目値を末尾に追加します。
		/// </summary>
		internal void Add(string field) {
			fields.Add(field);
		}
	}
}
