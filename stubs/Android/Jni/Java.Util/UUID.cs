// Java の java.util.UUID の代役（Bluetooth の接続先サービスの指定に使う）。
using System;
using Android.Runtime;

namespace Java.Util
{
    public sealed partial class UUID : Java.Lang.Object
    {
        private readonly Guid value;

        private UUID(Guid value) { this.value = value; }

        /// <summary>
        /// Bad input throws FormatException here, not Java's IllegalArgumentException.
        /// </summary>
        public static UUID FromString(string name) => new UUID(Guid.Parse(name));

        public static UUID RandomUUID() => new UUID(Guid.NewGuid());

        public override string ToString() => value.ToString();

        public override bool Equals(object obj) => obj is UUID u && u.value == value;

        public override int GetHashCode() => value.GetHashCode();
    }
}
