/*
 * Exposes a Java printer-connection object and two nested Java enums to C# by forwarding every
 * member through JNI. The static factories turn their C# arguments into JNI values, call the
 * matching Java static method, and wrap the returned reference as a Channel. Instance members call
 * Java methods on the object behind the wrapper. Each of the three types holds its own static
 * _members table, which resolves the Java class and the methods and fields named by the
 * "name.signature" id strings used throughout. GetChannelType returns a ChannelType value, and the
 * ExtraInfo dictionary is keyed by ExtraInfoKey values.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Sdk.Lmprinter {
	/// <summary>The abstract <c>Channel</c> class and its subclasses represent the different ways information is transmitted to printers. 
	/// </summary>
	/// <docSince>1.0.0</docSince>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/Channel", DoNotGenerateAcw=true)]
	public sealed partial class Channel : global::Java.Lang.Object {
		/// <summary>
		/// JNI handle of the Java class, read from the static _members table; it depends on no
		/// instance, so it can be read before any Channel exists.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the shared static member table, so member lookups for
		/// this instance resolve against the Java Channel class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle the base class uses when deciding how to invoke Java methods for this
		/// instance; it is the same handle class_ref returns.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass; both come from the same _members table, so they
		/// always describe the same class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor is internal, so C# callers obtain a Channel only from the factory
		/// methods or from Java calls that return one. The runtime uses it to wrap an existing Java
		/// reference, and transfer says whether the wrapper takes over that reference, as
		/// TransferLocalRef does below.
		/// </summary>
		internal Channel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds the JNI class name to this managed type; its instance and static method tables
		/// look up the Java members named by the id strings in this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/Channel", typeof (global::Com.Rendatix.Sdk.Lmprinter.Channel));
		
		/// <summary>The Type of the Channel (USB, Bluetooth, Wifi, or BluetoothLowEnergy).</summary>
		/// <docSince>1.0.0</docSince>
		/// <eiSince>1.0</eiSince>
		[global::Android.Runtime.Register ("getChannelType", "()Lcom/rendatix/sdk/lmprinter/Channel$ChannelType;", "")]
		public  unsafe global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType GetChannelType ()
		{
			// The id joins the Java method name and its JNI descriptor with a dot: no parameters,
			// and the return is a Channel$ChannelType object.
			const string __id = "getChannelType.()Lcom/rendatix/sdk/lmprinter/Channel$ChannelType;";
			global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType __retval;
			try {
				// Calls the Java method on the object behind this wrapper; the null argument
				// pointer means the method takes no arguments.
				JniObjectReference __temp_ret = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef gives the returned local reference to the wrapper, so it is not
				// deleted here.
				__retval = GetObject<global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType> (__temp_ret.Handle, JniHandleOwnership.TransferLocalRef);
				return __retval;
			} finally {
			}
		}

		/// <summary>Create a new bluetooth channel.</summary>
		/// <returns>A new Channel object for the Bluetooth connection,</returns>
		/// <param name="macAddress">The MAC Address of the printer.</param>
		/// <param name="bluetoothAdapter">The bluetooth adapter in use</param>
		/// <docSince>1.0.0</docSince>
		/// <eiSince>1.0</eiSince>
		[global::Android.Runtime.Register ("newBluetoothChannel", "(Ljava/lang/String;Landroid/bluetooth/BluetoothAdapter;)Lcom/rendatix/sdk/lmprinter/Channel;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Channel? NewBluetoothChannel (string? macAddress, global::Android.Bluetooth.BluetoothAdapter? bluetoothAdapter)
		{
			// Creates a JNI local reference for the address string. It is deleted in the finally
			// block so that repeated calls do not pile up local references.
			IntPtr native_macAddress = JNIEnv.NewString (macAddress);
			try {
				// The argument array lives on the stack only for this call. Entries must follow
				// the parameter order of the Java descriptor, here String first and then
				// BluetoothAdapter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_macAddress);
				// A null adapter goes to Java as a null reference; no check is made on the C#
				// side, so the Java factory decides what happens.
				__args [1] = new JniArgumentValue ((bluetoothAdapter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothAdapter).Handle);
				// The finally block below runs even if this static call throws.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newBluetoothChannel.(Ljava/lang/String;Landroid/bluetooth/BluetoothAdapter;)Lcom/rendatix/sdk/lmprinter/Channel;", __args);
				// Wraps the returned reference as a Channel and takes ownership of its local
				// reference; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the string reference created at the top, on both the success and the
				// failure path.
				JNIEnv.DeleteLocalRef (native_macAddress);
				// Only the adapter's raw Handle went into the argument array. KeepAlive keeps the
				// managed wrapper reachable until the Java call is over, so it cannot be collected
				// and its handle released while Java still uses it.
				GC.KeepAlive (bluetoothAdapter);
			}
		}

		/// <summary>Create a new Bluetooth Low Energy channel.</summary>
		/// <returns>A new Channel object for the Bluetooth Low Energy connection.</returns>
		/// <docSince>1.0.0</docSince>
		[global::Android.Runtime.Register ("newBluetoothLowEnergyChannel", "(Ljava/lang/String;Landroid/content/Context;Landroid/bluetooth/BluetoothAdapter;)Lcom/rendatix/sdk/lmprinter/Channel;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Channel? NewBluetoothLowEnergyChannel (string? localName, global::Android.Content.Context? context, global::Android.Bluetooth.BluetoothAdapter? bluetoothAdapter)
		{
			// Same marshalling as NewBluetoothChannel, but with three arguments: the local name as
			// a JNI string, then the context and adapter handles.
			IntPtr native_localName = JNIEnv.NewString (localName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_localName);
				// A null context or adapter is passed on as a null Java reference, without any
				// check here.
				__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [2] = new JniArgumentValue ((bluetoothAdapter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothAdapter).Handle);
				// The descriptor order String, Context, BluetoothAdapter must match the three
				// slots filled above.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newBluetoothLowEnergyChannel.(Ljava/lang/String;Landroid/content/Context;Landroid/bluetooth/BluetoothAdapter;)Lcom/rendatix/sdk/lmprinter/Channel;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the string needed its own local reference; the two object arguments are
				// instead kept alive until the call has finished.
				JNIEnv.DeleteLocalRef (native_localName);
				GC.KeepAlive (context);
				GC.KeepAlive (bluetoothAdapter);
			}
		}

		/// <summary>Create a new USB channel.</summary>
		/// <returns>A Channel object.</returns>
		/// <param name="usbManager">The USB manager.</param>
		/// <docSince>1.0.0</docSince>
		/// <eiSince>1.0</eiSince>
		[global::Android.Runtime.Register ("newUsbChannel", "(Landroid/hardware/usb/UsbManager;)Lcom/rendatix/sdk/lmprinter/Channel;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Channel? NewUsbChannel (global::Android.Hardware.Usb.UsbManager? usbManager)
		{
			// There are no string arguments, so nothing needs deleting. The try exists so that the
			// finally can keep usbManager reachable through the Java call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null manager is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((usbManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) usbManager).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newUsbChannel.(Landroid/hardware/usb/UsbManager;)Lcom/rendatix/sdk/lmprinter/Channel;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the manager wrapper alive because only its raw handle was passed to Java.
				GC.KeepAlive (usbManager);
			}
		}

		/// <summary>Create a new wifi channel.</summary>
		/// <returns>A Channel objecgt.</returns>
		/// <param name="ipAddress">The IP address.</param>
		/// <docSince>1.0.0</docSince>
		/// <eiSince>1.0</eiSince>
		[global::Android.Runtime.Register ("newWifiChannel", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/Channel;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Channel? NewWifiChannel (string? ipAddress)
		{
			// The address is the only argument. Cleanup is therefore just this local string
			// reference, and no KeepAlive is needed.
			IntPtr native_ipAddress = JNIEnv.NewString (ipAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_ipAddress);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newWifiChannel.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/Channel;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the string reference whether or not the Java call succeeded.
				JNIEnv.DeleteLocalRef (native_ipAddress);
			}
		}
		
		/// <summary>Describes all the information about the current connection in a print-friendly format.
		///  Currently, Bluetooth Channels return the MAC address.</summary>
		/// <docSince>1.0.0</docSince>
		public unsafe string? ChannelInfo {
			[Register ("getChannelInfo", "()Ljava/lang/String;", "")]
			get {
				// Id of a no-argument Java getter that returns a java.lang.String.
				const string __id = "getChannelInfo.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// JNIEnv.GetString turns the returned Java string into a C# string and takes the
				// local reference; a null Java string gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>A collection of extra information about the printer.</summary>
		public unsafe global::System.Collections.Generic.IDictionary<global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey, string>? ExtraInfo {
			[Register ("getExtraInfo", "()Ljava/util/HashMap;", "")]
			get {
				const string __id = "getExtraInfo.()Ljava/util/HashMap;";

				// This getter is called through the non-virtual path on the Java Channel class,
				// while the other instance getters in this file use the abstract-method path.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned java.util.HashMap as an IDictionary whose keys are
				// ExtraInfoKey wrappers and whose values are strings; a null map gives null.
				return global::Android.Runtime.JavaDictionary<global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey,string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ChannelType']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/Channel$ChannelType", DoNotGenerateAcw=true)]
		public sealed partial class ChannelType : global::Java.Lang.Enum {

			/// <summary>
			/// ChannelType keeps its own member table, bound to the nested Java class
			/// Channel$ChannelType and separate from Channel's _members.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/Channel$ChannelType", typeof (global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType));
			/// <summary>
			/// JNI handle of the nested enum class, taken from its own table rather than from
			/// Channel's.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the base class at the enum's member table so member lookups for this instance
			/// resolve against Channel$ChannelType.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Only the runtime constructs these when wrapping a Java enum constant. C# code gets
			/// values through the static properties, ValueOf or Values.
			/// </summary>
			internal ChannelType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ChannelType']/field[@name='Bluetooth']"
			[Register ("Bluetooth")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType Bluetooth {
				// Each read fetches the Java static field again and wraps it. The null-forgiving
				// operator asserts that the constant is set.
				get {
					const string __id = "Bluetooth.Lcom/rendatix/sdk/lmprinter/Channel$ChannelType;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ChannelType']/field[@name='BluetoothLowEnergy']"
			[Register ("BluetoothLowEnergy")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType BluetoothLowEnergy {
				// Reads the BluetoothLowEnergy constant the same way, fetching the static field on
				// every access.
				get {
					const string __id = "BluetoothLowEnergy.Lcom/rendatix/sdk/lmprinter/Channel$ChannelType;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ChannelType']/field[@name='USB']"
			[Register ("USB")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType Usb {
				// The Java constant is named USB, so ValueOf("USB") yields this value while
				// ValueOf("Usb") does not, because Java enum names are matched exactly.
				get {
					const string __id = "USB.Lcom/rendatix/sdk/lmprinter/Channel$ChannelType;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ChannelType']/field[@name='Wifi']"
			[Register ("Wifi")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType Wifi {
				// Reads the Wifi constant, again fetching the static field anew on each access.
				get {
					const string __id = "Wifi.Lcom/rendatix/sdk/lmprinter/Channel$ChannelType;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ChannelType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/Channel$ChannelType;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType? ValueOf (string? name)
			{
				// Converts the name to a JNI string and calls the Java enum's valueOf. Java's
				// valueOf throws for a name that matches no constant, so a wrong name ends in an
				// exception rather than null.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/Channel$ChannelType;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the name's local reference even when valueOf throws.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ChannelType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/sdk/lmprinter/Channel$ChannelType;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType?[]? Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/lmprinter/Channel$ChannelType;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// JNIEnv.GetArray turns the returned Java array into a managed array of
					// ChannelType wrappers, in the order Java's values() gives, which is
					// declaration order.
					return (global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Channel.ChannelType));
				} finally {
				}
			}

		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ExtraInfoKey']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/Channel$ExtraInfoKey", DoNotGenerateAcw=true)]
		public sealed partial class ExtraInfoKey : global::Java.Lang.Enum {

			/// <summary>
			/// Member table for the nested Java enum Channel$ExtraInfoKey, whose values are the
			/// keys of Channel.ExtraInfo.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/Channel$ExtraInfoKey", typeof (global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey));
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used only by the runtime to wrap a Java ExtraInfoKey constant, for example a key
			/// read out of ExtraInfo.
			/// </summary>
			internal ExtraInfoKey (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ExtraInfoKey']/field[@name='Location']"
			[Register ("Location")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey Location {
				// Like the ChannelType constants, each key getter reads the Java static field
				// again on every access.
				get {
					const string __id = "Location.Lcom/rendatix/sdk/lmprinter/Channel$ExtraInfoKey;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ExtraInfoKey']/field[@name='MACAddress']"
			[Register ("MACAddress")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey MACAddress {
				get {
					const string __id = "MACAddress.Lcom/rendatix/sdk/lmprinter/Channel$ExtraInfoKey;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ExtraInfoKey']/field[@name='ModelName']"
			[Register ("ModelName")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey ModelName {
				get {
					const string __id = "ModelName.Lcom/rendatix/sdk/lmprinter/Channel$ExtraInfoKey;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ExtraInfoKey']/field[@name='NodeName']"
			[Register ("NodeName")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey NodeName {
				get {
					const string __id = "NodeName.Lcom/rendatix/sdk/lmprinter/Channel$ExtraInfoKey;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ExtraInfoKey']/field[@name='SerialNubmer']"
			[Register ("SerialNubmer")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey SerialNubmer {
				// The property name matches the Java constant exactly, so ValueOf needs the same
				// spelling, SerialNubmer, to find this key.
				get {
					const string __id = "SerialNubmer.Lcom/rendatix/sdk/lmprinter/Channel$ExtraInfoKey;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ExtraInfoKey']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/Channel$ExtraInfoKey;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey? ValueOf (string? name)
			{
				// Same lookup as ChannelType.ValueOf: the name must equal a Java constant name,
				// such as "ModelName", or the Java call throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/Channel$ExtraInfoKey;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='Channel']/nested-class[@name='ExtraInfoKey']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/sdk/lmprinter/Channel$ExtraInfoKey;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey?[]? Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/lmprinter/Channel$ExtraInfoKey;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Converts the Java array of keys into a managed array in declaration order.
					return (global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Channel.ExtraInfoKey));
				} finally {
				}
			}

		}
		
	}
}
