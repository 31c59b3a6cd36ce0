/*
 * Wraps a decimal amount in a value type that converts implicitly to and from decimal, so it can
 * be used in arithmetic and comparisons. Display goes through two static formats that
 * SetDefaultFormat changes for every Quantity at once: DEFAULT_FORMAT with thousands separators
 * and htFormat without. Parse accepts strings, numbers or another Quantity, and the nested
 * converter makes JSON carry a plain number.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace MelleLix.ZaikoSuite.DataModel.Common
{
    /// <summary>
    /// 数量<br />
    /// 数値（decimal）と相互に暗黙変換でき、数値と同様に計算・比較できます。
    /// JSONでは数値として送受信します。
    /// </summary>
    [JsonConverter(typeof(QuantityJsonConverter))]
    public struct Quantity : IComparable
    {
        /// <summary>
        /// 数量の表示書式（桁区切りあり）を取得します。<see cref="SetDefaultFormat(int)"/> で小数桁数が変わります。
        /// </summary>
        public static string DEFAULT_FORMAT { get; private set; } = "#,0";

        /// <summary>
        /// ハンディ向けの表示書式（桁区切りなし）
        /// </summary>
        private static string htFormat = "0";

        /// <summary>
        /// 数量の値を取得、または設定します。
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// 指定した値で初期化します。
        /// </summary>
        /// <param name="value">数量</param>
        public Quantity(decimal value)
        {
            Value = value;
        }

        /// <summary>
        /// 数量の表示書式を、指定した小数桁数に合わせて設定します。
        /// </summary>
        /// <param name="decimalDigits">小数桁数（0なら整数表示）</param>
        public static void SetDefaultFormat(int decimalDigits)
        {
            // With 2 digits the formats become "#,0.##" and "0.##", so 1234.5 prints as "1,234.5"
            // and "1234.5", and trailing fraction zeros are not shown. A value of 0 or less gives
            // integer formats.
            string fraction = decimalDigits > 0 ? "." + new string('#', decimalDigits) : "";
            DEFAULT_FORMAT = "#,0" + fraction;
            htFormat = "0" + fraction;
        }

        /// <summary>
        /// 文字列や数値を数量に変換します。
        /// </summary>
        /// <param name="value">変換する値</param>
        /// <returns>数量</returns>
        /// <exception cref="FormatException">数量として読めない場合（空文字を含む）</exception>
        public static Quantity Parse(object value)
        {
            switch (value)
            {
                // A null value throws ArgumentNullException, not FormatException.
                case null:
                    throw new ArgumentNullException(nameof(value));
                case Quantity quantity:
                    return quantity;
                case string text:
                    // Strings are trimmed and read in the current culture with
                    // NumberStyles.Number, so a sign, thousands separators and a decimal point are
                    // accepted; an empty string throws FormatException.
                    return new Quantity(decimal.Parse(text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture));
                default:
                    // Other values such as int or double go through Convert.ToDecimal, which
                    // throws for types it cannot convert.
                    return new Quantity(Convert.ToDecimal(value, CultureInfo.CurrentCulture));
            }
        }

        /// <summary>
        /// 表示書式（<see cref="DEFAULT_FORMAT"/>）で文字列にします。
        /// </summary>
        public override string ToString()
        {
            // Uses the current culture's separators with whatever format SetDefaultFormat last
            // set.
            return Value.ToString(DEFAULT_FORMAT);
        }

        /// <summary>
        /// 指定した書式で文字列にします。
        /// </summary>
        /// <param name="format">数値の書式</param>
        public string ToString(string format)
        {
            return Value.ToString(format);
        }

        /// <summary>
        /// ハンディ向けに桁区切りなしの文字列にします。
        /// </summary>
        public string ToStringHT()
        {
            return Value.ToString(htFormat);
        }

        /// <summary>
        /// 数量の大小を比較します。
        /// </summary>
        public int CompareTo(object obj)
        {
            // Non-Quantity arguments are converted with Convert.ToDecimal and null counts as 0, so
            // a Quantity of 5 compared with null gives 1.
            return Value.CompareTo(obj is Quantity quantity ? quantity.Value : Convert.ToDecimal(obj ?? 0m));
        }

        /// <summary>
        /// 値が等しいかどうかを返します。
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only another Quantity can be equal; a boxed decimal of the same value is not,
            // despite the implicit conversions.
            return obj is Quantity quantity && quantity.Value == Value;
        }

        /// <summary>
        /// 値のハッシュ値を返します。
        /// </summary>
        public override int GetHashCode()
        {
            // Delegating to decimal keeps equal values such as 1.0 and 1.00 on the same hash,
            // which matches Equals.
            return Value.GetHashCode();
        }

        /// <summary>
        /// 数値から数量へ変換します。
        /// </summary>
        public static implicit operator Quantity(decimal value) => new Quantity(value);

        /// <summary>
        /// 数量から数値へ変換します。
        /// </summary>
        public static implicit operator decimal(Quantity quantity) => quantity.Value;

        /// <summary>
        /// 数量をJSONの数値として読み書きします。
        /// </summary>
        private sealed class QuantityJsonConverter : JsonConverter
        {
            /// <summary>
            /// Quantity? is accepted as well, so nullable properties are also written and read as
            /// plain numbers.
            /// </summary>
            public override bool CanConvert(Type objectType) => objectType == typeof(Quantity) || objectType == typeof(Quantity?);

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteValue(((Quantity)value).Value);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // A JSON null becomes 0 for a plain Quantity and null for Quantity?.
                if (reader.TokenType == JsonToken.Null)
                    return objectType == typeof(Quantity) ? new Quantity(0) : (object)null;
                // The token is converted with the invariant culture, so a numeric string token
                // such as "1.5" is accepted too.
                return new Quantity(Convert.ToDecimal(reader.Value, CultureInfo.InvariantCulture));
            }
        }
    }
}
