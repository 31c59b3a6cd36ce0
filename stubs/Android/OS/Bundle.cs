// Android の android.os.Bundle（キーと値の入れ物）の代役。
using System.Collections.Generic;

namespace Android.OS
{
    /// <summary>
    /// インテントの extra や保存状態を運ぶ入れ物。
    /// </summary>
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Bundle() { }

        public Bundle(Bundle other)
        {
            if (other != null) PutAll(other);
        }

        public ICollection<string> KeySet() => values.Keys;

        public int Size() => values.Count;

        public bool IsEmpty => values.Count == 0;

        public bool ContainsKey(string key) => key != null && values.ContainsKey(key);

        public void Remove(string key) => values.Remove(key);

        public void Clear() => values.Clear();

        public void PutAll(Bundle other)
        {
            foreach (var pair in other.values) values[pair.Key] = pair.Value;
        }

        /// <summary>
        /// A null key throws here because Dictionary accepts none, whereas Android's Bundle accepts
        /// a null key; Get and ContainsKey instead treat a null key as absent.
        /// </summary>
        internal void Put(string key, object value) => values[key] = value;

        internal object Get(string key) => key != null && values.TryGetValue(key, out var v) ? v : null;

        private T GetValue<T>(string key, T defaultValue) => Get(key) is T t ? t : defaultValue;

        public void PutString(string key, string value) => Put(key, value);
        public void PutInt(string key, int value) => Put(key, value);
        public void PutLong(string key, long value) => Put(key, value);
        public void PutBoolean(string key, bool value) => Put(key, value);
        public void PutDouble(string key, double value) => Put(key, value);
        public void PutFloat(string key, float value) => Put(key, value);
        public void PutStringArray(string key, string[] value) => Put(key, value);
        public void PutStringArrayList(string key, IList<string> value) => Put(key, value == null ? null : new List<string>(value));
        public void PutIntArray(string key, int[] value) => Put(key, value);
        public void PutBundle(string key, Bundle value) => Put(key, value);

        public string GetString(string key) => GetValue<string>(key, null);
        public string GetString(string key, string defaultValue) => Get(key) is string s ? s : defaultValue;
        public int GetInt(string key) => GetValue(key, 0);
        public int GetInt(string key, int defaultValue) => GetValue(key, defaultValue);
        public long GetLong(string key) => GetValue(key, 0L);
        public long GetLong(string key, long defaultValue) => GetValue(key, defaultValue);
        public bool GetBoolean(string key) => GetValue(key, false);
        public bool GetBoolean(string key, bool defaultValue) => GetValue(key, defaultValue);
        public double GetDouble(string key) => GetValue(key, 0d);
        public double GetDouble(string key, double defaultValue) => GetValue(key, defaultValue);
        public float GetFloat(string key) => GetValue(key, 0f);
        public float GetFloat(string key, float defaultValue) => GetValue(key, defaultValue);
        public string[] GetStringArray(string key) => GetValue<string[]>(key, null);
        public IList<string> GetStringArrayList(string key) => GetValue<IList<string>>(key, null);
        public int[] GetIntArray(string key) => GetValue<int[]>(key, null);
        public Bundle GetBundle(string key) => GetValue<Bundle>(key, null);
    }
}
