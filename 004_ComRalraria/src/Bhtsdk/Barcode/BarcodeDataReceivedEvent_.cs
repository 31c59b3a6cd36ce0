/*
 * Wraps the Java event that carries decoded barcodes and exposes its list of BarcodeData_ entries
 * to managed code. The BarcodeData getter looks up getBarcodeData once, calls it on this object,
 * and wraps the returned java.util.List as an IList. n_GetBarcodeData serves the reverse call from
 * Java by reading the managed property.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Barcode
{
	/// <summary>
	/// Class that provides information about barcode data.
	/// </summary>
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/BarcodeDataReceivedEvent", DoNotGenerateAcw=true)]
	public partial class BarcodeDataReceivedEvent_ : global::Java.Lang.Object {

		/// <summary>
		/// JNI handle of the event class; FindClass fills it in the first time class_ref is read.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/BarcodeDataReceivedEvent", ref java_class_handle);
			}
		}

		/// <summary>
		/// Target class for the non-virtual call made when the instance is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Matching this type selects the cached virtual call in the getter.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeDataReceivedEvent_); }
		}

		/// <summary>
		/// The only constructor; it wraps an existing Java event object.
		/// </summary>
		protected BarcodeDataReceivedEvent_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached method ID for getBarcodeData; zero until the first read.
		/// </summary>
		static IntPtr id_getBarcodeData;

		/// <summary>
		/// Get a decoded barcode information.<br></br>
		/// This method is used to get the barcode information list. <br></br>
		/// The barcode information is hold by data which is <see cref="T:Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_" />, Class.
		/// </summary>
		/// <returns>List of decoded barcode information(a single barcode listed if no MSSB)</returns>
		public virtual global::System.Collections.Generic.IList<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_> BarcodeData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeDataReceivedEvent']/method[@name='getBarcodeData' and count(parameter)=0]"
			[Register ("getBarcodeData", "()Ljava/util/List;", "GetGetBarcodeDataHandler")]
			get {
				if (id_getBarcodeData == IntPtr.Zero)
					id_getBarcodeData = JNIEnv.GetMethodID (class_ref, "getBarcodeData", "()Ljava/util/List;");
				
					// A subclass calls the Java method non-virtually and resolves its ID each
					// time, so a managed override is not re-entered.
					if (((object) this).GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getBarcodeData), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBarcodeData", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// Delegate reused for every Java call to getBarcodeData on a managed subclass.
		/// </summary>
		static Delegate cb_getBarcodeData;
#pragma warning disable 0169
		static Delegate GetGetBarcodeDataHandler ()
		{
			if (cb_getBarcodeData == null)
				cb_getBarcodeData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBarcodeData);
			return cb_getBarcodeData;
		}

		/// <summary>
		/// Converts the managed list back to a Java list reference with ToLocalJniHandle; the peer
		/// is found without taking over the caller's reference.
		/// </summary>
		static IntPtr n_GetBarcodeData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_>.ToLocalJniHandle (__this.BarcodeData);
		}
#pragma warning restore 0169

	}
}
