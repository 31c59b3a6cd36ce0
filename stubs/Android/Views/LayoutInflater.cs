// Android の android.view.LayoutInflater の代役。アプリのレイアウト XML を要素名のクラスで組み立てる
// （android.widget の短い名前、androidx などの Java 名、自前ビューは C# の完全名）。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// レイアウト XML からビューを作る。
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        private LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var table = Context.Resources.Table;
            var doc = table.OpenLayout(resource);
            var element = doc.Root;
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(element, root, table);
                return root;
            }
            var attrs = new LayoutAttributes(element, table);
            var view = Create(element.Name.LocalName, attrs);
            if (root != null) view.LayoutParameters = root.MakeLayoutParams(attrs);
            if (view is ViewGroup group) InflateChildren(element, group, table);
            if (root != null && attachToRoot)
            {
                root.AddView(view, view.LayoutParameters);
                return root;
            }
            return view;
        }

        private void InflateChildren(XElement parentElement, ViewGroup parent, ResourceTable table)
        {
            foreach (var element in parentElement.Elements())
            {
                string name = element.Name.LocalName;
                // These tags are dropped with no effect, whereas Android requests focus on the
                // parent or sets the parent's tag.
                if (name == "requestFocus" || name == "tag") continue;
                if (name == "include")
                {
                    int layout = table.Resolve((string)element.Attribute("layout"));
                    // Only the include's id is applied, and its layout_* attributes are ignored. A
                    // layout whose root is merge throws here because attachToRoot is false, unlike
                    // Android.
                    var included = Inflate(layout, parent, false);
                    var attrs = new LayoutAttributes(element, table);
                    if (attrs.GetId() != -1) included.Id = attrs.GetId();
                    parent.AddView(included, included.LayoutParameters);
                    continue;
                }
                var childAttrs = new LayoutAttributes(element, table);
                var view = Create(name, childAttrs);
                if (view is ViewGroup group) InflateChildren(element, group, table);
                parent.AddView(view, parent.MakeLayoutParams(childAttrs));
            }
        }

        /// <summary>要素名のクラスを (Context, IAttributeSet) で作る。</summary>
        private View Create(string name, LayoutAttributes attrs)
        {
            if (name == "view") name = (string)attrs.Element.Attribute("class");
            var type = FindType(name) ?? throw new InflateException("Binary XML file: Error inflating class " + name);
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) })
                ?? throw new InflateException("Binary XML file: Error inflating class " + name + " (no (Context, IAttributeSet) constructor)");
            try
            {
                return (View)ctor.Invoke(new object[] { Context, attrs });
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException("Binary XML file: Error inflating class " + name, e.InnerException);
            }
        }

        private static Type FindType(string name)
        {
            lock (typeCache)
            {
                if (typeCache.TryGetValue(name, out var cached)) return cached;
                Type found = null;
                // Unlike Android's class-name lookup, names are matched case-insensitively against
                // the full names of loaded non-abstract View types, with a nested '+' read as '.'.
                // An exact-case match wins, and a miss is cached as null.
                var candidates = name.Contains('.') ? new[] { name } : new[] { "Android.Widget." + name, "Android.Views." + name, "Android.Webkit." + name };
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm.IsDynamic) continue;
                    Type[] types;
                    try { types = asm.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    foreach (var t in types)
                    {
                        if (!typeof(View).IsAssignableFrom(t) || t.IsAbstract) continue;
                        string full = t.FullName?.Replace('+', '.');
                        // 自前ビューは完全名そのまま、Java 名（androidx.gridlayout.widget.GridLayout）は大小文字を無視して合わせる。
                        if (candidates.Any(c => string.Equals(c, full, StringComparison.OrdinalIgnoreCase)))
                        {
                            if (found == null || full == name) found = t;
                        }
                    }
                }
                typeCache[name] = found;
                return found;
            }
        }
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }

        /// <summary>
        /// The inner exception is not kept as the cause; only its message is appended. Android's
        /// constructor keeps the cause.
        /// </summary>
        public InflateException(string message, Exception inner) : base(message + ": " + inner?.Message) { }
    }

    /// <summary>
    /// レイアウト XML の一つの要素の属性。
    /// </summary>
    internal sealed class LayoutAttributes : Java.Lang.Object, IAttributeSet
    {
        private readonly List<XAttribute> attributes;

        public LayoutAttributes(XElement element, ResourceTable table)
        {
            Element = element;
            Table = table;
            attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
        }

        public XElement Element { get; }

        public ResourceTable Table { get; }

        /// <summary>android: 名前空間の属性値</summary>
        public string Get(string name) => (string)Element.Attribute(ResourceTable.AndroidNs + name);

        public int GetId()
        {
            string id = Get("id");
            if (id == null) return -1;
            int value = Table.Resolve(id);
            return value == 0 ? -1 : value;
        }

        /// <summary>layout_width などの大きさ（match_parent=-1, wrap_content=-2, 数値は dp=px）</summary>
        public int GetSize(string name)
        {
            string text = Get(name);
            switch (text)
            {
                // A missing size gives wrap_content here, while Android throws when layout_width
                // or layout_height is missing.
                case null: return ViewGroup.LayoutParams.WrapContent;
                case "match_parent":
                case "fill_parent": return ViewGroup.LayoutParams.MatchParent;
                case "wrap_content": return ViewGroup.LayoutParams.WrapContent;
                default: return ParseDimension(text, ViewGroup.LayoutParams.WrapContent);
            }
        }

        public int GetDimension(string name, int defaultValue)
        {
            string text = Get(name);
            return text == null ? defaultValue : ParseDimension(text, defaultValue);
        }

        private int ParseDimension(string text, int defaultValue)
        {
            if (text.StartsWith("@", StringComparison.Ordinal))
            {
                int id = Table.Resolve(text);
                return id == 0 ? defaultValue : (int)Table.GetDimension(id);
            }
            // Any unit suffix is ignored, so "1in" gives 1 and "16sp" gives 16, where Android
            // scales by the unit. Decimals are truncated, so "1.5dp" gives 1.
            int end = 0;
            while (end < text.Length && (char.IsDigit(text[end]) || text[end] == '.' || text[end] == '-')) end++;
            return float.TryParse(text.Substring(0, end), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? (int)v : defaultValue;
        }

        /// <summary>"@string/x" などを文字列にする。</summary>
        public string GetText(string name)
        {
            string text = Get(name);
            if (text != null && text.StartsWith("@string/", StringComparison.Ordinal))
            {
                int id = Table.Resolve(text);
                return id == 0 ? text : Table.GetValue(id, "string");
            }
            return text?.Replace("\\n", "\n");
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(string value)
        {
            if (value.StartsWith("#", StringComparison.Ordinal)) return new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.ParseColor(value));
            if (value.StartsWith("@android:color/", StringComparison.Ordinal)) return new Android.Graphics.Drawables.ColorDrawable(Android.Resource.Color.Named(value.Substring(15)));
            int id = Table.Resolve(value);
            return id == 0 || Table.Find(id) == null ? null : Table.GetDrawable(id);
        }

        public int AttributeCount => attributes.Count;

        public string GetAttributeName(int index) => attributes[index].Name.LocalName;

        public string GetAttributeValue(int index) => attributes[index].Value;

        public string GetAttributeValue(string @namespace, string name) => (string)Element.Attribute(XName.Get(name, @namespace ?? ""));

        public int GetAttributeResourceValue(string @namespace, string attribute, int defaultValue)
        {
            string v = GetAttributeValue(@namespace, attribute);
            int id = v == null ? 0 : Table.Resolve(v);
            return id == 0 ? defaultValue : id;
        }

        public int GetAttributeIntValue(string @namespace, string attribute, int defaultValue)
            => int.TryParse(GetAttributeValue(@namespace, attribute), out var v) ? v : defaultValue;

        public bool GetAttributeBooleanValue(string @namespace, string attribute, bool defaultValue)
            => bool.TryParse(GetAttributeValue(@namespace, attribute), out var v) ? v : defaultValue;

        public int IdAttributeResourceValue(int defaultValue)
        {
            int id = GetId();
            return id == -1 ? defaultValue : id;
        }
    }
}
