// Java VM（JNI ランタイム）の代役。Java のオブジェクトは管理オブジェクトとして持ち、
// ハンドル表・ピア表・クラス表を持って、JNI クラス名とメソッドシグネチャで呼び出しを振り分ける。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Java.Interop {

	/// <summary>Java 側のメソッド実装。self は静的メソッドでは null。</summary>
	public delegate object JavaMethod (JavaObject self, object[] args);

	/// <summary>Java のクラス（代役）。メソッドは「名前.シグネチャ」で持つ。</summary>
	public sealed class JavaClass {
		public string Name { get; }
		public JavaClass Super { get; internal set; }
		public List<JavaClass> Interfaces { get; } = new List<JavaClass> ();
		public bool IsInterface { get; internal set; }
		/// <summary>管理側のサブクラス（ACW に当たる）のとき、その型。</summary>
		public Type ManagedType { get; internal set; }
		internal readonly Dictionary<string, JavaMethod> Methods = new Dictionary<string, JavaMethod> ();
		internal readonly Dictionary<string, Func<object>> StaticFieldInits = new Dictionary<string, Func<object>> ();
		internal readonly Dictionary<string, object> StaticFieldValues = new Dictionary<string, object> ();

		internal JavaClass (string name) { Name = name; }

		/// <summary>インスタンスメソッドまたは静的メソッドを登録する（コンストラクタは名前 "&lt;init&gt;"）。</summary>
		public JavaClass Method (string name, string signature, JavaMethod impl)
		{
			lock (JavaVm.Sync)
				Methods [name + "." + signature] = impl;
			return this;
		}

		/// <summary>コンストラクタを登録する。</summary>
		public JavaClass Ctor (string signature, Action<JavaObject, object[]> impl)
			=> Method ("<init>", signature, (s, a) => { impl (s, a); return null; });

		/// <summary>静的フィールドを登録する。値は最初に読まれたときに一度だけ作られる（同じ Java オブジェクトが返る）。</summary>
		public JavaClass StaticField (string name, string signature, Func<object> init)
		{
			lock (JavaVm.Sync)
				StaticFieldInits [name + "." + signature] = init;
			return this;
		}

		public bool IsAssignableTo (JavaClass other)
		{
			for (var c = this; c != null; c = c.Super) {
				// Array classes are modelled only as subclasses of java/lang/Object, so a String
				// array class is not assignable to the Object array class here, as it would be in
				// Java.
				if (c == other)
					return true;
				foreach (var i in c.Interfaces)
					if (i.IsAssignableTo (other))
						return true;
			}
			return false;
		}

		internal JavaMethod Find (string key)
		{
			for (var c = this; c != null; c = c.Super) {
				if (c.Methods.TryGetValue (key, out var m))
					return m;
			}
			// インターフェースの default メソッド
			for (var c = this; c != null; c = c.Super) {
				foreach (var i in c.Interfaces) {
					var m = i.Find (key);
					if (m != null)
						return m;
				}
			}
			return null;
		}

		public override string ToString () => Name;
	}

	/// <summary>Java 側のインスタンス（代役）。文字列・配列以外の Java オブジェクトはこれで表す。</summary>
	public sealed class JavaObject {
		public JavaClass Class { get; }
		/// <summary>Java のフィールド（名前で持つ）。</summary>
		public Dictionary<string, object> Fields { get; } = new Dictionary<string, object> ();
		/// <summary>SDK の代役が持つ内部状態（ArrayList の中身、HashMap の中身、装置など）。</summary>
		public object State { get; set; }
		/// <summary>管理側で作られたオブジェクト（リスナーなど）のとき、その管理オブジェクト。</summary>
		public IJavaObject ManagedPeer { get; internal set; }

		public JavaObject (JavaClass klass) { Class = klass; }

		public object this [string field] {
			get => Fields.TryGetValue (field, out var v) ? v : null;
			set => Fields [field] = value;
		}

		public override string ToString () => Class.Name + "@" + RuntimeHelpers.GetHashCode (this).ToString ("x");
	}

	/// <summary>Java 側で投げられた例外。JNI の境界で管理側の Throwable ピアに変わる。</summary>
	public sealed class JavaThrown : System.Exception {
		public JavaObject Throwable { get; }
		public JavaThrown (JavaObject throwable) : base (JavaVm.GetMessage (throwable)) { Throwable = throwable; }
	}

	/// <summary>
	/// Java VM の代役。ハンドル（IntPtr）と Java オブジェクト、Java オブジェクトと管理ピアの対応を持ち、
	/// JNI の呼び出しを登録された実装（SDK の代役）へ振り分ける。同じ Java オブジェクトには常に同じハンドル・同じピアが返る。
	/// </summary>
	public static class JavaVm {
		internal static readonly object Sync = new object ();

		static long nextHandle = 0x1000;
		static long nextId = 0x10000000;
		static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr> (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<IntPtr, IJavaObject> peers = new Dictionary<IntPtr, IJavaObject> ();
		static readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass> ();
		static readonly Dictionary<IntPtr, MemberId> memberIds = new Dictionary<IntPtr, MemberId> ();
		static readonly Dictionary<string, IntPtr> memberIdByKey = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<string, Type> managedTypes = new Dictionary<string, Type> ();
		static readonly Dictionary<Type, JavaClass> classOfType = new Dictionary<Type, JavaClass> ();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly> ();
		static readonly List<Converter<string, Type>> packageLookups = new List<Converter<string, Type>> ();
		static readonly List<Action> classLibraries = new List<Action> ();
		static bool loading;

		internal sealed class MemberId {
			public JavaClass Class;
			public string Name;
			public string Signature;
			public bool IsStatic;
			public string Key => Name + "." + Signature;
		}

		static JavaVm ()
		{
			JavaLangLibrary.Register ();
		}

		/// <summary>
		/// SDK の代役（クラス登録の処理）を加える。最初にクラスを探すときに一度だけ走る。
		/// </summary>
		public static void AddClassLibrary (Action register)
		{
			lock (Sync) {
				classLibraries.Add (register);
				if (loaded)
					register ();
			}
		}
		static bool loaded;

		static void EnsureLibraries ()
		{
			if (loaded || loading)
				return;
			loading = true;
			try {
				// 読み込み済みのアセンブリにある SDK の代役（[JavaClassLibrary] の付いた型の static Register()）を登録する
				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies ())
					ScanLibraries (asm);
				AppDomain.CurrentDomain.AssemblyLoad += (s, e) => { lock (Sync) ScanLibraries (e.LoadedAssembly); };
				foreach (var r in classLibraries.ToArray ())
					r ();
				loaded = true;
			} finally {
				loading = false;
			}
		}

		static readonly HashSet<Assembly> libScanned = new HashSet<Assembly> ();
		static void ScanLibraries (Assembly asm)
		{
			if (!libScanned.Add (asm) || asm.IsDynamic)
				return;
			if (!asm.GetReferencedAssemblies ().Any (n => n.Name == "Mono.Android") && asm != typeof (JavaVm).Assembly)
				return;
			Type[] types;
			try { types = asm.GetTypes (); } catch (ReflectionTypeLoadException e) { types = e.Types.Where (t => t != null).ToArray (); }
			foreach (var t in types) {
				if (t.GetCustomAttribute<JavaClassLibraryAttribute> () == null)
					continue;
				var m = t.GetMethod ("Register", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, Type.EmptyTypes, null);
				if (m == null)
					continue;
				if (loaded)
					m.Invoke (null, null);
				else
					classLibraries.Add (() => m.Invoke (null, null));
			}
		}

		// ---------------------------------------------------------------- クラス

		/// <summary>Java クラスを定義する（既にあればそれを返す）。新しいクラスの super を省くと java/lang/Object。</summary>
		public static JavaClass DefineClass (string name, string super = null, params string[] interfaces)
		{
			lock (Sync) {
				var c = GetOrCreate (name);
				if (super != null && name != "java/lang/Object")
					c.Super = GetOrCreate (super);
				foreach (var i in interfaces) {
					var ic = DefineInterface (i);
					if (!c.Interfaces.Contains (ic))
						c.Interfaces.Add (ic);
				}
				return c;
			}
		}

		static JavaClass GetOrCreate (string name)
		{
			if (!classes.TryGetValue (name, out var c)) {
				c = new JavaClass (name);
				classes [name] = c;
				if (name != "java/lang/Object")
					c.Super = GetOrCreate ("java/lang/Object");
			}
			return c;
		}

		/// <summary>Java のインターフェースを定義する。</summary>
		public static JavaClass DefineInterface (string name, params string[] extends)
		{
			lock (Sync) {
				if (!classes.TryGetValue (name, out var c)) {
					c = new JavaClass (name);
					classes [name] = c;
				}
				c.IsInterface = true;
				foreach (var i in extends) {
					var ic = DefineInterface (i);
					if (!c.Interfaces.Contains (ic))
						c.Interfaces.Add (ic);
				}
				return c;
			}
		}

		/// <summary>Java の enum を定義する。定数は静的フィールドになり、name()/ordinal()/toString() を持つ。</summary>
		public static JavaClass DefineEnum (string name, params string[] constants)
		{
			var c = DefineClass (name, "java/lang/Enum");
			for (int i = 0; i < constants.Length; i++) {
				var constName = constants [i];
				var ordinal = i;
				c.StaticField (constName, "L" + name + ";", () => {
					var o = new JavaObject (c);
					o ["name"] = constName;
					o ["ordinal"] = ordinal;
					return o;
				});
			}
			// The result is an object[] of enum objects, so ClassOfValue names it
			// [Ljava/lang/Object; rather than the enum's own array class that Java's values()
			// returns.
			c.Method ("values", "()[L" + name + ";", (s, a) => constants.Select (k => GetStatic (c, k)).ToArray ());
			c.Method ("valueOf", "(Ljava/lang/String;)L" + name + ";", (s, a) => {
				// A null name throws IllegalArgumentException here, where Java's valueOf throws
				// NullPointerException.
				if (!constants.Contains ((string) a [0]))
					throw Throw ("java/lang/IllegalArgumentException", "No enum constant " + name.Replace ('/', '.') + "." + a [0]);
				return GetStatic (c, (string) a [0]);
			});
			return c;
		}

		/// <summary>enum 定数（静的フィールド）を名前で取る。</summary>
		public static JavaObject GetStatic (JavaClass c, string constName)
			=> (JavaObject) GetStaticField (c, constName + ".L" + c.Name + ";");

		public static JavaClass FindClass (string name)
		{
			lock (Sync) {
				EnsureLibraries ();
				if (classes.TryGetValue (name, out var c))
					return c;
				// 管理側に束縛（[Register]）だけがあるクラスは、メソッドを持たないクラスとして作る
				var t = GetManagedType (name);
				if (t != null)
					return ClassOf (t);
				throw Throw ("java/lang/NoClassDefFoundError", name);
			}
		}

		public static bool TryFindClass (string name, out JavaClass c)
		{
			lock (Sync) {
				EnsureLibraries ();
				return classes.TryGetValue (name, out c);
			}
		}

		/// <summary>Java オブジェクトの実行時クラス。</summary>
		public static JavaClass ClassOfValue (object value)
		{
			switch (value) {
			case JavaObject o: return o.Class;
			case string _: return DefineClass ("java/lang/String");
			case JavaClass _: return DefineClass ("java/lang/Class");
			// Nested arrays and arrays of any element type other than the listed primitives and
			// strings get the name [Ljava/lang/Object;, so an int[][] is [Ljava/lang/Object; here
			// rather than Java's [[I.
			case Array a: return DefineClass ("[" + JniTypeOf (a.GetType ().GetElementType ()));
			default: return DefineClass ("java/lang/Object");
			}
		}

		static string JniTypeOf (Type t)
		{
			if (t == typeof (byte) || t == typeof (sbyte)) return "B";
			if (t == typeof (int)) return "I";
			if (t == typeof (long)) return "J";
			if (t == typeof (bool)) return "Z";
			if (t == typeof (short)) return "S";
			if (t == typeof (char)) return "C";
			if (t == typeof (float)) return "F";
			if (t == typeof (double)) return "D";
			if (t == typeof (string)) return "Ljava/lang/String;";
			return "Ljava/lang/Object;";
		}

		// ---------------------------------------------------------------- 管理型との対応

		/// <summary>JNI クラス名に [Register] された管理型を探す（見つからなければ null）。</summary>
		public static Type GetManagedType (string javaName)
		{
			lock (Sync) {
				if (managedTypes.TryGetValue (javaName, out var t))
					return t;
				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies ())
					ScanTypes (asm);
				if (managedTypes.TryGetValue (javaName, out t))
					return t;
				foreach (var l in packageLookups) {
					t = l (javaName);
					if (t != null) {
						managedTypes [javaName] = t;
						return t;
					}
				}
				return null;
			}
		}

		internal static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			lock (Sync)
				packageLookups.AddRange (lookups);
		}

		static void ScanTypes (Assembly asm)
		{
			if (!scanned.Add (asm) || asm.IsDynamic)
				return;
			if (asm != typeof (JavaVm).Assembly && !asm.GetReferencedAssemblies ().Any (n => n.Name == "Mono.Android"))
				return;
			Type[] types;
			try { types = asm.GetTypes (); } catch (ReflectionTypeLoadException e) { types = e.Types.Where (x => x != null).ToArray (); }
			foreach (var t in types) {
				if (t.Name.EndsWith ("Invoker", StringComparison.Ordinal) || t.ContainsGenericParameters)
					continue;
				var r = t.GetCustomAttribute<RegisterAttribute> (false);
				if (r == null || !(typeof (IJavaObject).IsAssignableFrom (t)))
					continue;
				// 同じ名前を二つの型が持つとき（インターフェースと定数クラスなど）はクラスを優先する
				if (managedTypes.TryGetValue (r.Name, out var prev) && !prev.IsInterface)
					continue;
				managedTypes [r.Name] = t;
			}
		}

		/// <summary>管理型に当たる Java クラス。[Register] が無い型（アプリのサブクラス）には合成したクラスを作る。</summary>
		public static JavaClass ClassOf (Type type)
		{
			lock (Sync) {
				if (classOfType.TryGetValue (type, out var c))
					return c;
				var r = type.GetCustomAttribute<RegisterAttribute> (false);
				if (r != null && r.DoNotGenerateAcw) {
					bool known = classes.ContainsKey (r.Name);
					c = type.IsInterface ? DefineInterface (r.Name) : DefineClass (r.Name);
					if (!known && !type.IsInterface && r.Name != "java/lang/Object" && type.BaseType != null && typeof (IJavaObject).IsAssignableFrom (type.BaseType))
						c.Super = ClassOf (type.BaseType);
				} else if (type.IsInterface) {
					c = DefineInterface (r?.Name ?? type.FullName.Replace ('.', '/'));
				} else {
					// The name is crc64/ followed by the full type name with dots as slashes and
					// plus signs as underscores, so the nested type A.B+C becomes crc64/A/B_C,
					// while Xamarin.Android puts a hash of the namespace after crc64.
					var name = r?.Name ?? "crc64/" + type.FullName.Replace ('.', '/').Replace ('+', '_');
					var baseClass = type.BaseType != null && typeof (IJavaObject).IsAssignableFrom (type.BaseType) ? ClassOf (type.BaseType) : DefineClass ("java/lang/Object");
					c = DefineClass (name, baseClass.Name);
					c.ManagedType = type;
					foreach (var i in type.GetInterfaces ()) {
						var ir = i.GetCustomAttribute<RegisterAttribute> (false);
						if (ir != null && typeof (IJavaObject).IsAssignableFrom (i)) {
							var ic = DefineInterface (ir.Name);
							if (!c.Interfaces.Contains (ic))
								c.Interfaces.Add (ic);
						}
					}
				}
				classOfType [type] = c;
				return c;
			}
		}

		// ---------------------------------------------------------------- ハンドルとピア

		/// <summary>Java オブジェクトのハンドル。null は IntPtr.Zero。同じオブジェクトには同じハンドルを返す。</summary>
		public static IntPtr ToHandle (object javaValue)
		{
			if (javaValue == null)
				return IntPtr.Zero;
			lock (Sync) {
				if (handles.TryGetValue (javaValue, out var h))
					return h;
				// Handles here are global: each value keeps one handle, and stays reachable, for
				// the life of the process, since nothing removes it from these tables, whereas JNI
				// hands out local references that are freed when the native frame returns and may
				// differ for the same object.
				h = new IntPtr (nextHandle += 8);
				handles [javaValue] = h;
				objects [h] = javaValue;
				return h;
			}
		}

		/// <summary>ハンドルの指す Java オブジェクト。</summary>
		public static object FromHandle (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (Sync) {
				if (objects.TryGetValue (handle, out var v))
					return v;
			}
			throw new InvalidOperationException ("JNI ERROR: invalid handle 0x" + handle.ToString ("x"));
		}

		/// <summary>管理オブジェクトに当たる Java オブジェクト（ピアのハンドルから）。</summary>
		public static object ToJava (IJavaObject peer) => peer == null ? null : FromHandle (peer.Handle);

		internal static void SetPeer (IntPtr handle, IJavaObject peer)
		{
			if (handle == IntPtr.Zero)
				return;
			lock (Sync) {
				// 既により具体的な型のピアがあるときは置き換えない（同じ Java オブジェクトには同じピア）
				if (peers.TryGetValue (handle, out var old) && old != peer && old.GetType () != peer.GetType () && peer.GetType ().IsInstanceOfType (old))
					return;
				peers [handle] = peer;
			}
		}

		/// <summary>ハンドルに既にある管理ピア（無ければ null）。</summary>
		public static IJavaObject PeekPeer (IntPtr handle)
		{
			lock (Sync)
				return peers.TryGetValue (handle, out var p) ? p : null;
		}

		internal static void RemovePeer (IntPtr handle, IJavaObject peer)
		{
			lock (Sync) {
				if (peers.TryGetValue (handle, out var old) && old == peer)
					peers.Remove (handle);
			}
		}

		/// <summary>ハンドルに当たる管理ピア。既にあればそれ（同じ Java オブジェクトには同じピア）、無ければ Java クラスから型を選んで作る。</summary>
		public static IJavaObject GetPeer (IntPtr handle, Type target)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (Sync) {
				var value = FromHandle (handle);
				if (peers.TryGetValue (handle, out var peer) && target.IsInstanceOfType (peer))
					return peer;
				if (value is JavaObject jo && jo.ManagedPeer != null && target.IsInstanceOfType (jo.ManagedPeer))
					return jo.ManagedPeer;
				var type = ChoosePeerType (ClassOfValue (value), target);
				var created = CreatePeer (type, handle);
				peers [handle] = created;
				return created;
			}
		}

		static Type ChoosePeerType (JavaClass klass, Type target)
		{
			for (var c = klass; c != null; c = c.Super) {
				var t = c.ManagedType ?? GetManagedType (c.Name);
				if (t != null && target.IsAssignableFrom (t) && !t.IsInterface)
					return t.IsAbstract ? InvokerOf (t) ?? t : t;
			}
			if (target.IsInterface || target.IsAbstract)
				return InvokerOf (target) ?? throw new InvalidCastException ("No invoker for " + target.FullName + " (" + klass.Name + ")");
			return target;
		}

		/// <summary>インターフェース・抽象クラスの Invoker（[Register] の第 3 引数、無ければ「型名 + Invoker」）。</summary>
		static Type InvokerOf (Type t)
		{
			if (t.IsGenericType)
				return null;
			var connector = t.GetCustomAttribute<RegisterAttribute> (false)?.Connector;
			if (!string.IsNullOrEmpty (connector)) {
				var named = t.Assembly.GetType (connector.Split (',') [0].Trim ().Replace ('/', '+'));
				if (named != null && !named.IsInterface && !named.IsAbstract)
					return named;
			}
			return t.Assembly.GetType (t.FullName + "Invoker");
		}

		static IJavaObject CreatePeer (Type type, IntPtr handle)
		{
			var ctor = type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
			if (ctor == null)
				throw new NotSupportedException ("Unable to activate instance of type " + type.FullName + " from native handle 0x" + handle.ToString ("x"));
			return (IJavaObject) ctor.Invoke (new object [] { handle, JniHandleOwnership.DoNotTransfer });
		}

		/// <summary>管理側で作られた Java.Lang.Object（リスナーなど）に、Java オブジェクトとハンドルを与える。</summary>
		internal static IntPtr CreateManagedBacked (IJavaObject peer)
		{
			var o = new JavaObject (ClassOf (peer.GetType ())) { ManagedPeer = peer };
			var h = ToHandle (o);
			lock (Sync)
				peers [h] = peer;
			return h;
		}

		// ---------------------------------------------------------------- 呼び出し

		/// <summary>Java の例外を作る（throw JavaVm.Throw(...) と使う）。</summary>
		public static JavaThrown Throw (string className, string message)
		{
			var c = TryFindClassNoLoad (className) ?? DefineClass (className, "java/lang/Throwable");
			var t = new JavaObject (c);
			t ["message"] = message;
			return new JavaThrown (t);
		}

		static JavaClass TryFindClassNoLoad (string name)
		{
			lock (Sync)
				return classes.TryGetValue (name, out var c) ? c : null;
		}

		internal static string GetMessage (JavaObject throwable) => throwable ["message"] as string;

		/// <summary>
		/// メソッドを呼ぶ。virtual なら self の実行時クラスから、そうでなければ declaring から探す。
		/// 登録された実装が無く、self が管理側のオブジェクトなら、[Register] の付いた管理メソッドへ渡す（Java からのコールバック）。
		/// </summary>
		public static object Call (JavaClass declaring, string name, string signature, object self, bool isVirtual, object[] args)
		{
			var key = name + "." + signature;
			JavaMethod m;
			lock (Sync) {
				EnsureLibraries ();
				var start = isVirtual && self != null ? ClassOfValue (self) : declaring;
				m = start?.Find (key);
				if (m == null && declaring != null && start != declaring)
					m = declaring.Find (key);
			}
			if (m != null)
				return m (self as JavaObject, args);
			if (self is JavaObject jo && jo.ManagedPeer != null)
				return CallManaged (jo.ManagedPeer, name, signature, args);
			throw Throw ("java/lang/NoSuchMethodError", (declaring?.Name ?? ClassOfValue (self).Name) + "." + name + signature);
		}

		/// <summary>SDK の代役から Java オブジェクトのメソッドを呼ぶ（リスナーへの通知など）。</summary>
		public static object CallMethod (object self, string name, string signature, params object[] args)
			=> Call (ClassOfValue (self), name, signature, self, true, args);

		/// <summary>SDK の代役から静的メソッドを呼ぶ。</summary>
		public static object CallStatic (string className, string name, string signature, params object[] args)
			=> Call (FindClass (className), name, signature, null, false, args);

		/// <summary>新しい Java オブジェクトを作り、コンストラクタを走らせる。</summary>
		public static JavaObject New (string className, string signature, params object[] args)
		{
			var o = new JavaObject (FindClass (className));
			Construct (o, o.Class, signature, args);
			return o;
		}

		internal static void Construct (object self, JavaClass klass, string signature, object[] args)
		{
			JavaMethod m;
			lock (Sync)
				m = klass.Find ("<init>." + signature);
			if (m != null) {
				m (self as JavaObject, args);
				return;
			}
			// An unregistered ()V constructor succeeds and does nothing, so any class, even an
			// interface, can be created through New, whereas Java allows this only for a class
			// with an accessible no-argument constructor.
			if (signature == "()V")
				return;
			throw Throw ("java/lang/NoSuchMethodError", klass.Name + ".<init>" + signature);
		}

		static object CallManaged (IJavaObject peer, string name, string signature, object[] args)
		{
			var method = FindRegisteredMethod (peer.GetType (), name, signature);
			if (method == null)
				throw Throw ("java/lang/AbstractMethodError", ClassOfValue (ToJava (peer)).Name + "." + name + signature);
			var ps = method.GetParameters ();
			var margs = new object [ps.Length];
			for (int i = 0; i < ps.Length; i++)
				margs [i] = ToManaged (args [i], ps [i].ParameterType);
			object result;
			try {
				result = method.Invoke (peer, margs);
			} catch (TargetInvocationException e) when (e.InnerException != null) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			return FromManaged (result);
		}

		static MethodInfo FindRegisteredMethod (Type type, string name, string signature)
		{
			foreach (var t in new [] { type }.Concat (type.GetInterfaces ())) {
				for (var b = t; b != null; b = b.BaseType) {
					foreach (var m in b.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						// プロパティの [Register] はアクセサーに付いている
						var r = m.GetCustomAttribute<RegisterAttribute> (false);
						if (r != null && r.Name == name && r.Signature == signature)
							return m;
					}
					if (t.IsInterface)
						break;
				}
			}
			return null;
		}

		/// <summary>Java の値を管理側の型に変える（文字列、プリミティブ、ピア）。</summary>
		public static object ToManaged (object javaValue, Type type)
		{
			if (javaValue == null)
				return null;
			if (type == typeof (string) || type == typeof (object) && javaValue is string)
				return javaValue as string ?? javaValue.ToString ();
			if (type.IsPrimitive)
				return Convert.ChangeType (javaValue, type);
			if (type.IsArray && javaValue is Array)
				return javaValue;
			if (typeof (IJavaObject).IsAssignableFrom (type) || type == typeof (object))
				return GetPeer (ToHandle (javaValue), type == typeof (object) ? typeof (Java.Lang.Object) : type);
			return javaValue;
		}

		/// <summary>管理側の値を Java の値に変える。</summary>
		public static object FromManaged (object value)
		{
			switch (value) {
			case null: return null;
			case IJavaObject p: return ToJava (p);
			default: return value;
			}
		}

		// ---------------------------------------------------------------- 引数の読み書き

		/// <summary>メソッドシグネチャの引数の型（JNI 表記）を並べる。</summary>
		public static List<string> ParameterTypes (string signature)
		{
			var list = new List<string> ();
			int i = signature.IndexOf ('(') + 1;
			while (i < signature.Length && signature [i] != ')') {
				int start = i;
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				i++;
				list.Add (signature.Substring (start, i - start));
			}
			return list;
		}

		public static string ReturnType (string signature) => signature.Substring (signature.IndexOf (')') + 1);

		internal static unsafe object[] ReadArgs (string signature, JniArgumentValue* args)
		{
			var types = ParameterTypes (signature);
			var result = new object [types.Count];
			for (int i = 0; i < types.Count; i++) {
				if (args == null)
					throw new ArgumentNullException (nameof (args), signature);
				var a = args [i];
				result [i] = types [i] [0] switch {
					'Z' => a.z,
					'B' => a.b,
					'C' => a.c,
					'S' => a.s,
					'I' => a.i,
					'J' => a.j,
					'F' => a.f,
					'D' => a.d,
					_ => FromHandle (a.l),
				};
			}
			return result;
		}

		/// <summary>メソッドID（GetMethodID などの戻り値）。</summary>
		internal static IntPtr GetMemberId (JavaClass klass, string name, string signature, bool isStatic)
		{
			lock (Sync) {
				// Any name and signature get an id whether or not a class defines them; a real
				// GetMethodID fails at lookup with NoSuchMethodError, while here a missing method
				// fails only when Call runs.
				var key = klass.Name + "|" + name + "." + signature + "|" + isStatic;
				if (memberIdByKey.TryGetValue (key, out var id))
					return id;
				id = new IntPtr (nextId += 8);
				memberIdByKey [key] = id;
				memberIds [id] = new MemberId { Class = klass, Name = name, Signature = signature, IsStatic = isStatic };
				return id;
			}
		}

		internal static MemberId GetMember (IntPtr id)
		{
			lock (Sync) {
				if (memberIds.TryGetValue (id, out var m))
					return m;
			}
			throw new InvalidOperationException ("JNI ERROR: invalid member id 0x" + id.ToString ("x"));
		}

		// ---------------------------------------------------------------- フィールド

		public static object GetStaticField (JavaClass klass, string key)
		{
			Func<object> init = null;
			lock (Sync) {
				EnsureLibraries ();
				for (var c = klass; c != null; c = c.Super) {
					if (c.StaticFieldValues.TryGetValue (key, out var v))
						return v;
					if (c.StaticFieldInits.TryGetValue (key, out init)) {
						v = init ();
						c.StaticFieldValues [key] = v;
						return v;
					}
				}
			}
			throw Throw ("java/lang/NoSuchFieldError", klass.Name + "." + key);
		}

		public static void SetStaticField (JavaClass klass, string key, object value)
		{
			// The value is stored on klass itself even when a superclass holds the field, and
			// GetStaticField checks klass first, so the write shadows the superclass value only
			// for reads through klass; Java has one field shared by both.
			lock (Sync)
				klass.StaticFieldValues [key] = value;
		}

		public static object GetField (object self, string name)
		{
			// An unknown field name reads as null here, and SetField stores any name, because
			// objects keep fields in a dictionary; a real VM fails with NoSuchFieldError at
			// GetFieldID for a field the class does not declare.
			if (self is JavaObject o)
				return o [name];
			throw Throw ("java/lang/NoSuchFieldError", ClassOfValue (self).Name + "." + name);
		}

		public static void SetField (object self, string name, object value)
		{
			if (self is JavaObject o) {
				o [name] = value;
				return;
			}
			throw Throw ("java/lang/NoSuchFieldError", ClassOfValue (self).Name + "." + name);
		}

		/// <summary>Java の例外を、その Java クラスに当たる管理側の Throwable にして投げる。</summary>
		internal static System.Exception ToManagedException (JavaThrown e)
		{
			var peer = GetPeer (ToHandle (e.Throwable), typeof (Java.Lang.Throwable));
			return (System.Exception) peer;
		}

		/// <summary>JNI の境界で Java の例外を管理側の例外に変えて呼ぶ。</summary>
		internal static T Boundary<T> (Func<T> call)
		{
			// Java code here signals errors by throwing JavaThrown, which this turns into the
			// managed Throwable peer, whereas real JNI leaves a pending exception for the caller
			// to check.
			try {
				return call ();
			} catch (JavaThrown e) {
				throw ToManagedException (e);
			}
		}

		/// <summary>Java の toString()。</summary>
		public static string JavaToString (object value)
		{
			switch (value) {
			case null: return null;
			case string s: return s;
			case JavaObject o: return (string) CallMethod (o, "toString", "()Ljava/lang/String;");
			// Java prints an interface as interface x.y, but here every JavaClass, interfaces
			// included, prints as class x.y.
			case JavaClass c: return "class " + c.Name.Replace ('/', '.');
			default: return value.ToString ();
			}
		}

		/// <summary>java.lang.Object.toString() の既定（クラス名@ハッシュ）。</summary>
		public static string JavaToStringDefault (JavaObject o)
			=> o.Class.Name.Replace ('/', '.') + "@" + RuntimeHelpers.GetHashCode (o).ToString ("x");
	}

	/// <summary>SDK の代役を示す。付いた型の static Register() が、最初の Java 呼び出しの前に一度だけ呼ばれる。</summary>
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class JavaClassLibraryAttribute : Attribute {
	}
}
