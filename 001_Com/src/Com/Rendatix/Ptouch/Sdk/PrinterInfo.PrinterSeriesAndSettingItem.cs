/*
 * Exposes two Java enum types nested in the Java PrinterInfo class to C# as sealed managed peers.
 * Each class keeps one static JniPeerMembers bound to its Java class name. Its constant properties
 * read the matching static field through that object, and its ValueOf, Values and ValueFromID
 * methods call the Java static methods through it. Every Java reference that comes back is a local
 * reference, and it is handed to the managed wrapper with TransferLocalRef. Both classes follow
 * the same pattern; they differ only in the Java class name, the constant set and the extra
 * ValueFromID lookup.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk
{
	public partial class PrinterInfo : global::Java.Lang.Object
	{
		/// <summary>
		/// DoNotGenerateAcw=true stops a Java callable wrapper being generated, because the Java
		/// enum already exists and this class only wraps instances of it.
		/// </summary>
		[Register ("com/rendatix/ptouch/sdk/PrinterInfo$PrinterSeries", DoNotGenerateAcw=true)]
		public sealed class PrinterSeries : global::Java.Lang.Enum
		{
			/// <summary>
			/// The leading dot joins the field name to its JNI type. "MOBILE_PRINTER" becomes
			/// "MOBILE_PRINTER.Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSeries;", the
			/// "name.signature" key that the field lookup expects. Without the dot, no field is
			/// found.
			/// </summary>
			const string FieldSignature = ".Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSeries;";

			/// <summary>
			/// The JNI class name here must match the Java binary name exactly, including the '$'
			/// for the nested class. Every field lookup, method call and the class_ref handle
			/// resolve through this object, so a wrong name breaks all members at once.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo$PrinterSeries", typeof (PrinterInfo.PrinterSeries));

			/// <summary>
			/// Shared by every constant property, so a property only needs to supply the bare Java
			/// field name.
			/// </summary>
			static PrinterInfo.PrinterSeries GetStaticValue (string fieldName)
			{
				// Reads the static object field on each call. No managed cache sits in front of
				// it, so every access to a constant crosses into Java.
				var reference = _members.StaticFields.GetObjectValue (fieldName + FieldSignature);
				// TransferLocalRef makes the wrapper take over the local reference that
				// GetObjectValue returned, so no separate delete is needed here.
				return global::Java.Lang.Object.GetObject<PrinterInfo.PrinterSeries> (reference.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Each property's Register name and the string it passes to GetStaticValue must match
			/// the Java constant's name exactly. A mismatch only shows up as a failed field lookup
			/// when the property is read.
			/// </summary>
			[Register ("CUSTOM_PAPER_PRINTER")]
			public static PrinterInfo.PrinterSeries CustomPaperPrinter => GetStaticValue ("CUSTOM_PAPER_PRINTER");

			[Register ("MOBILE_PRINTER")]
			public static PrinterInfo.PrinterSeries MobilePrinter => GetStaticValue ("MOBILE_PRINTER");

			[Register ("PT3_LABEL_PRINTER")]
			public static PrinterInfo.PrinterSeries Pt3LabelPrinter => GetStaticValue ("PT3_LABEL_PRINTER");

			[Register ("PT_LABEL_PRINTER")]
			public static PrinterInfo.PrinterSeries PtLabelPrinter => GetStaticValue ("PT_LABEL_PRINTER");

			[Register ("QL1100_LABEL_PRINTER")]
			public static PrinterInfo.PrinterSeries Ql1100LabelPrinter => GetStaticValue ("QL1100_LABEL_PRINTER");

			[Register ("QL1115_LABEL_PRINTER")]
			public static PrinterInfo.PrinterSeries Ql1115LabelPrinter => GetStaticValue ("QL1115_LABEL_PRINTER");

			[Register ("QL700_LABEL_PRINTER")]
			public static PrinterInfo.PrinterSeries Ql700LabelPrinter => GetStaticValue ("QL700_LABEL_PRINTER");

			[Register ("UNSUPPORTED")]
			public static PrinterInfo.PrinterSeries Unsupported => GetStaticValue ("UNSUPPORTED");

			/// <summary>
			/// Raw handle of the Java class, taken from the peer members rather than looked up
			/// again.
			/// </summary>
			internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

			/// <summary>
			/// Hands the base Java.Lang.Object the member cache for this type, so inherited calls
			/// resolve against the nested enum class instead of the base class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override JniPeerMembers JniPeerMembers => _members;

			/// <summary>
			/// ThresholdClass and ThresholdType tell the binding runtime which Java class and
			/// managed type this peer belongs to. Both come from the same _members object as every
			/// other lookup.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override Type ThresholdType => _members.ManagedPeerType;

			/// <summary>
			/// The runtime calls this when it wraps an existing Java reference. The transfer
			/// argument decides whether the new peer takes ownership of javaReference.
			/// </summary>
			internal PrinterSeries (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Calls the Java enum's static valueOf with the given name and wraps the constant that
			/// comes back.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSeries;", "")]
			public static unsafe PrinterInfo.PrinterSeries ValueOf (string name)
			{
				// Java methods take a Java string, so the managed name is copied into a new local
				// reference first.
				IntPtr nativeName = JNIEnv.NewString (name);
				try {
					// One stack slot holds the single argument. It lives only for this call, so
					// nothing has to be freed afterwards.
					JniArgumentValue* args = stackalloc JniArgumentValue [1];
					args [0] = new JniArgumentValue (nativeName);
					// The key pairs the method name with its full JNI signature, so it picks the
					// String overload even where other valueOf methods exist.
					var result = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSeries;", args);
					return global::Java.Lang.Object.GetObject<PrinterInfo.PrinterSeries> (result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs even if the Java call throws, such as the IllegalArgumentException a
					// Java enum's valueOf raises for an unknown name, so the temporary string
					// reference is always released.
					JNIEnv.DeleteLocalRef (nativeName);
				}
			}

			/// <summary>
			/// Calls Java's values(), which returns a fresh array of the constants in declaration
			/// order.
			/// </summary>
			[Register ("values", "()[Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSeries;", "")]
			public static unsafe PrinterInfo.PrinterSeries[] Values ()
			{
				// The method takes no arguments, so null is passed in place of an argument buffer.
				var result = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSeries;", null);
				// GetArray turns the Java array into a managed PrinterSeries array and, through
				// TransferLocalRef, takes over the array's local reference.
				return (PrinterInfo.PrinterSeries[]) JNIEnv.GetArray (result.Handle, JniHandleOwnership.TransferLocalRef, typeof (PrinterInfo.PrinterSeries));
			}
		}

		/// <summary>
		/// Same wrapping pattern as PrinterSeries, for the enum of printer setting items, with an
		/// extra lookup by integer id.
		/// </summary>
		[Register ("com/rendatix/ptouch/sdk/PrinterInfo$PrinterSettingItem", DoNotGenerateAcw=true)]
		public sealed class PrinterSettingItem : global::Java.Lang.Enum
		{
			/// <summary>
			/// As in PrinterSeries, the leading dot turns "NET_SSID" into the "name.signature" key
			/// "NET_SSID.Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSettingItem;".
			/// </summary>
			const string FieldSignature = ".Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSettingItem;";

			/// <summary>
			/// Bound to the PrinterSettingItem Java class. It is separate from PrinterSeries'
			/// _members, so the two enums never share field or method lookups.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo$PrinterSettingItem", typeof (PrinterInfo.PrinterSettingItem));

			/// <summary>
			/// Same as PrinterSeries.GetStaticValue, but it appends this enum's own type signature
			/// to the field name.
			/// </summary>
			static PrinterInfo.PrinterSettingItem GetStaticValue (string fieldName)
			{
				var reference = _members.StaticFields.GetObjectValue (fieldName + FieldSignature);
				return global::Java.Lang.Object.GetObject<PrinterInfo.PrinterSettingItem> (reference.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Like the PrinterSeries constants, each property reads its Java static field again on
			/// every access through GetStaticValue.
			/// </summary>
			[Register ("BT_AUTO_CONNECTION")]
			public static PrinterInfo.PrinterSettingItem BtAutoConnection => GetStaticValue ("BT_AUTO_CONNECTION");

			[Register ("BT_BOOTMODE")]
			public static PrinterInfo.PrinterSettingItem BtBootmode => GetStaticValue ("BT_BOOTMODE");

			[Register ("BT_DEVICENAME")]
			public static PrinterInfo.PrinterSettingItem BtDevicename => GetStaticValue ("BT_DEVICENAME");

			[Register ("BT_ISDISCOVERABLE")]
			public static PrinterInfo.PrinterSettingItem BtIsdiscoverable => GetStaticValue ("BT_ISDISCOVERABLE");

			[Register ("NET_AUTHENTICATION_METHOD")]
			public static PrinterInfo.PrinterSettingItem NetAuthenticationMethod => GetStaticValue ("NET_AUTHENTICATION_METHOD");

			[Register ("NET_BOOTMODE")]
			public static PrinterInfo.PrinterSettingItem NetBootmode => GetStaticValue ("NET_BOOTMODE");

			[Register ("NET_CHANNEL")]
			public static PrinterInfo.PrinterSettingItem NetChannel => GetStaticValue ("NET_CHANNEL");

			[Register ("NET_COMMUNICATION_MODE")]
			public static PrinterInfo.PrinterSettingItem NetCommunicationMode => GetStaticValue ("NET_COMMUNICATION_MODE");

			[Register ("NET_DNS_IPV4_BOOTMETHOD")]
			public static PrinterInfo.PrinterSettingItem NetDnsIpv4Bootmethod => GetStaticValue ("NET_DNS_IPV4_BOOTMETHOD");

			[Register ("NET_ENCRYPTIONMODE")]
			public static PrinterInfo.PrinterSettingItem NetEncryptionmode => GetStaticValue ("NET_ENCRYPTIONMODE");

			[Register ("NET_GATEWAY")]
			public static PrinterInfo.PrinterSettingItem NetGateway => GetStaticValue ("NET_GATEWAY");

			[Register ("NET_INTERFACE")]
			public static PrinterInfo.PrinterSettingItem NetInterface => GetStaticValue ("NET_INTERFACE");

			[Register ("NET_IPV4_BOOTMETHOD")]
			public static PrinterInfo.PrinterSettingItem NetIpv4Bootmethod => GetStaticValue ("NET_IPV4_BOOTMETHOD");

			[Register ("NET_IPV6ADDRESS_LIST")]
			public static PrinterInfo.PrinterSettingItem NetIpv6addressList => GetStaticValue ("NET_IPV6ADDRESS_LIST");

			[Register ("NET_IPV6_BOOTMETHOD")]
			public static PrinterInfo.PrinterSettingItem NetIpv6Bootmethod => GetStaticValue ("NET_IPV6_BOOTMETHOD");

			[Register ("NET_NODENAME")]
			public static PrinterInfo.PrinterSettingItem NetNodename => GetStaticValue ("NET_NODENAME");

			[Register ("NET_PASSPHRASE")]
			public static PrinterInfo.PrinterSettingItem NetPassphrase => GetStaticValue ("NET_PASSPHRASE");

			[Register ("NET_PASSWORD")]
			public static PrinterInfo.PrinterSettingItem NetPassword => GetStaticValue ("NET_PASSWORD");

			[Register ("NET_PRIMARY_DNS_IPV4ADDRESS")]
			public static PrinterInfo.PrinterSettingItem NetPrimaryDnsIpv4address => GetStaticValue ("NET_PRIMARY_DNS_IPV4ADDRESS");

			[Register ("NET_PRIMARY_DNS_IPV6ADDRESS")]
			public static PrinterInfo.PrinterSettingItem NetPrimaryDnsIpv6address => GetStaticValue ("NET_PRIMARY_DNS_IPV6ADDRESS");

			[Register ("NET_PRIORITY_IPV6")]
			public static PrinterInfo.PrinterSettingItem NetPriorityIpv6 => GetStaticValue ("NET_PRIORITY_IPV6");

			[Register ("NET_SECOND_DNS_IPV4ADDRESS")]
			public static PrinterInfo.PrinterSettingItem NetSecondDnsIpv4address => GetStaticValue ("NET_SECOND_DNS_IPV4ADDRESS");

			[Register ("NET_SECOND_DNS_IPV6ADDRESS")]
			public static PrinterInfo.PrinterSettingItem NetSecondDnsIpv6address => GetStaticValue ("NET_SECOND_DNS_IPV6ADDRESS");

			[Register ("NET_SSID")]
			public static PrinterInfo.PrinterSettingItem NetSsid => GetStaticValue ("NET_SSID");

			[Register ("NET_STATIC_IPV4ADDRESS")]
			public static PrinterInfo.PrinterSettingItem NetStaticIpv4address => GetStaticValue ("NET_STATIC_IPV4ADDRESS");

			[Register ("NET_STATIC_IPV6ADDRESS")]
			public static PrinterInfo.PrinterSettingItem NetStaticIpv6address => GetStaticValue ("NET_STATIC_IPV6ADDRESS");

			[Register ("NET_SUBNETMASK")]
			public static PrinterInfo.PrinterSettingItem NetSubnetmask => GetStaticValue ("NET_SUBNETMASK");

			[Register ("NET_USED_IPV6")]
			public static PrinterInfo.PrinterSettingItem NetUsedIpv6 => GetStaticValue ("NET_USED_IPV6");

			[Register ("NET_USER_ID")]
			public static PrinterInfo.PrinterSettingItem NetUserId => GetStaticValue ("NET_USER_ID");

			[Register ("NET_WEPKEY")]
			public static PrinterInfo.PrinterSettingItem NetWepkey => GetStaticValue ("NET_WEPKEY");

			[Register ("PRINTER_POWEROFFTIME")]
			public static PrinterInfo.PrinterSettingItem PrinterPowerofftime => GetStaticValue ("PRINTER_POWEROFFTIME");

			[Register ("PRINTER_POWEROFFTIME_BATTERY")]
			public static PrinterInfo.PrinterSettingItem PrinterPowerofftimeBattery => GetStaticValue ("PRINTER_POWEROFFTIME_BATTERY");

			[Register ("PRINT_DENSITY")]
			public static PrinterInfo.PrinterSettingItem PrintDensity => GetStaticValue ("PRINT_DENSITY");

			[Register ("PRINT_JPEG_HALFTONE")]
			public static PrinterInfo.PrinterSettingItem PrintJpegHalftone => GetStaticValue ("PRINT_JPEG_HALFTONE");

			[Register ("PRINT_JPEG_SCALE")]
			public static PrinterInfo.PrinterSettingItem PrintJpegScale => GetStaticValue ("PRINT_JPEG_SCALE");

			[Register ("PRINT_SPEED")]
			public static PrinterInfo.PrinterSettingItem PrintSpeed => GetStaticValue ("PRINT_SPEED");

			[Register ("RESET")]
			public static PrinterInfo.PrinterSettingItem Reset => GetStaticValue ("RESET");

			[Register ("UNSUPPORTED")]
			public static PrinterInfo.PrinterSettingItem Unsupported => GetStaticValue ("UNSUPPORTED");

			[Register ("WIRELESSDIRECT_KEY_CREATE_MODE")]
			public static PrinterInfo.PrinterSettingItem WirelessdirectKeyCreateMode => GetStaticValue ("WIRELESSDIRECT_KEY_CREATE_MODE");

			[Register ("WIRELESSDIRECT_NETWORK_KEY")]
			public static PrinterInfo.PrinterSettingItem WirelessdirectNetworkKey => GetStaticValue ("WIRELESSDIRECT_NETWORK_KEY");

			[Register ("WIRELESSDIRECT_SSID")]
			public static PrinterInfo.PrinterSettingItem WirelessdirectSsid => GetStaticValue ("WIRELESSDIRECT_SSID");

			/// <summary>
			/// Same class-handle accessor as in PrinterSeries, resolved through this enum's own
			/// _members.
			/// </summary>
			internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override JniPeerMembers JniPeerMembers => _members;

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override Type ThresholdType => _members.ManagedPeerType;

			/// <summary>
			/// Runtime wrapping constructor, as in PrinterSeries.
			/// </summary>
			internal PrinterSettingItem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Maps an integer id to a constant by calling the Java static valueFromID. Which ids
			/// map to which constants, and what comes back for an unknown id, is decided on the
			/// Java side.
			/// </summary>
			[Register ("valueFromID", "(I)Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSettingItem;", "")]
			public static unsafe PrinterInfo.PrinterSettingItem ValueFromID (int id)
			{
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				// An int is passed by value, so unlike ValueOf there is no Java reference to
				// create here or delete afterwards.
				args [0] = new JniArgumentValue (id);
				// The "(I)" in the signature key selects the overload that takes a single Java
				// int.
				var result = _members.StaticMethods.InvokeObjectMethod ("valueFromID.(I)Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSettingItem;", args);
				return global::Java.Lang.Object.GetObject<PrinterInfo.PrinterSettingItem> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Name-based lookup, built the same way as PrinterSeries.ValueOf but against this
			/// enum's class.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSettingItem;", "")]
			public static unsafe PrinterInfo.PrinterSettingItem ValueOf (string name)
			{
				IntPtr nativeName = JNIEnv.NewString (name);
				try {
					JniArgumentValue* args = stackalloc JniArgumentValue [1];
					args [0] = new JniArgumentValue (nativeName);
					var result = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSettingItem;", args);
					return global::Java.Lang.Object.GetObject<PrinterInfo.PrinterSettingItem> (result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the Java string whether or not valueOf succeeded, as in
					// PrinterSeries.ValueOf.
					JNIEnv.DeleteLocalRef (nativeName);
				}
			}

			/// <summary>
			/// Returns the full set of setting items in Java declaration order, as a new managed
			/// array on each call.
			/// </summary>
			[Register ("values", "()[Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSettingItem;", "")]
			public static unsafe PrinterInfo.PrinterSettingItem[] Values ()
			{
				var result = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/ptouch/sdk/PrinterInfo$PrinterSettingItem;", null);
				// The cast is needed because GetArray returns a general Array. The element type
				// passed in decides how each Java element is wrapped.
				return (PrinterInfo.PrinterSettingItem[]) JNIEnv.GetArray (result.Handle, JniHandleOwnership.TransferLocalRef, typeof (PrinterInfo.PrinterSettingItem));
			}
		}
	}
}
