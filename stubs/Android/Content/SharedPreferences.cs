// Android の android.content.SharedPreferences（ISharedPreferences / ISharedPreferencesEditor）の代役。
// 値はホストのデータフォルダーに名前ごとの XML ファイルとして残る。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        bool Contains(string key);
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        float GetFloat(string key, float defValue);
        bool GetBoolean(string key, bool defValue);
        IDictionary<string, object> All { get; }
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    /// <summary>
    /// ファイルに保存される設定値。
    /// </summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> opened = new Dictionary<string, SharedPreferences>();
        private readonly object gate = new object();
        private readonly string path;
        private readonly Dictionary<string, object> values;

        private SharedPreferences(string path)
        {
            this.path = path;
            values = Load(path);
        }

        public static SharedPreferences Open(string name)
        {
            string path = Path.Combine(Android.App.AndroidHost.DataDirectory, "shared_prefs", name + ".xml");
            lock (opened)
            {
                if (!opened.TryGetValue(path, out var prefs))
                {
                    prefs = new SharedPreferences(path);
                    opened[path] = prefs;
                }
                return prefs;
            }
        }

        /// <summary>開いた設定を忘れる（データフォルダーを変えた時）。</summary>
        internal static void Forget()
        {
            lock (opened) { opened.Clear(); }
        }

        private static Dictionary<string, object> Load(string path)
        {
            var result = new Dictionary<string, object>();
            if (!File.Exists(path)) return result;
            foreach (var e in XDocument.Load(path).Root.Elements())
            {
                string key = (string)e.Attribute("name");
                string value = (string)e.Attribute("value");
                switch (e.Name.LocalName)
                {
                    case "string": result[key] = e.Value; break;
                    case "int": result[key] = int.Parse(value); break;
                    case "long": result[key] = long.Parse(value); break;
                    case "float": result[key] = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "boolean": result[key] = bool.Parse(value); break;
                }
            }
            return result;
        }

        private void Save()
        {
            var root = new XElement("map");
            foreach (var pair in values)
            {
                switch (pair.Value)
                {
                    case string s: root.Add(new XElement("string", new XAttribute("name", pair.Key), s)); break;
                    case int i: root.Add(new XElement("int", new XAttribute("name", pair.Key), new XAttribute("value", i))); break;
                    case long l: root.Add(new XElement("long", new XAttribute("name", pair.Key), new XAttribute("value", l))); break;
                    case float f: root.Add(new XElement("float", new XAttribute("name", pair.Key), new XAttribute("value", f.ToString(System.Globalization.CultureInfo.InvariantCulture)))); break;
                    case bool b: root.Add(new XElement("boolean", new XAttribute("name", pair.Key), new XAttribute("value", b ? "true" : "false"))); break;
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            new XDocument(root).Save(path);
        }

        private T Get<T>(string key, T defValue)
        {
            // A value stored under another type gives the default here; Android throws
            // ClassCastException.
            lock (gate) { return key != null && values.TryGetValue(key, out var v) && v is T t ? t : defValue; }
        }

        public IDictionary<string, object> All { get { lock (gate) { return new Dictionary<string, object>(values); } } }
        public bool Contains(string key) { lock (gate) { return values.ContainsKey(key); } }
        public string GetString(string key, string defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public float GetFloat(string key, float defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public ISharedPreferencesEditor Edit() => new Editor(this);

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences owner;
            private readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            private readonly HashSet<string> removed = new HashSet<string>();
            private bool clear;

            public Editor(SharedPreferences owner) { this.owner = owner; }

            private ISharedPreferencesEditor Put(string key, object value)
            {
                if (value == null) { removed.Add(key); changes.Remove(key); }
                else { changes[key] = value; removed.Remove(key); }
                return this;
            }

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) => Put(key, null);
            public ISharedPreferencesEditor Clear() { clear = true; return this; }

            /// <summary>
            /// This returns true or throws; Android returns false when the write fails.
            /// </summary>
            public bool Commit()
            {
                lock (owner.gate)
                {
                    if (clear) owner.values.Clear();
                    foreach (var key in removed) owner.values.Remove(key);
                    foreach (var pair in changes) owner.values[pair.Key] = pair.Value;
                    owner.Save();
                }
                return true;
            }

            /// <summary>
            /// This writes the file before returning; Android updates memory at once and writes to
            /// disk in the background.
            /// </summary>
            public void Apply() => Commit();
        }
    }
}
