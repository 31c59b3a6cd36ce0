/*
 * Wraps a Java object that pairs an object identifier with an ASN value, exposing both as
 * read-only properties. It offers five constructors: from an identifier string or identifier
 * object, each with or without a value, and from another instance. Each getter calls the Java
 * getter and turns the returned local reference into a managed peer. Each n_ callback does the
 * reverse when Java calls into a managed override. Constructors convert managed arguments into JNI
 * values and create the Java object in two steps around SetHandle. They then release temporary
 * string references and keep argument peers reachable until the Java call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace JP.CO.Rendatix.Adev.Devicefinder.Lib
{
	/// <summary>
	/// The JNI class name keeps the Java class's lowercase spelling, while the managed type is
	/// Varbind.
	/// </summary>
	[global::Android.Runtime.Register ("jp/co/rendatix/adev/devicefinder/lib/varbind", DoNotGenerateAcw=true)]
	public class Varbind : global::Java.Lang.Object
	{
		/// <summary>
		/// Cached delegates for the two getter callbacks; each stays null until its handler is
		/// first requested.
		/// </summary>
		static Delegate? cb_getOid;
		static Delegate? cb_getValue;

		/// <summary>
		/// Wraps an existing Java object; transfer decides whether this peer takes over the
		/// reference.
		/// </summary>
		protected Varbind (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Oid; it builds the delegate on the first call and
		/// returns the cached one afterwards.
		/// </summary>
		static Delegate GetGetOidHandler ()
		{
			if (cb_getOid == null)
				cb_getOid = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOid);
			return cb_getOid;
		}

		/// <summary>
		/// Java-to-managed path: finds the peer without owning native__this, reads the virtual Oid,
		/// and returns a new local reference for JNI, or zero when Oid is null.
		/// </summary>
		static IntPtr n_GetOid (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<global::JP.CO.Rendatix.Adev.Devicefinder.Lib.Varbind> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Oid);
		}
#pragma warning restore 0169

		public virtual unsafe global::JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnObjectId? Oid {
			// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='varbind']/method[@name='getOid' and count(parameter)=0]"
			[Register ("getOid", "()Ljp/co/rendatix/adev/devicefinder/lib/AsnObjectId;", "GetGetOidHandler")]
			get {
				// Method name plus JNI signature: no arguments, AsnObjectId result.
				const string __id = "getOid.()Ljp/co/rendatix/adev/devicefinder/lib/AsnObjectId;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject takes ownership of the returned local reference and yields null when
				// Java returned null.
				return global::Java.Lang.Object.GetObject<global::JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnObjectId> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Same pattern as GetGetOidHandler, for the Value getter.
		/// </summary>
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetValue);
			return cb_getValue;
		}

		/// <summary>
		/// Same as n_GetOid, but reads Value.
		/// </summary>
		static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<global::JP.CO.Rendatix.Adev.Devicefinder.Lib.Varbind> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Value);
		}
#pragma warning restore 0169

		public virtual unsafe global::JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnObject? Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='varbind']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()Ljp/co/rendatix/adev/devicefinder/lib/AsnObject;", "GetGetValueHandler")]
			get {
				const string __id = "getValue.()Ljp/co/rendatix/adev/devicefinder/lib/AsnObject;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='varbind']/constructor[@name='varbind' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe Varbind (string? Oid)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, Java created the object and is activating this peer, so
			// nothing more is done.
			if (Handle != IntPtr.Zero)
				return;

			// Converts the managed string to a local Java string reference; a null Oid becomes a
			// Java null.
			var native_Oid = JNIEnv.NewString (Oid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_Oid);
				// GetType() lets a managed subclass create its own Java type; SetHandle binds the
				// handle before FinishCreateInstance runs the Java constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// The string reference is needed only for the call; deleting it in finally frees
				// it even when construction throws.
				JNIEnv.DeleteLocalRef (native_Oid);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='varbind']/constructor[@name='varbind' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='jp.co.rendatix.adev.devicefinder.lib.AsnObject']]"
		[Register (".ctor", "(Ljava/lang/String;Ljp/co/rendatix/adev/devicefinder/lib/AsnObject;)V", "")]
		public unsafe Varbind (string? Oid, global::JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnObject? val)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var native_Oid = JNIEnv.NewString (Oid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_Oid);
				// A null value is passed to Java as null and is not rejected here.
				__args [1] = new JniArgumentValue ((val == null) ? IntPtr.Zero : val.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljp/co/rendatix/adev/devicefinder/lib/AsnObject;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljp/co/rendatix/adev/devicefinder/lib/AsnObject;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_Oid);
				// Keeps val reachable until this point, so its Java reference is not released by
				// collection while the constructor still uses the raw handle.
				GC.KeepAlive (val);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='varbind']/constructor[@name='varbind' and count(parameter)=1 and parameter[1][@type='jp.co.rendatix.adev.devicefinder.lib.AsnObjectId']]"
		[Register (".ctor", "(Ljp/co/rendatix/adev/devicefinder/lib/AsnObjectId;)V", "")]
		public unsafe Varbind (global::JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnObjectId? Oid)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// No temporary reference is created here; the try only ensures that Oid stays
			// reachable through the call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((Oid == null) ? IntPtr.Zero : Oid.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljp/co/rendatix/adev/devicefinder/lib/AsnObjectId;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljp/co/rendatix/adev/devicefinder/lib/AsnObjectId;)V", this, __args);
			} finally {
				GC.KeepAlive (Oid);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='varbind']/constructor[@name='varbind' and count(parameter)=2 and parameter[1][@type='jp.co.rendatix.adev.devicefinder.lib.AsnObjectId'] and parameter[2][@type='jp.co.rendatix.adev.devicefinder.lib.AsnObject']]"
		[Register (".ctor", "(Ljp/co/rendatix/adev/devicefinder/lib/AsnObjectId;Ljp/co/rendatix/adev/devicefinder/lib/AsnObject;)V", "")]
		public unsafe Varbind (global::JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnObjectId? Oid, global::JP.CO.Rendatix.Adev.Devicefinder.Lib.AsnObject? val)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Both arguments pass existing handles, so nothing is deleted afterwards, and only
				// the KeepAlive calls remain.
				__args [0] = new JniArgumentValue ((Oid == null) ? IntPtr.Zero : Oid.Handle);
				__args [1] = new JniArgumentValue ((val == null) ? IntPtr.Zero : val.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljp/co/rendatix/adev/devicefinder/lib/AsnObjectId;Ljp/co/rendatix/adev/devicefinder/lib/AsnObject;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljp/co/rendatix/adev/devicefinder/lib/AsnObjectId;Ljp/co/rendatix/adev/devicefinder/lib/AsnObject;)V", this, __args);
			} finally {
				GC.KeepAlive (Oid);
				GC.KeepAlive (val);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='varbind']/constructor[@name='varbind' and count(parameter)=1 and parameter[1][@type='jp.co.rendatix.adev.devicefinder.lib.varbind']]"
		[Register (".ctor", "(Ljp/co/rendatix/adev/devicefinder/lib/varbind;)V", "")]
		public unsafe Varbind (global::JP.CO.Rendatix.Adev.Devicefinder.Lib.Varbind? @var)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the other instance's handle, or null; what is taken from it is decided by
				// the Java constructor.
				__args [0] = new JniArgumentValue ((@var == null) ? IntPtr.Zero : @var.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljp/co/rendatix/adev/devicefinder/lib/varbind;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljp/co/rendatix/adev/devicefinder/lib/varbind;)V", this, __args);
			} finally {
				GC.KeepAlive (@var);
			}
		}

        /// <summary>
        /// Resolves and caches the Java members that the getters and constructors call.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("jp/co/rendatix/adev/devicefinder/lib/varbind", typeof (global::JP.CO.Rendatix.Adev.Devicefinder.Lib.Varbind));

		/// <summary>
		/// JNI handle of the Java class, for other binding code in this assembly.
		/// </summary>
		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
		/// <summary>
		/// ThresholdClass and ThresholdType identify this binding type, so the runtime can tell
		/// when an instance belongs to a managed subclass of it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;
	}
}
