/*
 * Wraps the SDK's Java exception for barcode failures, together with its nested ErrorCode enum.
 * The ErrorCode getter calls getErrorCode on the wrapped exception and returns the constant as an
 * ErrorCode_ wrapper, and the callback pair lets Java reach a managed override of that getter.
 * ErrorCode_ exposes eleven constants as static properties, each reading the matching static field
 * of the Java enum through a field ID cached on first use. ValueOf and Values call the enum's
 * static valueOf and values methods. The constants themselves are not cached, so each property
 * read fetches them from Java again.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Barcode
{
	/// <summary>
	/// Binds this managed type to the existing Java exception class rather than creating a new Java
	/// counterpart.
	/// </summary>
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/BarcodeException", DoNotGenerateAcw=true)]
	public class BarcodeException_ : global::Java.Lang.Exception {

		/// <summary>
		/// JNI handle of the exception class, filled in on the first read of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Used by the ErrorCode getter for its method lookup. ErrorCode_ has its own class_ref, so
		/// this one does not apply inside the enum.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/BarcodeException", ref java_class_handle);
			}
		}

		/// <summary>
		/// Class used for the non-virtual getErrorCode call when the instance is a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeException_); }
		}

		/// <summary>
		/// Wraps an existing Java exception object, taking over its reference as transfer directs.
		/// </summary>
		protected BarcodeException_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached method ID for getErrorCode.
		/// </summary>
		static IntPtr id_getErrorCode;

		/// <summary>
		/// Returns a <see cref="T:Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_" /> that indicates the BarcodeException.
		/// </summary>
		/// <returns><see cref="T:Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_" /></returns>
		public virtual global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ ErrorCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException']/method[@name='getErrorCode' and count(parameter)=0]"
			[Register ("getErrorCode", "()Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;", "GetGetErrorCodeHandler")]
			get {
				// The signature's return type is the nested enum, written with a dollar sign
				// between outer and inner class names.
				if (id_getErrorCode == IntPtr.Zero)
					id_getErrorCode = JNIEnv.GetMethodID (class_ref, "getErrorCode", "()Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
				
					// Exact type: cached ID and virtual call. Subclass: fresh lookup and
					// non-virtual call, so a managed override is not called back into.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.CallObjectMethod (Handle, id_getErrorCode), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorCode", "()Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;")), JniHandleOwnership.TransferLocalRef);
			}
		}

				/// <summary>
				/// Cached delegate for the getErrorCode callback.
				/// </summary>
				static Delegate cb_getErrorCode;
#pragma warning disable 0169
				/// <summary>
				/// Named in the Register attribute on ErrorCode; built once and reused.
				/// </summary>
				static Delegate GetGetErrorCodeHandler ()
				{
					if (cb_getErrorCode == null)
						cb_getErrorCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetErrorCode);
					return cb_getErrorCode;
				}

				/// <summary>
				/// Entry point from Java for getErrorCode on an object with a managed peer.
				/// </summary>
				static IntPtr n_GetErrorCode (IntPtr jnienv, IntPtr native__this)
				{
					// DoNotTransfer leaves the caller's reference alone.
					global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					// Reads the managed ErrorCode, which may be an override, and returns a local
					// reference to its Java object.
					return JNIEnv.ToLocalJniHandle (__this.ErrorCode);
				}
#pragma warning restore 0169

		/// <summary>
		/// The Java enum of failure reasons, reached as a nested class of the exception.
		/// </summary>
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode", DoNotGenerateAcw=true)]
		public sealed class ErrorCode_ : global::Java.Lang.Enum {


	/// <summary>
	/// Field ID of ANOTHER_SCANNER_CLAIMED; zero until AnotherScannerClaimed is first read.
	/// </summary>
	static IntPtr ANOTHER_SCANNER_CLAIMED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/field[@name='ANOTHER_SCANNER_CLAIMED']"
			[Register ("ANOTHER_SCANNER_CLAIMED")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ AnotherScannerClaimed {
				get {
					// Inside ErrorCode_, class_ref resolves to the enum's own property declared
					// further down, so the field is looked up on the enum class, not on the
					// exception class.
					if (ANOTHER_SCANNER_CLAIMED_jfieldId == IntPtr.Zero)
						ANOTHER_SCANNER_CLAIMED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ANOTHER_SCANNER_CLAIMED", "Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
					// GetStaticObjectField returns a local reference, and TransferLocalRef hands
					// it to the wrapper to release.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, ANOTHER_SCANNER_CLAIMED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

	/// <summary>
	/// Field ID of FILE_IO, cached on the first read of FileIo.
	/// </summary>
	static IntPtr FILE_IO_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/field[@name='FILE_IO']"
			[Register ("FILE_IO")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ FileIo {
				get {
					// Same lazy lookup on the enum class as the other constants.
					if (FILE_IO_jfieldId == IntPtr.Zero)
						FILE_IO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FILE_IO", "Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, FILE_IO_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

	/// <summary>
	/// Field ID of ON_MAIN_THREAD, cached on the first read of OnMainThread.
	/// </summary>
	static IntPtr ON_MAIN_THREAD_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/field[@name='ON_MAIN_THREAD']"
			[Register ("ON_MAIN_THREAD")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ OnMainThread {
				get {
					if (ON_MAIN_THREAD_jfieldId == IntPtr.Zero)
						ON_MAIN_THREAD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ON_MAIN_THREAD", "Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
					// Reads the static field anew on every call; only the ID is cached.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, ON_MAIN_THREAD_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

	/// <summary>
	/// Field ID of SCANNER_ALREADY_CLAIMED, cached on first use.
	/// </summary>
	static IntPtr SCANNER_ALREADY_CLAIMED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/field[@name='SCANNER_ALREADY_CLAIMED']"
			[Register ("SCANNER_ALREADY_CLAIMED")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ ScannerAlreadyClaimed {
				get {
					if (SCANNER_ALREADY_CLAIMED_jfieldId == IntPtr.Zero)
						SCANNER_ALREADY_CLAIMED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCANNER_ALREADY_CLAIMED", "Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
					// Wraps the Java constant as an ErrorCode_.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SCANNER_ALREADY_CLAIMED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

	/// <summary>
	/// Field ID of SCANNER_LOW_PRIORITY, cached on first use.
	/// </summary>
	static IntPtr SCANNER_LOW_PRIORITY_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/field[@name='SCANNER_LOW_PRIORITY']"
			[Register ("SCANNER_LOW_PRIORITY")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ ScannerLowPriority {
				get {
					// Resolved by name and the enum's type signature; the name must match the Java
					// field exactly.
					if (SCANNER_LOW_PRIORITY_jfieldId == IntPtr.Zero)
						SCANNER_LOW_PRIORITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCANNER_LOW_PRIORITY", "Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SCANNER_LOW_PRIORITY_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

	/// <summary>
	/// Field ID of SCANNER_NOT_CLAIMED, cached on first use.
	/// </summary>
	static IntPtr SCANNER_NOT_CLAIMED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/field[@name='SCANNER_NOT_CLAIMED']"
			[Register ("SCANNER_NOT_CLAIMED")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ ScannerNotClaimed {
				get {
					if (SCANNER_NOT_CLAIMED_jfieldId == IntPtr.Zero)
						SCANNER_NOT_CLAIMED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCANNER_NOT_CLAIMED", "Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
					// Returns the wrapper for the Java constant held in that static field.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SCANNER_NOT_CLAIMED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

	/// <summary>
	/// Field ID of SDK_VERSION_TOO_OLD, cached on first use.
	/// </summary>
	static IntPtr SDK_VERSION_TOO_OLD_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/field[@name='SDK_VERSION_TOO_OLD']"
			[Register ("SDK_VERSION_TOO_OLD")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ SdkVersionTooOld {
				get {
					// Looked up once against the enum class, like the other field IDs.
					if (SDK_VERSION_TOO_OLD_jfieldId == IntPtr.Zero)
						SDK_VERSION_TOO_OLD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SDK_VERSION_TOO_OLD", "Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SDK_VERSION_TOO_OLD_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

	/// <summary>
	/// Field ID of SERVICE_HAS_STOPPED, cached on first use.
	/// </summary>
	static IntPtr SERVICE_HAS_STOPPED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/field[@name='SERVICE_HAS_STOPPED']"
			[Register ("SERVICE_HAS_STOPPED")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ ServiceHasStopped {
				get {
					if (SERVICE_HAS_STOPPED_jfieldId == IntPtr.Zero)
						SERVICE_HAS_STOPPED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVICE_HAS_STOPPED", "Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
					// Every read goes back to Java for the constant.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SERVICE_HAS_STOPPED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

	/// <summary>
	/// Field ID of SERVICE_NOT_INSTALLED, cached on first use.
	/// </summary>
	static IntPtr SERVICE_NOT_INSTALLED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/field[@name='SERVICE_NOT_INSTALLED']"
			[Register ("SERVICE_NOT_INSTALLED")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ ServiceNotInstalled {
				get {
					if (SERVICE_NOT_INSTALLED_jfieldId == IntPtr.Zero)
						SERVICE_NOT_INSTALLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVICE_NOT_INSTALLED", "Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SERVICE_NOT_INSTALLED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

	/// <summary>
	/// Field ID of SERVICE_VERSION_TOO_OLD, cached on first use.
	/// </summary>
	static IntPtr SERVICE_VERSION_TOO_OLD_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/field[@name='SERVICE_VERSION_TOO_OLD']"
			[Register ("SERVICE_VERSION_TOO_OLD")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ ServiceVersionTooOld {
				get {
					if (SERVICE_VERSION_TOO_OLD_jfieldId == IntPtr.Zero)
						SERVICE_VERSION_TOO_OLD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVICE_VERSION_TOO_OLD", "Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SERVICE_VERSION_TOO_OLD_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

	/// <summary>
	/// Field ID of UNKNOWN, the last of the eleven constants exposed here.
	/// </summary>
	static IntPtr UNKNOWN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/field[@name='UNKNOWN']"
			[Register ("UNKNOWN")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ Unknown {
				get {
					if (UNKNOWN_jfieldId == IntPtr.Zero)
						UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
					// Same read path as the other constants: cached field ID, fresh static read,
					// wrapped local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// JNI handle of the enum class, separate from the exception's handle of the same name.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Every field and method lookup inside ErrorCode_ resolves against this enum class,
			/// found by its nested name with the dollar sign.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode", ref java_class_handle);
				}
			}

			/// <summary>
			/// Enum class used as the threshold for this wrapper.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ErrorCode_); }
			}

			/// <summary>
			/// Internal, so code outside this assembly gets ErrorCode_ values only from the Java
			/// constants, not by constructing them.
			/// </summary>
			internal ErrorCode_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached static method ID for valueOf(String).
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_ ValueOf (string p0)
			{
				// Resolved as a static method on the enum class.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
				// The name becomes a Java String local reference, which must be freed after the
				// call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// The finally block deletes that reference even when valueOf throws. Java's enum
				// valueOf rejects a name matching no constant, and matching is case-sensitive, so
				// "file_io" fails where "FILE_IO" succeeds.
				try {
					// A single argument slot on the stack, holding the string reference.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// Example: ValueOf("FILE_IO") returns the constant also exposed as FileIo.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached static method ID for values().
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeException.ErrorCode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;", "")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_[] Values ()
			{
				// Looked up once on the enum class.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/barcode/BarcodeException$ErrorCode;");
				// Each element of the returned Java array becomes an ErrorCode_ wrapper, in the
				// order Java's values method returns them.
				return (global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ralraria.Bhtsdk.Barcode.BarcodeException_.ErrorCode_));
			}
		}
	}
}
