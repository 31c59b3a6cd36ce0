// Java.Interop（JniPeerMembers・JniObjectReference・JniArgumentValue など）の代役。呼び出しは Java VM の代役（JavaVm）へ渡す。
using System;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop {

	public enum JniObjectReferenceType {
		Invalid = 0,
		Local = 1,
		Global = 2,
		WeakGlobal = 3,
	}

	/// <summary>JNI のオブジェクト参照。</summary>
	public struct JniObjectReference {
		public IntPtr Handle { get; }
		public JniObjectReferenceType Type { get; }
		public bool IsValid => Handle != IntPtr.Zero;

		public JniObjectReference (IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
		{
			Handle = handle;
			Type = handle == IntPtr.Zero ? JniObjectReferenceType.Invalid : type;
		}

		public override string ToString () => "0x" + Handle.ToString ("x") + "/" + Type;
	}

	/// <summary>JNI の引数（jvalue の共用体）。</summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue {
		[FieldOffset (0)] internal bool z;
		[FieldOffset (0)] internal sbyte b;
		[FieldOffset (0)] internal char c;
		[FieldOffset (0)] internal short s;
		[FieldOffset (0)] internal int i;
		[FieldOffset (0)] internal long j;
		[FieldOffset (0)] internal float f;
		[FieldOffset (0)] internal double d;
		[FieldOffset (0)] internal IntPtr l;

		public JniArgumentValue (bool value) : this () { z = value; }
		public JniArgumentValue (sbyte value) : this () { b = value; }
		public JniArgumentValue (char value) : this () { c = value; }
		public JniArgumentValue (short value) : this () { s = value; }
		public JniArgumentValue (int value) : this () { i = value; }
		public JniArgumentValue (long value) : this () { j = value; }
		public JniArgumentValue (float value) : this () { f = value; }
		public JniArgumentValue (double value) : this () { d = value; }
		public JniArgumentValue (IntPtr value) : this () { l = value; }
		public JniArgumentValue (JniObjectReference value) : this () { l = value.Handle; }
		public JniArgumentValue (IJavaPeerable value) : this () { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }
	}

	/// <summary>Java のオブジェクトに対応する管理ピア。</summary>
	public interface IJavaPeerable : IDisposable {
		JniPeerMembers JniPeerMembers { get; }
		JniObjectReference PeerReference { get; }
	}

	/// <summary>JNI の型（クラス参照）。</summary>
	public sealed class JniType {
		public string Name { get; }
		JniObjectReference peer;

		/// <summary>
		/// The class is not looked up here: PeerReference finds it on first read and keeps the
		/// reference, while Java.Interop's JniType looks the class up in its constructor and fails
		/// there for an unknown name.
		/// </summary>
		public JniType (string name) { Name = name; }

		/// <summary>クラスオブジェクトの参照（class_ref）。</summary>
		public JniObjectReference PeerReference {
			get {
				if (!peer.IsValid)
					peer = new JniObjectReference (JavaVm.ToHandle (JavaVm.FindClass (Name)), JniObjectReferenceType.Global);
				return peer;
			}
		}
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
	public sealed class JavaTypeParametersAttribute : Attribute {
		public string[] TypeParameters { get; }
		public JavaTypeParametersAttribute (string[] typeParameters) { TypeParameters = typeParameters; }
	}

	/// <summary>束縛クラスのメンバー呼び出し。エンコードされたメンバー名（"name.(sig)R"）で Java VM の代役に渡す。</summary>
	public class JniPeerMembers {
		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public bool IsInterface { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType) : this (jniPeerTypeName, managedPeerType, false) { }

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			IsInterface = isInterface;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			InstanceFields = new JniInstanceFields (this);
			StaticFields = new JniStaticFields (this);
		}

		internal JavaClass Class => JavaVm.FindClass (JniPeerTypeName);

		internal static void Split (string encodedMember, out string name, out string signature)
		{
			int dot = encodedMember.IndexOf ('.');
			name = encodedMember.Substring (0, dot);
			signature = encodedMember.Substring (dot + 1);
		}

		internal static object Self (IJavaPeerable self)
			=> self == null ? throw new ArgumentNullException (nameof (self)) : JavaVm.FromHandle (self.PeerReference.Handle);

		internal static JniObjectReference Ref (object value)
			=> new JniObjectReference (JavaVm.ToHandle (value), JniObjectReferenceType.Local);

		public sealed class JniInstanceMethods {
			readonly JniPeerMembers members;
			internal JniInstanceMethods (JniPeerMembers members) { this.members = members; }

			/// <summary>
			/// Each call resolves the method through JavaVm by name and signature, while
			/// Java.Interop caches the resolved method per encoded member.
			/// </summary>
			unsafe object Invoke (string encodedMember, IJavaPeerable self, JniArgumentValue* args, bool isVirtual)
			{
				Split (encodedMember, out var name, out var sig);
				var a = JavaVm.ReadArgs (sig, args);
				var s = Self (self);
				return JavaVm.Boundary (() => JavaVm.Call (members.Class, name, sig, s, isVirtual, a));
			}

			/// <summary>Java オブジェクトを確保する（コンストラクタはまだ走らない）。</summary>
			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				// The constructor signature and arguments go unused here, while Java.Interop uses
				// the signature to find the constructor. Only an object of the class is made; a
				// declaringType other than the bound one gets its class through JavaVm. The
				// constructor runs only when FinishCreateInstance is called afterwards.
				var klass = declaringType == members.ManagedPeerType ? members.Class : JavaVm.ClassOf (declaringType);
				return Ref (new JavaObject (klass));
			}

			/// <summary>コンストラクタを走らせる。</summary>
			public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
			{
				var a = JavaVm.ReadArgs (constructorSignature, parameters);
				var s = Self (self);
				JavaVm.Boundary (() => { JavaVm.Construct (s, members.Class, constructorSignature, a); return 0; });
			}

			public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Ref (Invoke (encodedMember, self, parameters, true));
			public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Invoke (encodedMember, self, parameters, true);
			public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool) Invoke (encodedMember, self, parameters, true);
			public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt32 (Invoke (encodedMember, self, parameters, true));
			public unsafe long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt64 (Invoke (encodedMember, self, parameters, true));
			public unsafe float InvokeVirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToSingle (Invoke (encodedMember, self, parameters, true));
			public unsafe double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToDouble (Invoke (encodedMember, self, parameters, true));

			public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Ref (Invoke (encodedMember, self, parameters, true));
			public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Invoke (encodedMember, self, parameters, true);
			public unsafe bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool) Invoke (encodedMember, self, parameters, true);
			public unsafe int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt32 (Invoke (encodedMember, self, parameters, true));
			public unsafe long InvokeAbstractInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt64 (Invoke (encodedMember, self, parameters, true));

			public unsafe JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Ref (Invoke (encodedMember, self, parameters, false));
			public unsafe void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Invoke (encodedMember, self, parameters, false);
			public unsafe bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool) Invoke (encodedMember, self, parameters, false);
			public unsafe int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt32 (Invoke (encodedMember, self, parameters, false));
			public unsafe long InvokeNonvirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt64 (Invoke (encodedMember, self, parameters, false));
		}

		public sealed class JniStaticMethods {
			readonly JniPeerMembers members;
			internal JniStaticMethods (JniPeerMembers members) { this.members = members; }

			unsafe object Invoke (string encodedMember, JniArgumentValue* args)
			{
				Split (encodedMember, out var name, out var sig);
				var a = JavaVm.ReadArgs (sig, args);
				return JavaVm.Boundary (() => JavaVm.Call (members.Class, name, sig, null, false, a));
			}

			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) => Ref (Invoke (encodedMember, parameters));
			public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) => Invoke (encodedMember, parameters);
			public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => (bool) Invoke (encodedMember, parameters);
			public unsafe int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) => Convert.ToInt32 (Invoke (encodedMember, parameters));
			public unsafe long InvokeInt64Method (string encodedMember, JniArgumentValue* parameters) => Convert.ToInt64 (Invoke (encodedMember, parameters));
		}

		public sealed class JniInstanceFields {
			readonly JniPeerMembers members;
			internal JniInstanceFields (JniPeerMembers members) { this.members = members; }

			/// <summary>
			/// Only the part before the first dot is kept, so "count.I" is looked up as "count" and
			/// the type is ignored. Java.Interop resolves a field by both its name and its JNI
			/// type.
			/// </summary>
			static string FieldName (string encodedMember) => encodedMember.Substring (0, encodedMember.IndexOf ('.'));
			object Get (string encodedMember, IJavaPeerable self) => JavaVm.Boundary (() => JavaVm.GetField (Self (self), FieldName (encodedMember)));
			void Set (string encodedMember, IJavaPeerable self, object value) => JavaVm.Boundary (() => { JavaVm.SetField (Self (self), FieldName (encodedMember), value); return 0; });

			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => Ref (Get (encodedMember, self));
			public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => Get (encodedMember, self) is bool b && b;
			public int GetInt32Value (string encodedMember, IJavaPeerable self) => Convert.ToInt32 (Get (encodedMember, self) ?? 0);
			public long GetInt64Value (string encodedMember, IJavaPeerable self) => Convert.ToInt64 (Get (encodedMember, self) ?? 0L);
			public float GetSingleValue (string encodedMember, IJavaPeerable self) => Convert.ToSingle (Get (encodedMember, self) ?? 0f);
			public double GetDoubleValue (string encodedMember, IJavaPeerable self) => Convert.ToDouble (Get (encodedMember, self) ?? 0d);

			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) => Set (encodedMember, self, JavaVm.FromHandle (value.Handle));
			public void SetValue (string encodedMember, IJavaPeerable self, bool value) => Set (encodedMember, self, value);
			public void SetValue (string encodedMember, IJavaPeerable self, int value) => Set (encodedMember, self, value);
			public void SetValue (string encodedMember, IJavaPeerable self, long value) => Set (encodedMember, self, value);
			public void SetValue (string encodedMember, IJavaPeerable self, float value) => Set (encodedMember, self, value);
			public void SetValue (string encodedMember, IJavaPeerable self, double value) => Set (encodedMember, self, value);
		}

		public sealed class JniStaticFields {
			readonly JniPeerMembers members;
			internal JniStaticFields (JniPeerMembers members) { this.members = members; }

			object Get (string encodedMember) => JavaVm.Boundary (() => JavaVm.GetStaticField (members.Class, encodedMember));

			public JniObjectReference GetObjectValue (string encodedMember) => Ref (Get (encodedMember));
			public bool GetBooleanValue (string encodedMember) => (bool) Get (encodedMember);
			public int GetInt32Value (string encodedMember) => Convert.ToInt32 (Get (encodedMember));
			public long GetInt64Value (string encodedMember) => Convert.ToInt64 (Get (encodedMember));
			public void SetValue (string encodedMember, JniObjectReference value) => JavaVm.SetStaticField (members.Class, encodedMember, JavaVm.FromHandle (value.Handle));
			public void SetValue (string encodedMember, int value) => JavaVm.SetStaticField (members.Class, encodedMember, value);
		}
	}

	/// <summary>Java のクラス名と管理型の対応表（__TypeRegistrations が使う）。</summary>
	public static class TypeManager {
		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			var prefix = javaType + ":";
			foreach (var m in mappings)
				if (m.StartsWith (prefix, StringComparison.Ordinal))
					return m.Substring (prefix.Length);
			return null;
		}

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
			=> JavaVm.RegisterPackages (packages, lookups);
	}
}
