/*
 * Wraps a Java object of class com/ralraria/bhtsdk/barcode/MultiLineSymbology so managed code can
 * construct one and read and write its instance fields as properties. It also wraps that class's
 * nested Java enum as MultiLineSymbologyType_. Every accessor follows one path: resolve the Java
 * class through class_ref, look up the field or method ID once and keep it in a static IntPtr,
 * then read, write or call through JNIEnv on Handle or on the class. References coming back use
 * TransferLocalRef so the conversion releases them. References made for a write or call are
 * deleted in a finally block.
 */
using System;
using System.Text;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Com.Ralraria.Bhtsdk.Barcode
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology']"
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/MultiLineSymbology", DoNotGenerateAcw=true)]
	public class MultiLineSymbology_ : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI field ID for firstCharacter, where zero means it has not been looked up yet.
		/// It is static because a field ID belongs to the Java class, not to one object, so all
		/// instances share it.
		/// </summary>
		static IntPtr firstCharacter_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology']/field[@name='firstCharacter']"
		[Register ("firstCharacter")]
		public string FirstCharacter {
			get {
				// Lazy lookup: the first access pays for GetFieldID and later ones reuse the ID.
				// Two threads racing here both obtain the same ID, so the repeated store changes
				// nothing.
				if (firstCharacter_jfieldId == IntPtr.Zero)
					firstCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "firstCharacter", "Ljava/lang/String;");
				// Gets a local reference to the Java string held in this object's field, or zero
				// if the field holds null.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, firstCharacter_jfieldId);
				// TransferLocalRef lets GetString release the local reference after copying the
				// text, so nothing is left behind. A null field yields a null managed string.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (firstCharacter_jfieldId == IntPtr.Zero)
					firstCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "firstCharacter", "Ljava/lang/String;");
				// Creates a new Java string, as a local reference, holding a copy of the managed
				// text.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, firstCharacter_jfieldId, native_value);
				} finally {
					// The field now holds its own reference to the string, so deleting the local
					// one does not clear it. The finally block frees it even when SetField throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for the int field lengthMax. The signature "I" must match the Java field's
		/// declared type or the lookup fails.
		/// </summary>
		static IntPtr lengthMax_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology']/field[@name='lengthMax']"
		[Register ("lengthMax")]
		public int LengthMax {
			get {
				if (lengthMax_jfieldId == IntPtr.Zero)
					lengthMax_jfieldId = JNIEnv.GetFieldID (class_ref, "lengthMax", "I");
				// Primitive fields come back by value, so unlike the string properties there is no
				// reference to release.
				return JNIEnv.GetIntField (Handle, lengthMax_jfieldId);
			}
			set {
				if (lengthMax_jfieldId == IntPtr.Zero)
					lengthMax_jfieldId = JNIEnv.GetFieldID (class_ref, "lengthMax", "I");
				JNIEnv.SetField (Handle, lengthMax_jfieldId, value);
			}
		}

		/// <summary>
		/// No check ties LengthMin to LengthMax. Setting LengthMin to 20 and LengthMax to 10 writes
		/// both values unchanged.
		/// </summary>
		static IntPtr lengthMin_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology']/field[@name='lengthMin']"
		[Register ("lengthMin")]
		public int LengthMin {
			get {
				if (lengthMin_jfieldId == IntPtr.Zero)
					lengthMin_jfieldId = JNIEnv.GetFieldID (class_ref, "lengthMin", "I");
				return JNIEnv.GetIntField (Handle, lengthMin_jfieldId);
			}
			set {
				if (lengthMin_jfieldId == IntPtr.Zero)
					lengthMin_jfieldId = JNIEnv.GetFieldID (class_ref, "lengthMin", "I");
				JNIEnv.SetField (Handle, lengthMin_jfieldId, value);
			}
		}

		/// <summary>
		/// Cached ID for secondCharacter. It uses the same lookup, read and write pattern as
		/// FirstCharacter, differing only in the field name.
		/// </summary>
		static IntPtr secondCharacter_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology']/field[@name='secondCharacter']"
		[Register ("secondCharacter")]
		public string SecondCharacter {
			get {
				if (secondCharacter_jfieldId == IntPtr.Zero)
					secondCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "secondCharacter", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, secondCharacter_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (secondCharacter_jfieldId == IntPtr.Zero)
					secondCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "secondCharacter", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, secondCharacter_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for startStopCharacter, handled exactly like the other string fields.
		/// </summary>
		static IntPtr startStopCharacter_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology']/field[@name='startStopCharacter']"
		[Register ("startStopCharacter")]
		public string StartStopCharacter {
			get {
				if (startStopCharacter_jfieldId == IntPtr.Zero)
					startStopCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "startStopCharacter", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, startStopCharacter_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (startStopCharacter_jfieldId == IntPtr.Zero)
					startStopCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "startStopCharacter", "Ljava/lang/String;");
				// The temporary Java string exists only for this write and is deleted in the
				// finally below.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, startStopCharacter_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for symbologyType. Its signature names the nested enum class with '$', the JNI
		/// form for a nested class, and must match the field's declared type.
		/// </summary>
		static IntPtr symbologyType_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology']/field[@name='symbologyType']"
		[Register ("symbologyType")]
		public MultiLineSymbology_.MultiLineSymbologyType_ SymbologyType {
			get {
				if (symbologyType_jfieldId == IntPtr.Zero)
					symbologyType_jfieldId = JNIEnv.GetFieldID (class_ref, "symbologyType", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, symbologyType_jfieldId);
				// Wraps the returned enum reference as MultiLineSymbologyType_ and takes over the
				// local reference. A null field gives null.
				return global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (symbologyType_jfieldId == IntPtr.Zero)
					symbologyType_jfieldId = JNIEnv.GetFieldID (class_ref, "symbologyType", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
				// ToLocalJniHandle makes a new local reference to the enum value's Java object so
				// that it can be passed to SetField.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, symbologyType_jfieldId, native_value);
				} finally {
					// Deletes only the temporary local reference. The enum constant and the
					// field's own reference to it stay valid.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for the boolean field verifyCheckDigit, whose JNI signature is "Z".
		/// </summary>
		static IntPtr verifyCheckDigit_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology']/field[@name='verifyCheckDigit']"
		[Register ("verifyCheckDigit")]
		public bool VerifyCheckDigit {
			get {
				if (verifyCheckDigit_jfieldId == IntPtr.Zero)
					verifyCheckDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "verifyCheckDigit", "Z");
				// JNIEnv converts the result to a managed bool; as with the int fields, nothing
				// needs releasing.
				return JNIEnv.GetBooleanField (Handle, verifyCheckDigit_jfieldId);
			}
			set {
				if (verifyCheckDigit_jfieldId == IntPtr.Zero)
					verifyCheckDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "verifyCheckDigit", "Z");
				JNIEnv.SetField (Handle, verifyCheckDigit_jfieldId, value);
			}
		}

		/// <summary>
		/// Keeps the resolved Java class for this outer type. The nested enum type declares its own
		/// field of the same name, so the two class lookups are kept apart.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass keep the resolved class across
				// calls, so every field and method lookup above reuses one class reference.
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/MultiLineSymbology", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MultiLineSymbology_); }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a new object. The transfer argument
		/// says whether the wrapper takes over that reference or leaves it with the caller.
		/// </summary>
		protected MultiLineSymbology_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the Java no-argument constructor. It is used only when the exact type
		/// MultiLineSymbology_ is being constructed, not a subclass.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology']/constructor[@name='MultiLineSymbology' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public MultiLineSymbology_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given a zero handle, so a non-zero Handle here means a Java
			// object is already bound to this wrapper. Creating another one would replace it.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs a Java object of its own Java peer class rather than
			// MultiLineSymbology. It is therefore created from GetType() and the "()V" signature
			// instead of the cached constructor ID.
			if (GetType () != typeof (MultiLineSymbology_)) {
				// StartCreateInstance allocates the object, and SetHandle binds it to this wrapper
				// before FinishCreateInstance runs the Java constructor. Binding first lets calls
				// back into managed code during construction find this object.
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				return;
			}

			// Exact-type path: look up the constructor once, then allocate, bind and construct in
			// the same order as the subclass path.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']"
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType", DoNotGenerateAcw=true)]
		public sealed class MultiLineSymbologyType_ : global::Java.Lang.Enum {
			/// <summary>
			/// Cached ID of the static field holding the CODABAR constant. Each constant property
			/// below keeps its own ID and reads a static field of the enum class.
			/// </summary>
			static IntPtr CODABAR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/field[@name='CODABAR']"
			[Register ("CODABAR")]
			public static Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_ Codabar {
				get {
					if (CODABAR_jfieldId == IntPtr.Zero)
						CODABAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODABAR", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
					// The target is class_ref, not Handle, so reading a constant needs no enum
					// instance.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CODABAR_jfieldId);
					// Java enum constants are single objects, so reading the same constant twice
					// refers to one Java object.
					return global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CODE128_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/field[@name='CODE128']"
			[Register ("CODE128")]
			public static Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_ Code128 {
				get {
					if (CODE128_jfieldId == IntPtr.Zero)
						CODE128_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODE128", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CODE128_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CODE39_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/field[@name='CODE39']"
			[Register ("CODE39")]
			public static Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_ Code39 {
				get {
					if (CODE39_jfieldId == IntPtr.Zero)
						CODE39_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODE39", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CODE39_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CODE93_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/field[@name='CODE93']"
			[Register ("CODE93")]
			public static Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_ Code93 {
				get {
					if (CODE93_jfieldId == IntPtr.Zero)
						CODE93_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODE93", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CODE93_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			static IntPtr EAN13UPCA_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/field[@name='EAN13UPCA']"
			[Register ("EAN13UPCA")]
			public static Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_ Ean13upca {
				get {
					// The managed name Ean13upca differs from the Java field name, but the lookup
					// uses the Java name EAN13UPCA.
					if (EAN13UPCA_jfieldId == IntPtr.Zero)
						EAN13UPCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EAN13UPCA", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EAN13UPCA_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr EAN8_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/field[@name='EAN8']"
			[Register ("EAN8")]
			public static Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_ Ean8 {
				get {
					if (EAN8_jfieldId == IntPtr.Zero)
						EAN8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EAN8", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EAN8_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr INTERLEAVED2OF5_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/field[@name='INTERLEAVED2OF5']"
			[Register ("INTERLEAVED2OF5")]
			public static Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_ Interleaved2of5 {
				get {
					if (INTERLEAVED2OF5_jfieldId == IntPtr.Zero)
						INTERLEAVED2OF5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INTERLEAVED2OF5", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INTERLEAVED2OF5_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// NONE is an ordinary enum constant, so reading it returns a wrapper object, not null.
			/// </summary>
			static IntPtr NONE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/field[@name='NONE']"
			[Register ("NONE")]
			public static Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_ None {
				get {
					if (NONE_jfieldId == IntPtr.Zero)
						NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr STANDARD2OF5_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/field[@name='STANDARD2OF5']"
			[Register ("STANDARD2OF5")]
			public static Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_ Standard2of5 {
				get {
					if (STANDARD2OF5_jfieldId == IntPtr.Zero)
						STANDARD2OF5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STANDARD2OF5", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, STANDARD2OF5_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr UPCE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/field[@name='UPCE']"
			[Register ("UPCE")]
			public static Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_ Upce {
				get {
					if (UPCE_jfieldId == IntPtr.Zero)
						UPCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UPCE", "Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UPCE_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The enum's own class cache, separate from the outer type's java_class_handle of the
			/// same name.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// The '$' form names MultiLineSymbologyType nested inside MultiLineSymbology,
					// matching the signatures used by SymbologyType and every lookup below.
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType", ref java_class_handle);
				}
			}

			/// <summary>
			/// Tells the Java.Lang.Enum base which Java class and managed type this wrapper binds,
			/// as the outer type does for itself.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (MultiLineSymbology_.MultiLineSymbologyType_); }
			}

			/// <summary>
			/// Internal, so code outside this assembly cannot wrap arbitrary references as enum
			/// values. It must get constants through the static properties, ValueOf or Values.
			/// </summary>
			internal MultiLineSymbologyType_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached method ID for the Java getId method, resolved against the enum class.
			/// </summary>
			static IntPtr id_getId;
			public int Id {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/method[@name='getId' and count(parameter)=0]"
				[Register ("getId", "()I", "GetGetIdHandler")]
				get {
					if (id_getId == IntPtr.Zero)
						id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()I");
					// Calls getId on this constant's Java object and returns the int exactly as
					// Java produces it.
					return JNIEnv.CallIntMethod (Handle, id_getId);
				}
			}

			/// <summary>
			/// Cached ID of the enum's static valueOf(String), which returns the constant whose
			/// Java name equals the argument.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;", "")]
			public static unsafe Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_ ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
				// Copies the managed name into a Java string local reference for the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// One JValue on the stack carries the single argument, which is why the method
					// is unsafe. The buffer lives only for this call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// Java enum valueOf throws for a name that matches no constant, and names are
					// case-sensitive, so "CODE39" finds a constant where "Code39" does not.
					Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_ __ret = global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Frees the argument string whether the call returns or throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			/// <summary>
			/// Cached ID of the enum's static values() method.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='MultiLineSymbology.MultiLineSymbologyType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;", "")]
			public static Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/barcode/MultiLineSymbology$MultiLineSymbologyType;");
				// GetArray turns the returned Java array into a managed array of wrappers, one per
				// constant in declaration order, and takes over the local array reference. Java
				// builds a fresh array on each values() call, so changing the result affects no
				// later call.
				return (Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Ralraria.Bhtsdk.Barcode.MultiLineSymbology_.MultiLineSymbologyType_));
			}
		}
	}
}
