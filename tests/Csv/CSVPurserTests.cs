/*
 * Writes CSV text to a temporary file, reads it through CSVReader, and parses it with
 * CSVPurser.PurseAll from a given start row. It then checks field values, record numbers, and the
 * line reported for an unclosed quote.
 */
using System.IO;
using MelleLix.Utility.Csv;
using Xunit;

namespace ZaikoSuite.Tests.Csv
{
    public class CSVPurserTests
    {
        /// <summary>
        /// The using block disposes the reader before the finally block deletes the temporary file,
        /// and the file is deleted even when parsing throws.
        /// </summary>
        private static CSVRecord[] PurseFile(string text, int startRow)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            try
            {
                using (var reader = new CSVReader(File.OpenText(path)))
                {
                    return new CSVPurser(reader).PurseAll(startRow);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PurseAll_SkipsStartRowsDropsItemNamesAndUnquotesFields()
        {
            string text =
                "作成日,2026/12/13\n" +
                "品目コード,品目名,備考\n" +
                "A001,\"ボルト, M6\",\"長さ\"\"10\"\"\"\n" +
                "A002,\"ナット\n2行目\",普通\n";

            // With startRow 2, only the A001 and A002 rows come back. The date line and the header
            // line are not among them.
            CSVRecord[] records = PurseFile(text, 2);

            Assert.Equal(2, records.Length);
            Assert.Equal(new[] { "A001", "ボルト, M6", "長さ\"10\"" }, Fields(records[0]));
            Assert.Equal(2, records[0].RecordNo);
            // The newline inside the quoted field comes back as a single space.
            Assert.Equal(new[] { "A002", "ナット 2行目", "普通" }, Fields(records[1]));
        }

        [Fact]
        public void PurseAll_UnclosedQuoteRaisesWithItsLine()
        {
            var ex = Assert.Throws<CSVPurseException>(() => PurseFile("品目コード,品目名\nA001,\"閉じない\n", 1));
            Assert.Equal(2, ex.Line);
        }

        private static string[] Fields(CSVRecord record)
        {
            var fields = new string[record.Count];
            for (int i = 0; i < record.Count; i++)
            {
                fields[i] = record[i];
            }
            return fields;
        }
    }
}
