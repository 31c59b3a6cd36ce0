/*
 * Exposes three Java enums nested in the Java class BFElementModelSpecLegacyDefinition to C# as
 * managed peer types: a general setting-category enum, a Bluetooth one and a network one. Each
 * type holds a static JniPeerMembers object bound to its JNI class name. Every constant property,
 * ValueOf and Values call goes through that object, either reading a static field or calling a
 * static Java method, and then wraps the returned JNI reference in a managed peer. The properties
 * keep no cached value, so each read performs a fresh JNI lookup. The overrides hand the same
 * members, class handle and managed type to the Java.Lang.Object base so inherited Enum members
 * resolve against the right Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Bfelement {
	public partial class BFElementModelSpecLegacyDefinition : global::Java.Lang.Object {
		public sealed partial class ModelSpecLegacyPrinterSettingCategory : global::Java.Lang.Enum {
			/// <summary>
			/// Binds this peer type to its Java class by JNI name, where the nested class follows
			/// the outer one after a '$'. All field reads and static calls in this type go through
			/// this object, so the string must match the Java class exactly; a typo only surfaces
			/// as a JNI lookup failure on first use.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory", typeof (ModelSpecLegacyPrinterSettingCategory));
			/// <summary>
			/// <para>A static field named <c>PS_WIRELESSDIRECT_SETTINGS</c>.</para>
			/// </summary>
			[Register ("PS_WIRELESSDIRECT_SETTINGS")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsWirelessdirectSettings {
				// Reads the Java static field through a key made of the field name, a dot and the
				// field's JNI type signature. Passing the handle with TransferLocalRef lets the
				// wrapper take over the local reference, so the caller need not delete it. Each
				// read repeats the JNI lookup.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (_members.StaticFields.GetObjectValue ("PS_WIRELESSDIRECT_SETTINGS.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>__Null</c>.</para>
			/// </summary>
			[Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory Null {
				// Reads the Java static field literally named __Null, the same way as the other
				// constants. The result is whatever object that field holds; it is not the C# null
				// unless the Java field itself is null.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (_members.StaticFields.GetObjectValue ("__Null.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// Raw JNI class handle taken from the shared members object. It is internal so other
			/// binding code in this assembly can pass it to JNI calls; the handle belongs to the
			/// members object and must not be deleted by callers.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns the shared static members object, so base-class Enum calls made on an
			/// instance are looked up against this nested Java class rather than java.lang.Enum.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// The base class compares this class handle with the runtime class of an instance to
			/// choose how it dispatches inherited calls; it returns the same handle as class_ref.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// This is the managed half of the same pair: the C# type registered with the members
			/// object, which is used alongside ThresholdClass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// The runtime uses this constructor when it wraps a Java reference in a new peer, and
			/// GetObject relies on it. The transfer argument tells the base whether to take over,
			/// copy or leave the incoming reference; it is internal so user code cannot build
			/// constants that have no Java counterpart.
			/// </summary>
			internal ModelSpecLegacyPrinterSettingCategory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory ValueOf (string name)
			{
				// The method key is the Java method name joined by a dot to its JNI signature: one
				// String argument, returning this enum type.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
				// Creates a JNI local reference to a new Java string holding the name. The finally
				// block must release it, because local references are a limited per-frame
				// resource.
				IntPtr native_name = JNIEnv.NewString (name);
				// The lookup is by Java constant name and is case-sensitive. For example,
				// "PS_WIRELESSDIRECT_SETTINGS" returns the same Java constant as
				// PsWirelessdirectSettings, while the C# name "PsWirelessdirectSettings" matches
				// no constant and Java's valueOf throws.
				try {
					// A single argument slot allocated on the stack. It stays valid only during
					// this call, which is why the invoke happens inside the same block.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// The returned local reference is handed to the wrapper with TransferLocalRef,
					// so ownership passes to the peer and the reference is not deleted here.
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// This runs on success and when the Java call throws, so the string reference
					// is released in both cases.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory[] Values ()
			{
				// Calls Java's static values() method, whose key has an empty argument list and
				// returns an array of this enum type.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
				// Java's values() returns a fresh array of the constants in declaration order.
				// GetArray converts it into a managed array and releases the Java array's local
				// reference because of TransferLocalRef. Index i in the result holds the constant
				// whose ordinal is i, and changing the managed array does not change the Java
				// enum.
				return (Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory));
			}

		}

		/// <summary>
		/// Registers this type under its Java name. DoNotGenerateAcw is set because the Java class
		/// already exists, so no Android callable wrapper is generated for it. The Bluetooth
		/// constants below are all read through the static members object declared further down.
		/// </summary>
		[Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth", DoNotGenerateAcw=true)]
		public sealed class ModelSpecLegacyPrinterSettingCategoryBluetooth : global::Java.Lang.Enum {

			/// <summary>
			/// <para>A Java <c>String</c> constant.</para>
			/// </summary>
			[Register ("key")]
			public const string Key = (string) "ModelSpecLegacyPrinterSettingCategoryBluetooth";

			/// <summary>
			/// <para>A static field named <c>PS_BT_AUTOPOWEROFFTIME</c>.</para>
			/// </summary>
			[Register ("PS_BT_AUTOPOWEROFFTIME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtAutopowerofftime {
				// The static members field sits below the properties in source order, but it is a
				// static initializer that runs before any of these getters can use it, so its
				// position has no effect. This getter reads PS_BT_AUTOPOWEROFFTIME by name plus
				// the JNI signature of this Bluetooth enum type.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_AUTOPOWEROFFTIME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_AUTOSLEEPTIME</c>.</para>
			/// </summary>
			[Register ("PS_BT_AUTOSLEEPTIME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtAutosleeptime {
				// Only the part of the key before the dot has to match the Java field name, here
				// PS_BT_AUTOSLEEPTIME. The C# property name can change freely, but editing this
				// string breaks the lookup at run time rather than at compile time.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_AUTOSLEEPTIME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_AUTOSLEEPTOPOWEROFFTIME</c>.</para>
			/// </summary>
			[Register ("PS_BT_AUTOSLEEPTOPOWEROFFTIME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtAutosleeptopowerofftime {
				// Reads PS_BT_AUTOSLEEPTOPOWEROFFTIME through the same field-lookup path; the
				// wrapper owns the local reference afterwards.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_AUTOSLEEPTOPOWEROFFTIME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_AUTO_CONNECTION</c>.</para>
			/// </summary>
			[Register ("PS_BT_AUTO_CONNECTION")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtAutoConnection {
				// Reads PS_BT_AUTO_CONNECTION. Because no value is cached, a read in a tight loop
				// costs one JNI field access per iteration.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_AUTO_CONNECTION.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_BLUETOOTH_TO_IRDA</c>.</para>
			/// </summary>
			[Register ("PS_BT_BLUETOOTH_TO_IRDA")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtBluetoothToIrda {
				// Reads PS_BT_BLUETOOTH_TO_IRDA through the Bluetooth members object, not the one
				// belonging to the outer or sibling types.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_BLUETOOTH_TO_IRDA.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_BLUETOOTH_TO_NET</c>.</para>
			/// </summary>
			[Register ("PS_BT_BLUETOOTH_TO_NET")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtBluetoothToNet {
				// Reads PS_BT_BLUETOOTH_TO_NET. The signature after the dot names this Bluetooth
				// type, so the field must have exactly that type in Java for the lookup to
				// succeed.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_BLUETOOTH_TO_NET.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_BOOTMODE</c>.</para>
			/// </summary>
			[Register ("PS_BT_BOOTMODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtBootmode {
				// Reads PS_BT_BOOTMODE. It is a separate Java constant from the PJ-suffixed field
				// below, even though the names share a prefix.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_BOOTMODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_BOOTMODE_PJ</c>.</para>
			/// </summary>
			[Register ("PS_BT_BOOTMODE_PJ")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtBootmodePj {
				// Reads PS_BT_BOOTMODE_PJ with the same transfer-of-ownership rule as the other
				// getters.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_BOOTMODE_PJ.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_DEVICENAME</c>.</para>
			/// </summary>
			[Register ("PS_BT_DEVICENAME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtDevicename {
				// Reads PS_BT_DEVICENAME and returns it as a managed peer of this enum type.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_DEVICENAME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_ISDISCOVERABLE</c>.</para>
			/// </summary>
			[Register ("PS_BT_ISDISCOVERABLE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtIsdiscoverable {
				// Reads PS_BT_ISDISCOVERABLE the same way.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_ISDISCOVERABLE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_KEY</c>.</para>
			/// </summary>
			[Register ("PS_BT_KEY")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtKey {
				// Reads PS_BT_KEY. This is an enum constant, unlike the string constant Key
				// declared above, which is fixed at compile time.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_KEY.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_PINCODE</c>.</para>
			/// </summary>
			[Register ("PS_BT_PINCODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtPincode {
				// Reads PS_BT_PINCODE. Ownership of the returned handle passes to the wrapper.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_PINCODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_PINCODE_ENABLE</c>.</para>
			/// </summary>
			[Register ("PS_BT_PINCODE_ENABLE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtPincodeEnable {
				// Reads PS_BT_PINCODE_ENABLE, a separate constant from PS_BT_PINCODE.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_PINCODE_ENABLE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_POWERSAVEMODE</c>.</para>
			/// </summary>
			[Register ("PS_BT_POWERSAVEMODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtPowersavemode {
				// Reads PS_BT_POWERSAVEMODE through the shared field-lookup path.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_POWERSAVEMODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_SECURITYMODE</c>.</para>
			/// </summary>
			[Register ("PS_BT_SECURITYMODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtSecuritymode {
				// Reads PS_BT_SECURITYMODE.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_SECURITYMODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_BT_SSP</c>.</para>
			/// </summary>
			[Register ("PS_BT_SSP")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth PsBtSsp {
				// Reads PS_BT_SSP. ValueOf("PS_BT_SSP") returns the same Java constant.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("PS_BT_SSP.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>__Null</c>.</para>
			/// </summary>
			[Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth Null {
				// Reads this type's own __Null field. It is distinct from the field of the same
				// name in the sibling enum types, because the key's signature names this type.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (_members.StaticFields.GetObjectValue ("__Null.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// JNI class handle of the Bluetooth enum, owned by the members object.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Gives the base class this type's members object, so inherited Enum members are
			/// resolved against the Bluetooth Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Class half of the pair the base class uses to compare an instance's runtime class
			/// against this binding.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Managed half of that pair: the C# type registered with the members object.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Used by the runtime and by GetObject to wrap an existing Java reference; the
			/// transfer argument controls what happens to that reference.
			/// </summary>
			internal ModelSpecLegacyPrinterSettingCategoryBluetooth (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The JNI class name must match the Register attribute on this type. If the two
			/// disagree, the peer and its lookups point at different Java classes.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth", typeof (ModelSpecLegacyPrinterSettingCategoryBluetooth));
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth ValueOf (string name)
			{
				// The key is the method name, a dot, and a JNI signature with one String parameter
				// that returns this Bluetooth type.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;";
				// Creates a local Java string reference that the finally block below releases.
				IntPtr native_name = JNIEnv.NewString (name);
				// The name must be the exact Java constant name. For example, "PS_BT_KEY" works,
				// while "PsBtKey" or "ps_bt_key" make Java's valueOf throw.
				try {
					// A single argument slot on the stack, valid only for the duration of this
					// call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// This is a static call, so no instance reference is involved; only the class
					// held by the members object is used.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// The result's local reference is handed to the peer with TransferLocalRef.
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs whether or not the Java call throws, so the name reference never leaks.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth[] Values ()
			{
				// Key for the Java static values() method of the Bluetooth enum.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryBluetooth;";
				// Each call returns a new managed array built from Java's fresh copy, in
				// declaration order, so callers may modify it without affecting later calls. For
				// example, with the 16 named fields above as the constants, Values().Length would
				// be 16 plus any others, such as __Null.
				return (Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryBluetooth));
			}

		}

		[Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork", DoNotGenerateAcw=true)]
		public sealed partial class ModelSpecLegacyPrinterSettingCategoryNetwork : global::Java.Lang.Enum {

			/// <summary>
			/// <para>A Java <c>String</c> constant.</para>
			/// </summary>
			[Register ("key")]
			public const string Key = (string) "ModelSpecLegacyPrinterSettingCategoryNetwork";
			/// <summary>
			/// <para>A static field named <c>PS_LAN_IPV6</c>.</para>
			/// </summary>
			[Register ("PS_LAN_IPV6")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork PsLanIpv6 {
				// This network enum is registered under its Java name with no callable wrapper
				// generated. Its constants are read through its own members object, and this
				// getter reads PS_LAN_IPV6 by field name plus the network type's JNI signature.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("PS_LAN_IPV6.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_LAN_NODENAME</c>.</para>
			/// </summary>
			[Register ("PS_LAN_NODENAME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork PsLanNodename {
				// Reads PS_LAN_NODENAME. The wrapper takes ownership of the local reference.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("PS_LAN_NODENAME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_LAN_SETTINGS</c>.</para>
			/// </summary>
			[Register ("PS_LAN_SETTINGS")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork PsLanSettings {
				// Reads PS_LAN_SETTINGS through the network members object.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("PS_LAN_SETTINGS.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_NET_IPV6</c>.</para>
			/// </summary>
			[Register ("PS_NET_IPV6")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork PsNetIpv6 {
				// Reads PS_NET_IPV6, a separate Java field from PS_LAN_IPV6 and PS_WIFI_IPV6.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("PS_NET_IPV6.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_WIFI_BOOTMODE</c>.</para>
			/// </summary>
			[Register ("PS_WIFI_BOOTMODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork PsWifiBootmode {
				// Reads PS_WIFI_BOOTMODE and creates a fresh JNI lookup on every access.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("PS_WIFI_BOOTMODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_WIFI_INTERFACE</c>.</para>
			/// </summary>
			[Register ("PS_WIFI_INTERFACE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork PsWifiInterface {
				// Reads PS_WIFI_INTERFACE.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("PS_WIFI_INTERFACE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_WIFI_IPV6</c>.</para>
			/// </summary>
			[Register ("PS_WIFI_IPV6")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork PsWifiIpv6 {
				// Reads PS_WIFI_IPV6.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("PS_WIFI_IPV6.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_WIFI_NODENAME</c>.</para>
			/// </summary>
			[Register ("PS_WIFI_NODENAME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork PsWifiNodename {
				// Reads PS_WIFI_NODENAME.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("PS_WIFI_NODENAME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_WIFI_SETTINGS</c>.</para>
			/// </summary>
			[Register ("PS_WIFI_SETTINGS")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork PsWifiSettings {
				// Reads PS_WIFI_SETTINGS. It is separate from PS_WIFI_WIRELESSDIRECT_BOOTMODE
				// below, despite the shared prefix.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("PS_WIFI_SETTINGS.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_WIFI_WIRELESSDIRECT_BOOTMODE</c>.</para>
			/// </summary>
			[Register ("PS_WIFI_WIRELESSDIRECT_BOOTMODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork PsWifiWirelessdirectBootmode {
				// Reads PS_WIFI_WIRELESSDIRECT_BOOTMODE.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("PS_WIFI_WIRELESSDIRECT_BOOTMODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_WIRELESSDIRECT_CREATE_KRY</c>.</para>
			/// </summary>
			[Register ("PS_WIRELESSDIRECT_CREATE_KRY")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork PsWirelessdirectCreateKry {
				// The Java field name PS_WIRELESSDIRECT_CREATE_KRY must be kept exactly as
				// spelled, because the lookup is by that literal name.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("PS_WIRELESSDIRECT_CREATE_KRY.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>PS_WIRELESSDIRECT_SETTINGS</c>.</para>
			/// </summary>
			[Register ("PS_WIRELESSDIRECT_SETTINGS")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork PsWirelessdirectSettings {
				// Reads this type's PS_WIRELESSDIRECT_SETTINGS. It is a different constant from
				// the field with the same name in the first enum type, because the signature after
				// the dot names the network type.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("PS_WIRELESSDIRECT_SETTINGS.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// <para>A static field named <c>__Null</c>.</para>
			/// </summary>
			[Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork Null {
				// Reads the network enum's own __Null field.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (_members.StaticFields.GetObjectValue ("__Null.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// JNI class handle of the network enum, owned by its members object.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Lets inherited Enum members resolve against the network Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Class half of the pair the base class uses to compare an instance's runtime class
			/// against this binding.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Managed half of that pair, taken from the same members object.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}
		}
	}
}
