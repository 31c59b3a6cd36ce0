/*
 * Exposes a Java barcode data-editing settings object and its nested per-symbology settings
 * classes to C# through JNI field and method calls. Each property looks up a JNI field or method
 * ID on first use, caches it in a static, and then reads or writes the live Java object behind
 * Handle, so the managed side keeps no copy of any setting. The top-level object holds one
 * reference per symbology. Reading one of those properties returns a wrapper over the same Java
 * object the parent points to, so flags set through it change the parent's settings in place.
 * Every symbology class except SqrcSettings derives from Symbology1dBase and shares its
 * check-digit flag. SqrcSettings instead holds two Java enum values, wrapped by CorrectKeyDecode
 * and IncorrectKeyDecode.
 */
using System;

using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Barcode
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']"
	[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings", DoNotGenerateAcw=true)]
	public partial class DataEditingSettings : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Codabar']"
		[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Codabar", DoNotGenerateAcw=true)]
		public partial class CodabarSettings : global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Symbology1dBase {

			/// <summary>
			/// JNI field ID for the Java boolean field convertToUpperCase, shared by all
			/// CodabarSettings instances. It stays IntPtr.Zero until the first get or set looks it
			/// up against this class's class_ref. After that, every access reuses it with no
			/// further lookup.
			/// </summary>
			static IntPtr convertToUpperCase_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Codabar']/field[@name='convertToUpperCase']"
			[Register ("convertToUpperCase")]
			public bool ConvertToUpperCase {
				// Looks up the ID lazily ("Z" is the JNI signature for boolean), then reads the
				// Java field directly. Each read therefore shows the Java object's current value,
				// including changes made on the Java side since the last read.
				get {
					if (convertToUpperCase_jfieldId == IntPtr.Zero)
						convertToUpperCase_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToUpperCase", "Z");
					return JNIEnv.GetBooleanField (Handle, convertToUpperCase_jfieldId);
				}
				// Writes the value straight into the Java object. The getter and setter share one
				// cached ID, so whichever runs first does the lookup. Nothing is stored on the
				// managed side, so a later get reads back exactly what the Java field holds.
				set {
					if (convertToUpperCase_jfieldId == IntPtr.Zero)
						convertToUpperCase_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToUpperCase", "Z");
					JNIEnv.SetField (Handle, convertToUpperCase_jfieldId, value);
				}
			}

			/// <summary>
			/// Separate cache for the Codabar class's reportStartStopCharacter field.
			/// Code39Settings keeps its own static of the same name because a field ID is tied to
			/// the class it was looked up on.
			/// </summary>
			static IntPtr reportStartStopCharacter_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Codabar']/field[@name='reportStartStopCharacter']"
			[Register ("reportStartStopCharacter")]
			public bool ReportStartStopCharacter {
				get {
					if (reportStartStopCharacter_jfieldId == IntPtr.Zero)
						reportStartStopCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "reportStartStopCharacter", "Z");
					return JNIEnv.GetBooleanField (Handle, reportStartStopCharacter_jfieldId);
				}
				set {
					if (reportStartStopCharacter_jfieldId == IntPtr.Zero)
						reportStartStopCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "reportStartStopCharacter", "Z");
					JNIEnv.SetField (Handle, reportStartStopCharacter_jfieldId, value);
				}
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Codabar']/constructor[@name='DataEditingSettings.Codabar' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public CodabarSettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base call passes IntPtr.Zero, so Handle is normally still zero here. If a
				// Java instance is already attached, the constructor returns rather than create a
				// second Java object for the same wrapper.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass of CodabarSettings (for example class MySettings :
					// CodabarSettings) takes this branch. Its Java object is created from the Java
					// class registered for GetType(), using the no-argument signature, instead of
					// the cached <init> ID of the Java Codabar class.
					if (GetType () != typeof (CodabarSettings)) {
						// SetHandle takes over the local reference returned by StartCreateInstance
						// (TransferLocalRef). It runs before FinishCreateInstance, so Handle
						// already names the new object when the Java constructor is invoked on it.
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// Exact-type path. The ID of the Java class's no-argument <init> is looked up
					// once and reused by every later construction. StartCreateInstance and
					// FinishCreateInstance then allocate the object and run that constructor, in
					// that order.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// The new modifier hides Symbology1dBase.class_ref, so members written in this class
			/// look up IDs against the Java Codabar class. Inherited members such as
			/// ReportCheckDigit still use the base class's own class_ref.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					// FindClass fills java_class_handle on the first call and returns the stored
					// reference afterwards. The name uses / between packages and $ before the
					// nested class. A misspelling is only caught at runtime, when the first member
					// of this class is touched.
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Codabar", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
			/// managed type this binding layer stands for. For a managed subclass they still name
			/// CodabarSettings and its Java class, not the subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CodabarSettings); }
			}

			/// <summary>
			/// Storage behind class_ref. It is zero until the first FindClass, and it is distinct
			/// from the base class's handle because of new.
			/// </summary>
			internal static new IntPtr java_class_handle;
			static IntPtr id_ctor;
			/// <summary>
			/// Wraps an existing Java object instead of creating one. The transfer argument says
			/// whether this wrapper takes over the given reference. GetObject uses this constructor
			/// when a parent getter such as DataEditingSettings.Codabar hands back a Java object.
			/// </summary>
			protected CodabarSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Code39']"
		[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Code39", DoNotGenerateAcw=true)]
		public partial class Code39Settings : global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Symbology1dBase {

			/// <summary>
			/// Code39's own cache for reportStartStopCharacter. It is not shared with
			/// CodabarSettings, whose field of the same name lives on a different Java class.
			/// </summary>
			static IntPtr reportStartStopCharacter_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Code39']/field[@name='reportStartStopCharacter']"
			[Register ("reportStartStopCharacter")]
			public bool ReportStartStopCharacter {
				get {
					if (reportStartStopCharacter_jfieldId == IntPtr.Zero)
						reportStartStopCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "reportStartStopCharacter", "Z");
					// Reads the flag from the Java Code39 object each time. Code39Settings has
					// only this flag and the inherited ReportCheckDigit; there is no upper-case
					// conversion as on CodabarSettings.
					return JNIEnv.GetBooleanField (Handle, reportStartStopCharacter_jfieldId);
				}
				set {
					if (reportStartStopCharacter_jfieldId == IntPtr.Zero)
						reportStartStopCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "reportStartStopCharacter", "Z");
					JNIEnv.SetField (Handle, reportStartStopCharacter_jfieldId, value);
				}
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Code39']/constructor[@name='DataEditingSettings.Code39' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public Code39Settings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Same creation pattern as CodabarSettings. A subclass goes through GetType();
					// the exact type goes through the cached <init> ID of the Java Code39 class.
					if (GetType () != typeof (Code39Settings)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal static new IntPtr class_ref {
				get {
					// Looks up and caches the Java Code39 class. Field IDs such as
					// reportStartStopCharacter_jfieldId above are resolved against this reference,
					// so it must name the class that actually declares the field.
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Code39", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Code39Settings); }
			}

			internal static new IntPtr java_class_handle;
			static IntPtr id_ctor;
			protected Code39Settings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='CorrectKeyDecode']"
		[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings$CorrectKeyDecode", DoNotGenerateAcw=true)]
		public sealed partial class CorrectKeyDecode : global::Java.Lang.Enum {

			/// <summary>
			/// Method ID for the enum's Java getId method. It is looked up on first use of Id and
			/// shared by all constants of this type.
			/// </summary>
			static IntPtr id_getId;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='CorrectKeyDecode']/method[@name='getId' and count(parameter)=0]"
			public unsafe int Id {
				[Register ("getId", "()I", "GetGetIdHandler")]
				get {
					if (id_getId == IntPtr.Zero)
						id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()I");
					// CallIntMethod invokes getId on this Java constant at every read. The integer
					// comes from the Java side, so it need not match the constant's ordinal or its
					// position in Values().
					return JNIEnv.CallIntMethod (Handle, id_getId);
				}
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='CorrectKeyDecode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$CorrectKeyDecode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CorrectKeyDecode ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$CorrectKeyDecode;");
				// NewString makes a JNI local reference holding the name. The finally block
				// deletes it whether the call returns or throws, so repeated lookups do not build
				// up local references.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// One-slot argument array on the stack, matching the single String parameter
					// in the method signature. It lives only for this call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// The returned local reference goes to GetObject with TransferLocalRef, which
					// wraps it as CorrectKeyDecode and takes ownership. Lookup is by the Java
					// constant name, such as "ONLY_PRIVATE_DATA", not the managed name
					// OnlyPrivateData. A name that matches no constant makes the Java valueOf
					// throw.
					var __rm = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CorrectKeyDecode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __rm;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='CorrectKeyDecode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$CorrectKeyDecode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CorrectKeyDecode[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$CorrectKeyDecode;");
				try {
					// The Java values() call returns a new array on each call. GetArray turns it
					// into a managed CorrectKeyDecode[] and, because of TransferLocalRef, releases
					// the array's local reference, so changing the returned array does not affect
					// the enum.
					return (global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CorrectKeyDecode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CorrectKeyDecode));
				} finally {
				}
			}

			/// <summary>
			/// Static field IDs, one per exposed constant. GetStaticFieldID is needed because Java
			/// enum constants are static fields of the enum class, typed with the enum's own class
			/// descriptor.
			/// </summary>
			static IntPtr ONLY_PRIVATE_DATA_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='CorrectKeyDecode']/field[@name='ONLY_PRIVATE_DATA']"
			[Register ("ONLY_PRIVATE_DATA")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CorrectKeyDecode OnlyPrivateData {
				get {
					if (ONLY_PRIVATE_DATA_jfieldId == IntPtr.Zero)
						ONLY_PRIVATE_DATA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ONLY_PRIVATE_DATA", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$CorrectKeyDecode;");
					// Each read fetches the static field and wraps it again. The Java constant is
					// a single object, so every read refers to the same Java instance.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CorrectKeyDecode> (JNIEnv.GetStaticObjectField (class_ref, ONLY_PRIVATE_DATA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr PUBLIC_AND_PRIVATE_DATA_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='CorrectKeyDecode']/field[@name='PUBLIC_AND_PRIVATE_DATA']"
			[Register ("PUBLIC_AND_PRIVATE_DATA")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CorrectKeyDecode PublicAndPrivateData {
				get {
					if (PUBLIC_AND_PRIVATE_DATA_jfieldId == IntPtr.Zero)
						PUBLIC_AND_PRIVATE_DATA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PUBLIC_AND_PRIVATE_DATA", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$CorrectKeyDecode;");
					// Same lookup as OnlyPrivateData, for the PUBLIC_AND_PRIVATE_DATA constant.
					// These two properties are the constants this wrapper names directly; Values()
					// returns whatever the Java enum defines.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CorrectKeyDecode> (JNIEnv.GetStaticObjectField (class_ref, PUBLIC_AND_PRIVATE_DATA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static IntPtr class_ref {
				get {
					// Java class reference for the CorrectKeyDecode enum. It is used both for the
					// static lookups above and as the class for the getId method ID.
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings$CorrectKeyDecode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CorrectKeyDecode); }
			}

			internal static IntPtr java_class_handle;
			/// <summary>
			/// Internal, and there is no public constructor. Wrappers exist only around constants
			/// obtained from the static properties, ValueOf, Values, or the
			/// SqrcSettings.CorrectKeyDecode getter.
			/// </summary>
			internal CorrectKeyDecode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Ean13']"
		[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Ean13", DoNotGenerateAcw=true)]
		public partial class Ean13Settings : global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Symbology1dBase {

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Ean13']/constructor[@name='DataEditingSettings.Ean13' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public Ean13Settings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Ean13Settings adds no flags of its own; its only setting is ReportCheckDigit
				// inherited from Symbology1dBase. The constructor otherwise follows the same
				// create-or-adopt pattern as its sibling classes.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (Ean13Settings)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal static new IntPtr class_ref {
				get {
					// Java class reference for the Ean13 settings. Nothing in this class looks up
					// a field against it; it feeds ThresholdClass and the constructor's <init>
					// lookup.
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Ean13", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Ean13Settings); }
			}

			internal static new IntPtr java_class_handle;
			static IntPtr id_ctor;
			protected Ean13Settings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Ean8']"
		[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Ean8", DoNotGenerateAcw=true)]
		public partial class Ean8Settings : global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Symbology1dBase {

			/// <summary>
			/// Cache for the Java boolean field convertToEan13 on the Ean8 settings class. It is
			/// resolved on first use by either accessor.
			/// </summary>
			static IntPtr convertToEan13_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Ean8']/field[@name='convertToEan13']"
			[Register ("convertToEan13")]
			public bool ConvertToEan13 {
				get {
					if (convertToEan13_jfieldId == IntPtr.Zero)
						convertToEan13_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToEan13", "Z");
					// Reads the flag live from Java. Setting it only changes this field; what the
					// flag does to scanned data is decided on the Java side, not here.
					return JNIEnv.GetBooleanField (Handle, convertToEan13_jfieldId);
				}
				set {
					if (convertToEan13_jfieldId == IntPtr.Zero)
						convertToEan13_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToEan13", "Z");
					JNIEnv.SetField (Handle, convertToEan13_jfieldId, value);
				}
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Ean8']/constructor[@name='DataEditingSettings.Ean8' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public Ean8Settings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass of Ean8Settings is created through its own registered
					// Java class. Only the exact type uses id_ctor below.
					if (GetType () != typeof (Ean8Settings)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Ean8", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Ean8Settings); }
			}

			internal static new IntPtr java_class_handle;
			static IntPtr id_ctor;
			protected Ean8Settings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='IncorrectKeyDecode']"
		[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings$IncorrectKeyDecode", DoNotGenerateAcw=true)]
		public sealed partial class IncorrectKeyDecode : global::Java.Lang.Enum {

			/// <summary>
			/// IncorrectKeyDecode matches CorrectKeyDecode member for member. Its IDs are cached
			/// separately because each one names a method or field of a different Java enum class.
			/// </summary>
			static IntPtr id_getId;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='IncorrectKeyDecode']/method[@name='getId' and count(parameter)=0]"
			public unsafe int Id {
				[Register ("getId", "()I", "GetGetIdHandler")]
				get {
					if (id_getId == IntPtr.Zero)
						id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()I");
					// Returns the Java-side id of this IncorrectKeyDecode constant. It is fetched
					// through getId on each read rather than cached.
					return JNIEnv.CallIntMethod (Handle, id_getId);
				}
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='IncorrectKeyDecode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$IncorrectKeyDecode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.IncorrectKeyDecode ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$IncorrectKeyDecode;");
				// The same local-reference handling as CorrectKeyDecode.ValueOf. The string
				// reference is released in finally, and the result reference is handed to
				// GetObject.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					var __rm = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.IncorrectKeyDecode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __rm;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='IncorrectKeyDecode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$IncorrectKeyDecode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.IncorrectKeyDecode[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$IncorrectKeyDecode;");
				try {
					// Converts the Java array from values() into a managed IncorrectKeyDecode[]
					// that belongs to the caller.
					return (global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.IncorrectKeyDecode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.IncorrectKeyDecode));
				} finally {
				}
			}

			/// <summary>
			/// None and OnlyPublicData are the constants this wrapper names directly. The lookups
			/// use the Java spellings NONE and ONLY_PUBLIC_DATA, so renaming the managed properties
			/// does not affect them.
			/// </summary>
			static IntPtr NONE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='IncorrectKeyDecode']/field[@name='NONE']"
			[Register ("NONE")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.IncorrectKeyDecode None {
				get {
					if (NONE_jfieldId == IntPtr.Zero)
						NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$IncorrectKeyDecode;");
					// Wraps the Java NONE constant. This is a real enum object, not a null field,
					// so callers get a non-null wrapper for it as long as the Java field holds the
					// constant.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.IncorrectKeyDecode> (JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr ONLY_PUBLIC_DATA_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='IncorrectKeyDecode']/field[@name='ONLY_PUBLIC_DATA']"
			[Register ("ONLY_PUBLIC_DATA")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.IncorrectKeyDecode OnlyPublicData {
				get {
					if (ONLY_PUBLIC_DATA_jfieldId == IntPtr.Zero)
						ONLY_PUBLIC_DATA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ONLY_PUBLIC_DATA", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$IncorrectKeyDecode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.IncorrectKeyDecode> (JNIEnv.GetStaticObjectField (class_ref, ONLY_PUBLIC_DATA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings$IncorrectKeyDecode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IncorrectKeyDecode); }
			}

			internal static IntPtr java_class_handle;
			/// <summary>
			/// Internal wrapping constructor only. Instances come from the static properties,
			/// ValueOf, Values, or SqrcSettings.IncorrectKeyDecode.
			/// </summary>
			internal IncorrectKeyDecode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Interleaved2of5']"
		[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Interleaved2of5", DoNotGenerateAcw=true)]
		public partial class Interleaved2of5 : global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Symbology1dBase {

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Interleaved2of5']/constructor[@name='DataEditingSettings.Interleaved2of5' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public Interleaved2of5 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Interleaved2of5 has no Settings suffix, unlike most of its siblings. It is the
				// type returned by the parent's Itf property and has only the inherited
				// ReportCheckDigit flag.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (Interleaved2of5)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal static new IntPtr class_ref {
				get {
					// Caches the Java Interleaved2of5 class. The parent's itf field signature must
					// name this same Java class for the Itf property to resolve.
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Interleaved2of5", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Interleaved2of5); }
			}

			internal static new IntPtr java_class_handle;
			static IntPtr id_ctor;
			protected Interleaved2of5 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Sqrc']"
		[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Sqrc", DoNotGenerateAcw=true)]
		public partial class SqrcSettings : global::Java.Lang.Object {

			/// <summary>
			/// SqrcSettings holds object-typed fields rather than booleans. The JNI signature is
			/// the enum's class descriptor, L...DataEditingSettings$CorrectKeyDecode;, and the
			/// field ID is cached the same way as the boolean ones.
			/// </summary>
			static IntPtr correctKeyDecode_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Sqrc']/field[@name='correctKeyDecode']"
			[Register ("correctKeyDecode")]
			public global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CorrectKeyDecode CorrectKeyDecode {
				get {
					if (correctKeyDecode_jfieldId == IntPtr.Zero)
						correctKeyDecode_jfieldId = JNIEnv.GetFieldID (class_ref, "correctKeyDecode", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$CorrectKeyDecode;");
					// GetObjectField returns a local reference to the enum constant currently
					// stored. GetObject wraps it and takes ownership through TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CorrectKeyDecode> (JNIEnv.GetObjectField (Handle, correctKeyDecode_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (correctKeyDecode_jfieldId == IntPtr.Zero)
						correctKeyDecode_jfieldId = JNIEnv.GetFieldID (class_ref, "correctKeyDecode", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$CorrectKeyDecode;");
					// ToLocalJniHandle produces a temporary local reference for the enum wrapper.
					// After SetField the Java field holds its own reference to the constant, so
					// the temporary is deleted in finally, even if SetField throws.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, correctKeyDecode_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr incorrectKeyDecode_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Sqrc']/field[@name='incorrectKeyDecode']"
			[Register ("incorrectKeyDecode")]
			public global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.IncorrectKeyDecode IncorrectKeyDecode {
				get {
					if (incorrectKeyDecode_jfieldId == IntPtr.Zero)
						incorrectKeyDecode_jfieldId = JNIEnv.GetFieldID (class_ref, "incorrectKeyDecode", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$IncorrectKeyDecode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.IncorrectKeyDecode> (JNIEnv.GetObjectField (Handle, incorrectKeyDecode_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (incorrectKeyDecode_jfieldId == IntPtr.Zero)
						incorrectKeyDecode_jfieldId = JNIEnv.GetFieldID (class_ref, "incorrectKeyDecode", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$IncorrectKeyDecode;");
					// Same store-then-release sequence as the CorrectKeyDecode setter. It writes
					// an IncorrectKeyDecode constant into the Java incorrectKeyDecode field.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, incorrectKeyDecode_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Sqrc']/constructor[@name='DataEditingSettings.Sqrc' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public SqrcSettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass of SqrcSettings is created from its own registered Java
					// class. The exact type uses the cached <init> of the Java Sqrc class.
					if (GetType () != typeof (SqrcSettings)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// SqrcSettings derives straight from Java.Lang.Object, not Symbology1dBase, so there
			/// is no ReportCheckDigit on it. This class_ref is the only class its two field IDs are
			/// looked up against.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Sqrc", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SqrcSettings); }
			}

			internal static IntPtr java_class_handle;
			static IntPtr id_ctor;
			protected SqrcSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Standard2of5']"
		[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Standard2of5", DoNotGenerateAcw=true)]
		public partial class Standard2of5 : global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Symbology1dBase {

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Standard2of5']/constructor[@name='DataEditingSettings.Standard2of5' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public Standard2of5 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Standard2of5 adds no flags beyond the inherited ReportCheckDigit. It is the type
				// behind the parent's Stf property, and the managed name has no Settings suffix.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (Standard2of5)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal static new IntPtr class_ref {
				get {
					// Java class reference for Standard2of5. It must match the Java type named in
					// the parent's stf field signature.
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Standard2of5", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Standard2of5); }
			}

			internal static new IntPtr java_class_handle;
			static IntPtr id_ctor;
			protected Standard2of5 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Symbology1dBase']"
		[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Symbology1dBase", DoNotGenerateAcw=true)]
		public abstract partial class Symbology1dBase : global::Java.Lang.Object {

			/// <summary>
			/// A single static ID, looked up against the Java Symbology1dBase class, serves every
			/// subclass. JNI field IDs from a superclass are valid on instances of its subclasses,
			/// so CodabarSettings and UpcESettings objects both use it.
			/// </summary>
			static IntPtr reportCheckDigit_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Symbology1dBase']/field[@name='reportCheckDigit']"
			[Register ("reportCheckDigit")]
			public bool ReportCheckDigit {
				get {
					if (reportCheckDigit_jfieldId == IntPtr.Zero)
						reportCheckDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "reportCheckDigit", "Z");
					// Reads reportCheckDigit from whichever concrete Java object Handle refers to.
					// On a UpcESettings, for example, it reads the inherited field of that Java
					// UpcE object.
					return JNIEnv.GetBooleanField (Handle, reportCheckDigit_jfieldId);
				}
				set {
					if (reportCheckDigit_jfieldId == IntPtr.Zero)
						reportCheckDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "reportCheckDigit", "Z");
					JNIEnv.SetField (Handle, reportCheckDigit_jfieldId, value);
				}
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='Symbology1dBase']/constructor[@name='DataEditingSettings.Symbology1dBase' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public Symbology1dBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// The class is abstract, so a direct instance never exists. A managed subclass
					// that reaches this parameterless constructor takes the GetType() branch and
					// gets a Java object of its own registered class.
					if (GetType () != typeof (Symbology1dBase)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal static IntPtr class_ref {
				get {
					// Class reference for the abstract Java base. The subclasses hide it with
					// their own class_ref, but ReportCheckDigit, written in this class, always
					// resolves against this one.
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Symbology1dBase", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Symbology1dBase); }
			}

			internal static IntPtr java_class_handle;
			static IntPtr id_ctor;
			/// <summary>
			/// Adopting constructor reused by every subclass's own protected constructor. The
			/// handle and ownership are passed unchanged down to Java.Lang.Object.
			/// </summary>
			protected Symbology1dBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/DataEditingSettings$Symbology1dBase", DoNotGenerateAcw=true)]
		internal partial class Symbology1dBaseInvoker : Symbology1dBase {

			/// <summary>
			/// Concrete wrapper that lets a Java object be presented as the abstract
			/// Symbology1dBase when no more specific managed type is chosen. It adds only this
			/// handle-adopting constructor.
			/// </summary>
			public Symbology1dBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Reports the invoker type itself, while its Java registration names the same Java
			/// class as Symbology1dBase.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Symbology1dBaseInvoker); }
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='UpcA']"
		[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings$UpcA", DoNotGenerateAcw=true)]
		public partial class UpcASettings : global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Symbology1dBase {

			/// <summary>
			/// Cache for the UpcA class's addLeadingZero boolean field. UpcESettings has a field of
			/// the same name but keeps its own ID, resolved against the Java UpcE class.
			/// </summary>
			static IntPtr addLeadingZero_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='UpcA']/field[@name='addLeadingZero']"
			[Register ("addLeadingZero")]
			public bool AddLeadingZero {
				get {
					if (addLeadingZero_jfieldId == IntPtr.Zero)
						addLeadingZero_jfieldId = JNIEnv.GetFieldID (class_ref, "addLeadingZero", "Z");
					// Live read of the flag from the Java UpcA object. The flag's effect on
					// reported data is applied by the Java side.
					return JNIEnv.GetBooleanField (Handle, addLeadingZero_jfieldId);
				}
				set {
					if (addLeadingZero_jfieldId == IntPtr.Zero)
						addLeadingZero_jfieldId = JNIEnv.GetFieldID (class_ref, "addLeadingZero", "Z");
					JNIEnv.SetField (Handle, addLeadingZero_jfieldId, value);
				}
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='UpcA']/constructor[@name='DataEditingSettings.UpcA' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public UpcASettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// The usual split: a managed subclass is created via its registered Java
					// class, the exact type via the cached <init> of the Java UpcA class.
					if (GetType () != typeof (UpcASettings)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings$UpcA", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (UpcASettings); }
			}

			internal static new IntPtr java_class_handle;
			static IntPtr id_ctor;
			protected UpcASettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='UpcE']"
		[global::Android.Runtime.RegisterAttribute ("com/ralraria/bhtsdk/barcode/DataEditingSettings$UpcE", DoNotGenerateAcw=true)]
		public partial class UpcESettings : global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Symbology1dBase {

			static IntPtr addLeadingZero_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='UpcE']/field[@name='addLeadingZero']"
			[Register ("addLeadingZero")]
			public bool AddLeadingZero {
				get {
					if (addLeadingZero_jfieldId == IntPtr.Zero)
						addLeadingZero_jfieldId = JNIEnv.GetFieldID (class_ref, "addLeadingZero", "Z");
					return JNIEnv.GetBooleanField (Handle, addLeadingZero_jfieldId);
				}
				set {
					if (addLeadingZero_jfieldId == IntPtr.Zero)
						addLeadingZero_jfieldId = JNIEnv.GetFieldID (class_ref, "addLeadingZero", "Z");
					JNIEnv.SetField (Handle, addLeadingZero_jfieldId, value);
				}
			}

			/// <summary>
			/// Cache for convertToUpcA. UpcESettings carries three flags of its own plus the
			/// inherited check-digit flag, each with a separate static ID.
			/// </summary>
			static IntPtr convertToUpcA_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='UpcE']/field[@name='convertToUpcA']"
			[Register ("convertToUpcA")]
			public bool ConvertToUpcA {
				get {
					if (convertToUpcA_jfieldId == IntPtr.Zero)
						convertToUpcA_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToUpcA", "Z");
					return JNIEnv.GetBooleanField (Handle, convertToUpcA_jfieldId);
				}
				set {
					if (convertToUpcA_jfieldId == IntPtr.Zero)
						convertToUpcA_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToUpcA", "Z");
					JNIEnv.SetField (Handle, convertToUpcA_jfieldId, value);
				}
			}

			/// <summary>
			/// The Java field name is long, and the string here must match it exactly. A mismatch
			/// fails only when the property is first used, not when the class loads.
			/// </summary>
			static IntPtr reportNumberSystemCharacterOfConvertedUpcA_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='UpcE']/field[@name='reportNumberSystemCharacterOfConvertedUpcA']"
			[Register ("reportNumberSystemCharacterOfConvertedUpcA")]
			public bool ReportNumberSystemCharacterOfConvertedUpcA {
				get {
					if (reportNumberSystemCharacterOfConvertedUpcA_jfieldId == IntPtr.Zero)
						reportNumberSystemCharacterOfConvertedUpcA_jfieldId = JNIEnv.GetFieldID (class_ref, "reportNumberSystemCharacterOfConvertedUpcA", "Z");
					return JNIEnv.GetBooleanField (Handle, reportNumberSystemCharacterOfConvertedUpcA_jfieldId);
				}
				set {
					if (reportNumberSystemCharacterOfConvertedUpcA_jfieldId == IntPtr.Zero)
						reportNumberSystemCharacterOfConvertedUpcA_jfieldId = JNIEnv.GetFieldID (class_ref, "reportNumberSystemCharacterOfConvertedUpcA", "Z");
					// Writes the flag into the Java UpcE object. This code does not tie it to
					// ConvertToUpcA; any link between the two is up to the Java side.
					JNIEnv.SetField (Handle, reportNumberSystemCharacterOfConvertedUpcA_jfieldId, value);
				}
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/class[@name='UpcE']/constructor[@name='DataEditingSettings.UpcE' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public UpcESettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Same creation pattern as the other symbology classes, using the Java UpcE
					// class for the exact type.
					if (GetType () != typeof (UpcESettings)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings$UpcE", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (UpcESettings); }
			}

			internal static new IntPtr java_class_handle;
			static IntPtr id_ctor;
			protected UpcESettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// Field IDs for the parent's per-symbology object fields. Each signature names the Java
		/// nested class, such as DataEditingSettings$Codabar, not the managed name CodabarSettings.
		/// </summary>
		static IntPtr codabar_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/field[@name='codabar']"
		[Register ("codabar")]
		public global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CodabarSettings Codabar {
			get {
				if (codabar_jfieldId == IntPtr.Zero)
					codabar_jfieldId = JNIEnv.GetFieldID (class_ref, "codabar", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Codabar;");
				// GetObjectField returns a local reference to the object the Java field holds, and
				// GetObject wraps it; a null field yields null. The wrapper points at the same
				// Java object, so settings.Codabar.ConvertToUpperCase = true changes the parent in
				// place without assigning Codabar back.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.CodabarSettings> (JNIEnv.GetObjectField (Handle, codabar_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (codabar_jfieldId == IntPtr.Zero)
					codabar_jfieldId = JNIEnv.GetFieldID (class_ref, "codabar", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Codabar;");
				// Storing a wrapper makes the Java field reference that wrapper's Java object, so
				// the two share state from then on. The temporary local reference is freed in
				// finally after the store.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, codabar_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr code39_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/field[@name='code39']"
		[Register ("code39")]
		public global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Code39Settings Code39 {
			get {
				if (code39_jfieldId == IntPtr.Zero)
					code39_jfieldId = JNIEnv.GetFieldID (class_ref, "code39", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Code39;");
				// Wraps the Java object held in the code39 field. Each read produces a wrapper
				// around the field's current object, so a later set on the parent is seen by later
				// reads but not by wrappers taken earlier.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Code39Settings> (JNIEnv.GetObjectField (Handle, code39_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (code39_jfieldId == IntPtr.Zero)
					code39_jfieldId = JNIEnv.GetFieldID (class_ref, "code39", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Code39;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, code39_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/constructor[@name='DataEditingSettings' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public DataEditingSettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Creates the parent Java object with its no-argument constructor. Whatever the
			// per-symbology fields then hold is decided by that Java constructor, since nothing
			// here assigns them.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass of DataEditingSettings is created through its own registered
				// Java class. Only the exact type uses the cached id_ctor.
				if (GetType () != typeof (DataEditingSettings)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr ean13_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/field[@name='ean13']"
		[Register ("ean13")]
		public global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Ean13Settings Ean13 {
			get {
				if (ean13_jfieldId == IntPtr.Zero)
					ean13_jfieldId = JNIEnv.GetFieldID (class_ref, "ean13", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Ean13;");
				// Returns a wrapper over the Java object in the ean13 field. Changes made through
				// it apply to this parent's EAN-13 settings.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Ean13Settings> (JNIEnv.GetObjectField (Handle, ean13_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ean13_jfieldId == IntPtr.Zero)
					ean13_jfieldId = JNIEnv.GetFieldID (class_ref, "ean13", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Ean13;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, ean13_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr ean8_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/field[@name='ean8']"
		[Register ("ean8")]
		public global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Ean8Settings Ean8 {
			get {
				if (ean8_jfieldId == IntPtr.Zero)
					ean8_jfieldId = JNIEnv.GetFieldID (class_ref, "ean8", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Ean8;");
				// Returns a wrapper over the Java object in the ean8 field.
				// Ean8Settings.ConvertToEan13 set through it is stored in that shared Java object.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Ean8Settings> (JNIEnv.GetObjectField (Handle, ean8_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ean8_jfieldId == IntPtr.Zero)
					ean8_jfieldId = JNIEnv.GetFieldID (class_ref, "ean8", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Ean8;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, ean8_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr itf_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/field[@name='itf']"
		[Register ("itf")]
		public global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Interleaved2of5 Itf {
			get {
				if (itf_jfieldId == IntPtr.Zero)
					itf_jfieldId = JNIEnv.GetFieldID (class_ref, "itf", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Interleaved2of5;");
				// The Java field is named itf, and its type is the Java Interleaved2of5 class. The
				// managed property name Itf follows the field, not the type.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Interleaved2of5> (JNIEnv.GetObjectField (Handle, itf_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (itf_jfieldId == IntPtr.Zero)
					itf_jfieldId = JNIEnv.GetFieldID (class_ref, "itf", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Interleaved2of5;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, itf_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr sqrc_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/field[@name='sqrc']"
		[Register ("sqrc")]
		public global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.SqrcSettings Sqrc {
			get {
				if (sqrc_jfieldId == IntPtr.Zero)
					sqrc_jfieldId = JNIEnv.GetFieldID (class_ref, "sqrc", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Sqrc;");
				// Wraps the Java Sqrc settings object. Its CorrectKeyDecode and IncorrectKeyDecode
				// are set by assigning enum constants, not booleans.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.SqrcSettings> (JNIEnv.GetObjectField (Handle, sqrc_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (sqrc_jfieldId == IntPtr.Zero)
					sqrc_jfieldId = JNIEnv.GetFieldID (class_ref, "sqrc", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Sqrc;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, sqrc_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr stf_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/field[@name='stf']"
		[Register ("stf")]
		public global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Standard2of5 Stf {
			get {
				if (stf_jfieldId == IntPtr.Zero)
					stf_jfieldId = JNIEnv.GetFieldID (class_ref, "stf", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Standard2of5;");
				// The Java field stf holds a Standard2of5 object. As with the other symbologies,
				// the wrapper shares that object with the parent.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.Standard2of5> (JNIEnv.GetObjectField (Handle, stf_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (stf_jfieldId == IntPtr.Zero)
					stf_jfieldId = JNIEnv.GetFieldID (class_ref, "stf", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$Standard2of5;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, stf_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr upcA_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/field[@name='upcA']"
		[Register ("upcA")]
		public global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.UpcASettings UpcA {
			get {
				if (upcA_jfieldId == IntPtr.Zero)
					upcA_jfieldId = JNIEnv.GetFieldID (class_ref, "upcA", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$UpcA;");
				// Wraps the parent's upcA object. AddLeadingZero set through it affects only this
				// UPC-A object, not the separate field of the same name on UpcE.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.UpcASettings> (JNIEnv.GetObjectField (Handle, upcA_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (upcA_jfieldId == IntPtr.Zero)
					upcA_jfieldId = JNIEnv.GetFieldID (class_ref, "upcA", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$UpcA;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, upcA_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr upcE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DataEditingSettings']/field[@name='upcE']"
		[Register ("upcE")]
		public global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.UpcESettings UpcE {
			get {
				if (upcE_jfieldId == IntPtr.Zero)
					upcE_jfieldId = JNIEnv.GetFieldID (class_ref, "upcE", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$UpcE;");
				// Wraps the parent's upcE object, which carries three flags plus the inherited
				// check-digit flag.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings.UpcESettings> (JNIEnv.GetObjectField (Handle, upcE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (upcE_jfieldId == IntPtr.Zero)
					upcE_jfieldId = JNIEnv.GetFieldID (class_ref, "upcE", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings$UpcE;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, upcE_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal static IntPtr class_ref {
			get {
				// Java class reference for the top-level settings class. Every parent field ID
				// above is looked up against it, and it is stored in java_class_handle after the
				// first call.
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DataEditingSettings", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DataEditingSettings); }
		}

		/// <summary>
		/// Zero until class_ref's first FindClass stores the class reference here. It is shared by
		/// all DataEditingSettings instances.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		/// <summary>
		/// Adopting constructor for existing Java DataEditingSettings objects, for example ones
		/// returned from other Java calls and wrapped by GetObject.
		/// </summary>
		protected DataEditingSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
