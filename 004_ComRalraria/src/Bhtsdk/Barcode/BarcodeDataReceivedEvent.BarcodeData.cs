/*
 * Wraps one decoded barcode held by a Java SDK object, so managed code can read its charset,
 * decoded text, private-data length, two symbology strings and raw bytes through JNI. Each getter
 * looks up its Java method ID once, keeps it in a static field, and calls the Java method on this
 * object's Handle. The returned reference is turned into a managed value. When the runtime type is
 * a managed subclass, the getter instead calls this Java class's own implementation non-virtually.
 * The static handler and n_ method pairs serve the opposite direction: Java calls into them, they
 * find the managed peer, and they return the value of the matching managed property.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Barcode
{
	public partial class BarcodeDataReceivedEvent_
	{
		/// <summary>
		/// Class that provides a barcode information.
		/// </summary>
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/BarcodeDataReceivedEvent$BarcodeData", DoNotGenerateAcw=true)]
		public class BarcodeData_ : global::Java.Lang.Object {

			/// <summary>
			/// Cached JNI handle of the Java class. It stays zero until class_ref first runs, and
			/// FindClass then fills it in through the ref argument.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Every method-ID lookup and non-virtual call in this class resolves the Java class
			/// here, so the class is searched by name only on first use.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/BarcodeDataReceivedEvent$BarcodeData", ref java_class_handle);
				}
			}

			/// <summary>
			/// The Java class whose own method bodies the non-virtual branches of the getters
			/// invoke.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Each getter compares this with the runtime type. Equal means no managed subclass is
			/// involved, so plain virtual dispatch with the cached ID is used.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (BarcodeData_); }
			}

			/// <summary>
			/// Wraps an existing Java object; transfer says whether this wrapper takes over the JNI
			/// reference it is given. The class declares no public constructor, so instances come
			/// from Java references.
			/// </summary>
			protected BarcodeData_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Method ID for getCharset; zero until Charset is first read.
			/// </summary>
			static IntPtr id_getCharset;

			/// <summary>
			/// Get Charset Information.
			/// </summary>
			/// <returns>Charset information</returns>
			public virtual global::Java.Nio.Charset.Charset Charset {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeDataReceivedEvent.BarcodeData']/method[@name='getCharset' and count(parameter)=0]"
				[Register ("getCharset", "()Ljava/nio/charset/Charset;", "GetGetCharsetHandler")]
				get {
					// Lazy lookup: the first read resolves the ID against class_ref, and later
					// reads reuse it.
					if (id_getCharset == IntPtr.Zero)
						id_getCharset = JNIEnv.GetMethodID (class_ref, "getCharset", "()Ljava/nio/charset/Charset;");
					
						// An exact BarcodeData_ calls the cached ID virtually. A subclass looks
						// the ID up again on every read and calls it non-virtually, so the Java
						// implementation runs rather than dispatching back into a managed
						// override.
						if (((object) this).GetType () == ThresholdType)
							return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (JNIEnv.CallObjectMethod (Handle, id_getCharset), JniHandleOwnership.TransferLocalRef);
						else
							return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCharset", "()Ljava/nio/charset/Charset;")), JniHandleOwnership.TransferLocalRef);
				}
			}


			/// <summary>
			/// Method ID for getData; set on the first read of Data.
			/// </summary>
			static IntPtr id_getData;

			/// <summary>
			/// Get a decoded barcode information.<br></br>
			/// Return a barcode information to be decoded by Charset() of BarcodeData.
			/// </summary>
			/// <returns>Decoded barcode information as string</returns>
			public virtual string Data {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeDataReceivedEvent.BarcodeData']/method[@name='getData' and count(parameter)=0]"
				[Register ("getData", "()Ljava/lang/String;", "GetGetDataHandler")]
				get {
					// Resolved once against class_ref with the String-returning signature. The
					// Java String result becomes a managed string.
					if (id_getData == IntPtr.Zero)
						id_getData = JNIEnv.GetMethodID (class_ref, "getData", "()Ljava/lang/String;");
					
						// TransferLocalRef lets GetString release the local reference returned by
						// the call once it has read the text.
						if (((object) this).GetType () == ThresholdType)
							return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getData), JniHandleOwnership.TransferLocalRef);
						else
							return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getData", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				}
			}


			/// <summary>
			/// Method ID for getPrivateDataLength; cached after the first read.
			/// </summary>
			static IntPtr id_getPrivateDataLength;

			/// <summary>
			/// Get a private data length.<br></br>
			/// When ArrayIndexOutOfBoundsException occurs, you can get a barcode information by using getRawData().<br></br>
			/// Use getRawData() in this class. It needed to specify the barcode region larger GetPrivateDataLength().
			/// </summary>
			/// <returns>private data length</returns>
			public virtual int PrivateDataLength {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeDataReceivedEvent.BarcodeData']/method[@name='getPrivateDataLength' and count(parameter)=0]"
				[Register ("getPrivateDataLength", "()I", "GetGetPrivateDataLengthHandler")]
				get {
					// The Java int is returned unchanged. This wrapper does no range check and
					// does not compare the value with the length of GetRawData.
					if (id_getPrivateDataLength == IntPtr.Zero)
						id_getPrivateDataLength = JNIEnv.GetMethodID (class_ref, "getPrivateDataLength", "()I");
					
						// A primitive int carries no reference to release, so unlike the other
						// getters no ownership flag is passed.
						if (((object) this).GetType () == ThresholdType)
							return JNIEnv.CallIntMethod (Handle, id_getPrivateDataLength);
						else
							return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPrivateDataLength", "()I"));
				}
			}


			/// <summary>
			/// Method ID for getSymbologyAim; cached after the first read.
			/// </summary>
			static IntPtr id_getSymbologyAim;

			/// <summary>
			/// Get a decoded barcode SymbologyAim.
			/// </summary>
			/// <returns>SymbologyAim</returns>
			public virtual string SymbologyAim {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeDataReceivedEvent.BarcodeData']/method[@name='getSymbologyAim' and count(parameter)=0]"
				[Register ("getSymbologyAim", "()Ljava/lang/String;", "GetGetSymbologyAimHandler")]
				get {
					// Same lazy lookup as the other getters, keyed on the String-returning Java
					// signature.
					if (id_getSymbologyAim == IntPtr.Zero)
						id_getSymbologyAim = JNIEnv.GetMethodID (class_ref, "getSymbologyAim", "()Ljava/lang/String;");
					
						// Exact-type reads use the cached ID. Subclass reads resolve the ID each
						// time and bypass Java virtual dispatch.
						if (((object) this).GetType () == ThresholdType)
							return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getSymbologyAim), JniHandleOwnership.TransferLocalRef);
						else
							return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSymbologyAim", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				}
			}


			/// <summary>
			/// Method ID for getSymbologyValderia; zero until SymbologyValderia is first read.
			/// </summary>
			static IntPtr id_getSymbologyValderia;

			/// <summary>
			/// Get a decoded barcode SymbologyValderia.
			/// </summary>
			/// <returns>SymbologyValderia</returns>
			public virtual string SymbologyValderia {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeDataReceivedEvent.BarcodeData']/method[@name='getSymbologyValderia' and count(parameter)=0]"
				[Register ("getSymbologyValderia", "()Ljava/lang/String;", "GetGetSymbologyValderiaHandler")]
				get {
					// Cached lookup of getSymbologyValderia, used as the name stands.
					if (id_getSymbologyValderia == IntPtr.Zero)
						id_getSymbologyValderia = JNIEnv.GetMethodID (class_ref, "getSymbologyValderia", "()Ljava/lang/String;");
					
						// Same dispatch split as SymbologyAim. Each of the two strings comes from
						// its own Java method.
						if (((object) this).GetType () == ThresholdType)
							return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getSymbologyValderia), JniHandleOwnership.TransferLocalRef);
						else
							return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSymbologyValderia", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				}
			}


			/// <summary>
			/// Method ID for getRawData; cached on the first call to GetRawData.
			/// </summary>
			static IntPtr id_getRawData;

			/// <summary>
			/// Get a barcode RawData.
			/// </summary>
			/// <returns>RawData as byte[]</returns>
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeDataReceivedEvent.BarcodeData']/method[@name='getRawData' and count(parameter)=0]"
			[Register ("getRawData", "()[B", "GetGetRawDataHandler")]
			public virtual byte[] GetRawData ()
			{
				// The signature ()[B denotes a Java byte array, which GetArray turns into a
				// managed byte[].
				if (id_getRawData == IntPtr.Zero)
					id_getRawData = JNIEnv.GetMethodID (class_ref, "getRawData", "()[B");
				
					// The cast is needed because GetArray returns a general Array whose element
					// type is the typeof argument passed last.
					if (((object) this).GetType () == ThresholdType)
						return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getRawData), JniHandleOwnership.TransferLocalRef, typeof (byte));
					else
						return (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRawData", "()[B")), JniHandleOwnership.TransferLocalRef, typeof (byte));
			}


			/// <summary>
			/// Cached delegate for the getCharset callback; created on first request and reused
			/// after that.
			/// </summary>
			static Delegate cb_getCharset;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute on Charset, so the runtime can bind getCharset of a
			/// Java-side subclass to n_GetCharset.
			/// </summary>
			static Delegate GetGetCharsetHandler ()
			{
				// Built only once; every later request returns the same delegate instance.
				if (cb_getCharset == null)
					cb_getCharset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCharset);
				return cb_getCharset;
			}

			/// <summary>
			/// Entry point from Java: jnienv is the JNI environment and native__this is the Java
			/// object the call was made on.
			/// </summary>
			static IntPtr n_GetCharset (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer is used because the reference belongs to the Java caller and the
				// wrapper must not free it.
				global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the managed Charset, which may be an override, and hands back a local
				// reference for the Java caller.
				return JNIEnv.ToLocalJniHandle (__this.Charset);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the getData callback.
			/// </summary>
			static Delegate cb_getData;
#pragma warning disable 0169
			/// <summary>
			/// Found through the handler name given in the Register attribute on Data.
			/// </summary>
			static Delegate GetGetDataHandler ()
			{
				if (cb_getData == null)
					cb_getData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetData);
				return cb_getData;
			}

			/// <summary>
			/// Reads the managed Data property and returns it to Java as a new String reference.
			/// </summary>
			static IntPtr n_GetData (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.Data);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the getPrivateDataLength callback.
			/// </summary>
			static Delegate cb_getPrivateDataLength;
#pragma warning disable 0169
			static Delegate GetGetPrivateDataLengthHandler ()
			{
				if (cb_getPrivateDataLength == null)
					cb_getPrivateDataLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPrivateDataLength);
				return cb_getPrivateDataLength;
			}

			/// <summary>
			/// Returns the managed PrivateDataLength directly as a Java int.
			/// </summary>
			static int n_GetPrivateDataLength (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.PrivateDataLength;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the getSymbologyAim callback.
			/// </summary>
			static Delegate cb_getSymbologyAim;
#pragma warning disable 0169
			/// <summary>
			/// Created on the first request, then reused.
			/// </summary>
			static Delegate GetGetSymbologyAimHandler ()
			{
				if (cb_getSymbologyAim == null)
					cb_getSymbologyAim = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSymbologyAim);
				return cb_getSymbologyAim;
			}

			/// <summary>
			/// Returns the managed SymbologyAim, possibly overridden, as a new Java String.
			/// </summary>
			static IntPtr n_GetSymbologyAim (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.SymbologyAim);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the getSymbologyValderia callback.
			/// </summary>
			static Delegate cb_getSymbologyValderia;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute on SymbologyValderia; built once.
			/// </summary>
			static Delegate GetGetSymbologyValderiaHandler ()
			{
				if (cb_getSymbologyValderia == null)
					cb_getSymbologyValderia = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSymbologyValderia);
				return cb_getSymbologyValderia;
			}

			/// <summary>
			/// Returns the managed SymbologyValderia as a new Java String.
			/// </summary>
			static IntPtr n_GetSymbologyValderia (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.SymbologyValderia);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the getRawData callback.
			/// </summary>
			static Delegate cb_getRawData;
#pragma warning disable 0169
			/// <summary>
			/// The Register attribute on GetRawData names this handler.
			/// </summary>
			static Delegate GetGetRawDataHandler ()
			{
				if (cb_getRawData == null)
					cb_getRawData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRawData);
				return cb_getRawData;
			}

			/// <summary>
			/// Entry point for a Java call to getRawData on an object with a managed peer.
			/// </summary>
			static IntPtr n_GetRawData (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_.BarcodeData_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// NewArray builds a Java byte array from the managed GetRawData result, so an
				// override's bytes are what the Java caller receives.
				return JNIEnv.NewArray (__this.GetRawData ());
			}
#pragma warning restore 0169

		}
	}
}
