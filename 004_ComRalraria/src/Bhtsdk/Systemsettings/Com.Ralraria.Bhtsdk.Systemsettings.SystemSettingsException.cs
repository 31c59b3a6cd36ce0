/*
 * Exposes a Java exception class and its nested Java enum to C# through JNI. Each member looks up
 * its JNI class, method or field ID on first use and caches it in a static field. It then calls
 * into the Java object held by Handle and wraps each returned reference in a managed peer that
 * owns it. ErrorCode works in both directions: C# reads it by calling getErrorCode, and the
 * registered handler lets Java call an overriding managed subclass. ErrorCode_ exposes the enum
 * constants, valueOf and values in the same way.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Systemsettings {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.systemsettings']/class[@name='SystemSettingsException']"
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/systemsettings/SystemSettingsException", DoNotGenerateAcw=true)]
	public class SystemSettingsException_ : global::Java.Lang.Exception {

		/// <summary>
		/// Global class reference that JNIEnv.FindClass fills in on the first read of class_ref and
		/// reuses after that; IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Built once by GetGetErrorCodeHandler and kept in a static field so the delegate stays
		/// reachable while Java may call it.
		/// </summary>
		static Delegate cb_getErrorCode;
		static IntPtr id_getErrorCode;

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/ralraria/bhtsdk/systemsettings/SystemSettingsException", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (SystemSettingsException_); }
		}

		/// <summary>
		/// Wraps an existing Java exception reference; transfer decides whether this wrapper takes
		/// over that reference and later releases it.
		/// </summary>
		protected SystemSettingsException_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The Register attribute on ErrorCode names this factory, so the runtime calls it to get
		/// the native entry point when Java invokes getErrorCode on a managed subclass.
		/// </summary>
		static Delegate GetGetErrorCodeHandler ()
		{
			if (cb_getErrorCode == null)
				cb_getErrorCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetErrorCode);
			return cb_getErrorCode;
		}

		/// <summary>
		/// Java-to-managed bridge: finds the managed peer for the Java this without taking
		/// ownership, reads ErrorCode (running any override) and returns the result to Java as a
		/// new local reference.
		/// </summary>
		static IntPtr n_GetErrorCode (IntPtr jnienv, IntPtr native__this)
		{
			var self = global::Java.Lang.Object.GetObject<SystemSettingsException_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (self.ErrorCode);
		}

		public virtual ErrorCode_ ErrorCode {
			[Register ("getErrorCode", "()Lcom/ralraria/bhtsdk/systemsettings/SystemSettingsException$ErrorCode;", "GetGetErrorCodeHandler")]
			get {
				const string signature = "()Lcom/ralraria/bhtsdk/systemsettings/SystemSettingsException$ErrorCode;";
				if (id_getErrorCode == IntPtr.Zero)
					id_getErrorCode = JNIEnv.GetMethodID (class_ref, "getErrorCode", signature);

				IntPtr resultHandle;
				// An exact SystemSettingsException_ makes a normal virtual Java call. A managed
				// subclass calls the Java implementation non-virtually, so a base call from an
				// override does not dispatch back into that override through Java and loop.
				if (GetType () == ThresholdType)
					resultHandle = JNIEnv.CallObjectMethod (Handle, id_getErrorCode);
				else
					resultHandle = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorCode", signature));
				return global::Java.Lang.Object.GetObject<ErrorCode_> (resultHandle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.systemsettings']/class[@name='SystemSettingsException.ErrorCode']"
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/systemsettings/SystemSettingsException$ErrorCode", DoNotGenerateAcw=true)]
		public sealed class ErrorCode_ : global::Java.Lang.Enum {

			const string EnumSignature = "Lcom/ralraria/bhtsdk/systemsettings/SystemSettingsException$ErrorCode;";

			static IntPtr SERVICE_HAS_STOPPED_jfieldId;
			static IntPtr SERVICE_NOT_INSTALLED_jfieldId;
			static IntPtr SERVICE_SNTP_STOP_FAILED_jfieldId;
			static IntPtr SERVICE_VERSION_TOO_OLD_jfieldId;
			static IntPtr UNKNOWN_jfieldId;
			internal static IntPtr java_class_handle;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			/// <summary>
			/// Shared by the five constant properties. It resolves fieldId once, storing it through
			/// ref into the caller's cached field, then reads and wraps the static field. Reading
			/// Unknown twice looks up the field ID once but fetches the field twice.
			/// </summary>
			static ErrorCode_ GetStaticValue (ref IntPtr fieldId, string fieldName)
			{
				if (fieldId == IntPtr.Zero)
					fieldId = JNIEnv.GetStaticFieldID (class_ref, fieldName, EnumSignature);
				return global::Java.Lang.Object.GetObject<ErrorCode_> (JNIEnv.GetStaticObjectField (class_ref, fieldId), JniHandleOwnership.TransferLocalRef);
			}

			[Register ("SERVICE_HAS_STOPPED")]
			public static ErrorCode_ ServiceHasStopped {
				get { return GetStaticValue (ref SERVICE_HAS_STOPPED_jfieldId, "SERVICE_HAS_STOPPED"); }
			}

			[Register ("SERVICE_NOT_INSTALLED")]
			public static ErrorCode_ ServiceNotInstalled {
				get { return GetStaticValue (ref SERVICE_NOT_INSTALLED_jfieldId, "SERVICE_NOT_INSTALLED"); }
			}

			[Register ("SERVICE_SNTP_STOP_FAILED")]
			public static ErrorCode_ ServiceSntpStopFailed {
				get { return GetStaticValue (ref SERVICE_SNTP_STOP_FAILED_jfieldId, "SERVICE_SNTP_STOP_FAILED"); }
			}

			[Register ("SERVICE_VERSION_TOO_OLD")]
			public static ErrorCode_ ServiceVersionTooOld {
				get { return GetStaticValue (ref SERVICE_VERSION_TOO_OLD_jfieldId, "SERVICE_VERSION_TOO_OLD"); }
			}

			[Register ("UNKNOWN")]
			public static ErrorCode_ Unknown {
				get { return GetStaticValue (ref UNKNOWN_jfieldId, "UNKNOWN"); }
			}

			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/ralraria/bhtsdk/systemsettings/SystemSettingsException$ErrorCode", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (ErrorCode_); }
			}

			internal ErrorCode_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/systemsettings/SystemSettingsException$ErrorCode;", "")]
			public static unsafe ErrorCode_ ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)" + EnumSignature);

				// The Java string is a local reference that the finally block deletes whether
				// valueOf returns or throws; Java's valueOf throws for a name that matches no
				// constant.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (native_p0);
					return global::Java.Lang.Object.GetObject<ErrorCode_> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("values", "()[Lcom/ralraria/bhtsdk/systemsettings/SystemSettingsException$ErrorCode;", "")]
			public static ErrorCode_[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[" + EnumSignature);
				// Java returns the constants in declaration order; GetArray copies them into a
				// managed array and takes ownership of the array's local reference.
				return (ErrorCode_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (ErrorCode_));
			}
		}
	}
}
