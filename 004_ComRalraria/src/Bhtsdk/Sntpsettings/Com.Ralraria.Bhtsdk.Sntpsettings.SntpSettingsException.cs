/*
 * Wraps a Java exception class and its nested ErrorCode enum so managed code can inspect them
 * through JNI. The exception exposes one property, ErrorCode, which calls the Java getter and
 * wraps the returned enum constant as an ErrorCode_. ErrorCode_ binds seven enum constants as
 * static properties, along with the enum's valueOf and values methods. Class references, field IDs
 * and method IDs are looked up on first use and kept in static fields. The exception and the
 * nested enum each keep their own cache, each keyed to its own Java class.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Sntpsettings
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingsException']"
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/sntpsettings/SntpSettingsException", DoNotGenerateAcw=true)]
	public class SntpSettingsException_ : global::Java.Lang.Exception {

		/// <summary>
		/// Holds the cached reference to the outer exception class. ErrorCode_ declares its own
		/// class_ref for the nested $ErrorCode class, so the two caches never mix.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/sntpsettings/SntpSettingsException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SntpSettingsException_); }
		}

		/// <summary>
		/// The only constructor takes an existing Java reference, so instances come from Java
		/// objects passed through JNI or from subclasses that call it.
		/// </summary>
		protected SntpSettingsException_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getErrorCode;
#pragma warning disable 0169
		/// <summary>
		/// The ErrorCode Register attribute names this handler factory. It builds the callback
		/// delegate on first use and returns the same delegate after that.
		/// </summary>
		static Delegate GetGetErrorCodeHandler ()
		{
			if (cb_getErrorCode == null)
				cb_getErrorCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetErrorCode);
			return cb_getErrorCode;
		}

		static IntPtr n_GetErrorCode (IntPtr jnienv, IntPtr native__this)
		{
			// Gets the managed wrapper without taking over Java's reference. It then returns the
			// property value to Java as a new local JNI handle.
			global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ErrorCode);
		}
#pragma warning restore 0169

		static IntPtr id_getErrorCode;
		public virtual unsafe global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_ ErrorCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingsException']/method[@name='getErrorCode' and count(parameter)=0]"
			[Register ("getErrorCode", "()Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;", "GetGetErrorCodeHandler")]
			get {
				if (id_getErrorCode == IntPtr.Zero)
					id_getErrorCode = JNIEnv.GetMethodID (class_ref, "getErrorCode", "()Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;");
				// If the object is exactly this type, a virtual call is made; otherwise a
				// non-virtual call reaches the Java implementation, so an override that calls base
				// does not recurse. In both cases GetObject takes ownership of the returned local
				// reference and produces an ErrorCode_ wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_> (JNIEnv.CallObjectMethod (Handle, id_getErrorCode), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorCode", "()Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingsException.ErrorCode']"
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode", DoNotGenerateAcw=true)]
		public sealed class ErrorCode_ : global::Java.Lang.Enum {

			/// <summary>
			/// Each constant's field ID is cached after the first lookup. The static field is still
			/// read from Java on every access to the property.
			/// </summary>
			static IntPtr SERVICE_DISABLE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingsException.ErrorCode']/field[@name='SERVICE_DISABLE']"
			[Register ("SERVICE_DISABLE")]
			public static global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_ ServiceDisable {
				get {
					// GetStaticFieldID needs the field's full JNI type signature. The $ marks
					// ErrorCode as a class nested inside SntpSettingsException.
					if (SERVICE_DISABLE_jfieldId == IntPtr.Zero)
						SERVICE_DISABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVICE_DISABLE", "Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;");
					// TransferLocalRef passes the reference read from the static field to the
					// returned wrapper, which then owns it.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SERVICE_DISABLE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr SERVICE_HAS_STOPPED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingsException.ErrorCode']/field[@name='SERVICE_HAS_STOPPED']"
			[Register ("SERVICE_HAS_STOPPED")]
			public static global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_ ServiceHasStopped {
				get {
					if (SERVICE_HAS_STOPPED_jfieldId == IntPtr.Zero)
						SERVICE_HAS_STOPPED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVICE_HAS_STOPPED", "Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SERVICE_HAS_STOPPED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr SERVICE_NOT_INSTALLED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingsException.ErrorCode']/field[@name='SERVICE_NOT_INSTALLED']"
			[Register ("SERVICE_NOT_INSTALLED")]
			public static global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_ ServiceNotInstalled {
				get {
					if (SERVICE_NOT_INSTALLED_jfieldId == IntPtr.Zero)
						SERVICE_NOT_INSTALLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVICE_NOT_INSTALLED", "Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SERVICE_NOT_INSTALLED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr SERVICE_NO_SUCCESS_TIME_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingsException.ErrorCode']/field[@name='SERVICE_NO_SUCCESS_TIME']"
			[Register ("SERVICE_NO_SUCCESS_TIME")]
			public static global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_ ServiceNoSuccessTime {
				get {
					// Follows the same lookup-then-read pattern as ServiceDisable; only the Java
					// field name differs.
					if (SERVICE_NO_SUCCESS_TIME_jfieldId == IntPtr.Zero)
						SERVICE_NO_SUCCESS_TIME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVICE_NO_SUCCESS_TIME", "Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SERVICE_NO_SUCCESS_TIME_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr SERVICE_SNTP_STOP_FAILED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingsException.ErrorCode']/field[@name='SERVICE_SNTP_STOP_FAILED']"
			[Register ("SERVICE_SNTP_STOP_FAILED")]
			public static global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_ ServiceSntpStopFailed {
				get {
					if (SERVICE_SNTP_STOP_FAILED_jfieldId == IntPtr.Zero)
						SERVICE_SNTP_STOP_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVICE_SNTP_STOP_FAILED", "Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SERVICE_SNTP_STOP_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr SERVICE_VERSION_TOO_OLD_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingsException.ErrorCode']/field[@name='SERVICE_VERSION_TOO_OLD']"
			[Register ("SERVICE_VERSION_TOO_OLD")]
			public static global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_ ServiceVersionTooOld {
				get {
					if (SERVICE_VERSION_TOO_OLD_jfieldId == IntPtr.Zero)
						SERVICE_VERSION_TOO_OLD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVICE_VERSION_TOO_OLD", "Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, SERVICE_VERSION_TOO_OLD_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr UNKNOWN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingsException.ErrorCode']/field[@name='UNKNOWN']"
			[Register ("UNKNOWN")]
			public static global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_ Unknown {
				get {
					// Unknown is the last of the seven bound constants and is read the same way as
					// the other six.
					if (UNKNOWN_jfieldId == IntPtr.Zero)
						UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Resolves the nested enum class. Every static field and method lookup inside
			/// ErrorCode_ goes through this reference, not the outer exception's.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ErrorCode_); }
			}

			/// <summary>
			/// Internal, so code outside this assembly gets constants only from the static
			/// properties, ValueOf or Values.
			/// </summary>
			internal ErrorCode_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingsException.ErrorCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_ ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;");
				// The name becomes a Java local string before the try block, so the finally block
				// deletes it whether valueOf returns or fails. Java's enum valueOf matches names
				// exactly: "UNKNOWN" yields the Unknown constant, while "unknown" matches no
				// constant and is rejected on the Java side.
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingsException.ErrorCode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/sntpsettings/SntpSettingsException$ErrorCode;");
			// Java's values returns an array of all the enum's constants. GetArray converts it
			// into a managed ErrorCode_ array, and TransferLocalRef lets it release the local
			// array reference afterwards.
			return (global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingsException_.ErrorCode_));
			}

		}
	}
}
