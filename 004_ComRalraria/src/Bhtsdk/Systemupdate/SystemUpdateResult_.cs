/*
 * Lets a Java result object of the update class be held and passed in managed code. It defines
 * only the class lookup and the constructor that wraps an existing handle.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Systemupdate {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.systemupdate']/class[@name='SystemUpdateResult']"
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/systemupdate/SystemUpdateResult", DoNotGenerateAcw=true)]
	public partial class SystemUpdateResult_ : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/systemupdate/SystemUpdateResult", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SystemUpdateResult_); }
		}

		protected SystemUpdateResult_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
