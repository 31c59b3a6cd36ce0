// Android.Runtime（JNIEnv・JValue・RegisterAttribute・IJavaObject など）の代役。呼び出しは Java VM の代役（JavaVm）へ渡す。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime {

	/// <summary>Java のオブジェクトを指す管理ピア。</summary>
	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
		DoNotRegister = 16,
	}

	/// <summary>管理型・メンバーを Java のクラス・メソッドに対応づける。</summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Constructor | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute {
		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }

		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class GeneratedEnumAttribute : Attribute {
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed class IntDefinitionAttribute : Attribute {
		public string ConstantMember { get; set; }
		public IntDefinitionAttribute (string constantMember) { ConstantMember = constantMember; }
	}

	/// <summary>JNI の引数（jvalue の共用体）。JniArgumentValue と同じ並び。</summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue {
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] sbyte b;
		[FieldOffset (0)] char c;
		[FieldOffset (0)] short s;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] float f;
		[FieldOffset (0)] double d;
		[FieldOffset (0)] IntPtr l;

		public static JValue Zero = new JValue (IntPtr.Zero);

		public JValue (bool value) : this () { z = value; }
		public JValue (sbyte value) : this () { b = value; }
		public JValue (char value) : this () { c = value; }
		public JValue (short value) : this () { s = value; }
		public JValue (int value) : this () { i = value; }
		public JValue (long value) : this () { j = value; }
		public JValue (float value) : this () { f = value; }
		public JValue (double value) : this () { d = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
	}

	/// <summary>Mono.Android の JniPeerMembers。</summary>
	public class XAPeerMembers : JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) { }
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface) : base (jniPeerTypeName, managedPeerType, isInterface) { }
	}

	/// <summary>Java からのコールバック用デリゲートを作る。代役では Java から直接管理メソッドを呼ぶので、渡されたものを返す。</summary>
	public static class JNINativeWrapper {
		/// <summary>
		/// Because the delegate is returned unchanged, an exception it throws is not caught on the
		/// way back to Java, unlike Mono.Android, whose wrapper catches it and hands it to the
		/// runtime's unhandled-exception handling.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class Extensions {
		/// <summary>同じ Java オブジェクトを別の束縛型として見る。</summary>
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject
		{
			if (instance == null)
				return null;
			if (instance is TResult r)
				return r;
			return (TResult) JavaVm.GetPeer (instance.Handle, typeof (TResult));
		}
	}

	/// <summary>JNI の関数（旧来の束縛が使う形）。</summary>
	public static class JNIEnv {
		/// <summary>
		/// This is a fixed nonzero value in this stub, unlike Mono.Android, where it is the JNIEnv
		/// pointer of the calling thread.
		/// </summary>
		public static IntPtr Handle => new IntPtr (1);

		static JavaClass ClassOfHandle (IntPtr klass)
			=> JavaVm.FromHandle (klass) as JavaClass ?? throw new ArgumentException ("not a class handle", nameof (klass));

		// ---------------------------------------------------------------- クラス・ID

		public static IntPtr FindClass (string classname) => JavaVm.Boundary (() => JavaVm.ToHandle (JavaVm.FindClass (classname)));

		public static IntPtr FindClass (string className, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle != IntPtr.Zero)
				return cachedJniClassHandle;
			return cachedJniClassHandle = FindClass (className);
		}

		public static IntPtr FindClass (Type type) => JavaVm.ToHandle (JavaVm.ClassOf (type));

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => JavaVm.GetMemberId (ClassOfHandle (kls), name, signature, false);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => JavaVm.GetMemberId (ClassOfHandle (kls), name, signature, true);
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => JavaVm.GetMemberId (ClassOfHandle (kls), name, signature, false);
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => JavaVm.GetMemberId (ClassOfHandle (kls), name, signature, true);

		public static IntPtr GetObjectClass (IntPtr jobject) => JavaVm.ToHandle (JavaVm.ClassOfValue (JavaVm.FromHandle (jobject)));

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
			=> obj != IntPtr.Zero && JavaVm.ClassOfValue (JavaVm.FromHandle (obj)).IsAssignableTo (ClassOfHandle (clazz));

		public static string GetClassNameFromInstance (IntPtr jobject) => JavaVm.ClassOfValue (JavaVm.FromHandle (jobject)).Name;

		public static string GetJniName (Type type) => JavaVm.ClassOf (type).Name;

		// ---------------------------------------------------------------- 参照

		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;
		/// <summary>
		/// NewGlobalRef and NewLocalRef give back the handle passed in, whereas JNI returns a new
		/// reference with its own value, so handles that compare equal here may differ on a device.
		/// </summary>
		public static IntPtr NewLocalRef (IntPtr jobject) => jobject;
		// 代役ではハンドルは Java オブジェクトが生きている間ずっと同じ値を保つ（同じオブジェクトに同じピア）ので、参照の解放では何もしない
		public static void DeleteLocalRef (IntPtr jobject) { }
		public static void DeleteGlobalRef (IntPtr jobject) { }
		public static void DeleteWeakGlobalRef (IntPtr jobject) { }

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
		public static IntPtr ToJniHandle (IJavaObject value) => ToLocalJniHandle (value);

		// ---------------------------------------------------------------- 文字列・配列

		public static IntPtr NewString (string text) => JavaVm.ToHandle (text == null ? null : new string (text.AsSpan ()));
		public static IntPtr NewString (char[] text, int length) => text == null ? IntPtr.Zero : JavaVm.ToHandle (new string (text, 0, length));

		public static string GetString (IntPtr value, JniHandleOwnership transfer) => JavaVm.FromHandle (value) as string;

		public static IntPtr NewArray (byte[] array) => JavaVm.ToHandle (array?.Clone ());
		public static IntPtr NewArray (int[] array) => JavaVm.ToHandle (array?.Clone ());
		public static IntPtr NewArray (long[] array) => JavaVm.ToHandle (array?.Clone ());
		public static IntPtr NewArray (string[] array) => JavaVm.ToHandle (array?.Clone ());
		public static IntPtr NewArray<T> (T[] array)
			=> array == null ? IntPtr.Zero : JavaVm.ToHandle (array.Select (e => JavaVm.FromManaged (e)).ToArray ());

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var value = JavaVm.FromHandle (array_ptr);
			if (value == null)
				return null;
			var src = (Array) value;
			var result = Array.CreateInstance (element_type, src.Length);
			for (int i = 0; i < src.Length; i++)
				result.SetValue (JavaVm.ToManaged (src.GetValue (i), element_type), i);
			return result;
		}

		public static T[] GetArray<T> (IntPtr array_ptr) => (T[]) GetArray (array_ptr, JniHandleOwnership.DoNotTransfer, typeof (T));

		/// <summary>
		/// Only the shorter of the two lengths is copied, and a null array on either side makes the
		/// copy do nothing, unlike Mono.Android, which copies the managed array's full length
		/// through a JNI array-region call and fails when the Java array is shorter or the managed
		/// array is null.
		/// </summary>
		static void Copy (Array src, Array dest, Type elementType)
		{
			if (src == null || dest == null)
				return;
			for (int i = 0; i < Math.Min (src.Length, dest.Length); i++)
				dest.SetValue (elementType == null ? src.GetValue (i) : JavaVm.ToManaged (src.GetValue (i), elementType), i);
		}

		public static void CopyArray (IntPtr src, byte[] dest) => Copy ((Array) JavaVm.FromHandle (src), dest, null);
		public static void CopyArray (byte[] src, IntPtr dest) => Copy (src, (Array) JavaVm.FromHandle (dest), null);
		public static void CopyArray (IntPtr src, int[] dest) => Copy ((Array) JavaVm.FromHandle (src), dest, null);
		public static void CopyArray (int[] src, IntPtr dest) => Copy (src, (Array) JavaVm.FromHandle (dest), null);
		public static void CopyArray (IntPtr src, string[] dest) => Copy ((Array) JavaVm.FromHandle (src), dest, typeof (string));
		public static void CopyArray (string[] src, IntPtr dest) => Copy (src, (Array) JavaVm.FromHandle (dest), null);
		public static void CopyArray<T> (IntPtr src, T[] dest) => Copy ((Array) JavaVm.FromHandle (src), dest, typeof (T));
		public static void CopyArray<T> (T[] src, IntPtr dest)
		{
			var d = (Array) JavaVm.FromHandle (dest);
			if (src == null || d == null)
				return;
			for (int i = 0; i < Math.Min (src.Length, d.Length); i++)
				d.SetValue (JavaVm.FromManaged (src [i]), i);
		}

		// ---------------------------------------------------------------- インスタンス生成

		static unsafe object[] Args (string signature, JValue* args) => JavaVm.ReadArgs (signature, (JniArgumentValue*) args);

		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters)
			=> JavaVm.ToHandle (new JavaObject (JavaVm.ClassOf (type)));
		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue[] constructorParameters)
			=> JavaVm.ToHandle (new JavaObject (JavaVm.ClassOf (type)));
		public static unsafe IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
			=> JavaVm.ToHandle (new JavaObject (ClassOfHandle (jclass)));
		public static unsafe IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
			=> JavaVm.ToHandle (new JavaObject (ClassOfHandle (jclass)));

		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
		{
			var self = JavaVm.FromHandle (instance);
			var a = Args (jniCtorSignature, constructorParameters);
			JavaVm.Boundary (() => { JavaVm.Construct (self, JavaVm.ClassOfValue (self), jniCtorSignature, a); return 0; });
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				FinishCreateInstance (instance, jniCtorSignature, p);
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
			var m = JavaVm.GetMember (constructorId);
			var self = JavaVm.FromHandle (instance);
			var a = Args (m.Signature, constructorParameters);
			JavaVm.Boundary (() => { JavaVm.Construct (self, ClassOfHandle (jclass), m.Signature, a); return 0; });
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				FinishCreateInstance (instance, jclass, constructorId, p);
		}

		public static unsafe IntPtr CreateInstance (IntPtr jclass, string signature, params JValue[] constructorParameters)
		{
			var h = JavaVm.ToHandle (new JavaObject (ClassOfHandle (jclass)));
			FinishCreateInstance (h, signature, constructorParameters);
			return h;
		}

		public static unsafe IntPtr CreateInstance (string jniClassName, string signature, params JValue[] constructorParameters)
			=> CreateInstance (FindClass (jniClassName), signature, constructorParameters);

		public static unsafe IntPtr CreateInstance (Type type, string signature, params JValue[] constructorParameters)
		{
			var h = StartCreateInstance (type, signature, constructorParameters);
			FinishCreateInstance (h, signature, constructorParameters);
			return h;
		}

		// ---------------------------------------------------------------- メソッド呼び出し

		static unsafe object Invoke (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* args, bool isVirtual)
		{
			var m = JavaVm.GetMember (jmethod);
			var self = m.IsStatic ? null : JavaVm.FromHandle (jobject);
			if (!m.IsStatic && self == null)
				throw new ArgumentNullException ("jobject", "JNI call on a null object: " + m.Class.Name + "." + m.Key);
			var declaring = jclass != IntPtr.Zero ? ClassOfHandle (jclass) : m.Class;
			var a = Args (m.Signature, args);
			return JavaVm.Boundary (() => JavaVm.Call (declaring, m.Name, m.Signature, self, isVirtual, a));
		}

		static unsafe object InvokeArray (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue[] args, bool isVirtual)
		{
			fixed (JValue* p = args)
				return Invoke (jobject, jclass, jmethod, p, isVirtual);
		}

		static int I (object v) => Convert.ToInt32 (v);
		static long J (object v) => Convert.ToInt64 (v);
		static bool Z (object v) => (bool) v;

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => JavaVm.ToHandle (Invoke (jobject, IntPtr.Zero, jmethod, null, true));
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaVm.ToHandle (Invoke (jobject, IntPtr.Zero, jmethod, parms, true));
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => JavaVm.ToHandle (InvokeArray (jobject, IntPtr.Zero, jmethod, parms, true));
		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod) => Invoke (jobject, IntPtr.Zero, jmethod, null, true);
		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Invoke (jobject, IntPtr.Zero, jmethod, parms, true);
		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => InvokeArray (jobject, IntPtr.Zero, jmethod, parms, true);
		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod) => I (Invoke (jobject, IntPtr.Zero, jmethod, null, true));
		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => I (Invoke (jobject, IntPtr.Zero, jmethod, parms, true));
		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => I (InvokeArray (jobject, IntPtr.Zero, jmethod, parms, true));
		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => Z (Invoke (jobject, IntPtr.Zero, jmethod, null, true));
		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Z (Invoke (jobject, IntPtr.Zero, jmethod, parms, true));
		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Z (InvokeArray (jobject, IntPtr.Zero, jmethod, parms, true));
		public static unsafe long CallLongMethod (IntPtr jobject, IntPtr jmethod) => J (Invoke (jobject, IntPtr.Zero, jmethod, null, true));
		public static unsafe long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => J (Invoke (jobject, IntPtr.Zero, jmethod, parms, true));
		public static unsafe long CallLongMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => J (InvokeArray (jobject, IntPtr.Zero, jmethod, parms, true));

		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => JavaVm.ToHandle (Invoke (jobject, jclass, jmethod, null, false));
		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => JavaVm.ToHandle (Invoke (jobject, jclass, jmethod, parms, false));
		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => JavaVm.ToHandle (InvokeArray (jobject, jclass, jmethod, parms, false));
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Invoke (jobject, jclass, jmethod, null, false);
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Invoke (jobject, jclass, jmethod, parms, false);
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => InvokeArray (jobject, jclass, jmethod, parms, false);
		public static unsafe int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => I (Invoke (jobject, jclass, jmethod, null, false));
		public static unsafe int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => I (Invoke (jobject, jclass, jmethod, parms, false));
		public static unsafe int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => I (InvokeArray (jobject, jclass, jmethod, parms, false));
		public static unsafe bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Z (Invoke (jobject, jclass, jmethod, null, false));
		public static unsafe bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Z (Invoke (jobject, jclass, jmethod, parms, false));
		public static unsafe bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Z (InvokeArray (jobject, jclass, jmethod, parms, false));
		public static unsafe long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => J (Invoke (jobject, jclass, jmethod, null, false));
		public static unsafe long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => J (Invoke (jobject, jclass, jmethod, parms, false));
		public static unsafe long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => J (InvokeArray (jobject, jclass, jmethod, parms, false));

		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) => JavaVm.ToHandle (Invoke (IntPtr.Zero, jclass, jmethod, null, false));
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => JavaVm.ToHandle (Invoke (IntPtr.Zero, jclass, jmethod, parms, false));
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => JavaVm.ToHandle (InvokeArray (IntPtr.Zero, jclass, jmethod, parms, false));
		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod) => Invoke (IntPtr.Zero, jclass, jmethod, null, false);
		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => Invoke (IntPtr.Zero, jclass, jmethod, parms, false);
		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => InvokeArray (IntPtr.Zero, jclass, jmethod, parms, false);
		public static unsafe int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod) => I (Invoke (IntPtr.Zero, jclass, jmethod, null, false));
		public static unsafe int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => I (Invoke (IntPtr.Zero, jclass, jmethod, parms, false));
		public static unsafe int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => I (InvokeArray (IntPtr.Zero, jclass, jmethod, parms, false));
		public static unsafe bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod) => Z (Invoke (IntPtr.Zero, jclass, jmethod, null, false));
		public static unsafe bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => Z (Invoke (IntPtr.Zero, jclass, jmethod, parms, false));
		public static unsafe bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Z (InvokeArray (IntPtr.Zero, jclass, jmethod, parms, false));

		// ---------------------------------------------------------------- フィールド

		static object GetFieldValue (IntPtr jobject, IntPtr jfieldID)
		{
			var m = JavaVm.GetMember (jfieldID);
			return JavaVm.Boundary (() => JavaVm.GetField (JavaVm.FromHandle (jobject), m.Name));
		}

		static void SetFieldValue (IntPtr jobject, IntPtr jfieldID, object value)
		{
			var m = JavaVm.GetMember (jfieldID);
			JavaVm.Boundary (() => { JavaVm.SetField (JavaVm.FromHandle (jobject), m.Name, value); return 0; });
		}

		static object GetStaticFieldValue (IntPtr jclass, IntPtr jfieldID)
		{
			var m = JavaVm.GetMember (jfieldID);
			return JavaVm.Boundary (() => JavaVm.GetStaticField (m.Class, m.Key));
		}

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) => JavaVm.ToHandle (GetFieldValue (jobject, jfieldID));
		public static bool GetBooleanField (IntPtr jobject, IntPtr jfieldID) => GetFieldValue (jobject, jfieldID) is bool b && b;
		public static int GetIntField (IntPtr jobject, IntPtr jfieldID) => Convert.ToInt32 (GetFieldValue (jobject, jfieldID) ?? 0);
		public static long GetLongField (IntPtr jobject, IntPtr jfieldID) => Convert.ToInt64 (GetFieldValue (jobject, jfieldID) ?? 0L);
		public static float GetFloatField (IntPtr jobject, IntPtr jfieldID) => Convert.ToSingle (GetFieldValue (jobject, jfieldID) ?? 0f);
		public static double GetDoubleField (IntPtr jobject, IntPtr jfieldID) => Convert.ToDouble (GetFieldValue (jobject, jfieldID) ?? 0d);

		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) => SetFieldValue (jobject, jfieldID, JavaVm.FromHandle (val));
		public static void SetField (IntPtr jobject, IntPtr jfieldID, bool val) => SetFieldValue (jobject, jfieldID, val);
		public static void SetField (IntPtr jobject, IntPtr jfieldID, int val) => SetFieldValue (jobject, jfieldID, val);
		public static void SetField (IntPtr jobject, IntPtr jfieldID, long val) => SetFieldValue (jobject, jfieldID, val);
		public static void SetField (IntPtr jobject, IntPtr jfieldID, float val) => SetFieldValue (jobject, jfieldID, val);
		public static void SetField (IntPtr jobject, IntPtr jfieldID, double val) => SetFieldValue (jobject, jfieldID, val);

		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) => JavaVm.ToHandle (GetStaticFieldValue (jclass, jfieldID));
		public static int GetStaticIntField (IntPtr jclass, IntPtr jfieldID) => Convert.ToInt32 (GetStaticFieldValue (jclass, jfieldID));
		public static bool GetStaticBooleanField (IntPtr jclass, IntPtr jfieldID) => (bool) GetStaticFieldValue (jclass, jfieldID);
		public static long GetStaticLongField (IntPtr jclass, IntPtr jfieldID) => Convert.ToInt64 (GetStaticFieldValue (jclass, jfieldID));
	}
}
