/*
 * Exposes two Java enum types from the com.rendatix.bfelement package to C# through JNI, as
 * classes nested in the partial BFElementModelSpecLegacyDefinition.
 * ModelSpecLegacyPrinterSettingCategory has one static property per Java enum constant and a Key
 * string constant. ModelSpecLegacyPrintCompressType has a Null constant, a peer-members object and
 * the name lookups ValueOf and Values. Every getter works the same way: it builds a
 * "FIELDNAME.descriptor" id, reads that static field through the class's JniPeerMembers, and wraps
 * the returned local reference in a managed peer that takes over ownership of it. The only state
 * kept is each class's static peer-members object, and no call order is required, because the
 * first JNI static access initializes the Java class and builds all its constants.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Bfelement {

	public partial class BFElementModelSpecLegacyDefinition : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']"
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory", DoNotGenerateAcw=true)]
		public sealed partial class ModelSpecLegacyPrinterSettingCategory : global::Java.Lang.Enum {

			/// <summary>
			/// A compile-time string constant bound to the Java field "key", unlike the properties
			/// below, which are read through JNI. Because it is const, C# copies its value into
			/// every caller at compile time, so changing it here has no effect on callers until
			/// they are rebuilt.
			/// </summary>
			[Register ("key")]
			public const string Key = "ModelSpecLegacyPrinterSettingCategory";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_AUTOPOWEROFFTIME']"
			[Register ("PS_BT_AUTOPOWEROFFTIME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtAutopowerofftime {
				// Pattern shared by every getter in this class: the id is the Java field name, a
				// dot, then the JNI type descriptor, where '$' joins the outer and nested Java
				// class names. GetObjectValue returns a JNI local reference, and TransferLocalRef
				// hands that reference to GetObject, which releases it after creating or finding
				// the managed peer, so nothing here needs deleting.
				get {
					const string __id = "PS_BT_AUTOPOWEROFFTIME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					// GetObject yields null only for a zero handle, which cannot happen for an
					// initialized Java enum constant, so callers can rely on a non-null result.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_AUTOSLEEPTIME']"
			[Register ("PS_BT_AUTOSLEEPTIME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtAutosleeptime {
				// Nothing is cached in the property, so every read makes a fresh JNI field access;
				// store the result in a local variable when it is used inside a loop.
				get {
					const string __id = "PS_BT_AUTOSLEEPTIME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_AUTOSLEEPTOPOWEROFFTIME']"
			[Register ("PS_BT_AUTOSLEEPTOPOWEROFFTIME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtAutosleeptopowerofftime {
				// The whole id must match the Java class exactly; renaming the Java outer or
				// nested class means editing the descriptor in every id of this file, or the reads
				// fail at runtime.
				get {
					const string __id = "PS_BT_AUTOSLEEPTOPOWEROFFTIME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_AUTO_CONNECTION']"
			[Register ("PS_BT_AUTO_CONNECTION")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtAutoConnection {
				// C# names are the Java names turned into Pascal case, so PS_BT_AUTO_CONNECTION
				// becomes PsBtAutoConnection. Only the Register attribute and the id carry the
				// Java spelling, so renaming the C# property leaves the lookup working but breaks
				// callers.
				get {
					const string __id = "PS_BT_AUTO_CONNECTION.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_BLUETOOTH_TO_IRDA']"
			[Register ("PS_BT_BLUETOOTH_TO_IRDA")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtBluetoothToIrda {
				// Java enum constants are singletons, so every read of this property refers to the
				// same Java object.
				get {
					const string __id = "PS_BT_BLUETOOTH_TO_IRDA.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_BLUETOOTH_TO_NET']"
			[Register ("PS_BT_BLUETOOTH_TO_NET")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtBluetoothToNet {
				// Field lookup by JNI is case-sensitive; a typo in the id compiles cleanly and
				// only fails when the property is first read, as a Java error raised as a managed
				// exception.
				get {
					const string __id = "PS_BT_BLUETOOTH_TO_NET.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_BOOTMODE']"
			[Register ("PS_BT_BOOTMODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtBootmode {
				// No setup call is needed before reading any property: the JNI static field access
				// makes Java initialize the class, which builds all its enum constants at once.
				get {
					const string __id = "PS_BT_BOOTMODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_BOOTMODE_PJ']"
			[Register ("PS_BT_BOOTMODE_PJ")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtBootmodePj {
				// The suffix is part of the Java field name, so this constant and PsBtBootmode are
				// unrelated at the JNI level and are different objects.
				get {
					const string __id = "PS_BT_BOOTMODE_PJ.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_DEVICENAME']"
			[Register ("PS_BT_DEVICENAME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtDevicename {
				// The result is one of this class's enum constants, never the setting's own value
				// such as a name string.
				get {
					const string __id = "PS_BT_DEVICENAME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_ISDISCOVERABLE']"
			[Register ("PS_BT_ISDISCOVERABLE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtIsdiscoverable {
				// The Name() method inherited from Java.Lang.Enum returns the Java identifier; for
				// this property that is "PS_BT_ISDISCOVERABLE".
				get {
					const string __id = "PS_BT_ISDISCOVERABLE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_KEY']"
			[Register ("PS_BT_KEY")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtKey {
				// Not to be confused with the Key string constant at the top of the class: PsBtKey
				// is a Java enum object fetched at run time, while Key is a compile-time string.
				get {
					const string __id = "PS_BT_KEY.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_PINCODE']"
			[Register ("PS_BT_PINCODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtPincode {
				// Ordinal() reflects the Java declaration order, not the order of these
				// properties, so stored ordinals are only meaningful against the same Java class.
				get {
					const string __id = "PS_BT_PINCODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_PINCODE_ENABLE']"
			[Register ("PS_BT_PINCODE_ENABLE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtPincodeEnable {
				// A separate constant from PsBtPincode; the two share a name prefix but nothing
				// else at the JNI level.
				get {
					const string __id = "PS_BT_PINCODE_ENABLE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_POWERSAVEMODE']"
			[Register ("PS_BT_POWERSAVEMODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtPowersavemode {
				// Because the value comes from JNI at run time, it cannot appear as a C# case
				// label or in a constant expression; compare with Equals or by Name() instead.
				get {
					const string __id = "PS_BT_POWERSAVEMODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_SECURITYMODE']"
			[Register ("PS_BT_SECURITYMODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtSecuritymode {
				// The property is get-only: Java enum constants are final fields, and this binding
				// offers no way to assign them.
				get {
					const string __id = "PS_BT_SECURITYMODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_BT_SSP']"
			[Register ("PS_BT_SSP")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsBtSsp {
				// A JNI local reference is valid only on the calling thread and only until it is
				// released; passing TransferLocalRef here is what releases it, unlike ValueOf
				// below, which deletes its own string reference by hand.
				get {
					const string __id = "PS_BT_SSP.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_LAN_IPV6']"
			[Register ("PS_LAN_IPV6")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsLanIpv6 {
				// The LAN, NET and WIFI IPv6 categories are three separate Java constants, told
				// apart only by their field names.
				get {
					const string __id = "PS_LAN_IPV6.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_LAN_NODENAME']"
			[Register ("PS_LAN_NODENAME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsLanNodename {
				// Pairs with PsWifiNodename by name, but the two are distinct constants and
				// compare unequal.
				get {
					const string __id = "PS_LAN_NODENAME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_LAN_SETTINGS']"
			[Register ("PS_LAN_SETTINGS")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsLanSettings {
				// The properties in this class are sorted by Java field name in ASCII order, so
				// their order says nothing about each constant's ordinal.
				get {
					const string __id = "PS_LAN_SETTINGS.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_NET_IPV6']"
			[Register ("PS_NET_IPV6")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsNetIpv6 {
				// Each id names exactly one Java field; copying a getter to add a constant
				// requires changing both the Register attribute and the id, or two properties will
				// read the same field.
				get {
					const string __id = "PS_NET_IPV6.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_POWER_POWEROFFTIME']"
			[Register ("PS_POWER_POWEROFFTIME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsPowerPowerofftime {
				// The first of several POWEROFFTIME constants; the suffixed ones below are
				// separate Java fields, not variants of this one.
				get {
					const string __id = "PS_POWER_POWEROFFTIME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_POWER_POWEROFFTIME_BATTERY']"
			[Register ("PS_POWER_POWEROFFTIME_BATTERY")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsPowerPowerofftimeBattery {
				// Reading this property also initializes the Java class if no other member has
				// done so yet; later reads cost only the field access.
				get {
					const string __id = "PS_POWER_POWEROFFTIME_BATTERY.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_POWER_POWEROFFTIME_BATTERY_QL8']"
			[Register ("PS_POWER_POWEROFFTIME_BATTERY_QL8")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsPowerPowerofftimeBatteryQl8 {
				// The full Java name, including its trailing suffix, goes into the id; a shortened
				// name would find no field.
				get {
					const string __id = "PS_POWER_POWEROFFTIME_BATTERY_QL8.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_POWER_POWEROFFTIME_ModelFilter']"
			[Register ("PS_POWER_POWEROFFTIME_ModelFilter")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PSPOWERPOWEROFFTIMEModelFilter {
				// A Java name in mixed case is not Pascal-cased: PS_POWER_POWEROFFTIME_ModelFilter
				// becomes PSPOWERPOWEROFFTIMEModelFilter, and that spelling is what callers must
				// use.
				get {
					const string __id = "PS_POWER_POWEROFFTIME_ModelFilter.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_POWER_POWEROFFTIME_PowerSupplyFilter']"
			[Register ("PS_POWER_POWEROFFTIME_PowerSupplyFilter")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PSPOWERPOWEROFFTIMEPowerSupplyFilter {
				// Same mixed-case naming rule as the previous property, giving
				// PSPOWERPOWEROFFTIMEPowerSupplyFilter from
				// PS_POWER_POWEROFFTIME_PowerSupplyFilter.
				get {
					const string __id = "PS_POWER_POWEROFFTIME_PowerSupplyFilter.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_POWER_POWEROFFTIME_QL1100']"
			[Register ("PS_POWER_POWEROFFTIME_QL1100")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsPowerPowerofftimeQl1100 {
				// An all-caps suffix with digits keeps the usual conversion:
				// PS_POWER_POWEROFFTIME_QL1100 becomes PsPowerPowerofftimeQl1100.
				get {
					const string __id = "PS_POWER_POWEROFFTIME_QL1100.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_POWER_POWEROFFTIME_QL8']"
			[Register ("PS_POWER_POWEROFFTIME_QL8")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsPowerPowerofftimeQl8 {
				// Distinct from PsPowerPowerofftimeBatteryQl8, which has the same ending but a
				// longer Java name.
				get {
					const string __id = "PS_POWER_POWEROFFTIME_QL8.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_POWER_POWEROFFTIME_RJ2']"
			[Register ("PS_POWER_POWEROFFTIME_RJ2")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsPowerPowerofftimeRj2 {
				// Like every getter here, this one returns a managed peer of the nested enum
				// class, whose type matches the descriptor at the end of the id.
				get {
					const string __id = "PS_POWER_POWEROFFTIME_RJ2.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_POWER_POWEROFFTIME_RJ4000a']"
			[Register ("PS_POWER_POWEROFFTIME_RJ4000a")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PSPOWERPOWEROFFTIMERJ4000a {
				// The trailing lower-case letter in the Java name breaks the Pascal-case
				// conversion, giving PSPOWERPOWEROFFTIMERJ4000a.
				get {
					const string __id = "PS_POWER_POWEROFFTIME_RJ4000a.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_PRINT_DENSITY']"
			[Register ("PS_PRINT_DENSITY")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsPrintDensity {
				// The returned constant is shared and immutable on the Java side, so passing it
				// around or storing it is always the same single object.
				get {
					const string __id = "PS_PRINT_DENSITY.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_PRINT_JPEG_HALFTONE']"
			[Register ("PS_PRINT_JPEG_HALFTONE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsPrintJpegHalftone {
				// The JPEG categories are separate constants; there is no grouping object here
				// that ties them together.
				get {
					const string __id = "PS_PRINT_JPEG_HALFTONE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_PRINT_JPEG_SCALE']"
			[Register ("PS_PRINT_JPEG_SCALE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsPrintJpegScale {
				// A fresh managed wrapper may be produced for the same Java object; test identity
				// with Equals or Name(), not with reference equality of wrappers.
				get {
					const string __id = "PS_PRINT_JPEG_SCALE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_PRINT_SPEED']"
			[Register ("PS_PRINT_SPEED")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsPrintSpeed {
				// The getter holds no state of its own, so reading it from several places has no
				// side effect beyond the JNI access.
				get {
					const string __id = "PS_PRINT_SPEED.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_WIFI_BOOTMODE']"
			[Register ("PS_WIFI_BOOTMODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsWifiBootmode {
				// Distinct from PsWifiWirelessdirectBootmode and from the Bluetooth boot-mode
				// constants; each is its own Java field.
				get {
					const string __id = "PS_WIFI_BOOTMODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_WIFI_INTERFACE']"
			[Register ("PS_WIFI_INTERFACE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsWifiInterface {
				// The getter can only fail if the Java class or field is missing at run time, in
				// which case the JNI error becomes a managed exception on this read.
				get {
					const string __id = "PS_WIFI_INTERFACE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_WIFI_IPV6']"
			[Register ("PS_WIFI_IPV6")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsWifiIpv6 {
				// Completes the three IPv6 categories together with PsLanIpv6 and PsNetIpv6.
				get {
					const string __id = "PS_WIFI_IPV6.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_WIFI_NODENAME']"
			[Register ("PS_WIFI_NODENAME")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsWifiNodename {
				// Name() on this value returns "PS_WIFI_NODENAME", which is the same text as the
				// Register attribute and the start of the id.
				get {
					const string __id = "PS_WIFI_NODENAME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_WIFI_SETTINGS']"
			[Register ("PS_WIFI_SETTINGS")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsWifiSettings {
				// The WIFI and LAN settings categories are separate constants, even though their
				// names differ only in the middle segment.
				get {
					const string __id = "PS_WIFI_SETTINGS.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_WIFI_WIRELESSDIRECT_BOOTMODE']"
			[Register ("PS_WIFI_WIRELESSDIRECT_BOOTMODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsWifiWirelessdirectBootmode {
				// The Java field name is kept whole in the id, including the WIRELESSDIRECT
				// segment, since lookup uses the exact text.
				get {
					const string __id = "PS_WIFI_WIRELESSDIRECT_BOOTMODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory']/field[@name='PS_WIRELESSDIRECT_CREATE_KRY']"
			[Register ("PS_WIRELESSDIRECT_CREATE_KRY")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory PsWirelessdirectCreateKry {
				// The C# name follows the Java field name as spelled, including its last segment,
				// so any change to that Java name must be made in the Register attribute, the id
				// and the property name together.
				get {
					const string __id = "PS_WIRELESSDIRECT_CREATE_KRY.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategory;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType']"
		public sealed partial class ModelSpecLegacyPrintCompressType : global::Java.Lang.Enum {


			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType']/field[@name='__Null']"
			[Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType Null {
				// The Java constant is named "__Null" and the C# property drops the underscores;
				// the value is a real Java enum object, not C# null, so a check such as x == null
				// will not detect it. For example, ValueOf("__Null") returns this same constant.
				get {
					const string __id = "__Null.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintCompressType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					// As with the printer setting getters, TransferLocalRef lets GetObject release
					// the local reference returned by GetObjectValue.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Ties the JNI class name to this managed type; every static field and method call in
			/// the class goes through it, resolving the Java class and member ids from their
			/// "name.signature" strings. Being static readonly, it is created once when the type is
			/// first used.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintCompressType", typeof (ModelSpecLegacyPrintCompressType));

			/// <summary>
			/// The raw JNI class handle is owned by _members; callers may use it but must not
			/// delete it.
			/// </summary>
			internal static IntPtr class_ref {
				// The JNI class is loaded through _members the first time this handle is
				// requested.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// These attributes hide runtime plumbing from the debugger and from code completion;
			/// the member still stays public.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returning this class's own members makes the base Java.Lang.Object resolve
				// instance calls against this Java class instead of a base class.
				get { return _members; }
			}

			/// <summary>
			/// Hidden from the debugger and from code completion for the same reason as
			/// JniPeerMembers.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Together with ThresholdType, tells the base Java.Lang.Object which Java class
				// this binding layer stands for.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Hidden from the debugger and from code completion like the two members above.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// The managed type paired with ThresholdClass; both come from the same _members so
				// they always describe the same class.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used by the runtime to wrap an existing Java object, for example by GetObject in the
			/// getters and in ValueOf; it calls no Java constructor, and being internal, it keeps
			/// outside code from creating instances.
			/// </summary>
			internal ModelSpecLegacyPrintCompressType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintCompressType;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType ValueOf (string name)
			{
				// Makes a Java string and a local reference for the name; a name that differs in
				// case from the constant, for example "__null", is not found.
				IntPtr native_name = JNIEnv.NewString (name);
				// The try ensures the string reference is deleted even if the Java call throws.
				try {
					// One argument fits on the stack, which is why the method is marked unsafe.
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java's Enum.valueOf throws IllegalArgumentException for a name that is not a
					// constant; that error reaches the caller as a managed exception instead of a
					// null result.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintCompressType;", __args);
					// The result is the same singleton constant that the matching static property
					// returns.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The name's local reference is deleted here; the result's reference is not,
					// because TransferLocalRef already gave it to GetObject.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintCompressType;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType[] Values ()
			{
				// The id pairs the method name with its JNI signature: no parameters, and an array
				// of this enum type as the result.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintCompressType;";
				// Passing null for the arguments is allowed because values takes no parameters.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into a new managed array of wrappers in
				// declaration order and releases the Java array's local reference; changing the
				// returned array does not affect the Java constants.
				return (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType));
			}

		}

	}
}
