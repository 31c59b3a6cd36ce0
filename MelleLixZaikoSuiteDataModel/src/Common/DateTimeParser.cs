/*
 * Turns a lot entry typed as a date into candidate date strings. DateFormating trims the text and
 * takes (year, month, day) triples from readings. readings tries the era prefixes first and
 * otherwise falls back to plain Western digits, and numericReadings splits or slices those digits;
 * a day of 0 marks a year-month reading. DateFormating then drops impossible dates, readings the
 * format type does not allow and, for AddDateType.Before, anything earlier than today, and formats
 * the rest with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace MelleLix.ZaikoSuite.DataModel.Common
{
    using MelleLix.ZaikoSuite.DataModel.Setting;

    /// <summary>
    /// ロットに入力された日付の解析<br />
    /// 西暦（yyyyMMdd・yyMMdd・yyyy/MM/dd など）と和暦（R7.3.15・令和7年3月15日 など）を読み取り、
    /// 設定された日付書式の文字列（yyyy/MM/dd または yyyy/MM）の候補にします。
    /// </summary>
    public class DateTimeParser
    {
        /// <summary>
        /// 和暦の元号と元年の西暦
        /// </summary>
        private static readonly (string Letter, string Name, int FirstYear)[] eras =
        {
            ("M", "明治", 1868), ("T", "大正", 1912), ("S", "昭和", 1926), ("H", "平成", 1989), ("R", "令和", 2019),
        };

        /// <summary>
        /// 既定のインスタンスを取得します。
        /// </summary>
        public static DateTimeParser Instance { get; } = new DateTimeParser();

        /// <summary>
        /// 指定した書式が日付として扱う書式かどうかを返します。
        /// </summary>
        /// <param name="type">ロットの日付書式</param>
        /// <returns>日付として扱う場合は true</returns>
        public bool IsDateFormating(DateFormatingType type)
        {
            return type != DateFormatingType.None;
        }

        /// <summary>
        /// 入力文字列を日付として読み取り、書式に合う読み方の候補を返します。
        /// </summary>
        /// <param name="text">入力文字列</param>
        /// <param name="type">ロットの日付書式</param>
        /// <param name="addType">候補の絞り込み方法</param>
        /// <returns>候補（年月日は yyyy/MM/dd、年月は yyyy/MM）。日付として読めない場合は空の一覧</returns>
        public List<string> DateFormating(string text, DateFormatingType type, AddDateType addType)
        {
            var result = new List<string>();
            // Null, blank text or a None format gives an empty list, not null.
            if (string.IsNullOrWhiteSpace(text) || !IsDateFormating(type)) return result;

            // Day readings pass for every type except YearMonth1; year-month readings pass only
            // for YearMonth1 and YearMonth2, so other types reject a bare year and month such as
            // 2025/3.
            bool allowDay = type != DateFormatingType.YearMonth1;
            bool allowMonth = type == DateFormatingType.YearMonth1 || type == DateFormatingType.YearMonth2;
            DateTime today = DateTime.Today;

            foreach (var (year, month, day) in readings(text.Trim()))
            {
                // Year and month are range-checked before any DateTime is built, so the yyMMdd
                // reading of "202503" (month 25) is dropped here instead of throwing.
                if (year < 1 || year > 9999 || month < 1 || month > 12) continue;
                // A day of 0 means a year-month reading; an explicit day of 00 in the text lands
                // here too.
                if (day == 0)
                {
                    if (!allowMonth) continue;
                    // The current month still passes; only months before it are dropped.
                    if (addType == AddDateType.Before && (year < today.Year || year == today.Year && month < today.Month)) continue;
                    result.Add(new DateTime(year, month, 1).ToString("yyyy'/'MM", CultureInfo.InvariantCulture));
                }
                else
                {
                    // Checking DaysInMonth first keeps the DateTime constructor from throwing on a
                    // day such as February 30.
                    if (!allowDay || day > DateTime.DaysInMonth(year, month)) continue;
                    var date = new DateTime(year, month, day);
                    if (addType == AddDateType.Before && date < today) continue;
                    result.Add(date.ToString("yyyy'/'MM'/'dd", CultureInfo.InvariantCulture));
                }
            }
            // Distinct keeps the first occurrence, so repeated readings collapse and candidates
            // stay in reading order.
            return result.Distinct().ToList();
        }

        /// <summary>
        /// 入力文字列の読み方（年・月・日。日が0なら年月）を列挙します。
        /// </summary>
        private static IEnumerable<(int Year, int Month, int Day)> readings(string text)
        {
            // 和暦
            foreach (var era in eras)
            {
                string rest = null;
                // The full era name is checked before its letter, and the letter check ignores
                // case, so "h31.4.30" and "H31.4.30" read alike.
                if (text.StartsWith(era.Name)) rest = text.Substring(era.Name.Length);
                else if (text.StartsWith(era.Letter, StringComparison.OrdinalIgnoreCase)) rest = text.Substring(1);
                if (rest == null) continue;
                // 元 becomes 1: 令和元年5月1日 becomes 1年5月1日, and FirstYear - 1 + 1 gives 2019/05/01.
                rest = rest.Replace("元", "1");
                foreach (var r in numericReadings(rest, true))
                    yield return (era.FirstYear - 1 + r.Year, r.Month, r.Day);
                // Once an era prefix matches, no other era and no Western reading is tried, even
                // if the rest yields nothing.
                yield break;
            }
            // Years under 100 are taken as 20xx, so "25/3/15" gives 2025/03/15; years of three or
            // more digits stay as written.
            foreach (var r in numericReadings(text, false))
                yield return (r.Year < 100 ? 2000 + r.Year : r.Year, r.Month, r.Day);
        }

        /// <summary>
        /// 数字と区切り文字からなる日付の読み方を列挙します。
        /// </summary>
        /// <param name="text">日付部分の文字列</param>
        /// <param name="eraYear">年が和暦の年（1〜2桁）かどうか</param>
        private static IEnumerable<(int Year, int Month, int Day)> numericReadings(string text, bool eraYear)
        {
            // Trailing 日 is removed, then the text splits on / - . 年 月 and empty pieces drop out,
            // so "2025年3月15日" gives 2025, 3 and 15.
            string[] parts = Regex.Split(text.TrimEnd('日'), @"[/\-\.年月]").Where(p => p != "").ToArray();
            // Any piece that is not all digits means no reading at all.
            if (parts.Any(p => !Regex.IsMatch(p, @"^\d+$"))) yield break;
            // Separated pieces may have at most four digits; a single unbroken run is checked by
            // its length below.
            if (parts.Length > 1 && parts.Any(p => p.Length > 4)) yield break;

            if (parts.Length == 3)
            {
                yield return (int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
            }
            else if (parts.Length == 2)
            {
                // Two pieces are read as year and month, with day 0 marking the year-month form.
                yield return (int.Parse(parts[0]), int.Parse(parts[1]), 0);
            }
            else if (parts.Length == 1)
            {
                string d = parts[0];
                // Era years have at most two digits, so only yyMMdd and yyMM are tried; "R070315"
                // gives 7, 3 and 15.
                if (eraYear)
                {
                    // 年2桁の和暦：yyMMdd・yyMM
                    if (d.Length == 6) yield return (int.Parse(d.Substring(0, 2)), int.Parse(d.Substring(2, 2)), int.Parse(d.Substring(4, 2)));
                    if (d.Length == 4) yield return (int.Parse(d.Substring(0, 2)), int.Parse(d.Substring(2, 2)), 0);
                    yield break;
                }
                // Western digit runs of any length other than 8, 6 or 4 yield no reading.
                switch (d.Length)
                {
                    case 8: // yyyyMMdd
                        yield return (int.Parse(d.Substring(0, 4)), int.Parse(d.Substring(4, 2)), int.Parse(d.Substring(6, 2)));
                        break;
                    // Six digits can be read two ways, so both readings are yielded: "202503"
                    // gives 20/25/03 (month 25, dropped later) and 2025/03.
                    case 6: // yyMMdd または yyyyMM
                        yield return (int.Parse(d.Substring(0, 2)), int.Parse(d.Substring(2, 2)), int.Parse(d.Substring(4, 2)));
                        yield return (int.Parse(d.Substring(0, 4)), int.Parse(d.Substring(4, 2)), 0);
                        break;
                    case 4: // yyMM
                        yield return (int.Parse(d.Substring(0, 2)), int.Parse(d.Substring(2, 2)), 0);
                        break;
                }
            }
        }
    }
}
