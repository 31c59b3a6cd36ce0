/*
 * Exposes the Java SNMP context base class to .NET in both directions. Calls from managed code,
 * such as MaxRecvSize, AddPdu, DecStart and RemovePdu, go through _members to the Java methods,
 * with their arguments packed as JniArgumentValue. Calls from Java into a managed subclass enter
 * through the static n_ methods, which the runtime finds through the handler names in each
 * Register attribute and which forward to the virtual managed members. Version and EncodePacket
 * are abstract, so a Java instance with no managed subclass is wrapped by
 * AbstractSnmpContextInvoker, which calls them on the Java side. InterfaceConsts repeats the
 * constants of the implemented Java interface.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace JP.CO.Rendatix.Adev.Devicefinder.Lib;

[global::Android.Runtime.Register ("jp/co/rendatix/adev/devicefinder/lib/AbstractSnmpContext", DoNotGenerateAcw = true)]
public abstract partial class AbstractSnmpContext : global::Java.Lang.Object, global::JP.CO.Rendatix.Adev.Devicefinder.Lib.ISnmpContextBasisFace {

	/// <summary>
	/// A managed subclass must supply this value. Java calls to getVersion reach it through
	/// n_GetVersion.
	/// </summary>
	public abstract int Version {
		[global::Android.Runtime.Register ("getVersion", "()I", "GetGetVersionHandler")]
		get;
	}

	/// <summary>
	/// Like Version, this must be overridden. The byte[] result is copied between Java and managed
	/// memory by n_EncodePacket in one direction and by the invoker's override in the other.
	/// </summary>
	[global::Android.Runtime.Register ("encodePacket", "(BIIILjava/util/Enumeration;)[B", "GetEncodePacket_BIIILjava_util_Enumeration_Handler")]
	public abstract byte[] EncodePacket (sbyte p0, int p1, int p2, int p3, global::Java.Util.IEnumeration p4);

	/// <summary>
	/// Handle of the Java class this type is bound to, read from _members.
	/// </summary>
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
	/// Wraps an existing Java object; the transfer value decides whether this peer takes over the
	/// given reference.
	/// </summary>
	protected AbstractSnmpContext (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.Register (".ctor", "()V", "")]
	protected unsafe AbstractSnmpContext ()
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Skips Java construction when the peer is being bound to a Java object that already
		// exists.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		// SetHandle must run before FinishCreateInstance, so that Java callbacks made during
		// construction find this managed peer.
		var __id = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
		SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	/// <summary>
	/// Cached delegate for the Java-to-managed getMaxRecvSize callback, built on first request.
	/// </summary>
	static Delegate? cb_getMaxRecvSize;
#pragma warning disable 0169
	/// <summary>
	/// Named in the getter's Register attribute. The runtime calls it when it registers native
	/// methods for a managed subclass. CreateDelegate wraps n_GetMaxRecvSize so that managed
	/// exceptions are passed on to Java instead of crossing JNI unhandled.
	/// </summary>
	static Delegate GetGetMaxRecvSizeHandler ()
	{
		if (cb_getMaxRecvSize == null)
			cb_getMaxRecvSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMaxRecvSize);
		return cb_getMaxRecvSize;
	}

	static int n_GetMaxRecvSize (IntPtr jnienv, IntPtr native__this)
	{
		// Finds the managed peer for the Java this without taking over its reference, then reads
		// the virtual property, so a managed override supplies the answer.
		var __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.MaxRecvSize;
	}
#pragma warning restore 0169

	static Delegate? cb_setMaxRecvSize_I;
#pragma warning disable 0169
	[global::System.Obsolete]
	static Delegate GetSetMaxRecvSize_IHandler ()
	{
		if (cb_setMaxRecvSize_I == null)
			cb_setMaxRecvSize_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMaxRecvSize_I);
		return cb_setMaxRecvSize_I;
	}

	[global::System.Obsolete]
	static void n_SetMaxRecvSize_I (IntPtr jnienv, IntPtr native__this, int no)
	{
		var __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Java's setMaxRecvSize argument is assigned through the virtual setter, so a managed
		// override of the setter runs.
		__this.MaxRecvSize = no;
	}
#pragma warning restore 0169

	public virtual unsafe int MaxRecvSize {
		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='AbstractSnmpContext']/method[@name='getMaxRecvSize' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getMaxRecvSize", "()I", "GetGetMaxRecvSizeHandler")]
		get {
			const string __id = "getMaxRecvSize.()I";
			// Dispatches virtually in Java only when this object's managed type is the bound type
			// itself. For a managed subclass it calls this class's Java method non-virtually, so
			// an override that calls base.MaxRecvSize does not loop back into itself.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='AbstractSnmpContext']/method[@name='setMaxRecvSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setMaxRecvSize", "(I)V", "GetSetMaxRecvSize_IHandler")]
		[global::System.Obsolete ("deprecated")]
		set {
			// The int is passed by value as a JNI argument; nothing on the managed heap is handed
			// to Java.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			const string __id = "setMaxRecvSize.(I)V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_getVersion;
#pragma warning disable 0169
	static Delegate GetGetVersionHandler ()
	{
		if (cb_getVersion == null)
			cb_getVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetVersion);
		return cb_getVersion;
	}

	static int n_GetVersion (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.Version;
	}
#pragma warning restore 0169

	static Delegate? cb_addPdu_Ljp_co_rendatix_adev_devicefinder_lib_Pdu_;
#pragma warning disable 0169
	static Delegate GetAddPdu_Ljp_co_rendatix_adev_devicefinder_lib_Pdu_Handler ()
	{
		// Same lazy caching as the other handlers: the delegate is created on the first request
		// and reused afterwards.
		if (cb_addPdu_Ljp_co_rendatix_adev_devicefinder_lib_Pdu_ == null)
			cb_addPdu_Ljp_co_rendatix_adev_devicefinder_lib_Pdu_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_AddPdu_Ljp_co_rendatix_adev_devicefinder_lib_Pdu_);
		return cb_addPdu_Ljp_co_rendatix_adev_devicefinder_lib_Pdu_;
	}

	static bool n_AddPdu_Ljp_co_rendatix_adev_devicefinder_lib_Pdu_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p)
	{
		var __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// A Java object without an existing peer gets a new Pdu wrapper. A null Java argument
		// gives null here, which AddPdu accepts.
		var p = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.Pdu> (native_p, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.AddPdu (p);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='AbstractSnmpContext']/method[@name='addPdu' and count(parameter)=1 and parameter[1][@type='jp.co.rendatix.adev.devicefinder.lib.Pdu']]"
	[global::Android.Runtime.Register ("addPdu", "(Ljp/co/rendatix/adev/devicefinder/lib/Pdu;)Z", "GetAddPdu_Ljp_co_rendatix_adev_devicefinder_lib_Pdu_Handler")]
	public virtual unsafe bool AddPdu (global::JP.CO.Rendatix.Adev.Devicefinder.Lib.Pdu? p)
	{
		try {
			var __args = stackalloc JniArgumentValue [1];
			// A null Pdu is sent to Java as a null reference.
			__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
			const string __id = "addPdu.(Ljp/co/rendatix/adev/devicefinder/lib/Pdu;)Z";
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			// Keeps p reachable until the Java call returns, so its handle cannot be released
			// partway through the call.
			GC.KeepAlive (p);
		}
	}

	static Delegate? cb_decStart_Ljava_io_ByteArrayInputStream_;
#pragma warning disable 0169
	static Delegate GetDecStart_Ljava_io_ByteArrayInputStream_Handler ()
	{
		if (cb_decStart_Ljava_io_ByteArrayInputStream_ == null)
			cb_decStart_Ljava_io_ByteArrayInputStream_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DecStart_Ljava_io_ByteArrayInputStream_);
		return cb_decStart_Ljava_io_ByteArrayInputStream_;
	}

	static void n_DecStart_Ljava_io_ByteArrayInputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native__in)
	{
		var __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The argument stays the Java ByteArrayInputStream type rather than a .NET Stream, so an
		// override works on the Java stream directly.
		var @in = global::Java.Lang.Object.GetObject<Java.IO.ByteArrayInputStream> (native__in, JniHandleOwnership.DoNotTransfer)!;
		__this.DecStart (@in);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='AbstractSnmpContext']/method[@name='decStart' and count(parameter)=1 and parameter[1][@type='java.io.ByteArrayInputStream']]"
	[global::Android.Runtime.Register ("decStart", "(Ljava/io/ByteArrayInputStream;)V", "GetDecStart_Ljava_io_ByteArrayInputStream_Handler")]
	public virtual unsafe void DecStart (global::Java.IO.ByteArrayInputStream? @in)
	{
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((@in == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @in).Handle);
			const string __id = "decStart.(Ljava/io/ByteArrayInputStream;)V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Keeps the stream wrapper alive for the whole Java call.
			GC.KeepAlive (@in);
		}
	}

	static Delegate? cb_encodePacket_BIIILjava_util_Enumeration_;
#pragma warning disable 0169
	static Delegate GetEncodePacket_BIIILjava_util_Enumeration_Handler ()
	{
		if (cb_encodePacket_BIIILjava_util_Enumeration_ == null)
			cb_encodePacket_BIIILjava_util_Enumeration_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPBIIIL_L) n_EncodePacket_BIIILjava_util_Enumeration_);
		return cb_encodePacket_BIIILjava_util_Enumeration_;
	}

	static IntPtr n_EncodePacket_BIIILjava_util_Enumeration_ (IntPtr jnienv, IntPtr native__this, sbyte p0, int p1, int p2, int p3, IntPtr native_p4)
	{
		var __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The enumeration is wrapped as the Java interface type and passed to the managed override
		// unchanged.
		var p4 = global::Java.Lang.Object.GetObject<Java.Util.IEnumeration> (native_p4, JniHandleOwnership.DoNotTransfer)!;
		var __ret = __this.EncodePacket (p0, p1, p2, p3, p4);
		// Copies the managed byte[] result into a new Java byte array, and returns that array's
		// local reference to Java as the result.
		return JNIEnv.NewArray (__ret);
	}
#pragma warning restore 0169

	static Delegate? cb_removePdu_I;
#pragma warning disable 0169
	static Delegate GetRemovePdu_IHandler ()
	{
		if (cb_removePdu_I == null)
			cb_removePdu_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_RemovePdu_I);
		return cb_removePdu_I;
	}

	static bool n_RemovePdu_I (IntPtr jnienv, IntPtr native__this, int rid)
	{
		var __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// rid arrives as a plain int, and the boolean result goes back to Java unchanged.
		bool __ret = __this.RemovePdu (rid);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='AbstractSnmpContext']/method[@name='removePdu' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("removePdu", "(I)Z", "GetRemovePdu_IHandler")]
	public virtual unsafe bool RemovePdu (int rid)
	{
		const string __id = "removePdu.(I)Z";
		var __args = stackalloc JniArgumentValue [1];
		// The int rid is the only argument; the Java boolean result is returned as is.
		__args [0] = new JniArgumentValue (rid);
		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		return __rm;
	}

	/// <summary>
	/// Shared by every member above. Methods are looked up by name plus JNI signature: for example,
	/// "removePdu.(I)Z" takes an int and returns a boolean.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("jp/co/rendatix/adev/devicefinder/lib/AbstractSnmpContext", typeof (AbstractSnmpContext));

	/// <summary>
	/// The constants of the Java interface ISnmpContextBasisFace are repeated here as const fields.
	/// Because they are const, their values are copied into calling code, so any change must match
	/// the Java fields and requires those callers to be rebuilt.
	/// </summary>
	public static class InterfaceConsts {
		// The following are fields from: jp.co.rendatix.adev.devicefinder.lib.ISnmpContextBasisFace

		// Metadata.xml XPath field reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='ISnmpContextBasisFace']/field[@name='MAXPDU']"
		[global::Android.Runtime.Register ("MAXPDU")]
		public const int Maxpdu = (int) 20;

		// Metadata.xml XPath field reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='ISnmpContextBasisFace']/field[@name='MSS']"
		[global::Android.Runtime.Register ("MSS")]
		public const int Mss = (int) 1300;

		// Metadata.xml XPath field reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='ISnmpContextBasisFace']/field[@name='version_id']"
		[global::Android.Runtime.Register ("version_id")]
		public const string VersionId = "@(#)$Id: SnmpContextBasisFace.java,v 3.3 2002/10/10 15:13:57 jdoe Exp $ Copyright Example Software Corp";
	}
}

[global::Android.Runtime.Register ("jp/co/rendatix/adev/devicefinder/lib/AbstractSnmpContext", DoNotGenerateAcw = true)]
internal partial class AbstractSnmpContextInvoker : AbstractSnmpContext {

	/// <summary>
	/// Concrete wrapper used when a Java AbstractSnmpContext instance reaches managed code without
	/// a managed subclass. It implements the abstract members by calling into Java.
	/// </summary>
	public AbstractSnmpContextInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Keyed to the invoker type, so its ThresholdType and method lookups describe the invoker
	/// rather than the abstract base.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("jp/co/rendatix/adev/devicefinder/lib/AbstractSnmpContext", typeof (AbstractSnmpContextInvoker));

	public override unsafe int Version {
		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='AbstractSnmpContext']/method[@name='getVersion' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getVersion", "()I", "GetGetVersionHandler")]
		get {
			const string __id = "getVersion.()I";
			// Abstract dispatch is always virtual, because the Java method is abstract and only a
			// Java subclass provides its body.
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			return __rm;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='AbstractSnmpContext']/method[@name='encodePacket' and count(parameter)=5 and parameter[1][@type='byte'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='java.util.Enumeration']]"
	[global::Android.Runtime.Register ("encodePacket", "(BIIILjava/util/Enumeration;)[B", "GetEncodePacket_BIIILjava_util_Enumeration_Handler")]
	public override unsafe byte[] EncodePacket (sbyte p0, int p1, int p2, int p3, global::Java.Util.IEnumeration? p4)
	{
		try {
			var __args = stackalloc JniArgumentValue [5];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			__args [3] = new JniArgumentValue (p3);
			// A null enumeration is sent to Java as a null reference.
			__args [4] = new JniArgumentValue ((p4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
			const string __id = "encodePacket.(BIIILjava/util/Enumeration;)[B";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// Copies the returned Java byte[] into a new managed array and releases the local
			// reference; a null Java result yields null.
			return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		} finally {
			GC.KeepAlive (p4);
		}
	}
}
