// Android の android.graphics.Color（Xamarin の Color 構造体）の代役。
using System;
using System.Globalization;

namespace Android.Graphics
{
    /// <summary>
    /// ARGB の色。
    /// </summary>
    public struct Color : IEquatable<Color>
    {
        private readonly int argb;

        public Color(int argb) { this.argb = argb; }

        public Color(byte r, byte g, byte b) : this(255, r, g, b, true) { }

        public Color(byte r, byte g, byte b, byte a) : this(a, r, g, b, true) { }

        public Color(int r, int g, int b) : this(255, r, g, b, true) { }

        public Color(int r, int g, int b, int a) : this(a, r, g, b, true) { }

        private Color(int a, int r, int g, int b, bool _) { argb = ((a & 255) << 24) | ((r & 255) << 16) | ((g & 255) << 8) | (b & 255); }

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public int ToArgb() => argb;

        public static implicit operator int(Color color) => color.argb;

        public static bool operator ==(Color a, Color b) => a.argb == b.argb;
        public static bool operator !=(Color a, Color b) => a.argb != b.argb;
        public bool Equals(Color other) => argb == other.argb;
        public override bool Equals(object obj) => obj is Color c && c.argb == argb;
        public override int GetHashCode() => argb;
        public override string ToString() => "#" + argb.ToString("X8");

        public static Color Argb(int a, int r, int g, int b) => new Color(r, g, b, a);
        public static Color Rgb(int r, int g, int b) => new Color(r, g, b);
        public static int GetAlphaComponent(int color) => (color >> 24) & 255;
        public static int GetRedComponent(int color) => (color >> 16) & 255;
        public static int GetGreenComponent(int color) => (color >> 8) & 255;
        public static int GetBlueComponent(int color) => color & 255;

        /// <summary>"#RRGGBB" / "#AARRGGBB" / 色名を色にする。</summary>
        public static Color ParseColor(string colorString)
        {
            if (!string.IsNullOrEmpty(colorString) && colorString[0] == '#')
            {
                // A non-hex digit throws FormatException here; Android throws an
                // IllegalArgumentException.
                long value = long.Parse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                if (colorString.Length == 7) value |= 0xFF000000L;
                else if (colorString.Length != 9) throw new Java.Lang.IllegalArgumentException("Unknown color");
                return new Color(unchecked((int)value));
            }
            // Only these names are known; Android also accepts names such as lightgray, cyan,
            // magenta, aqua and silver.
            switch (colorString?.ToLowerInvariant())
            {
                case "black": return Black;
                case "white": return White;
                case "red": return Red;
                case "green": return Green;
                case "blue": return Blue;
                case "yellow": return Yellow;
                case "gray": case "grey": return Gray;
                case "transparent": return Transparent;
                default: throw new Java.Lang.IllegalArgumentException("Unknown color");
            }
        }

        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color Yellow => new Color(unchecked((int)0xFFFFFF00));
        public static Color Gray => new Color(unchecked((int)0xFF888888));
        public static Color DarkGray => new Color(unchecked((int)0xFF444444));
        public static Color LightGray => new Color(unchecked((int)0xFFCCCCCC));
        public static Color DarkGreen => new Color(unchecked((int)0xFF006400));
        public static Color Orange => new Color(unchecked((int)0xFFFFA500));
        public static Color Cyan => new Color(unchecked((int)0xFF00FFFF));
        public static Color Magenta => new Color(unchecked((int)0xFFFF00FF));
    }
}
