/*
 * Managed wrapper that holds a Java object of the scan settings class. Only the class lookup and
 * the handle-wrapping constructor are present, so it adds no Java methods.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Barcode {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='ScanSettings']"
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/ScanSettings", DoNotGenerateAcw=true)]
	public partial class ScanSettings_ : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/ScanSettings", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScanSettings_); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether the wrapper takes ownership of
		/// it.
		/// </summary>
		protected ScanSettings_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
