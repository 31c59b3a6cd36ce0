/*
 * Wraps a Java object that implements com.ralraria.sntpsettingsservice.ISntpSettingsAPI so .NET
 * code can call it through JNI, and also supplies the callbacks that let Java reach a managed
 * implementation. The constructor checks the handle and keeps the object's runtime class in a
 * global reference. Every outbound member uses that class to look up and cache its JNI method ID
 * on first use, and Dispose releases it. Each interface member comes as a pair. One half is an
 * outbound wrapper that puts its arguments into JValue slots and calls Java. The other is an
 * inbound n_ method, wrapped by a delegate created on first request, that turns the JNI this
 * pointer back into the managed object and forwards the call.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Ralraria.Sntpsettingsservice {
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']"
	[Register ("com/ralraria/sntpsettingsservice/ISntpSettingsAPI", DoNotGenerateAcw=true)]
	internal class ISntpSettingsAPIInvoker : global::Java.Lang.Object, global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI {

		/// <summary>
		/// Class reference looked up once, when the type is first initialized. In this type only
		/// Validate uses it, to test whether a handle's object implements the interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/ralraria/sntpsettingsservice/ISntpSettingsAPI");

		/// <summary>
		/// Global reference to the wrapped object's actual runtime class. The constructor sets it
		/// and Dispose clears it. Every method ID of this instance is looked up against it, and
		/// IntPtr.Zero means it has been released.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed view of a raw Java handle. The transfer value says whether the
		/// caller's reference is handed to the wrapper or stays the caller's to delete.
		/// </summary>
		public static global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (handle, transfer);
		}

		/// <summary>
		/// Rejects any handle whose object is not an instance of the interface. A wrong handle then
		/// fails here with InvalidCastException naming its real Java class, instead of failing
		/// later at the first method call. The handle is returned unchanged so the check can sit
		/// inline in the constructor's base call.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ralraria.sntpsettingsservice.ISntpSettingsAPI"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference before the base releases the object handle. Zeroing
		/// the field afterwards makes a second Dispose skip the delete, so the same reference is
		/// never freed twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs while the base-constructor argument is evaluated, so a mismatched handle
		/// throws before the base takes ownership of it.
		/// </summary>
		public ISntpSettingsAPIInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only in the current JNI
			// frame. It is promoted to a global reference so method lookups keep working on later
			// calls. The local reference is then deleted at once so local references do not pile
			// up.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Returns the per-instance runtime class set in the constructor, not the interface class
		/// held in java_class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (ISntpSettingsAPIInvoker); }
		}

		/// <summary>
		/// Cached delegate for the inbound getErrorMsg callback. It is null until
		/// GetGetErrorMsgHandler first runs, and after that the same delegate is handed out on
		/// every request. Each member below repeats this create-once field and handler pattern.
		/// </summary>
		static Delegate cb_getErrorMsg;
#pragma warning disable 0169
		/// <summary>
		/// SntpSettingsAPIStubInvoker.ErrorMsg names this method as a string in its Register
		/// attribute, and nothing in this file calls it. CreateDelegate wraps n_GetErrorMsg, whose
		/// parameters are the JNIEnv pointer and the Java this reference, so it can be handed to
		/// native code.
		/// </summary>
		static Delegate GetGetErrorMsgHandler ()
		{
			if (cb_getErrorMsg == null)
				cb_getErrorMsg = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetErrorMsg);
			return cb_getErrorMsg;
		}

		/// <summary>
		/// Inbound path from Java. The this reference belongs to the calling Java frame, so
		/// DoNotTransfer looks up the managed object without deleting it. The managed string is
		/// then copied into a new Java string handle, which becomes the return value.
		/// </summary>
		static IntPtr n_GetErrorMsg (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ErrorMsg);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for this instance. IntPtr.Zero means it has not been looked up yet, so
		/// the first read pays for GetMethodID and later reads reuse the ID. Every outbound member
		/// below keeps its own field in the same way.
		/// </summary>
		IntPtr id_getErrorMsg;
		public unsafe string ErrorMsg {
			get {
				if (id_getErrorMsg == IntPtr.Zero)
					id_getErrorMsg = JNIEnv.GetMethodID (class_ref, "getErrorMsg", "()Ljava/lang/String;");
				// CallObjectMethod hands back a local reference to a Java string. TransferLocalRef
				// lets GetString take ownership of that reference while it copies the text, so
				// repeated reads do not build up local references.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getErrorMsg), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getIntervalTime;
#pragma warning disable 0169
		static Delegate GetGetIntervalTimeHandler ()
		{
			if (cb_getIntervalTime == null)
				cb_getIntervalTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetIntervalTime);
			return cb_getIntervalTime;
		}

		/// <summary>
		/// Primitive int values need no conversion, so the managed IntervalTime goes back to Java
		/// as is.
		/// </summary>
		static int n_GetIntervalTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IntervalTime;
		}
#pragma warning restore 0169

		IntPtr id_getIntervalTime;
		public unsafe int IntervalTime {
			get {
				if (id_getIntervalTime == IntPtr.Zero)
					id_getIntervalTime = JNIEnv.GetMethodID (class_ref, "getIntervalTime", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getIntervalTime);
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
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ServerNm);
		}
#pragma warning restore 0169

		IntPtr id_getServerNm;
		public unsafe string ServerNm {
			get {
				if (id_getServerNm == IntPtr.Zero)
					id_getServerNm = JNIEnv.GetMethodID (class_ref, "getServerNm", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getServerNm), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSntpState;
#pragma warning disable 0169
		static Delegate GetGetSntpStateHandler ()
		{
			if (cb_getSntpState == null)
				cb_getSntpState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetSntpState);
			return cb_getSntpState;
		}

		/// <summary>
		/// Forwards the managed bool as the Java boolean result.
		/// </summary>
		static bool n_GetSntpState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SntpState;
		}
#pragma warning restore 0169

		IntPtr id_getSntpState;
		public unsafe bool SntpState {
			get {
				if (id_getSntpState == IntPtr.Zero)
					id_getSntpState = JNIEnv.GetMethodID (class_ref, "getSntpState", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_getSntpState);
			}
		}

		static Delegate cb_getSntpSuccessTime;
#pragma warning disable 0169
		static Delegate GetGetSntpSuccessTimeHandler ()
		{
			if (cb_getSntpSuccessTime == null)
				cb_getSntpSuccessTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSntpSuccessTime);
			return cb_getSntpSuccessTime;
		}

		/// <summary>
		/// The Java long is 64 bits, like the C# long, so SntpSuccessTime crosses without loss of
		/// range.
		/// </summary>
		static long n_GetSntpSuccessTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SntpSuccessTime;
		}
#pragma warning restore 0169

		IntPtr id_getSntpSuccessTime;
		public unsafe long SntpSuccessTime {
			get {
				if (id_getSntpSuccessTime == IntPtr.Zero)
					id_getSntpSuccessTime = JNIEnv.GetMethodID (class_ref, "getSntpSuccessTime", "()J");
				return JNIEnv.CallLongMethod (Handle, id_getSntpSuccessTime);
			}
		}

		static Delegate cb_setAutoTime_I;
#pragma warning disable 0169
		static Delegate GetSetAutoTime_IHandler ()
		{
			if (cb_setAutoTime_I == null)
				cb_setAutoTime_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_SetAutoTime_I);
			return cb_setAutoTime_I;
		}

		static int n_SetAutoTime_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the int argument and returns the managed int result to Java unchanged.
			return __this.SetAutoTime (p0);
		}
#pragma warning restore 0169

		IntPtr id_setAutoTime_I;
		public unsafe int SetAutoTime (int p0)
		{
			if (id_setAutoTime_I == IntPtr.Zero)
				id_setAutoTime_I = JNIEnv.GetMethodID (class_ref, "setAutoTime", "(I)I");
			// There is one JValue slot per Java parameter, in signature order. stackalloc puts the
			// array on the stack, so it is gone when the method returns. For (I)I, SetAutoTime(1)
			// fills slot 0 with the int 1 and returns the int the Java method gives back.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallIntMethod (Handle, id_setAutoTime_I, __args);
		}

		static Delegate cb_setAutoTimeOnOff_Z;
#pragma warning disable 0169
		static Delegate GetSetAutoTimeOnOff_ZHandler ()
		{
			if (cb_setAutoTimeOnOff_Z == null)
				cb_setAutoTimeOnOff_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int>) n_SetAutoTimeOnOff_Z);
			return cb_setAutoTimeOnOff_Z;
		}

		static int n_SetAutoTimeOnOff_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java boolean arrives already converted to a C# bool.
			return __this.SetAutoTimeOnOff (p0);
		}
#pragma warning restore 0169

		IntPtr id_setAutoTimeOnOff_Z;
		public unsafe int SetAutoTimeOnOff (bool p0)
		{
			if (id_setAutoTimeOnOff_Z == IntPtr.Zero)
				id_setAutoTimeOnOff_Z = JNIEnv.GetMethodID (class_ref, "setAutoTimeOnOff", "(Z)I");
			JValue* __args = stackalloc JValue [1];
			// Under signature (Z)I, slot 0 carries p0 as a Java boolean.
			__args [0] = new JValue (p0);
			return JNIEnv.CallIntMethod (Handle, id_setAutoTimeOnOff_Z, __args);
		}

		static Delegate cb_setAutoTimeZone_I;
#pragma warning disable 0169
		static Delegate GetSetAutoTimeZone_IHandler ()
		{
			if (cb_setAutoTimeZone_I == null)
				cb_setAutoTimeZone_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_SetAutoTimeZone_I);
			return cb_setAutoTimeZone_I;
		}

		static int n_SetAutoTimeZone_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SetAutoTimeZone (p0);
		}
#pragma warning restore 0169

		IntPtr id_setAutoTimeZone_I;
		public unsafe int SetAutoTimeZone (int p0)
		{
			if (id_setAutoTimeZone_I == IntPtr.Zero)
				id_setAutoTimeZone_I = JNIEnv.GetMethodID (class_ref, "setAutoTimeZone", "(I)I");
			JValue* __args = stackalloc JValue [1];
			// SetAutoTimeZone has the same int-in, int-out shape as SetAutoTime, with its own
			// method ID field.
			__args [0] = new JValue (p0);
			return JNIEnv.CallIntMethod (Handle, id_setAutoTimeZone_I, __args);
		}

		static Delegate cb_setCurrentTimeMillis_J;
#pragma warning disable 0169
		static Delegate GetSetCurrentTimeMillis_JHandler ()
		{
			if (cb_setCurrentTimeMillis_J == null)
				cb_setCurrentTimeMillis_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int>) n_SetCurrentTimeMillis_J);
			return cb_setCurrentTimeMillis_J;
		}

		static int n_SetCurrentTimeMillis_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SetCurrentTimeMillis (p0);
		}
#pragma warning restore 0169

		IntPtr id_setCurrentTimeMillis_J;
		public unsafe int SetCurrentTimeMillis (long p0)
		{
			if (id_setCurrentTimeMillis_J == IntPtr.Zero)
				id_setCurrentTimeMillis_J = JNIEnv.GetMethodID (class_ref, "setCurrentTimeMillis", "(J)I");
			JValue* __args = stackalloc JValue [1];
			// Under signature (J)I, p0 travels in slot 0 as a 64-bit Java long.
			__args [0] = new JValue (p0);
			return JNIEnv.CallIntMethod (Handle, id_setCurrentTimeMillis_J, __args);
		}

		static Delegate cb_setSntpClear;
#pragma warning disable 0169
		static Delegate GetSetSntpClearHandler ()
		{
			if (cb_setSntpClear == null)
				cb_setSntpClear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_SetSntpClear);
			return cb_setSntpClear;
		}

		static int n_SetSntpClear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A call with no arguments passes only the looked-up object, and the int result goes
			// back to Java.
			return __this.SetSntpClear ();
		}
#pragma warning restore 0169

		IntPtr id_setSntpClear;
		public unsafe int SetSntpClear ()
		{
			if (id_setSntpClear == IntPtr.Zero)
				id_setSntpClear = JNIEnv.GetMethodID (class_ref, "setSntpClear", "()I");
			// With no parameters, no JValue array is built and the overload without arguments is
			// used.
			return JNIEnv.CallIntMethod (Handle, id_setSntpClear);
		}

		static Delegate cb_startSntpSync_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetStartSntpSync_Ljava_lang_String_IHandler ()
		{
			if (cb_startSntpSync_Ljava_lang_String_I == null)
				cb_startSntpSync_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int>) n_StartSntpSync_Ljava_lang_String_I);
			return cb_startSntpSync_Ljava_lang_String_I;
		}

		static int n_StartSntpSync_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string argument stays owned by the Java caller. DoNotTransfer copies its
			// text without deleting that reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.StartSntpSync (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_startSntpSync_Ljava_lang_String_I;
		public unsafe int StartSntpSync (string p0, int p1)
		{
			if (id_startSntpSync_Ljava_lang_String_I == IntPtr.Zero)
				id_startSntpSync_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "startSntpSync", "(Ljava/lang/String;I)I");
			// NewString creates a local reference that this method owns. It is deleted after the
			// call rather than left to build up over repeated syncs.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			// The result is kept in __ret so the local string reference can be deleted before the
			// method returns.
			int __ret = JNIEnv.CallIntMethod (Handle, id_startSntpSync_Ljava_lang_String_I, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_stopSntpSync;
#pragma warning disable 0169
		static Delegate GetStopSntpSyncHandler ()
		{
			if (cb_stopSntpSync == null)
				cb_stopSntpSync = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_StopSntpSync);
			return cb_stopSntpSync;
		}

		static int n_StopSntpSync (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StopSntpSync ();
		}
#pragma warning restore 0169

		IntPtr id_stopSntpSync;
		public unsafe int StopSntpSync ()
		{
			if (id_stopSntpSync == IntPtr.Zero)
				id_stopSntpSync = JNIEnv.GetMethodID (class_ref, "stopSntpSync", "()I");
			// StopSntpSync follows the same no-argument pattern as SetSntpClear.
			return JNIEnv.CallIntMethod (Handle, id_stopSntpSync);
		}

		static Delegate cb_asBinder;
#pragma warning disable 0169
		static Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBinder);
			return cb_asBinder;
		}

		static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed binder into a local JNI reference that Java
			// receives as the return value.
			return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}
#pragma warning restore 0169

		IntPtr id_asBinder;
		public unsafe global::Android.OS.IBinder AsBinder ()
		{
			if (id_asBinder == IntPtr.Zero)
				id_asBinder = JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
			// The local reference returned by asBinder is passed with TransferLocalRef, so the
			// IBinder wrapper takes ownership of it.
			return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallObjectMethod (Handle, id_asBinder), JniHandleOwnership.TransferLocalRef);
		}

	}
}
