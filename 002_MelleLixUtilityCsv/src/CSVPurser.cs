/*
 * Parses lines from a CSVReader into CSVRecord objects, rejoining physical lines and comma-split
 * pieces while a double quote stays unbalanced. PurseAll skips leading rows, calls Purse until the
 * reader is empty, and drops records CSVItemName.IsItemNameRecord flags.
 */
using System;
using System.Collections;

namespace MelleLix.Utility.Csv {
	internal class CSVPurser {
		private CSVReader reader;
		private int currentLine;
		private int currentRecord;

		internal CSVPurser(CSVReader reader) {
			this.reader = reader;
		}

		internal CSVRecord[] PurseAll(int startRow) {
			try {
				// 指定行までスキップ
				for (int i = 1; i < startRow && reader.HasNext(); i++) {
					reader.ReadLine();
				}

				// データ読み取り
				ArrayList records = new ArrayList();
				while (reader.HasNext()) {
					CSVRecord record = this.Purse();
					if (!CSVItemName.IsItemNameRecord(record)) {
						records.Add(record);
					}
				}

				return records.ToArray(typeof(CSVRecord)) as CSVRecord[];
			} catch (Exception e) {
				throw new CSVPurseException("ファイルフォーマットが不正なため、読み取れませんでした。(" + e.Message + ")", this.currentLine);
			}
		}

		private CSVRecord Purse() {
			// レコード行単位文字列作成
			string recordStr = "";
			string tail = "";
			do {
				if (!reader.HasNext()) {
					// 閉じていないレコードで終わっていた場合
					break;
				}

				// Joined lines get one space between them, so a line break inside quotes becomes a
				// space.
				if (recordStr != "") {
					recordStr += " ";
				}
				recordStr += reader.ReadLine();
				currentLine++;

				// Only the text after the last comma is checked: a line ending with ,"ab stays
				// open and pulls in the next line.
				int tailIndex = recordStr.LastIndexOf(',');
				tail = (tailIndex >= 0 ? recordStr.Substring(tailIndex + 1) : recordStr);
			} while(this.isBroken(tail));

			// レコード分割
			CSVRecord record = new CSVRecord();
			record.LineNo = this.currentLine;
			currentRecord++;
			record.RecordNo = currentRecord;
			string[] fields = recordStr.Split(',');

			int i = -1;
			// Split pieces are rejoined with commas while a quote is open, so "a,b" stays one
			// field.
			while (i < fields.Length - 1) {
				string field = "";
				do {
					if (field != "") {
						field += ',';
					}
					field += fields[++i];
				} while (this.isBroken(field));

				// 前後に「"」が付いているのは削除
				if (field.StartsWith("\"")) {
					if (field.EndsWith("\"")) {
						field = field.Substring(1, field.Length - 2);
					} else {
						field = field.Substring(1);
					}
				}
				field = field.Replace("\"\"", "\"");

				record.Add(field);
			}

			return record;
		}

		private bool isBroken(string field) {
			int lastIndex = field.LastIndexOf('"');
			if (field.Length > 1 && field.Length == lastIndex + 1) {
				string preStr = field[field.Length - 2].ToString();
				if (preStr != "\"") {
					// 末尾の " がエスケープでなければ閉じていると判断する
					return false;
				}
			}

			// " が " で囲われてない限り、
			// 閉じてない(次の行で続きがある)と判断する
			bool opens = true;
			int index = -1;
			do {
				// opens flips once per quote found plus once for the final failed search, so an
				// odd quote count means open; for example, "a is open.
				opens = !opens;
				index = field.IndexOf("\"", index + 1);
			} while (index >= 0);

			return opens;
		}

	}
}
