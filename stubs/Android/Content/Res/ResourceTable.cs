// Android のリソース表（aapt が作る resources.arsc の読み出し）の代役。
// ビルドでアプリに埋め込んだ AndroidResources/R.txt と AndroidResources/res/** を読む。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Content.Res
{
    /// <summary>
    /// 一つのアプリのリソース ID と値。
    /// </summary>
    internal sealed class ResourceTable
    {
        internal const string Prefix = "AndroidResources/";
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        private static readonly Dictionary<Assembly, ResourceTable> cache = new Dictionary<Assembly, ResourceTable>();

        public static readonly ResourceTable Empty = new ResourceTable(null);

        private readonly Assembly assembly;
        private readonly Dictionary<int, Entry> byId = new Dictionary<int, Entry>();
        private readonly Dictionary<(string, string), int> byName = new Dictionary<(string, string), int>();
        private readonly Dictionary<(string, string), string> values = new Dictionary<(string, string), string>();

        internal sealed class Entry
        {
            public string Type;
            public string Name;
            public int Id;
        }

        private ResourceTable(Assembly assembly)
        {
            this.assembly = assembly;
            if (assembly == null) return;
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(Prefix + "R.txt")))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // 例: int id ArticleEdit 0x7f080001
                    var parts = line.Split(' ', 4);
                    if (parts.Length != 4 || parts[0] != "int") continue;
                    int id = Convert.ToInt32(parts[3].Trim(), 16);
                    var entry = new Entry { Type = parts[1], Name = parts[2], Id = id };
                    byId[id] = entry;
                    byName[(entry.Type, entry.Name)] = id;
                }
            }
            foreach (var name in assembly.GetManifestResourceNames())
            {
                // Every values folder, qualified ones such as values-night or a locale folder
                // included, is merged into one map, and a later file overwrites an earlier key;
                // Android picks the folder that matches the device configuration.
                if (!name.StartsWith(Prefix + "res/values", StringComparison.Ordinal) || !name.EndsWith(".xml", StringComparison.Ordinal)) continue;
                using (var stream = assembly.GetManifestResourceStream(name))
                {
                    foreach (var e in XDocument.Load(stream).Root.Elements())
                    {
                        string type = e.Name.LocalName == "item" ? (string)e.Attribute("type") : e.Name.LocalName;
                        string key = (string)e.Attribute("name");
                        if (type == null || key == null) continue;
                        values[(type, key.Replace('.', '_'))] = e.Value.Trim();
                    }
                }
            }
        }

        /// <summary>アセンブリのリソース表。埋め込みが無ければホストのアプリのものを使う。</summary>
        public static ResourceTable For(Assembly assembly)
        {
            lock (cache)
            {
                if (assembly != null && cache.TryGetValue(assembly, out var table)) return table;
                if (assembly != null && assembly.GetManifestResourceInfo(Prefix + "R.txt") != null)
                {
                    table = new ResourceTable(assembly);
                    cache[assembly] = table;
                    return table;
                }
            }
            var app = Android.App.AndroidHost.AppAssembly;
            if (app != null && app != assembly) return For(app);
            return Empty;
        }

        public Entry Find(int id) => byId.TryGetValue(id, out var e) ? e : null;

        public string NameOf(int id)
        {
            var e = Find(id) ?? throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            return Android.App.AndroidHost.PackageName + ":" + e.Type + "/" + e.Name;
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (defPackage == "android") return Android.Resource.Lookup(defType, name);
            return byName.TryGetValue((defType, name.Replace('.', '_')), out var id) ? id : 0;
        }

        /// <summary>"@+id/foo" や "@color/bar" を ID にする。</summary>
        public int Resolve(string reference)
        {
            if (string.IsNullOrEmpty(reference) || reference[0] != '@') return 0;
            string body = reference.TrimStart('@', '+');
            string package = null;
            int colon = body.IndexOf(':');
            if (colon >= 0) { package = body.Substring(0, colon); body = body.Substring(colon + 1); }
            int slash = body.IndexOf('/');
            if (slash < 0) return 0;
            return GetIdentifier(body.Substring(slash + 1), body.Substring(0, slash), package);
        }

        private Entry Require(int id, params string[] types)
        {
            var e = Find(id);
            if (e == null || (types.Length > 0 && !types.Contains(e.Type)))
            {
                throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            }
            return e;
        }

        public string GetValue(int id, string type)
        {
            var e = Require(id, type);
            return values.TryGetValue((e.Type, e.Name), out var v) ? v : null;
        }

        public int GetInteger(int id) => int.Parse(GetValue(id, "integer") ?? "0", CultureInfo.InvariantCulture);

        public float GetDimension(int id)
        {
            string text = GetValue(id, "dimen") ?? "0";
            int unit = text.Length;
            while (unit > 0 && !char.IsDigit(text[unit - 1])) unit--;
            // Any unit suffix is dropped, so "12sp" gives 12 and "1in" gives 1, whereas Android
            // scales sp by the font scale and in, mm and pt by the screen's dpi.
            float value = float.Parse(text.Substring(0, unit), CultureInfo.InvariantCulture);
            // 代役の画面は密度 1（1dp = 1px）
            return value;
        }

        public Color GetColor(int id) => ParseColor(GetValue(id, "color"), 0);

        private Color ParseColor(string text, int depth)
        {
            if (string.IsNullOrEmpty(text)) return Color.Transparent;
            if (text[0] == '#') return Color.ParseColor(text.Length == 4 || text.Length == 5 ? ExpandShortColor(text) : text);
            if (text[0] == '@' && depth < 8)
            {
                int refId = Resolve(text);
                if (refId != 0 && Find(refId) != null) return ParseColor(GetValue(refId, "color"), depth + 1);
                if (text.StartsWith("@android:color/", StringComparison.Ordinal)) return Android.Resource.Color.Named(text.Substring(15));
            }
            return Color.Transparent;
        }

        private static string ExpandShortColor(string text)
        {
            var sb = new System.Text.StringBuilder("#");
            foreach (var c in text.Substring(1)) sb.Append(c).Append(c);
            return sb.ToString();
        }

        public Drawable GetDrawable(int id)
        {
            var e = Require(id, "drawable", "mipmap", "color");
            if (e.Type == "color") return new ColorDrawable(GetColor(id));
            // Every drawable or mipmap resource becomes a blank 1×1 ARGB bitmap tagged with its
            // name, whereas Android decodes the resource's image or XML.
            return new BitmapDrawable(new Bitmap(1, 1, Bitmap.Config.Argb8888)) { ResourceName = e.Name };
        }

        /// <summary>レイアウト XML を開く。</summary>
        public XDocument OpenLayout(int id)
        {
            var e = Require(id, "layout");
            var stream = assembly.GetManifestResourceStream(Prefix + "res/layout/" + e.Name.ToLowerInvariant() + ".xml")
                ?? throw new Resources.NotFoundException("layout/" + e.Name);
            using (stream) return XDocument.Load(stream);
        }
    }
}
