/*
 * Wraps a Java settings object whose four sub-settings live in Java instance fields, and which
 * also offers a map view. Each field property reads or writes the Java field directly through a
 * field ID cached in a static IntPtr, so no value is stored on the managed side. The parameterless
 * constructor creates the Java object, using the subclass's own Java type when the runtime type is
 * a managed subclass. Map calls a Java getter with the same virtual or nonvirtual dispatch rule as
 * the other wrappers and presents the result as an IDictionary.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Barcode {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerSettings']"
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/BarcodeScannerSettings", DoNotGenerateAcw=true)]
	public class BarcodeScannerSettings_ : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerSettings']/field[@name='decode']"
		[Register ("decode")]
		public global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_? Decode {
			// The getter reads the field as a local reference, and GetObject wraps it with
			// ownership of that reference; the return type allows a null field.
			get {
				if (decode_jfieldId == IntPtr.Zero)
					decode_jfieldId = JNIEnv.GetFieldID (class_ref, "decode", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, decode_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DecodeSettings_> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (decode_jfieldId == IntPtr.Zero)
					decode_jfieldId = JNIEnv.GetFieldID (class_ref, "decode", "Lcom/ralraria/bhtsdk/barcode/DecodeSettings;");
				// The value becomes a local handle only long enough for SetField. The Java field
				// holds its own reference, so deleting the local one in finally is correct even
				// when SetField throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, decode_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Field IDs are static, so one lookup serves every instance.
		/// </summary>
		static IntPtr decode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerSettings']/field[@name='editing']"
		[Register ("editing")]
		public global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings? Editing {
			// Same read and write pattern as Decode, for the editing field.
			get {
				if (editing_jfieldId == IntPtr.Zero)
					editing_jfieldId = JNIEnv.GetFieldID (class_ref, "editing", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, editing_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.DataEditingSettings> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (editing_jfieldId == IntPtr.Zero)
					editing_jfieldId = JNIEnv.GetFieldID (class_ref, "editing", "Lcom/ralraria/bhtsdk/barcode/DataEditingSettings;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, editing_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr editing_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerSettings']/field[@name='notification']"
		[Register ("notification")]
		public global::Com.Ralraria.Bhtsdk.Barcode.NotificationSettings_? Notification {
			// Same pattern, for the notification field.
			get {
				if (notification_jfieldId == IntPtr.Zero)
					notification_jfieldId = JNIEnv.GetFieldID (class_ref, "notification", "Lcom/ralraria/bhtsdk/barcode/NotificationSettings;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, notification_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.NotificationSettings_> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (notification_jfieldId == IntPtr.Zero)
					notification_jfieldId = JNIEnv.GetFieldID (class_ref, "notification", "Lcom/ralraria/bhtsdk/barcode/NotificationSettings;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, notification_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr notification_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerSettings']/field[@name='scan']"
		[Register ("scan")]
		public global::Com.Ralraria.Bhtsdk.Barcode.ScanSettings_? Scan {
			// Same pattern, for the scan field.
			get {
				if (scan_jfieldId == IntPtr.Zero)
					scan_jfieldId = JNIEnv.GetFieldID (class_ref, "scan", "Lcom/ralraria/bhtsdk/barcode/ScanSettings;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, scan_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.ScanSettings_> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (scan_jfieldId == IntPtr.Zero)
					scan_jfieldId = JNIEnv.GetFieldID (class_ref, "scan", "Lcom/ralraria/bhtsdk/barcode/ScanSettings;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, scan_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr scan_jfieldId;

		/// <summary>
		/// The new modifier hides any inherited member of the same name, so this class's lookups
		/// use its own Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/BarcodeScannerSettings", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeScannerSettings_); }
		}

		/// <summary>
		/// Wraps an existing Java reference without creating a new Java object.
		/// </summary>
		protected BarcodeScannerSettings_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerSettings']/constructor[@name='BarcodeScannerSettings' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public BarcodeScannerSettings_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When the instance already has a Java handle, returning here keeps a second Java
			// object from being created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is created from the Java type registered
				// for GetType(), and its ()V constructor is run through FinishCreateInstance.
				if (GetType () != typeof (BarcodeScannerSettings_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// For an exact type, the cached constructor ID is used on the known Java class.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef makes the new local reference this wrapper's own handle.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_getMap;
#pragma warning disable 0169
		static Delegate GetGetMapHandler ()
		{
			if (cb_getMap == null)
				cb_getMap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMap);
			return cb_getMap;
		}

		/// <summary>
		/// Converts the managed Map value into a Java map handle for the Java caller.
		/// </summary>
		static IntPtr n_GetMap (IntPtr jnienv, IntPtr native__this)
		{
			return JavaDictionary<string, Java.Lang.Object>.ToLocalJniHandle (Java.Lang.Object.GetObject<BarcodeScannerSettings_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Map);
		}
#pragma warning restore 0169

		static IntPtr id_getMap;
		public virtual global::System.Collections.Generic.IDictionary<string, Java.Lang.Object>? Map {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScannerSettings']/method[@name='getMap' and count(parameter)=0]"
			[Register ("getMap", "()Ljava/util/Map;", "GetGetMapHandler")]
			get {
				if (id_getMap == IntPtr.Zero)
					id_getMap = JNIEnv.GetMethodID (class_ref, "getMap", "()Ljava/util/Map;");
				// Same dispatch rule as the other getters. FromJniHandle wraps the returned Java
				// map as an IDictionary and takes over its local reference.
				if (GetType () == ThresholdType)
					return JavaDictionary<string, Java.Lang.Object>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getMap), JniHandleOwnership.TransferLocalRef);
				else
					return JavaDictionary<string, Java.Lang.Object>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMap", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
