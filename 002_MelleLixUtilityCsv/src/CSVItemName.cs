namespace MelleLix.Utility.Csv {
	/// <summary>
	/// 項目名レコード(見出し行)の判定
	/// </summary>
	internal static class CSVItemName {
		/// <summary>
		/// 読み取り開始行の後の最初のレコードを項目名レコードとみなします。
		/// </summary>
		internal static bool IsItemNameRecord(CSVRecord record) {
			return record.RecordNo == 1;
		}
	}
}
