// Android.Runtime の Java コレクション包み（JavaList・JavaDictionary・JavaSet・JavaArray・InputStreamAdapter）の代役。
// Java 側の ArrayList / HashMap（Java VM の代役が持つ中身）をそのまま読み書きする。
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Java.Interop;

namespace Android.Runtime {

	static class JavaCollectionHelper {
		internal static List<object> ListOf (IntPtr handle)
		{
			var v = JavaVm.FromHandle (handle);
			return v switch {
				null => null,
				JavaObject o => JavaVmCollections.Items (o),
				Array a => a.Cast<object> ().ToList (),
				_ => throw new InvalidCastException ("not a java.util.List: " + JavaVm.ClassOfValue (v).Name),
			};
		}

		internal static object ToJava<T> (T value) => JavaVm.FromManaged (value);

		internal static T FromJava<T> (object value) => (T) JavaVm.ToManaged (value, typeof (T));
	}

	/// <summary>java.util.List（ArrayList）の包み。</summary>
	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public partial class JavaList : Java.Lang.Object, IList {
		protected JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public JavaList () : base (JavaVm.ToHandle (JavaVmCollections.NewArrayList (Array.Empty<object> ())), JniHandleOwnership.DoNotTransfer) { }
		public JavaList (IEnumerable items) : base (JavaVm.ToHandle (JavaVmCollections.NewArrayList (items.Cast<object> ().Select (JavaVm.FromManaged))), JniHandleOwnership.DoNotTransfer) { }

		List<object> Items => JavaCollectionHelper.ListOf (Handle);

		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
			=> handle == IntPtr.Zero ? null : (IList) Java.Lang.Object.GetObject<JavaList> (handle, transfer);

		public static IntPtr ToLocalJniHandle (IList items)
			=> items == null ? IntPtr.Zero : items is JavaList jl ? jl.Handle : JavaVm.ToHandle (JavaVmCollections.NewArrayList (items.Cast<object> ().Select (JavaVm.FromManaged)));

		public object this [int index] {
			get => JavaCollectionHelper.FromJava<object> (Items [index]);
			set => Items [index] = JavaVm.FromManaged (value);
		}
		public int Count => Items.Count;
		public bool IsFixedSize => false;
		public bool IsReadOnly => false;
		public bool IsSynchronized => false;
		public object SyncRoot => this;
		public int Add (object value) { Items.Add (JavaVm.FromManaged (value)); return Items.Count - 1; }
		public void Clear () => Items.Clear ();
		public bool Contains (object value) => Items.Contains (JavaVm.FromManaged (value));
		public int IndexOf (object value) => Items.IndexOf (JavaVm.FromManaged (value));
		public void Insert (int index, object value) => Items.Insert (index, JavaVm.FromManaged (value));
		public void Remove (object value) => Items.Remove (JavaVm.FromManaged (value));
		public void RemoveAt (int index) => Items.RemoveAt (index);
		public void CopyTo (Array array, int index) { for (int i = 0; i < Count; i++) array.SetValue (this [i], index + i); }
		public IEnumerator GetEnumerator () { for (int i = 0; i < Count; i++) yield return this [i]; }
	}

	/// <summary>java.util.List の型付きの包み。</summary>
	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public partial class JavaList<T> : JavaList, IList<T> {
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public JavaList () { }
		public JavaList (IEnumerable<T> items) : base (items.ToList ()) { }

		List<object> Items => JavaCollectionHelper.ListOf (Handle);

		public static new IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			var peer = JavaVm.PeekPeer (handle);
			if (peer is IList<T> typed)
				return typed;
			return new JavaList<T> (handle, JniHandleOwnership.DoNotTransfer);
		}

		public static IntPtr ToLocalJniHandle (IList<T> items)
			=> items == null ? IntPtr.Zero : items is JavaList<T> jl ? jl.Handle : JavaVm.ToHandle (JavaVmCollections.NewArrayList (items.Select (i => JavaCollectionHelper.ToJava (i))));

		public new T this [int index] {
			get => JavaCollectionHelper.FromJava<T> (Items [index]);
			set => Items [index] = JavaCollectionHelper.ToJava (value);
		}
		public void Add (T item) => Items.Add (JavaCollectionHelper.ToJava (item));
		public bool Contains (T item) => Items.Contains (JavaCollectionHelper.ToJava (item));
		public void CopyTo (T[] array, int arrayIndex) { for (int i = 0; i < Count; i++) array [arrayIndex + i] = this [i]; }
		public int IndexOf (T item) => Items.IndexOf (JavaCollectionHelper.ToJava (item));
		public void Insert (int index, T item) => Items.Insert (index, JavaCollectionHelper.ToJava (item));
		public bool Remove (T item) => Items.Remove (JavaCollectionHelper.ToJava (item));
		public new IEnumerator<T> GetEnumerator () { for (int i = 0; i < Count; i++) yield return this [i]; }
	}

	/// <summary>java.util.Map（HashMap）の包み。</summary>
	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public partial class JavaDictionary : Java.Lang.Object, IDictionary {
		protected JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public JavaDictionary () : base (JavaVm.ToHandle (JavaVmCollections.NewHashMap (Array.Empty<KeyValuePair<object, object>> ())), JniHandleOwnership.DoNotTransfer) { }

		internal Dictionary<object, object> Map => JavaVmCollections.Entries (JavaVm.FromHandle (Handle));

		internal static IntPtr NewMap (IEnumerable<KeyValuePair<object, object>> entries)
			=> JavaVm.ToHandle (JavaVmCollections.NewHashMap (entries.Select (p => new KeyValuePair<object, object> (JavaVm.FromManaged (p.Key), JavaVm.FromManaged (p.Value)))));

		public static IDictionary FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
			=> handle == IntPtr.Zero ? null : (IDictionary) Java.Lang.Object.GetObject<JavaDictionary> (handle, transfer);

		public static IntPtr ToLocalJniHandle (IDictionary dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			if (dictionary is JavaDictionary jd)
				return jd.Handle;
			var entries = new List<KeyValuePair<object, object>> ();
			foreach (DictionaryEntry e in dictionary)
				entries.Add (new KeyValuePair<object, object> (e.Key, e.Value));
			return NewMap (entries);
		}

		public object this [object key] {
			get => Map.TryGetValue (JavaVm.FromManaged (key), out var v) ? JavaVm.ToManaged (v, typeof (object)) : null;
			set => Map [JavaVm.FromManaged (key)] = JavaVm.FromManaged (value);
		}
		/// <summary>
		/// Keys and Values are lists copied when read, so later changes to the map do not show in
		/// them, unlike Mono.Android, where JavaDictionary returns wrappers over the Java map's
		/// keySet() and values().
		/// </summary>
		public ICollection Keys => Map.Keys.Select (k => JavaVm.ToManaged (k, typeof (object))).ToList ();
		public ICollection Values => Map.Values.Select (k => JavaVm.ToManaged (k, typeof (object))).ToList ();
		public bool IsFixedSize => false;
		public bool IsReadOnly => false;
		public int Count => Map.Count;
		public bool IsSynchronized => false;
		public object SyncRoot => this;
		public void Add (object key, object value) => Map.Add (JavaVm.FromManaged (key), JavaVm.FromManaged (value));
		public void Clear () => Map.Clear ();
		public bool Contains (object key) => Map.ContainsKey (JavaVm.FromManaged (key));
		public void Remove (object key) => Map.Remove (JavaVm.FromManaged (key));
		public void CopyTo (Array array, int index)
		{
			foreach (DictionaryEntry e in this)
				array.SetValue (e, index++);
		}
		public IDictionaryEnumerator GetEnumerator ()
			=> Map.ToDictionary (p => JavaVm.ToManaged (p.Key, typeof (object)), p => JavaVm.ToManaged (p.Value, typeof (object))).GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}

	/// <summary>java.util.Map の型付きの包み。</summary>
	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public partial class JavaDictionary<K, V> : JavaDictionary, IDictionary<K, V> {
		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public JavaDictionary () { }

		public static new IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			var peer = JavaVm.PeekPeer (handle);
			if (peer is IDictionary<K, V> typed)
				return typed;
			return new JavaDictionary<K, V> (handle, JniHandleOwnership.DoNotTransfer);
		}

		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			if (dictionary is JavaDictionary jd)
				return jd.Handle;
			return NewMap (dictionary.Select (p => new KeyValuePair<object, object> (p.Key, p.Value)));
		}

		static object K2J (K key) => JavaVm.FromManaged (key);

		public V this [K key] {
			get => Map.TryGetValue (K2J (key), out var v) ? JavaCollectionHelper.FromJava<V> (v) : throw new KeyNotFoundException (key?.ToString ());
			set => Map [K2J (key)] = JavaVm.FromManaged (value);
		}
		public new ICollection<K> Keys => Map.Keys.Select (k => JavaCollectionHelper.FromJava<K> (k)).ToList ();
		public new ICollection<V> Values => Map.Values.Select (v => JavaCollectionHelper.FromJava<V> (v)).ToList ();
		public void Add (K key, V value) => Map.Add (K2J (key), JavaVm.FromManaged (value));
		public void Add (KeyValuePair<K, V> item) => Add (item.Key, item.Value);
		public bool Contains (KeyValuePair<K, V> item) => TryGetValue (item.Key, out var v) && Equals (v, item.Value);
		public bool ContainsKey (K key) => Map.ContainsKey (K2J (key));
		public void CopyTo (KeyValuePair<K, V>[] array, int arrayIndex) { foreach (var p in (IEnumerable<KeyValuePair<K, V>>) this) array [arrayIndex++] = p; }
		public bool Remove (K key) => Map.Remove (K2J (key));
		public bool Remove (KeyValuePair<K, V> item) => Contains (item) && Remove (item.Key);
		public bool TryGetValue (K key, out V value)
		{
			if (Map.TryGetValue (K2J (key), out var v)) {
				value = JavaCollectionHelper.FromJava<V> (v);
				return true;
			}
			value = default;
			return false;
		}
		IEnumerator<KeyValuePair<K, V>> IEnumerable<KeyValuePair<K, V>>.GetEnumerator ()
		{
			foreach (var p in Map.ToList ())
				yield return new KeyValuePair<K, V> (JavaCollectionHelper.FromJava<K> (p.Key), JavaCollectionHelper.FromJava<V> (p.Value));
		}
	}

	/// <summary>java.util.Set の包み（中身の写し）。</summary>
	public partial class JavaSet<T> : HashSet<T> {
		/// <summary>
		/// Each call builds a separate managed set from the Java contents, so adds and removes on
		/// it never reach Java, unlike Mono.Android, where JavaSet&lt;T&gt; wraps the Java set and
		/// reads and writes through JNI.
		/// </summary>
		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var items = JavaCollectionHelper.ListOf (handle);
			if (items == null)
				return null;
			var set = new JavaSet<T> ();
			foreach (var i in items)
				set.Add (JavaCollectionHelper.FromJava<T> (i));
			return set;
		}

		/// <summary>
		/// Java receives a new ArrayList of the items, duplicates included, where Mono.Android's
		/// JavaSet&lt;T&gt; builds a java.util.HashSet, so Java code gets a List here where it
		/// would get a Set on a device.
		/// </summary>
		public static IntPtr ToLocalJniHandle (ICollection<T> items)
			=> items == null ? IntPtr.Zero : JavaVm.ToHandle (JavaVmCollections.NewArrayList (items.Select (i => JavaCollectionHelper.ToJava (i))));
	}

	/// <summary>Java の配列の包み（中身の写し）。</summary>
	public partial class JavaArray<T> : List<T> {
		/// <summary>
		/// Writes to the returned list never reach the Java array, unlike Mono.Android, where
		/// JavaArray&lt;T&gt; wraps the array handle and its indexer reads and writes the Java
		/// elements.
		/// </summary>
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var items = JavaCollectionHelper.ListOf (handle);
			if (items == null)
				return null;
			var list = new JavaArray<T> ();
			foreach (var i in items)
				list.Add (JavaCollectionHelper.FromJava<T> (i));
			return list;
		}

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			if (typeof (T).IsPrimitive)
				return JavaVm.ToHandle (items.ToArray ());
			return JavaVm.ToHandle (items.Select (i => JavaCollectionHelper.ToJava (i)).ToArray ());
		}
	}

	/// <summary>Stream を java.io.InputStream として渡す（中身はバイト列の写し）。</summary>
	public static class InputStreamAdapter {
		/// <summary>
		/// The stream is read to its end inside this call, which moves its position, and Java then
		/// reads only those bytes, unlike Mono.Android, whose InputStreamAdapter wraps the Stream
		/// and reads from it as Java code asks for data.
		/// </summary>
		public static IntPtr ToLocalJniHandle (Stream value)
		{
			if (value == null)
				return IntPtr.Zero;
			var o = new JavaObject (JavaVm.DefineClass ("java/io/InputStream"));
			using (var ms = new MemoryStream ()) {
				value.CopyTo (ms);
				o.State = ms.ToArray ();
			}
			return JavaVm.ToHandle (o);
		}
	}
}
