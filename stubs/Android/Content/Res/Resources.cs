// Android の android.content.res.Resources / ColorStateList の代役。
// 値はアプリに埋め込まれた res（R.txt と values/*.xml）から読む。
using System;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Content.Res
{
    /// <summary>
    /// アプリのリソース。
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        private readonly ResourceTable table;

        internal Resources(ResourceTable table) { this.table = table; }

        internal ResourceTable Table => table;

        public static Resources System { get; } = new Resources(ResourceTable.Empty);

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public Configuration Configuration { get; } = new Configuration();

        public int GetIdentifier(string name, string defType, string defPackage) => table.GetIdentifier(name, defType, defPackage);

        public string GetResourceName(int id) => table.NameOf(id);

        public string GetResourceEntryName(int id) => table.Find(id)?.Name ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x"));

        public float GetDimension(int id) => table.GetDimension(id);

        /// <summary>
        /// Math.Round sends a tie such as 0.5 to the even value and can turn a small size into 0;
        /// Android rounds half up and keeps a nonzero size at least one pixel.
        /// </summary>
        public int GetDimensionPixelSize(int id) => (int)Math.Round(table.GetDimension(id));

        public int GetInteger(int id) => table.GetInteger(id);

        public bool GetBoolean(int id) => table.GetValue(id, "bool") == "true";

        public string GetString(int id) => table.GetValue(id, "string") ?? throw new NotFoundException("String resource ID #0x" + id.ToString("x"));

        public Color GetColor(int id) => table.GetColor(id);

        public Color GetColor(int id, Theme theme) => table.GetColor(id);

        public ColorStateList GetColorStateList(int id) => new ColorStateList(table.GetColor(id));

        public Drawable GetDrawable(int id) => table.GetDrawable(id);

        public Drawable GetDrawable(int id, Theme theme) => table.GetDrawable(id);

        /// <summary>テーマ（代役では属性を持たない）</summary>
        public class Theme : Java.Lang.Object
        {
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }
    }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public float FontScale { get; set; } = 1f;
    }

    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
    }

    /// <summary>
    /// 状態ごとの色。代役では既定色ひとつだけを持つ。
    /// </summary>
    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(Color color) { DefaultColor = color.ToArgb(); }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Color color) => new ColorStateList(color);
    }
}
