/*
 * Maps slip-type enum values to display names through a static table keyed by the boxed enum
 * value, and falls back to the member name.
 */
using System;
using System.Collections.Generic;

namespace MelleLix.ZaikoSuite.DataModel
{
    using MelleLix.ZaikoSuite.DataModel.Slip;

    /// <summary>
    /// 列挙値の表示名への変換
    /// </summary>
    public class EnumPurser
    {
        /// <summary>
        /// 伝票種別の表示名
        /// </summary>
        private static readonly Dictionary<Enum, string> names = new Dictionary<Enum, string>
        {
            { ShipmentIndicationSlipType.Normal, "通常出荷" },
            { ShipmentIndicationSlipType.Logi, "倉庫間移動" },
            { ShipmentReservationSlipType.NormalShipment, "通常出荷" },
            { ShipmentReservationSlipType.Logi, "倉庫間移動" },
            { ArrivalIndicationSlipType.明細型, "明細型" },
        };

        /// <summary>
        /// 既定のインスタンスを取得します。
        /// </summary>
        public static EnumPurser Instance { get; } = new EnumPurser();

        /// <summary>
        /// 列挙値を表示名に変換します。表示名が定義されていない値は列挙値の名前を返します。
        /// </summary>
        /// <param name="value">列挙値</param>
        /// <returns>表示名</returns>
        public string EnumToString(Enum value)
        {
            // Null gives an empty string.
            if (value == null) return "";
            // Boxed enum keys compare by type and value, so members of different enum types that
            // share a number do not collide. Values missing from the table print their member
            // name, or their number if undefined.
            return names.TryGetValue(value, out string name) ? name : value.ToString();
        }
    }
}
