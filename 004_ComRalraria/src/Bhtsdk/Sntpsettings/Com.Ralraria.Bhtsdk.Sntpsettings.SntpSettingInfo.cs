/*
 * Wraps a Java SntpSettingInfo object so managed code can build one and read its three values
 * through JNI. The constructors create the Java object and bind its handle to this wrapper. Each
 * getter forwards to the matching Java getter. The Java class reference and the method IDs are
 * looked up once and then kept in static fields. The static n_ methods work in the other
 * direction: they let Java calls on a managed subclass reach that subclass's property overrides.
 * Values are not stored on the managed side; each access reads the Java object again.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Sntpsettings
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingInfo']"
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/sntpsettings/SntpSettingInfo", DoNotGenerateAcw=true)]
	public class SntpSettingInfo_ : global::Java.Lang.Object {

		/// <summary>
		/// Holds the cached Java class reference. FindClass fills it on first use and returns it on
		/// later calls, and every ID lookup in this class goes through class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/sntpsettings/SntpSettingInfo", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java class and the managed type that the
		/// getters compare against when they choose between a virtual and a non-virtual call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SntpSettingInfo_); }
		}

		/// <summary>
		/// Wraps a Java reference that already exists; transfer decides what this wrapper does with
		/// that reference.
		/// </summary>
		protected SntpSettingInfo_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingInfo']/constructor[@name='SntpSettingInfo' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SntpSettingInfo_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this wrapper, so the
			// constructor returns without creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created through its own Java type, taken from GetType, so
				// Java calls reach its overrides. Only the exact base type takes the cached-ID
				// path below.
				if (GetType () != typeof (SntpSettingInfo_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands the new local reference to this wrapper, which owns it
				// from then on. FinishCreateInstance then runs the Java constructor on the
				// allocated object.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_ctor_ZLjava_lang_String_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingInfo']/constructor[@name='SntpSettingInfo' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register (".ctor", "(ZLjava/lang/String;I)V", "")]
		public unsafe SntpSettingInfo_ (bool p0, string p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The string becomes a Java local reference before the try block, so the finally block
			// frees it on both creation paths, including the early return.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				// Arguments are packed in Java order (boolean, String, int) to match the signature
				// (ZLjava/lang/String;I)V; any other order would not match it.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				if (GetType () != typeof (SntpSettingInfo_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(ZLjava/lang/String;I)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(ZLjava/lang/String;I)V", __args);
					return;
				}

				if (id_ctor_ZLjava_lang_String_I == IntPtr.Zero)
					id_ctor_ZLjava_lang_String_I = JNIEnv.GetMethodID (class_ref, "<init>", "(ZLjava/lang/String;I)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_ZLjava_lang_String_I, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_ZLjava_lang_String_I, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// The Register attribute on IntrvalTime names GetGetIntrvalTimeHandler, which builds this
		/// callback delegate once and then returns the cached one.
		/// </summary>
		static Delegate cb_getIntrvalTime;
#pragma warning disable 0169
		static Delegate GetGetIntrvalTimeHandler ()
		{
			if (cb_getIntrvalTime == null)
				cb_getIntrvalTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetIntrvalTime);
			return cb_getIntrvalTime;
		}

		static int n_GetIntrvalTime (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed wrapper for the Java object without taking over the caller's
			// reference, then reads the property so that any managed override runs.
			global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingInfo_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingInfo_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IntrvalTime;
		}
#pragma warning restore 0169

		static IntPtr id_getIntrvalTime;
		public virtual int IntrvalTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingInfo']/method[@name='getIntrvalTime' and count(parameter)=0]"
			[Register ("getIntrvalTime", "()I", "GetGetIntrvalTimeHandler")]
			get {
				if (id_getIntrvalTime == IntPtr.Zero)
					id_getIntrvalTime = JNIEnv.GetMethodID (class_ref, "getIntrvalTime", "()I");
				// If the runtime type is exactly this class, a normal virtual call is made. For a
				// managed subclass, the non-virtual call runs the Java class's own getter, so an
				// override that calls base does not come back into itself.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getIntrvalTime);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIntrvalTime", "()I"));
			}
		}

		static Delegate cb_getServerNm;
#pragma warning disable 0169
		static Delegate GetGetServerNmHandler ()
		{
			if (cb_getServerNm == null)
				cb_getServerNm = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetServerNm);
			return cb_getServerNm;
		}

		static IntPtr n_GetServerNm (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingInfo_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingInfo_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ServerNm);
		}
#pragma warning restore 0169

		static IntPtr id_getServerNm;
		public virtual unsafe string ServerNm {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingInfo']/method[@name='getServerNm' and count(parameter)=0]"
			[Register ("getServerNm", "()Ljava/lang/String;", "GetGetServerNmHandler")]
			get {
				if (id_getServerNm == IntPtr.Zero)
					id_getServerNm = JNIEnv.GetMethodID (class_ref, "getServerNm", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString release the returned Java string reference after
				// it has been copied into a managed string.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getServerNm), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getServerNm", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSntpSyncState;
#pragma warning disable 0169
		static Delegate GetGetSntpSyncStateHandler ()
		{
			if (cb_getSntpSyncState == null)
				cb_getSntpSyncState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetSntpSyncState);
			return cb_getSntpSyncState;
		}

		static bool n_GetSntpSyncState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingInfo_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Sntpsettings.SntpSettingInfo_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SntpSyncState;
		}
#pragma warning restore 0169

		static IntPtr id_getSntpSyncState;
		public virtual bool SntpSyncState {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.sntpsettings']/class[@name='SntpSettingInfo']/method[@name='getSntpSyncState' and count(parameter)=0]"
			[Register ("getSntpSyncState", "()Z", "GetGetSntpSyncStateHandler")]
			get {
				if (id_getSntpSyncState == IntPtr.Zero)
					id_getSntpSyncState = JNIEnv.GetMethodID (class_ref, "getSntpSyncState", "()Z");
				// Uses the same dispatch as IntrvalTime, with the boolean JNI call variants for
				// the ()Z signature.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_getSntpSyncState);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSntpSyncState", "()Z"));
			}
		}

	}
}
