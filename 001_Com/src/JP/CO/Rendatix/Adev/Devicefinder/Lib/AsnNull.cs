/*
 * Binds the Java ASN null type, another AsnObject subclass. It can be created empty, or from a
 * .NET Stream and a length, with the stream wrapped as a java.io.InputStream only for the duration
 * of the Java constructor call. ToString forwards to Java, and n_ToString lets Java reach a
 * managed override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace JP.CO.Rendatix.Adev.Devicefinder.Lib;

[global::Android.Runtime.Register ("jp/co/rendatix/adev/devicefinder/lib/AsnNull", DoNotGenerateAcw = true)]
public partial class AsnNull : global::JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnObject {
	internal new static nint class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override nint ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java reference; the transfer value decides whether this peer takes over
	/// ownership.
	/// </summary>
	protected AsnNull (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe AsnNull ()
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Returns early when the object is being bound to an existing Java instance.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		// The peer is registered by SetHandle before the Java constructor runs in
		// FinishCreateInstance.
		var __id = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
		SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	[global::Android.Runtime.Register (".ctor", "(Ljava/io/InputStream;I)V", "")]
	public unsafe AsnNull (global::System.IO.Stream @in, int len)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		global::System.IntPtr native_in0;
		// The stream is exposed to Java through a local reference that lives only as long as this
		// constructor call.
		native_in0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (@in);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_in0);
			__args [1] = new JniArgumentValue (len);
			var __id = _members.InstanceMethods.StartCreateInstance ("(Ljava/io/InputStream;I)V", ((object) this).GetType (), __args);
			SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/io/InputStream;I)V", this, __args);
		} finally {
			// Freed in finally even if the constructor throws; the stream itself stays reachable
			// through GC.KeepAlive until then.
			JNIEnv.DeleteLocalRef (native_in0);
			GC.KeepAlive (@in);
		}
	}

	static Delegate? cb_toString;
#pragma warning disable 0169
	static Delegate GetToStringHandler ()
	{
		if (cb_toString == null)
			cb_toString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToString);
		return cb_toString;
	}

	static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnNull> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Converts the managed ToString result into a new Java string, returned as the Java
		// toString value.
		return JNIEnv.NewString (__this.ToString ());
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='AsnNull']/method[@name='toString' and count(parameter)=0]"
	[global::Android.Runtime.Register ("toString", "()Ljava/lang/String;", "GetToStringHandler")]
	public override unsafe string? ToString ()
	{
		const string __id = "toString.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
		// A null from Java becomes a null string, and the local reference is released here.
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	/// <summary>
	/// Lookup table for AsnNull, covering both constructor signatures and toString used above.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("jp/co/rendatix/adev/devicefinder/lib/AsnNull", typeof (AsnNull));
}
