// Android の android.util（IAttributeSet, Size, DisplayMetrics, TypedValue, ComplexUnitType, Log）の代役。
using System;

namespace Android.Util
{
    /// <summary>レイアウト XML の属性</summary>
    public interface IAttributeSet
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string @namespace, string name);
        int GetAttributeResourceValue(string @namespace, string attribute, int defaultValue);
        int GetAttributeIntValue(string @namespace, string attribute, int defaultValue);
        bool GetAttributeBooleanValue(string @namespace, string attribute, bool defaultValue);
        int IdAttributeResourceValue(int defaultValue);
    }

    public class Size : Java.Lang.Object
    {
        public Size(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
        public override string ToString() => Width + "x" + Height;
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; } = 480;
        public int HeightPixels { get; set; } = 800;
        public float Density { get; set; } = 1f;
        public float ScaledDensity { get; set; } = 1f;
        public int DensityDpi { get; set; } = 160;
        public float Xdpi { get; set; } = 160f;
        public float Ydpi { get; set; } = 160f;
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    public class TypedValue : Java.Lang.Object
    {
        /// <summary>単位つきの大きさを画素にする（代役の密度は 1）。</summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                default: return value;
            }
        }
    }

    /// <summary>ログ。標準エラーへ書く。</summary>
    public static class Log
    {
        private static int Write(string level, string tag, string msg)
        {
            Console.Error.WriteLine(level + "/" + tag + ": " + msg);
            // Writes to standard error instead of the Android log, and always returns 0, where
            // Android returns the number of bytes written.
            return 0;
        }

        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Warn(string tag, string msg) => Write("W", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);
        public static int Verbose(string tag, string msg) => Write("V", tag, msg);
        public static int Debug(string tag, string format, params object[] args) => Write("D", tag, string.Format(format, args));
        public static int Info(string tag, string format, params object[] args) => Write("I", tag, string.Format(format, args));
        public static int Error(string tag, string format, params object[] args) => Write("E", tag, string.Format(format, args));
    }
}
