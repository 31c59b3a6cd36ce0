/*
 * Exposes a Java scanner-information class and its nested enum to managed code through JNI. Each
 * member looks up its Java class, method or field ID on first use and caches it in a static
 * IntPtr, so later calls skip the lookup. It then calls into Java and wraps the returned reference
 * as a managed object or string. Getters make a virtual Java call when the runtime type is exactly
 * this wrapper, and a nonvirtual call against ThresholdClass when it is a managed subclass. The n_
 * methods run the other way: through the delegates the Get...Handler methods build, Java can reach
 * managed overrides.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Barcode {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerInfo']"
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/BarcodeScannerInfo", DoNotGenerateAcw=true)]
	public class BarcodeScannerInfo_ : global::Java.Lang.Object {
		/// <summary>
		/// Holds the cached Java class reference; it starts as zero and is filled by the first read
		/// of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass takes the handle by ref, so the class is looked up once and later
				// reads return the stored handle.
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/BarcodeScannerInfo", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let each member tell an exact BarcodeScannerInfo_ from
		/// a managed subclass, by comparing GetType() with ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeScannerInfo_); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer states whether this wrapper takes ownership
		/// of that reference or only borrows it.
		/// </summary>
		protected BarcodeScannerInfo_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getType;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback delegate on first request and reuses it afterwards. The Register
		/// attribute on Type names this method as its handler, which is the only way it is reached,
		/// so warning 0169 is suppressed around it.
		/// </summary>
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Java passes its own object in native__this, which is borrowed (DoNotTransfer). The
		/// managed Type value is converted to a new local handle for Java to receive.
		/// </summary>
		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<BarcodeScannerInfo_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Type);
		}
#pragma warning restore 0169

		static IntPtr id_getType;
		public virtual global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_ Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerInfo']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType;", "GetGetTypeHandler")]
			get {
				// A zero ID means getType has not been looked up yet; the ID is then kept for
				// every later call.
				if (id_getType == IntPtr.Zero)
					id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType;");
				// For an exact type, a virtual call lets Java dispatch normally. For a managed
				// subclass, the nonvirtual call runs this class's Java implementation, so an
				// override that calls base does not loop back through Java into itself. That
				// branch looks the method ID up on each call.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_> (JNIEnv.CallObjectMethod (Handle, id_getType), JniHandleOwnership.TransferLocalRef)!;
				else
					return Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType;")), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate cb_getVersion;
#pragma warning disable 0169
		static Delegate GetGetVersionHandler ()
		{
			if (cb_getVersion == null)
				cb_getVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVersion);
			return cb_getVersion;
		}

		static IntPtr n_GetVersion (IntPtr jnienv, IntPtr native__this)
		{
			// NewString turns the managed Version value into a Java string local reference, which
			// is handed back to the Java caller.
			return JNIEnv.NewString (Java.Lang.Object.GetObject<BarcodeScannerInfo_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Version);
		}
#pragma warning restore 0169

		static IntPtr id_getVersion;
		public virtual string? Version {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerInfo']/method[@name='getVersion' and count(parameter)=0]"
			[Register ("getVersion", "()Ljava/lang/String;", "GetGetVersionHandler")]
			get {
				if (id_getVersion == IntPtr.Zero)
					id_getVersion = JNIEnv.GetMethodID (class_ref, "getVersion", "()Ljava/lang/String;");
				// Same dispatch rule as Type. GetString with TransferLocalRef converts the Java
				// string and releases the local reference.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getVersion), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVersion", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getVersion_Z;
#pragma warning disable 0169
		static Delegate GetGetVersion_ZHandler ()
		{
			if (cb_getVersion_Z == null)
				cb_getVersion_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_GetVersion_Z);
			return cb_getVersion_Z;
		}

		/// <summary>
		/// The Java boolean arrives already converted to bool and is forwarded to the managed
		/// GetVersion(bool), so a subclass override is honoured.
		/// </summary>
		static IntPtr n_GetVersion_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			return JNIEnv.NewString (Java.Lang.Object.GetObject<BarcodeScannerInfo_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetVersion (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// This overload needs its own ID, because the JNI signature (Z) is what tells it apart
		/// from the no-argument getVersion.
		/// </summary>
		static IntPtr id_getVersion_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerInfo']/method[@name='getVersion' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("getVersion", "(Z)Ljava/lang/String;", "GetGetVersion_ZHandler")]
		public virtual unsafe string? GetVersion (bool p0)
		{
			if (id_getVersion_Z == IntPtr.Zero)
				id_getVersion_Z = JNIEnv.GetMethodID (class_ref, "getVersion", "(Z)Ljava/lang/String;");
			// One stack-allocated JValue carries the boolean. It only has to live for the call,
			// which returns before the method does.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getVersion_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVersion", "(Z)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Wraps the nested Java enum. Each constant is read as a static field of the enum class,
		/// and ValueOf and Values call its static methods.
		/// </summary>
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType", DoNotGenerateAcw=true)]
		public sealed class BarcodeScannerType_ : global::Java.Lang.Enum {
			/// <summary>
			/// Each constant keeps its own field-ID cache, filled on its first read.
			/// </summary>
			static IntPtr TYPE_1D_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerInfo']/class[@name='BarcodeScannerType']/field[@name='TYPE_1D']"
			[Register ("TYPE_1D")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_ Type1d {
				get {
					if (TYPE_1D_jfieldId == IntPtr.Zero)
						TYPE_1D_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TYPE_1D", "Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType;");
					// Each read fetches the static field again and wraps it. TransferLocalRef
					// hands the local reference from GetStaticObjectField to the returned wrapper.
					return Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_> (JNIEnv.GetStaticObjectField (class_ref, TYPE_1D_jfieldId), JniHandleOwnership.TransferLocalRef)!;
				}
			}

			static IntPtr TYPE_2D_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerInfo']/class[@name='BarcodeScannerType']/field[@name='TYPE_2D']"
			[Register ("TYPE_2D")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_ Type2d {
				get {
					if (TYPE_2D_jfieldId == IntPtr.Zero)
						TYPE_2D_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TYPE_2D", "Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType;");
					return Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_> (JNIEnv.GetStaticObjectField (class_ref, TYPE_2D_jfieldId), JniHandleOwnership.TransferLocalRef)!;
				}
			}

			static IntPtr TYPE_2D_LONG_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerInfo']/class[@name='BarcodeScannerType']/field[@name='TYPE_2D_LONG']"
			[Register ("TYPE_2D_LONG")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_ Type2dLong {
				get {
					if (TYPE_2D_LONG_jfieldId == IntPtr.Zero)
						TYPE_2D_LONG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TYPE_2D_LONG", "Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType;");
					return Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_> (JNIEnv.GetStaticObjectField (class_ref, TYPE_2D_LONG_jfieldId), JniHandleOwnership.TransferLocalRef)!;
				}
			}

			static IntPtr TYPE_UNKNOWN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerInfo']/class[@name='BarcodeScannerType']/field[@name='TYPE_UNKNOWN']"
			[Register ("TYPE_UNKNOWN")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_ TypeUnknown {
				get {
					if (TYPE_UNKNOWN_jfieldId == IntPtr.Zero)
						TYPE_UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TYPE_UNKNOWN", "Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType;");
					return Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_> (JNIEnv.GetStaticObjectField (class_ref, TYPE_UNKNOWN_jfieldId), JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// The new modifier hides the enclosing class's java_class_handle and class_ref, so
			/// inside the enum every lookup resolves against the enum's own Java class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (BarcodeScannerType_); }
			}

			/// <summary>
			/// Wraps an existing Java enum reference.
			/// </summary>
			internal BarcodeScannerType_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerInfo']/class[@name='BarcodeScannerType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_? ValueOf (string? p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType;");
				// The name string is converted to a Java local reference. The finally block
				// deletes it even when the Java call throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// The result is nullable, and GetObject wraps it with ownership of the
					// returned local reference.
					var __rm = global::Android.Runtime.JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_> (__rm, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerInfo']/class[@name='BarcodeScannerType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo$BarcodeScannerType;");
				// GetArray copies the Java array's elements into a managed array of the enum type
				// and releases the array's local reference.
				return (global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_.BarcodeScannerType_));
			}
		}
	}
}
