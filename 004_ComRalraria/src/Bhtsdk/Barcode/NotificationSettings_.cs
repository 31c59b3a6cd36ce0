/*
 * Wraps Java objects of a settings class so they can be held in managed code. It carries only the
 * class lookup and the handle-wrapping constructor, with no Java members of its own.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Barcode {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='NotificationSettings']"
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/NotificationSettings", DoNotGenerateAcw=true)]
	public partial class NotificationSettings_ : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first call and returns that handle
				// afterwards.
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/NotificationSettings", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (NotificationSettings_); }
		}

		protected NotificationSettings_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
