/*
 * Exposes a Java barcode decode-settings object to C# by reaching through JNI into its public
 * fields. It also wraps the Java enum types and the nested multi-line settings class that those
 * fields hold. Each accessor follows one path: it resolves the Java class through a cached class
 * reference, looks up and caches a field or method ID the first time it is needed, then reads,
 * writes or calls through the object's handle. Field values are not cached on the managed side, so
 * each get shows the Java object's current state and each set writes straight into it.
 * Object-typed members return wrappers over the same Java objects, so changing a returned
 * MultiLineMode_ or Symbologies_ changes what this settings object refers to.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ralraria.Bhtsdk.Barcode {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings']"
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/DecodeSettings", DoNotGenerateAcw=true)]
	public class DecodeSettings_ : global::Java.Lang.Object {
		/// <summary>
		/// Holds the global class reference that FindClass fills on first use; zero means the class
		/// has not been looked up yet. The `new` hides the base member of the same name, so lookups
		/// in this class resolve against this Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass returns the cached handle once java_class_handle is set and searches
				// by name only the first time, so every ID lookup below can call class_ref freely.
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DecodeSettings", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java.Lang.Object base uses this pair to tell an instance of exactly this type from a
		/// managed subclass; ThresholdClass gives the Java class that matches ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DecodeSettings_); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, as when the runtime turns a handle coming from
		/// Java into this type; transfer says whether the wrapper takes over the given reference.
		/// </summary>
		protected DecodeSettings_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings']/constructor[@name='DecodeSettings' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public DecodeSettings_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java peer already exists, for example when Java itself
			// created the object and the runtime is building the managed side, so no second Java
			// instance is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass maps to its own Java class, so it is created from the runtime
				// type with the no-argument signature instead of from this class's cached
				// constructor ID.
				if (GetType () != typeof (DecodeSettings_)) {
					// Creation happens in two steps. StartCreateInstance allocates the Java object
					// and SetHandle binds it to this wrapper, taking over the local reference.
					// Only then does FinishCreateInstance run the Java constructor, so the wrapper
					// already owns the handle while that constructor executes.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The "<init>" constructor ID with signature "()V" is looked up once and reused by
				// every later construction of this exact type.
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
		/// Cached JNI field ID for the Java field charset; it stays zero until the first get or set
		/// of Charset.
		/// </summary>
		static IntPtr charset_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings']/field[@name='charset']"
		[Register ("charset")]
		public unsafe global::Java.Nio.Charset.Charset? Charset {
			// Reads the Java field on every call, and a null field gives null. TransferLocalRef
			// lets GetObject release the local reference it receives once it holds the wrapper.
			get {
				if (charset_jfieldId == IntPtr.Zero)
					charset_jfieldId = JNIEnv.GetFieldID (class_ref, "charset", "Ljava/nio/charset/Charset;");
				return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (JNIEnv.GetObjectField (Handle, charset_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (charset_jfieldId == IntPtr.Zero)
					charset_jfieldId = JNIEnv.GetFieldID (class_ref, "charset", "Ljava/nio/charset/Charset;");
				// ToLocalJniHandle makes a local reference for value, which is zero for null, so
				// null stores a Java null. The finally deletes that reference even if SetField
				// throws, and the Java field keeps its own reference to the object.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, charset_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The signature "I" ties DecodeLevel to a 32-bit Java int; if the signature did not match
		/// the Java field, GetFieldID would fail instead of returning an ID.
		/// </summary>
		static IntPtr decodeLevel_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings']/field[@name='decodeLevel']"
		[Register ("decodeLevel")]
		public unsafe int DecodeLevel {
			get {
				if (decodeLevel_jfieldId == IntPtr.Zero)
					decodeLevel_jfieldId = JNIEnv.GetFieldID (class_ref, "decodeLevel", "I");
				// Ints cross JNI by value, so no reference handling is needed in either direction;
				// the setter passes any int through unchanged.
				return JNIEnv.GetIntField (Handle, decodeLevel_jfieldId);
			}
			set {
				if (decodeLevel_jfieldId == IntPtr.Zero)
					decodeLevel_jfieldId = JNIEnv.GetFieldID (class_ref, "decodeLevel", "I");
				JNIEnv.SetField (Handle, decodeLevel_jfieldId, value);
			}
		}

		/// <summary>
		/// Cached ID for the enum-typed invertMode field, whose signature names the nested Java
		/// type with the '$' form JNI uses for inner classes.
		/// </summary>
		static IntPtr invertMode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings']/field[@name='invertMode']"
		[Register ("invertMode")]
		public unsafe global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_? InvertMode {
			get {
				if (invertMode_jfieldId == IntPtr.Zero)
					invertMode_jfieldId = JNIEnv.GetFieldID (class_ref, "invertMode", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$InvertMode;");
				// The result refers to one of the InvertMode_ constants, or is null if the Java
				// field is null; its Id gives the constant's int from the Java side.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_> (JNIEnv.GetObjectField (Handle, invertMode_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (invertMode_jfieldId == IntPtr.Zero)
					invertMode_jfieldId = JNIEnv.GetFieldID (class_ref, "invertMode", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$InvertMode;");
				// Uses the same local-reference handling as the Charset setter; assigning null
				// clears the Java field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, invertMode_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for multiLineMode, a field that holds a MultiLineMode_ object rather than an
		/// enum constant.
		/// </summary>
		static IntPtr multiLineMode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings']/field[@name='multiLineMode']"
		[Register ("multiLineMode")]
		public unsafe global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.MultiLineMode_? MultiLineMode {
			get {
				if (multiLineMode_jfieldId == IntPtr.Zero)
					multiLineMode_jfieldId = JNIEnv.GetFieldID (class_ref, "multiLineMode", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$MultiLineMode;");
				// Returns a wrapper over the same Java object the field points to. Setting Enabled
				// or a symbology on that result therefore changes this settings object without
				// assigning MultiLineMode again.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.MultiLineMode_> (JNIEnv.GetObjectField (Handle, multiLineMode_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (multiLineMode_jfieldId == IntPtr.Zero)
					multiLineMode_jfieldId = JNIEnv.GetFieldID (class_ref, "multiLineMode", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$MultiLineMode;");
				// Stores a reference to the given Java object, not a copy, so later changes made
				// through that MultiLineMode_ stay visible through this field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, multiLineMode_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for pointScanMode, typed as the nested PointScanMode_ enum.
		/// </summary>
		static IntPtr pointScanMode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings']/field[@name='pointScanMode']"
		[Register ("pointScanMode")]
		public unsafe global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.PointScanMode_? PointScanMode {
			get {
				if (pointScanMode_jfieldId == IntPtr.Zero)
					pointScanMode_jfieldId = JNIEnv.GetFieldID (class_ref, "pointScanMode", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$PointScanMode;");
				// Each call is a fresh JNI read that returns the current constant, or null when
				// the Java field is null.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.PointScanMode_> (JNIEnv.GetObjectField (Handle, pointScanMode_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (pointScanMode_jfieldId == IntPtr.Zero)
					pointScanMode_jfieldId = JNIEnv.GetFieldID (class_ref, "pointScanMode", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$PointScanMode;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, pointScanMode_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for reverseMode, typed as the nested ReverseMode_ enum.
		/// </summary>
		static IntPtr reverseMode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings']/field[@name='reverseMode']"
		[Register ("reverseMode")]
		public unsafe global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.ReverseMode_? ReverseMode {
			get {
				if (reverseMode_jfieldId == IntPtr.Zero)
					reverseMode_jfieldId = JNIEnv.GetFieldID (class_ref, "reverseMode", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$ReverseMode;");
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.ReverseMode_> (JNIEnv.GetObjectField (Handle, reverseMode_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (reverseMode_jfieldId == IntPtr.Zero)
					reverseMode_jfieldId = JNIEnv.GetFieldID (class_ref, "reverseMode", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$ReverseMode;");
				// Writing ReverseMode_.Enabled or ReverseMode_.Disabled stores that Java constant
				// in the field; the temporary local reference is dropped in the finally.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, reverseMode_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for the int field sameBarcodeIntervalTime, looked up through the same "I"
		/// signature as decodeLevel.
		/// </summary>
		static IntPtr sameBarcodeIntervalTime_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings']/field[@name='sameBarcodeIntervalTime']"
		[Register ("sameBarcodeIntervalTime")]
		public unsafe int SameBarcodeIntervalTime {
			get {
				if (sameBarcodeIntervalTime_jfieldId == IntPtr.Zero)
					sameBarcodeIntervalTime_jfieldId = JNIEnv.GetFieldID (class_ref, "sameBarcodeIntervalTime", "I");
				// The value comes straight from the Java field, so it reflects any change made on
				// the Java side since the last read.
				return JNIEnv.GetIntField (Handle, sameBarcodeIntervalTime_jfieldId);
			}
			set {
				if (sameBarcodeIntervalTime_jfieldId == IntPtr.Zero)
					sameBarcodeIntervalTime_jfieldId = JNIEnv.GetFieldID (class_ref, "sameBarcodeIntervalTime", "I");
				JNIEnv.SetField (Handle, sameBarcodeIntervalTime_jfieldId, value);
			}
		}

		/// <summary>
		/// Cached ID for symbologies, whose type is the separate Symbologies_ class in this
		/// namespace.
		/// </summary>
		static IntPtr symbologies_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings']/field[@name='symbologies']"
		[Register ("symbologies")]
		public unsafe global::Com.Ralraria.Bhtsdk.Barcode.Symbologies_? Symbologies {
			get {
				if (symbologies_jfieldId == IntPtr.Zero)
					symbologies_jfieldId = JNIEnv.GetFieldID (class_ref, "symbologies", "Lcom/ralraria/bhtsdk/barcode/Symbologies;");
				// As with MultiLineMode, the returned Symbologies_ shares its Java object, so
				// edits to it reach this settings object directly.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.Symbologies_> (JNIEnv.GetObjectField (Handle, symbologies_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (symbologies_jfieldId == IntPtr.Zero)
					symbologies_jfieldId = JNIEnv.GetFieldID (class_ref, "symbologies", "Lcom/ralraria/bhtsdk/barcode/Symbologies;");
				// Assigning another Symbologies_ replaces the referenced Java object; the local
				// reference made for the call is deleted afterwards.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, symbologies_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.InvertMode']"
		[Register ("com/ralraria/bhtsdk/barcode/DecodeSettings$InvertMode", DoNotGenerateAcw=true)]
		public sealed class InvertMode_ : global::Java.Lang.Enum {
			/// <summary>
			/// Cached static field ID for the constant AUTO. Static fields are read through
			/// class_ref instead of an instance handle.
			/// </summary>
			static IntPtr AUTO_jfieldId;

			[Register ("AUTO")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_? Auto {
				get {
					if (AUTO_jfieldId == IntPtr.Zero)
						AUTO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUTO", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$InvertMode;");
					// Reads the constant from the class on each call. A Java enum constant is a
					// single object, so repeated calls all stand for the same Java value.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_> (JNIEnv.GetStaticObjectField (class_ref, AUTO_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached static field ID for DISABLED, filled on the first read of Disabled.
			/// </summary>
			static IntPtr DISABLED_jfieldId;

			[Register ("DISABLED")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_? Disabled {
				get {
					if (DISABLED_jfieldId == IntPtr.Zero)
						DISABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISABLED", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$InvertMode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_> (JNIEnv.GetStaticObjectField (class_ref, DISABLED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached static field ID for INVERSION_ONLY; the Java name's underscore form differs
			/// from the C# property name.
			/// </summary>
			static IntPtr INVERSION_ONLY_jfieldId;

			[Register ("INVERSION_ONLY")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_? InversionOnly {
				get {
					if (INVERSION_ONLY_jfieldId == IntPtr.Zero)
						INVERSION_ONLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVERSION_ONLY", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$InvertMode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_> (JNIEnv.GetStaticObjectField (class_ref, INVERSION_ONLY_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// This nested class keeps its own java_class_handle and class_ref, hidden with `new`,
			/// so the static lookups above resolve against DecodeSettings$InvertMode and not the
			/// outer class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DecodeSettings$InvertMode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (InvertMode_); }
			}

			/// <summary>
			/// Internal constructor: enum constants come only from Java, so the runtime creates
			/// these wrappers when it wraps a handle, and callers never do.
			/// </summary>
			internal InvertMode_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			static IntPtr id_getId;
			/// <summary>
			/// Calls the Java getId() method on the constant and returns its int; what each number
			/// means is decided on the Java side.
			/// </summary>
			public int Id {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.InvertMode']/method[@name='getId' and count(parameter)=0]"
				[Register ("getId", "()I", "GetGetIdHandler")]
				get {
					if (id_getId == IntPtr.Zero)
						id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()I");
					return JNIEnv.CallIntMethod (Handle, id_getId);
				}
			}

			/// <summary>
			/// Cached static method ID for valueOf(String).
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.InvertMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/DecodeSettings$InvertMode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_? ValueOf (string? p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/DecodeSettings$InvertMode;");
				// NewString copies p0 into a Java string local reference, which the finally
				// deletes. A Java enum's valueOf needs an exact constant name: ValueOf("AUTO")
				// gives the same constant as Auto, an unknown name raises
				// IllegalArgumentException, and null raises NullPointerException. These errors
				// reach C# as Java exceptions.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached static method ID for values().
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.InvertMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/ralraria/bhtsdk/barcode/DecodeSettings$InvertMode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/barcode/DecodeSettings$InvertMode;");
				// values() returns a new Java array holding every constant in declaration order.
				// GetArray turns it into a managed array of InvertMode_ wrappers and releases the
				// array's local reference.
				return (global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.InvertMode_));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.MultiLineMode']"
		[Register ("com/ralraria/bhtsdk/barcode/DecodeSettings$MultiLineMode", DoNotGenerateAcw=true)]
		public class MultiLineMode_ : global::Java.Lang.Object {
			/// <summary>
			/// MultiLineMode_ is an ordinary Java class rather than an enum, so it has a public
			/// constructor callers can use and its own class reference hidden with `new`.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DecodeSettings$MultiLineMode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (MultiLineMode_); }
			}

			protected MultiLineMode_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.MultiLineMode']/constructor[@name='DecodeSettings.MultiLineMode' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public MultiLineMode_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Follows the same creation steps as DecodeSettings_: it returns early when the
				// handle is already set, takes the runtime-type path for managed subclasses, and
				// otherwise calls the cached "()V" constructor.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (MultiLineMode_)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// This id_ctor belongs to MultiLineMode_ alone, so caching it never mixes with
					// the outer class's constructor ID.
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
			/// Cached ID for the boolean field enabled, whose JNI signature is "Z".
			/// </summary>
			static IntPtr enabled_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.MultiLineMode']/field[@name='enabled']"
			[Register ("enabled")]
			public unsafe bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					// The Java boolean maps straight to a C# bool in both directions, with no
					// reference handling.
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}

			/// <summary>
			/// Cached ID for symbology1st. The three symbology fields share the MultiLineSymbology
			/// type, but each needs its own ID because JNI field IDs are per field.
			/// </summary>
			static IntPtr symbology1st_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.MultiLineMode']/field[@name='symbology1st']"
			[Register ("symbology1st")]
			public unsafe global::Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_? Symbology1st {
				get {
					if (symbology1st_jfieldId == IntPtr.Zero)
						symbology1st_jfieldId = JNIEnv.GetFieldID (class_ref, "symbology1st", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology;");
					// A null field gives null, so the caller can tell an unset slot from a
					// configured one.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_> (JNIEnv.GetObjectField (Handle, symbology1st_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (symbology1st_jfieldId == IntPtr.Zero)
						symbology1st_jfieldId = JNIEnv.GetFieldID (class_ref, "symbology1st", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology;");
					// Stores a reference to the given MultiLineSymbology_ object; null clears the
					// slot.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, symbology1st_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Cached ID for symbology2nd, looked up with the same signature as the first slot.
			/// </summary>
			static IntPtr symbology2nd_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.MultiLineMode']/field[@name='symbology2nd']"
			[Register ("symbology2nd")]
			public unsafe global::Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_? Symbology2nd {
				get {
					if (symbology2nd_jfieldId == IntPtr.Zero)
						symbology2nd_jfieldId = JNIEnv.GetFieldID (class_ref, "symbology2nd", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_> (JNIEnv.GetObjectField (Handle, symbology2nd_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (symbology2nd_jfieldId == IntPtr.Zero)
						symbology2nd_jfieldId = JNIEnv.GetFieldID (class_ref, "symbology2nd", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology;");
					// The local reference for the assigned value lives only for the SetField call.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, symbology2nd_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Cached ID for symbology3rd, the last of the three slots.
			/// </summary>
			static IntPtr symbology3rd_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.MultiLineMode']/field[@name='symbology3rd']"
			[Register ("symbology3rd")]
			public unsafe global::Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_? Symbology3rd {
				get {
					if (symbology3rd_jfieldId == IntPtr.Zero)
						symbology3rd_jfieldId = JNIEnv.GetFieldID (class_ref, "symbology3rd", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_> (JNIEnv.GetObjectField (Handle, symbology3rd_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (symbology3rd_jfieldId == IntPtr.Zero)
						symbology3rd_jfieldId = JNIEnv.GetFieldID (class_ref, "symbology3rd", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, symbology3rd_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.PointScanMode']"
		[Register ("com/ralraria/bhtsdk/barcode/DecodeSettings$PointScanMode", DoNotGenerateAcw=true)]
		public sealed class PointScanMode_ : global::Java.Lang.Enum {
			/// <summary>
			/// Cached static field IDs for the two PointScanMode_ constants, read through this
			/// class's own class_ref.
			/// </summary>
			static IntPtr DISABLED_jfieldId;

			[Register ("DISABLED")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.PointScanMode_? Disabled {
				get {
					if (DISABLED_jfieldId == IntPtr.Zero)
						DISABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISABLED", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$PointScanMode;");
					// Reads DISABLED from the Java class on each call and wraps the constant.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.PointScanMode_> (JNIEnv.GetStaticObjectField (class_ref, DISABLED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr ENABLED_jfieldId;

			[Register ("ENABLED")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.PointScanMode_? Enabled {
				get {
					if (ENABLED_jfieldId == IntPtr.Zero)
						ENABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ENABLED", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$PointScanMode;");
					// Reads ENABLED the same way; the C# property name matches the Java constant
					// name apart from case.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.PointScanMode_> (JNIEnv.GetStaticObjectField (class_ref, ENABLED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Resolves the nested Java class DecodeSettings$PointScanMode once and keeps its
			/// global reference in java_class_handle.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DecodeSettings$PointScanMode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PointScanMode_); }
			}

			/// <summary>
			/// Internal for the same reason as in InvertMode_: only wrapped Java constants become
			/// instances.
			/// </summary>
			internal PointScanMode_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			static IntPtr id_getId;
			public int Id {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.PointScanMode']/method[@name='getId' and count(parameter)=0]"
				[Register ("getId", "()I", "GetGetIdHandler")]
				get {
					if (id_getId == IntPtr.Zero)
						id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()I");
					// Invokes getId() on this constant through its handle with the cached method
					// ID.
					return JNIEnv.CallIntMethod (Handle, id_getId);
				}
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.PointScanMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/DecodeSettings$PointScanMode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.PointScanMode_? ValueOf (string? p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/DecodeSettings$PointScanMode;");
				// ValueOf("ENABLED") returns the same constant as the Enabled property. A name
				// outside the Java enum throws, and the string's local reference is released
				// either way.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.PointScanMode_> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.PointScanMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/ralraria/bhtsdk/barcode/DecodeSettings$PointScanMode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.PointScanMode_[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/barcode/DecodeSettings$PointScanMode;");
				// Converts the Java array from values() into PointScanMode_ wrappers in
				// declaration order.
				return (global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.PointScanMode_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.PointScanMode_));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.ReverseMode']"
		[Register ("com/ralraria/bhtsdk/barcode/DecodeSettings$ReverseMode", DoNotGenerateAcw=true)]
		public sealed class ReverseMode_ : global::Java.Lang.Enum {
			/// <summary>
			/// Cached static field IDs for the ReverseMode_ constants, kept separate from
			/// PointScanMode_'s IDs even though the names match.
			/// </summary>
			static IntPtr DISABLED_jfieldId;

			[Register ("DISABLED")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.ReverseMode_? Disabled {
				get {
					if (DISABLED_jfieldId == IntPtr.Zero)
						DISABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISABLED", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$ReverseMode;");
					// Looks up DISABLED in DecodeSettings$ReverseMode, so it is a different
					// constant from PointScanMode_.Disabled.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.ReverseMode_> (JNIEnv.GetStaticObjectField (class_ref, DISABLED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr ENABLED_jfieldId;

			[Register ("ENABLED")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.ReverseMode_? Enabled {
				get {
					if (ENABLED_jfieldId == IntPtr.Zero)
						ENABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ENABLED", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings$ReverseMode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.ReverseMode_> (JNIEnv.GetStaticObjectField (class_ref, ENABLED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// This class reference differs from PointScanMode_'s, so each enum's static lookups
			/// stay in its own Java class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/DecodeSettings$ReverseMode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ReverseMode_); }
			}

			/// <summary>
			/// Internal constructor used only when the runtime wraps a ReverseMode constant.
			/// </summary>
			internal ReverseMode_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			static IntPtr id_getId;
			public int Id {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.ReverseMode']/method[@name='getId' and count(parameter)=0]"
				[Register ("getId", "()I", "GetGetIdHandler")]
				get {
					if (id_getId == IntPtr.Zero)
						id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()I");
					// Returns the int from the Java getId() of this constant.
					return JNIEnv.CallIntMethod (Handle, id_getId);
				}
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.ReverseMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/DecodeSettings$ReverseMode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.ReverseMode_? ValueOf (string? p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/DecodeSettings$ReverseMode;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// Like the other ValueOf methods, this accepts only exact constant names such
					// as "DISABLED" or "ENABLED" and returns the matching constant.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.ReverseMode_> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='DecodeSettings.ReverseMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/ralraria/bhtsdk/barcode/DecodeSettings$ReverseMode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.ReverseMode_[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/barcode/DecodeSettings$ReverseMode;");
				// Returns a managed array with one wrapper per Java constant, in the order
				// values() gives them.
				return (global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.ReverseMode_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_.ReverseMode_));
			}

		}
	}
}
