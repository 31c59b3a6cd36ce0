using System;

namespace MelleLix.Utility.Csv {
	/// <summary>
	/// CSVの読み取りに失敗したことを表す例外
	/// </summary>
	public class CSVPurseException : Exception {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="line">読み取りに失敗した行番号</param>
		public CSVPurseException(string message, int line) : base(message) {
			Line = line;
		}

		/// <summary>
		/// 読み取りに失敗した行番号
		/// </summary>
		public int Line { get; }
	}
}
