/*
 * Wraps a Java class that opens a connection to the scanner service and hands out the device's
 * scanners. Create builds an instance from an Android Context, BarcodeScanners returns the Java
 * list seen as a managed IList, and Destroy drops the connection. Each call goes straight through
 * JNIEnv. The class handle is looked up on first use and kept in java_class_handle. Each method ID
 * is also looked up on first use and kept in its own static field.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Barcode {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeManager']"
	/// <summary>スキャナー（BarcodeScanner）を渡す入口。</summary>
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/BarcodeManager", DoNotGenerateAcw=true)]
	public partial class BarcodeManager_ : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first call and returns the kept handle
				// on later calls.
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/BarcodeManager", ref java_class_handle);
			}
		}

		/// <summary>
		/// These tell the Java.Lang.Object base that this wrapper stands for the Java class behind
		/// class_ref. GetType() is compared with ThresholdType to choose how calls are made.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeManager_); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether the wrapper takes ownership of
		/// it.
		/// </summary>
		protected BarcodeManager_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_create_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeManager']/method[@name='create' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		/// <summary>スキャナーのサービスにつないだ BarcodeManager を作る。</summary>
		[Register ("create", "(Landroid/content/Context;)Lcom/ralraria/bhtsdk/barcode/BarcodeManager;", "")]
		public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.BarcodeManager_ Create (global::Android.Content.Context p0)
		{
			// The static method ID is looked up only while the field is still zero, then reused.
			if (id_create_Landroid_content_Context_ == IntPtr.Zero)
				id_create_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "create", "(Landroid/content/Context;)Lcom/ralraria/bhtsdk/barcode/BarcodeManager;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// TransferLocalRef hands the local reference returned by the static create call to
				// the new wrapper, which takes it over.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeManager_> (JNIEnv.CallStaticObjectMethod  (class_ref, id_create_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Context's managed peer alive until the JNI call has returned, so its
				// handle stays valid during the call.
				GC.KeepAlive (p0);
			}
		}

		static IntPtr id_getBarcodeScanners;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeManager']/method[@name='getBarcodeScanners' and count(parameter)=0]"
		/// <summary>端末のスキャナー。</summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> BarcodeScanners {
			[Register ("getBarcodeScanners", "()Ljava/util/List;", "")]
			get {
				if (id_getBarcodeScanners == IntPtr.Zero)
					id_getBarcodeScanners = JNIEnv.GetMethodID (class_ref, "getBarcodeScanners", "()Ljava/util/List;");
				// On this exact type the Java method is called virtually with the cached ID. On a
				// managed subclass it is called nonvirtually on ThresholdClass, so the Java
				// implementation of this class runs instead of being dispatched again through
				// Java's virtual lookup.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getBarcodeScanners), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBarcodeScanners", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_destroy;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeManager']/method[@name='destroy' and count(parameter)=0]"
		/// <summary>サービスとのつながりを切る。</summary>
		[Register ("destroy", "()V", "")]
		public virtual unsafe void Destroy ()
		{
			// Same lazy ID lookup and virtual or nonvirtual choice as in BarcodeScanners, for a
			// method returning nothing.
			if (id_destroy == IntPtr.Zero)
				id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_destroy);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "destroy", "()V"));
		}
	}
}
