// Java.Lang.Object と Java.Lang.Throwable（Java のオブジェクト・例外の管理ピア）の代役。ハンドルとピアは Java VM の代役（JavaVm）が持つ。
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang {

	/// <summary>Java のオブジェクトの管理ピア。</summary>
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IJavaPeerable, IDisposable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		IntPtr handle;

		/// <summary>管理側で Java のオブジェクトを作る（アプリのサブクラス、リスナーなど）。</summary>
		public Object ()
		{
			handle = JavaVm.CreateManagedBacked (this);
		}

		/// <summary>既にある Java のオブジェクトを包む。IntPtr.Zero なら何も作らない（束縛のコンストラクタが後で作る）。</summary>
		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		public JniObjectReference PeerReference => new JniObjectReference (handle, JniObjectReferenceType.Global);

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => typeof (Object);

		/// <summary>Java のクラス。</summary>
		public Java.Lang.Class Class => GetObject<Java.Lang.Class> (JNIEnv.GetObjectClass (handle), JniHandleOwnership.TransferLocalRef);

		/// <summary>
		/// The transfer mode is ignored: the handle is stored as given and the peer is registered
		/// with JavaVm. Mono.Android instead turns a transferred local reference into a global one
		/// and deletes the local.
		/// </summary>
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value == IntPtr.Zero)
				return;
			if (JavaVm.FromHandle (value) is JavaObject jo && jo.Class.ManagedType != null && jo.ManagedPeer == null)
				jo.ManagedPeer = this;
			JavaVm.SetPeer (value, this);
		}

		public void Dispose ()
		{
			Dispose (true);
			if (handle != IntPtr.Zero)
				JavaVm.RemovePeer (handle, this);
			handle = IntPtr.Zero;
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
		}

		public override string ToString ()
			=> handle == IntPtr.Zero ? base.ToString () : JavaVm.Boundary (() => JavaVm.JavaToString (JavaVm.FromHandle (handle)));

		/// <summary>
		/// The transfer argument is ignored here, while Mono.Android deletes a local reference
		/// passed with TransferLocalRef once it has been wrapped.
		/// </summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> (T) JavaVm.GetPeer (handle, typeof (T));

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> (T) JavaVm.GetPeer (handle, typeof (T));

		public static IJavaObject GetObject (IntPtr handle, JniHandleOwnership transfer, Type type = null)
			=> JavaVm.GetPeer (handle, type ?? typeof (Object));

		public static IJavaObject GetObject (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer)
			=> JavaVm.GetPeer (handle, typeof (Object));
	}

	/// <summary>Java の例外の管理ピア（System.Exception として投げられる）。</summary>
	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));

		IntPtr handle;

		public Throwable ()
		{
			handle = JavaVm.CreateManagedBacked (this);
		}

		public Throwable (string message) : base (message)
		{
			handle = JavaVm.CreateManagedBacked (this);
			((JavaObject) JavaVm.FromHandle (handle)) ["message"] = message;
		}

		public Throwable (string message, Throwable cause) : base (message, cause)
		{
			handle = JavaVm.CreateManagedBacked (this);
			var o = (JavaObject) JavaVm.FromHandle (handle);
			o ["message"] = message;
			o ["cause"] = JavaVm.ToJava (cause);
		}

		public Throwable (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		public JniObjectReference PeerReference => new JniObjectReference (handle, JniObjectReferenceType.Global);

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => typeof (Throwable);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value == IntPtr.Zero)
				return;
			if (JavaVm.FromHandle (value) is JavaObject jo && jo.Class.ManagedType != null && jo.ManagedPeer == null)
				jo.ManagedPeer = this;
			JavaVm.SetPeer (value, this);
		}

		/// <summary>Java の getMessage()。</summary>
		public override string Message
			=> JavaVm.FromHandle (handle) is JavaObject o ? o ["message"] as string : base.Message;

		/// <summary>
		/// Message above reads the message field of the backing object directly instead of calling
		/// Java getMessage() as Mono.Android does, and Cause below reads the cause field the same
		/// way. LocalizedMessage just returns Message here, where Mono.Android calls
		/// getLocalizedMessage().
		/// </summary>
		public virtual string LocalizedMessage => Message;

		public Throwable Cause => handle == IntPtr.Zero ? null : (Throwable) JavaVm.ToManaged (JavaVm.GetField (JavaVm.FromHandle (handle), "cause"), typeof (Throwable));

		public void Dispose ()
		{
			Dispose (true);
			if (handle != IntPtr.Zero)
				JavaVm.RemovePeer (handle, this);
			handle = IntPtr.Zero;
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
		}

		public override string ToString ()
			=> handle == IntPtr.Zero ? base.ToString () : JavaVm.Boundary (() => JavaVm.JavaToString (JavaVm.FromHandle (handle)));
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public partial class Exception : Throwable {
		public Exception () { }
		public Exception (string message) : base (message) { }
		public Exception (string message, Throwable cause) : base (message, cause) { }
		protected Exception (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public partial class RuntimeException : Exception {
		public RuntimeException () { }
		public RuntimeException (string message) : base (message) { }
		public RuntimeException (string message, Throwable cause) : base (message, cause) { }
		protected RuntimeException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/lang/Error", DoNotGenerateAcw = true)]
	public partial class Error : Throwable {
		public Error () { }
		public Error (string message) : base (message) { }
		protected Error (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
	public partial class IllegalArgumentException : RuntimeException {
		public IllegalArgumentException () { }
		public IllegalArgumentException (string message) : base (message) { }
		protected IllegalArgumentException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
	public partial class IllegalStateException : RuntimeException {
		public IllegalStateException () { }
		public IllegalStateException (string message) : base (message) { }
		protected IllegalStateException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/lang/NoSuchMethodError", DoNotGenerateAcw = true)]
	public partial class NoSuchMethodError : Error {
		public NoSuchMethodError () { }
		public NoSuchMethodError (string message) : base (message) { }
		protected NoSuchMethodError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	/// <summary>Java の enum の管理ピア。</summary>
	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public partial class Enum : Object {
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public string Name () => (string) JavaVm.Boundary (() => JavaVm.CallMethod (JavaVm.FromHandle (Handle), "name", "()Ljava/lang/String;"));

		public int Ordinal () => Convert.ToInt32 (JavaVm.Boundary (() => JavaVm.CallMethod (JavaVm.FromHandle (Handle), "ordinal", "()I")));
	}

	/// <summary>Java のクラスオブジェクト。</summary>
	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed partial class Class : Object {
		internal Class (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>Java のクラス名（パッケージは . 区切り）。</summary>
		public string Name => (JavaVm.FromHandle (Handle) as JavaClass)?.Name.Replace ('/', '.');

		/// <summary>
		/// This keeps the text after the last '.' or '$', so "java.util.Map$Entry" gives "Entry".
		/// For an anonymous class such as "a.B$1" it gives "1", where Java's getSimpleName gives an
		/// empty string.
		/// </summary>
		public string SimpleName {
			get {
				var n = Name;
				return n?.Substring (n.LastIndexOfAny (new [] { '.', '$' }) + 1);
			}
		}

		public static Class ForName (string className)
			=> GetObject<Class> (JNIEnv.FindClass (className.Replace ('.', '/')), JniHandleOwnership.TransferLocalRef);

		public static Class FromType (Type type) => GetObject<Class> (JNIEnv.FindClass (type), JniHandleOwnership.TransferLocalRef);
	}

	[Register ("java/lang/Runnable", "", "Java.Lang.IRunnableInvoker")]
	public partial interface IRunnable : IJavaObject, IJavaPeerable {
		[Register ("run", "()V", "GetRunHandler:Java.Lang.IRunnableInvoker, Mono.Android")]
		void Run ();
	}

	[Register ("java/lang/Runnable", DoNotGenerateAcw = true)]
	internal sealed class IRunnableInvoker : Object, IRunnable {
		public IRunnableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public void Run () => JavaVm.Boundary (() => JavaVm.CallMethod (JavaVm.FromHandle (Handle), "run", "()V"));
	}

	/// <summary>Action を Java の Runnable として渡す。</summary>
	public sealed partial class Runnable : Object, IRunnable {
		readonly Action handler;
		public Runnable (Action handler) { this.handler = handler; }
		public void Run () => handler?.Invoke ();
	}
}
