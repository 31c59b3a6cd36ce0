/*
 * Exposes a Java device-discovery class to .NET code, and lets Java code reach .NET overrides of
 * its methods. Each public member turns its arguments into JNI values and calls the Java method
 * through the shared _members table, using a key made of the method name plus its JNI signature.
 * It then turns the returned local reference into a managed object, string or list. Each static n_
 * method runs the other way: Java reaches it through a delegate that its Get...Handler builds on
 * first use, and it finds the managed peer for the Java receiver, converts the arguments and calls
 * the virtual member, so a managed subclass override takes effect. Java strings created for a call
 * are deleted in finally blocks once the call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace JP.CO.Rendatix.Adev.Devicefinder.Lib {
	// Metadata.xml XPath class reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='DeviceFinder']"
	[Register ("jp/co/rendatix/adev/devicefinder/lib/DeviceFinder", DoNotGenerateAcw=true)]
	public class DeviceFinder : JP.CO.Rendatix.Adev.Devicefinder.Lib.AbstractCommunication, JP.CO.Rendatix.Adev.Devicefinder.Lib.IMyOID {
		/// <summary>
		/// Mirrors the constant fields of the IMyOID Java interface; each Register attribute ties a
		/// C# name to the Java field it copies. Because these are C# const values, callers compile
		/// the literal into their own code, so a change here only reaches them when they are
		/// rebuilt.
		/// </summary>
		public static class InterfaceConsts {
			[Register ("IP")]
			public const string Ip = (string) "1.3.6.1.4.1.1240.2.3.4.5.2.3.0";
			[Register ("LOCATION")]
			public const string Location = (string) "1.3.6.1.2.1.1.6.0";
			[Register ("MAC")]
			public const string Mac = (string) "1.3.6.1.2.1.2.2.1.6.1";
			[Register ("MODEL")]
			public const string Model = (string) "1.3.6.1.2.1.25.3.2.1.3.1";
			[Register ("NODE")]
			public const string Node = (string) "1.3.6.1.4.1.1240.2.3.4.1.1.0";
			[Register ("SERIAL_NO")]
			public const string SerialNo = (string) "1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.1.0";
			[Register ("SNMP2_MIB__SYSOBJECTID_0")]
			public const string Snmp2MibSysobjectid0 = (string) "1.3.6.1.2.1.1.2.0";
			[Register ("SNMP2_SMI__ENTERPRISES_11_2_3_9_1_1_3_0")]
			public const string Snmp2SmiEnterprises112391130 = (string) "1.3.6.1.4.1.11.2.3.9.1.1.3.0";
			[Register ("SNMP2_SMI__ENTERPRISES_2435_2_3_9_4_2_1_5_5_1_0")]
			public const string Snmp2SmiEnterprises24352394215510 = (string) "1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.1.0";
		}

		/// <summary>
		/// Hides the base class_ref so code using this type gets the JNI class handle of
		/// DeviceFinder itself, read from the same peer-members table as below.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// One table for the whole type: it resolves and caches JNI method IDs keyed by the __id
		/// strings used below. The class name given here must match the one on the Register
		/// attribute of the class, or every lookup targets the wrong Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("jp/co/rendatix/adev/devicefinder/lib/DeviceFinder", typeof (DeviceFinder));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// The runtime and base classes read this to find the method table for this exact type,
			// not that of AbstractCommunication.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The threshold class and type tell the runtime where this binding sits in the
			// hierarchy. A managed subclass that calls base is then routed to the Java
			// implementation non-virtually, so it does not loop back into its own override through
			// the n_ callback.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether the wrapper takes over
		/// the given reference or leaves it with the caller.
		/// </summary>
		protected DeviceFinder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Binds the Java no-argument constructor, signature ()V.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe DeviceFinder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the runtime built this peer for an existing Java
			// object, so creating a second Java instance here would orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Passing GetType() lets a managed subclass get its own Java wrapper class
			// instantiated instead of plain DeviceFinder, so Java calls can reach its overrides.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// TransferLocalRef hands the new local reference to this wrapper, which keeps it and
			// releases the temporary.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java ()V constructor on the allocated object and registers the peer pair;
			// it must follow SetHandle because it needs this object's handle.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Cached delegate for the Java-to-.NET path of getIpAddress, built once by the handler
		/// getter below.
		/// </summary>
		static Delegate? cb_getIpAddress;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on IpAddress; the runtime calls it when a Java subclass
		/// wrapper binds its native methods.
		/// </summary>
		static Delegate GetGetIpAddressHandler ()
		{
			// Built only on first request; later calls reuse the same delegate instance.
			if (cb_getIpAddress == null)
				cb_getIpAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIpAddress);
			return cb_getIpAddress;
		}

		/// <summary>
		/// DoNotTransfer because Java still owns the receiver reference; the managed list is turned
		/// into a new local reference that becomes the return value of the Java method.
		/// </summary>
		static IntPtr n_GetIpAddress (IntPtr jnienv, IntPtr native__this)
		{
			return JavaList<global::Java.Net.InetAddress>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IpAddress);
		}
#pragma warning restore 0169

		/// <summary>
		/// Maps to the Java getter getIpAddress, which returns java.util.List.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Java.Net.InetAddress>? IpAddress {
			// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='DeviceFinder']/method[@name='getIpAddress' and count(parameter)=0]"
			[Register ("getIpAddress", "()Ljava/util/List;", "GetGetIpAddressHandler")]
			get {
				const string __id = "getIpAddress.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned Java list as an IList of InetAddress; TransferLocalRef lets
				// the wrapper take over the reference the call returned.
				return JavaList<global::Java.Net.InetAddress>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the no-argument discoverDevice callback.
		/// </summary>
		static Delegate? cb_discoverDevice;
#pragma warning disable 0169
		static Delegate GetDiscoverDeviceHandler ()
		{
			if (cb_discoverDevice == null)
				cb_discoverDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_DiscoverDevice);
			return cb_discoverDevice;
		}

		static IntPtr n_DiscoverDevice (IntPtr jnienv, IntPtr native__this)
		{
			// Converts the managed Vector back to a local reference so the Java caller receives
			// the object that the override returned.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DiscoverDevice ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='DeviceFinder']/method[@name='discoverDevice' and count(parameter)=0]"
		[Register ("discoverDevice", "()Ljava/util/Vector;", "GetDiscoverDeviceHandler")]
		public virtual unsafe global::Java.Util.Vector DiscoverDevice ()
		{
			// The signature part of the key selects the overload: "()" has no parameters, while
			// the overload below uses "(Z)" for its single boolean.
			const string __id = "discoverDevice.()Ljava/util/Vector;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The trailing ! only silences the nullable warning; if Java returns null, GetObject
			// still yields null.
			return global::Java.Lang.Object.GetObject<global::Java.Util.Vector> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate? cb_discoverDevice_Z;
#pragma warning disable 0169
		static Delegate GetDiscoverDevice_ZHandler ()
		{
			if (cb_discoverDevice_Z == null)
				cb_discoverDevice_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_DiscoverDevice_Z);
			return cb_discoverDevice_Z;
		}

		/// <summary>
		/// JNI delivers the Java boolean already converted to bool, so it is forwarded unchanged.
		/// </summary>
		static IntPtr n_DiscoverDevice_Z (IntPtr jnienv, IntPtr native__this, bool tethering)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DiscoverDevice (tethering));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='DeviceFinder']/method[@name='discoverDevice' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("discoverDevice", "(Z)Ljava/util/Vector;", "GetDiscoverDevice_ZHandler")]
		public virtual unsafe global::Java.Util.Vector DiscoverDevice (bool tethering)
		{
			const string __id = "discoverDevice.(Z)Ljava/util/Vector;";
			// The argument array lives on the stack for the duration of the call and needs no
			// cleanup. For DiscoverDevice(true), slot 0 holds a JNI boolean true, matching the Z
			// in the signature.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (tethering);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Util.Vector> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate? cb_discoverDeviceMacAddress_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetDiscoverDeviceMacAddress_Ljava_lang_String_ZHandler ()
		{
			if (cb_discoverDeviceMacAddress_Ljava_lang_String_Z == null)
				cb_discoverDeviceMacAddress_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_L) n_DiscoverDeviceMacAddress_Ljava_lang_String_Z);
			return cb_discoverDeviceMacAddress_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Reads the Java string with DoNotTransfer because the JNI call frame owns
		/// native_macAddress; the Java side frees it, not this code.
		/// </summary>
		static IntPtr n_DiscoverDeviceMacAddress_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_macAddress, bool tethering)
		{
			JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? macAddress = JNIEnv.GetString (native_macAddress, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DiscoverDeviceMacAddress (macAddress, tethering));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='DeviceFinder']/method[@name='discoverDeviceMacAddress' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("discoverDeviceMacAddress", "(Ljava/lang/String;Z)Ljava/util/Vector;", "GetDiscoverDeviceMacAddress_Ljava_lang_String_ZHandler")]
		public virtual unsafe global::Java.Util.Vector DiscoverDeviceMacAddress (string? macAddress, bool tethering)
		{
			// Creates a Java string local reference that must be deleted after the call; JNI local
			// reference tables are bounded, so skipping the delete would let repeated calls fill
			// them.
			IntPtr native_macAddress = JNIEnv.NewString (macAddress);
			try {
				const string __id = "discoverDeviceMacAddress.(Ljava/lang/String;Z)Ljava/util/Vector;";
				var __args = stackalloc JniArgumentValue [2];
				// Slot order follows the signature (Ljava/lang/String;Z): string first, boolean
				// second.
				__args [0] = new JniArgumentValue (native_macAddress);
				__args [1] = new JniArgumentValue (tethering);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Vector> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Runs even if the Java method throws, so the temporary string is released on
				// every path out of the method.
				JNIEnv.DeleteLocalRef (native_macAddress);
			}
		}

		static Delegate? cb_discoverDeviceMacAddress_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetDiscoverDeviceMacAddress_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_discoverDeviceMacAddress_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_discoverDeviceMacAddress_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_DiscoverDeviceMacAddress_Ljava_lang_String_Ljava_lang_String_);
			return cb_discoverDeviceMacAddress_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Same as the string-and-boolean callback above, except both arguments are strings, giving
		/// a different JNI signature and a separate delegate.
		/// </summary>
		static IntPtr n_DiscoverDeviceMacAddress_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_macAddress, IntPtr native_destAddress)
		{
			JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? macAddress = JNIEnv.GetString (native_macAddress, JniHandleOwnership.DoNotTransfer);
			string? destAddress = JNIEnv.GetString (native_destAddress, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DiscoverDeviceMacAddress (macAddress, destAddress));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='DeviceFinder']/method[@name='discoverDeviceMacAddress' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("discoverDeviceMacAddress", "(Ljava/lang/String;Ljava/lang/String;)Ljava/util/Vector;", "GetDiscoverDeviceMacAddress_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Util.Vector DiscoverDeviceMacAddress (string? macAddress, string? destAddress)
		{
			// Both Java strings exist before the try block; the finally deletes each after the
			// call.
			IntPtr native_macAddress = JNIEnv.NewString (macAddress);
			IntPtr native_destAddress = JNIEnv.NewString (destAddress);
			try {
				// Differs from the boolean overload only by the second parameter type in the key,
				// which is enough for the lookup to pick the other Java method.
				const string __id = "discoverDeviceMacAddress.(Ljava/lang/String;Ljava/lang/String;)Ljava/util/Vector;";
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_macAddress);
				__args [1] = new JniArgumentValue (native_destAddress);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Vector> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_macAddress);
				JNIEnv.DeleteLocalRef (native_destAddress);
			}
		}

		static Delegate? cb_getMibValue_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetMibValue_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_getMibValue_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getMibValue_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_GetMibValue_Ljava_lang_String_Ljava_lang_String_);
			return cb_getMibValue_Ljava_lang_String_Ljava_lang_String_;
		}

		static IntPtr n_GetMibValue_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ipAddress, IntPtr native_mib)
		{
			JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? ipAddress = JNIEnv.GetString (native_ipAddress, JniHandleOwnership.DoNotTransfer);
			string? mib = JNIEnv.GetString (native_mib, JniHandleOwnership.DoNotTransfer);
			// Returns a fresh Java string local reference, which becomes the result of the Java
			// method.
			return JNIEnv.NewString (__this.GetMibValue (ipAddress, mib));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='DeviceFinder']/method[@name='getMibValue' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getMibValue", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetMibValue_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe string? GetMibValue (string? ipAddress, string? mib)
		{
			// The two arguments go into slots 0 and 1 in parameter order, ipAddress then mib.
			IntPtr native_ipAddress = JNIEnv.NewString (ipAddress);
			IntPtr native_mib = JNIEnv.NewString (mib);
			try {
				const string __id = "getMibValue.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_ipAddress);
				__args [1] = new JniArgumentValue (native_mib);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Converts the returned Java string to a .NET string and deletes the returned
				// reference, since TransferLocalRef hands it over.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_ipAddress);
				JNIEnv.DeleteLocalRef (native_mib);
			}
		}

		static Delegate? cb_getModelName_Ljp_co_rendatix_adev_devicefinder_lib_DevSet_;
#pragma warning disable 0169
		static Delegate GetGetModelName_Ljp_co_rendatix_adev_devicefinder_lib_DevSet_Handler ()
		{
			if (cb_getModelName_Ljp_co_rendatix_adev_devicefinder_lib_DevSet_ == null)
				cb_getModelName_Ljp_co_rendatix_adev_devicefinder_lib_DevSet_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_GetModelName_Ljp_co_rendatix_adev_devicefinder_lib_DevSet_);
			return cb_getModelName_Ljp_co_rendatix_adev_devicefinder_lib_DevSet_;
		}

		/// <summary>
		/// Returns a bool that JNI passes back as the Java boolean result; the DevSet argument is
		/// wrapped without taking over its reference.
		/// </summary>
		static bool n_GetModelName_Ljp_co_rendatix_adev_devicefinder_lib_DevSet_ (IntPtr jnienv, IntPtr native__this, IntPtr native_devSet)
		{
			JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			JP.CO.Rendatix.Adev.Devicefinder.Lib.DevSet? devSet = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.DevSet> (native_devSet, JniHandleOwnership.DoNotTransfer);
			return __this.GetModelName (devSet);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='DeviceFinder']/method[@name='getModelName' and count(parameter)=1 and parameter[1][@type='jp.co.rendatix.adev.devicefinder.lib.DevSet']]"
		[Register ("getModelName", "(Ljp/co/rendatix/adev/devicefinder/lib/DevSet;)Z", "GetGetModelName_Ljp_co_rendatix_adev_devicefinder_lib_DevSet_Handler")]
		public virtual unsafe bool GetModelName (JP.CO.Rendatix.Adev.Devicefinder.Lib.DevSet? devSet)
		{
			try {
				const string __id = "getModelName.(Ljp/co/rendatix/adev/devicefinder/lib/DevSet;)Z";
				var __args = stackalloc JniArgumentValue [1];
				// A null devSet is sent to Java as a null reference; otherwise the existing handle
				// is passed without a copy.
				__args [0] = new JniArgumentValue ((devSet is null) ? IntPtr.Zero : ((global::Java.Lang.Object) devSet).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Keeps the devSet wrapper from being collected until the Java call has finished,
				// so its handle stays valid while Java is using it.
				GC.KeepAlive (devSet);
			}
		}

		static Delegate? cb_getValueFromMIB_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetValueFromMIB_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_getValueFromMIB_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getValueFromMIB_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_GetValueFromMIB_Ljava_lang_String_Ljava_lang_String_);
			return cb_getValueFromMIB_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Same marshalling as the getMibValue callback; only the Java method name and the managed
		/// target differ.
		/// </summary>
		static IntPtr n_GetValueFromMIB_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ipAddress, IntPtr native_mib)
		{
			JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder __this = global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? ipAddress = JNIEnv.GetString (native_ipAddress, JniHandleOwnership.DoNotTransfer);
			string? mib = JNIEnv.GetString (native_mib, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetValueFromMIB (ipAddress, mib));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='DeviceFinder']/method[@name='getValueFromMIB' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getValueFromMIB", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetValueFromMIB_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe string? GetValueFromMIB (string? ipAddress, string? mib)
		{
			// Same pattern as GetMibValue: two Java strings created here and deleted in the
			// finally block.
			IntPtr native_ipAddress = JNIEnv.NewString (ipAddress);
			IntPtr native_mib = JNIEnv.NewString (mib);
			try {
				const string __id = "getValueFromMIB.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_ipAddress);
				__args [1] = new JniArgumentValue (native_mib);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result string is converted, and the returned local reference released,
				// before the finally deletes the argument strings.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_ipAddress);
				JNIEnv.DeleteLocalRef (native_mib);
			}
		}

		static Delegate? cb_setSendingCount_I;
#pragma warning disable 0169
		static Delegate GetSetSendingCount_IHandler ()
		{
			if (cb_setSendingCount_I == null)
				cb_setSendingCount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetSendingCount_I);
			return cb_setSendingCount_I;
		}

		/// <summary>
		/// Forwards the int unchanged; nothing comes back to Java because the signature ends in V.
		/// </summary>
		static void n_SetSendingCount_I (IntPtr jnienv, IntPtr native__this, int count)
		{
			global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetSendingCount (count);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='DeviceFinder']/method[@name='setSendingCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSendingCount", "(I)V", "GetSetSendingCount_IHandler")]
		public virtual unsafe void SetSendingCount (int count)
		{
			// An int argument needs no conversion or cleanup, so no try/finally is used.
			const string __id = "setSendingCount.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (count);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate? cb_setTimeoutTime_I;
#pragma warning disable 0169
		static Delegate GetSetTimeoutTime_IHandler ()
		{
			if (cb_setTimeoutTime_I == null)
				cb_setTimeoutTime_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTimeoutTime_I);
			return cb_setTimeoutTime_I;
		}

		/// <summary>
		/// The parameter is named count here too; it is passed as-is to SetTimeoutTime.
		/// </summary>
		static void n_SetTimeoutTime_I (IntPtr jnienv, IntPtr native__this, int count)
		{
			global::Java.Lang.Object.GetObject<JP.CO.Rendatix.Adev.Devicefinder.Lib.DeviceFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetTimeoutTime (count);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='DeviceFinder']/method[@name='setTimeoutTime' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTimeoutTime", "(I)V", "GetSetTimeoutTime_IHandler")]
		public virtual unsafe void SetTimeoutTime (int count)
		{
			// Same pattern as SetSendingCount; only the Java method name in the key differs.
			const string __id = "setTimeoutTime.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (count);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
}
