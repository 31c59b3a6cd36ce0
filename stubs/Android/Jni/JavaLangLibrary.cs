// java.lang / java.util の基本クラス（Object, Throwable, Enum, Integer, ArrayList, HashMap）の代役。Java VM の代役に登録する。
using System;
using System.Collections.Generic;
using System.Linq;

namespace Java.Interop {

	static class JavaLangLibrary {
		internal static void Register ()
		{
			var obj = JavaVm.DefineClass ("java/lang/Object", null);
			// Java's Object.toString appends the hex of the virtual hashCode(), while
			// JavaToStringDefault always uses the identity hash, even for a class that registers
			// its own hashCode.
			obj.Method ("toString", "()Ljava/lang/String;", (s, a) => JavaVm.JavaToStringDefault (s));
			obj.Method ("hashCode", "()I", (s, a) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (s));
			obj.Method ("equals", "(Ljava/lang/Object;)Z", (s, a) => ReferenceEquals (s, a [0]));

			JavaVm.DefineClass ("java/lang/String");
			JavaVm.DefineClass ("java/lang/Class");

			var throwable = JavaVm.DefineClass ("java/lang/Throwable");
			throwable.Ctor ("()V", (s, a) => { });
			throwable.Ctor ("(Ljava/lang/String;)V", (s, a) => s ["message"] = a [0]);
			throwable.Method ("getMessage", "()Ljava/lang/String;", (s, a) => s ["message"]);
			throwable.Method ("toString", "()Ljava/lang/String;", (s, a) => {
				var name = s.Class.Name.Replace ('/', '.');
				return s ["message"] is string m ? name + ": " + m : name;
			});
			JavaVm.DefineClass ("java/lang/Exception", "java/lang/Throwable");
			JavaVm.DefineClass ("java/lang/RuntimeException", "java/lang/Exception");
			JavaVm.DefineClass ("java/lang/IllegalArgumentException", "java/lang/RuntimeException");
			JavaVm.DefineClass ("java/lang/IllegalStateException", "java/lang/RuntimeException");
			JavaVm.DefineClass ("java/lang/NullPointerException", "java/lang/RuntimeException");
			JavaVm.DefineClass ("java/lang/Error", "java/lang/Throwable");
			JavaVm.DefineClass ("java/lang/LinkageError", "java/lang/Error");
			JavaVm.DefineClass ("java/lang/NoClassDefFoundError", "java/lang/LinkageError");
			JavaVm.DefineClass ("java/lang/IncompatibleClassChangeError", "java/lang/LinkageError");
			JavaVm.DefineClass ("java/lang/NoSuchMethodError", "java/lang/IncompatibleClassChangeError");
			JavaVm.DefineClass ("java/lang/NoSuchFieldError", "java/lang/IncompatibleClassChangeError");
			JavaVm.DefineClass ("java/lang/AbstractMethodError", "java/lang/IncompatibleClassChangeError");

			var en = JavaVm.DefineClass ("java/lang/Enum");
			en.Method ("name", "()Ljava/lang/String;", (s, a) => s ["name"]);
			en.Method ("ordinal", "()I", (s, a) => s ["ordinal"]);
			en.Method ("toString", "()Ljava/lang/String;", (s, a) => s ["name"]);

			JavaVm.DefineInterface ("java/lang/Runnable");
			JavaVm.DefineClass ("java/lang/Number");
			// Integer registers no equals or hashCode, so two Integers of the same value are
			// unequal here, also as HashMap keys, where Java compares them by value.
			var integer = JavaVm.DefineClass ("java/lang/Integer", "java/lang/Number");
			integer.Ctor ("(I)V", (s, a) => s ["value"] = a [0]);
			integer.Method ("intValue", "()I", (s, a) => s ["value"]);
			integer.Method ("toString", "()Ljava/lang/String;", (s, a) => s ["value"].ToString ());
			integer.Method ("valueOf", "(I)Ljava/lang/Integer;", (s, a) => NewInteger ((int) a [0]));

			var list = JavaVm.DefineClass ("java/util/ArrayList", "java/lang/Object", "java/util/List");
			JavaVm.DefineInterface ("java/util/List", "java/util/Collection");
			list.Ctor ("()V", (s, a) => s.State = new List<object> ());
			list.Method ("size", "()I", (s, a) => ListOf (s).Count);
			// An index out of range throws .NET's ArgumentOutOfRangeException here, not a Java
			// IndexOutOfBoundsException.
			list.Method ("get", "(I)Ljava/lang/Object;", (s, a) => ListOf (s) [(int) a [0]]);
			list.Method ("add", "(Ljava/lang/Object;)Z", (s, a) => { ListOf (s).Add (a [0]); return true; });

			var map = JavaVm.DefineClass ("java/util/HashMap", "java/lang/Object", "java/util/Map");
			JavaVm.DefineInterface ("java/util/Map");
			map.Ctor ("()V", (s, a) => s.State = new Dictionary<object, object> ());
			map.Method ("size", "()I", (s, a) => MapOf (s).Count);
			// A null key throws ArgumentNullException here, while Java's HashMap accepts null
			// keys.
			map.Method ("get", "(Ljava/lang/Object;)Ljava/lang/Object;", (s, a) => MapOf (s).TryGetValue (a [0], out var v) ? v : null);
			map.Method ("put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", (s, a) => {
				MapOf (s).TryGetValue (a [0], out var old);
				MapOf (s) [a [0]] = a [1];
				return old;
			});
			// HashSet registers nothing of its own, so beyond Object's toString, hashCode and
			// equals, a call such as add throws NoSuchMethodError, and the no-argument constructor
			// does nothing.
			JavaVm.DefineClass ("java/util/HashSet", "java/lang/Object", "java/util/Set");
		}

		internal static JavaObject NewInteger (int value)
		{
			var o = new JavaObject (JavaVm.FindClass ("java/lang/Integer"));
			o ["value"] = value;
			return o;
		}

		internal static List<object> ListOf (JavaObject o) => (List<object>) (o.State ??= new List<object> ());
		internal static Dictionary<object, object> MapOf (JavaObject o) => (Dictionary<object, object>) (o.State ??= new Dictionary<object, object> ());
	}

	public static partial class JavaVmCollections {
		/// <summary>Java の ArrayList を作る。</summary>
		public static JavaObject NewArrayList (IEnumerable<object> items)
		{
			var o = new JavaObject (JavaVm.FindClass ("java/util/ArrayList"));
			o.State = items.ToList ();
			return o;
		}

		/// <summary>Java の HashMap を作る。</summary>
		public static JavaObject NewHashMap (IEnumerable<KeyValuePair<object, object>> items)
		{
			var o = new JavaObject (JavaVm.FindClass ("java/util/HashMap"));
			o.State = items.ToDictionary (p => p.Key, p => p.Value);
			return o;
		}

		/// <summary>Java の java.lang.Integer を作る。</summary>
		public static JavaObject NewInteger (int value) => JavaLangLibrary.NewInteger (value);

		/// <summary>Java の List の中身（ArrayList など）。</summary>
		public static List<object> Items (object javaList) => javaList is JavaObject o ? JavaLangLibrary.ListOf (o) : null;

		/// <summary>Java の Map の中身。</summary>
		public static Dictionary<object, object> Entries (object javaMap) => javaMap is JavaObject o ? JavaLangLibrary.MapOf (o) : null;
	}
}
