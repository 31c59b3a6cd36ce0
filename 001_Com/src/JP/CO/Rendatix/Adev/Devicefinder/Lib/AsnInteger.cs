/*
 * Binds the Java ASN integer type, a subclass of AsnObject, for use from .NET. An instance is
 * built either from an int, or from a .NET Stream plus a len argument, with the stream wrapped as
 * a java.io.InputStream for the constructor call. Value, BytesToInteger and ToString forward to
 * the Java methods. Each of them also has an n_ callback, so a managed subclass's override runs
 * when Java calls it.
 */
using System;
using System.IO;
using Android.Runtime;
using Java.Interop;

namespace JP.CO.Rendatix.Adev.Devicefinder.Lib;

[global::Android.Runtime.Register ("jp/co/rendatix/adev/devicefinder/lib/AsnInteger", DoNotGenerateAcw = true)]
public partial class AsnInteger : global::JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnObject {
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

	protected AsnInteger (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.Register (".ctor", "(I)V", "")]
	public unsafe AsnInteger (int v)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Returns early when the object is being bound to an existing Java instance instead of
		// creating one.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		var __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (v);
		var __id = _members.InstanceMethods.StartCreateInstance ("(I)V", ((object) this).GetType (), __args);
		SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
	}

	[global::Android.Runtime.Register (".ctor", "(Ljava/io/InputStream;I)V", "")]
	public unsafe AsnInteger (global::System.IO.Stream @in, int len)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		global::System.IntPtr native_in0;
		// Wraps the .NET stream as a java.io.InputStream and returns a local JNI reference, which
		// is the value the Java constructor receives.
		native_in0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (@in);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_in0);
			__args [1] = new JniArgumentValue (len);
			var __id = _members.InstanceMethods.StartCreateInstance ("(Ljava/io/InputStream;I)V", ((object) this).GetType (), __args);
			SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/io/InputStream;I)V", this, __args);
		} finally {
			// The local reference is deleted whether or not the Java constructor throws, and
			// GC.KeepAlive keeps the stream reachable until that point.
			JNIEnv.DeleteLocalRef (native_in0);
			GC.KeepAlive (@in);
		}
	}

	static Delegate? cb_getValue;
#pragma warning disable 0169
	static Delegate GetGetValueHandler ()
	{
		if (cb_getValue == null)
			cb_getValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetValue);
		return cb_getValue;
	}

	static int n_GetValue (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnInteger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Java's getValue is answered by the virtual Value property, so a managed override
		// supplies the integer.
		return __this.Value;
	}
#pragma warning restore 0169

	public virtual unsafe int Value {
		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='AsnInteger']/method[@name='getValue' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getValue", "()I", "GetGetValueHandler")]
		get {
			const string __id = "getValue.()I";
			// Virtual or non-virtual Java dispatch is chosen by the object's managed type, so base
			// calls from overrides do not recurse.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}
	}

	static Delegate? cb_bytesToInteger_arrayB;
#pragma warning disable 0169
	static Delegate GetBytesToInteger_arrayBHandler ()
	{
		if (cb_bytesToInteger_arrayB == null)
			cb_bytesToInteger_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_BytesToInteger_arrayB);
		return cb_bytesToInteger_arrayB;
	}

	static int n_BytesToInteger_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
	{
		var __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnInteger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Copies the Java byte[] into a managed array, lets the override work on it, then copies
		// the managed contents back into the Java array, so changes the override makes are seen by
		// the Java caller.
		var data = (byte[]?) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
		int __ret = __this.BytesToInteger (data);
		// A null Java array gives a null managed array, so there is nothing to copy back.
		if (data != null)
			JNIEnv.CopyArray (data, native_data);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='AsnInteger']/method[@name='bytesToInteger' and count(parameter)=1 and parameter[1][@type='byte[]']]"
	[global::Android.Runtime.Register ("bytesToInteger", "([B)I", "GetBytesToInteger_arrayBHandler")]
	protected virtual unsafe int BytesToInteger (byte[]? data)
	{
		// Marshals by copy: data goes into a new Java byte[], and after the call that array is
		// copied back into data, so changes made by the Java method show up in the caller's array.
		// For example, a 2-byte array goes across as a 2-element Java array, and both elements are
		// written back.
		IntPtr native_data = JNIEnv.NewArray (data);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_data);
			const string __id = "bytesToInteger.([B)I";
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		} finally {
			// Copy-back and release happen only when both the managed array and its Java copy
			// exist.
			if (data != null) {
				if (native_data != IntPtr.Zero) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
			}
			GC.KeepAlive (data);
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
		var __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnInteger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Java's toString receives the managed ToString result as a new Java string, so a managed
		// subclass can change the text.
		return JNIEnv.NewString (__this.ToString ());
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='AsnInteger']/method[@name='toString' and count(parameter)=0]"
	[global::Android.Runtime.Register ("toString", "()Ljava/lang/String;", "GetToStringHandler")]
	public override unsafe string? ToString ()
	{
		const string __id = "toString.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
		// TransferLocalRef lets GetString release the Java string's local reference after
		// converting it; a null Java result yields null.
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	/// <summary>
	/// Lookup table for every JNI call above, keyed to the Java AsnInteger class.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("jp/co/rendatix/adev/devicefinder/lib/AsnInteger", typeof (AsnInteger));
}
