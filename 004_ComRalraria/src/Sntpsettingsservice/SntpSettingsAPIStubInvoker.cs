/*
 * Calls a Java object of class ISntpSettingsAPI$Stub through JNI when the managed side holds only
 * its handle. Each override looks up its method ID against class_ref on first use and then calls
 * it on Handle. Along the way it turns returned string references into managed strings and puts
 * arguments into stack-allocated JValue slots. Each Register attribute names the Java method, its
 * JNI signature and a handler method by name. The method IDs live in static fields, so one lookup
 * serves every instance of this type.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Ralraria.Sntpsettingsservice {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']"
	[Register ("com/ralraria/sntpsettingsservice/ISntpSettingsAPI$Stub", DoNotGenerateAcw=true)]
	internal class SntpSettingsAPIStubInvoker : global::Com.Ralraria.Sntpsettingsservice.SntpSettingsAPIStub {

		/// <summary>
		/// Hands the handle and its ownership mode to the base constructor unchanged.
		/// </summary>
		public SntpSettingsAPIStubInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Reports this invoker type as the threshold type, as ISntpSettingsAPIInvoker does for
		/// itself.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (SntpSettingsAPIStubInvoker); }
		}

		/// <summary>
		/// This field is static, unlike the per-instance IDs in ISntpSettingsAPIInvoker. The first
		/// lookup uses the class_ref of whichever instance reads ErrorMsg first, and all later
		/// instances reuse that ID. Zero means not yet looked up.
		/// </summary>
		static IntPtr id_getErrorMsg;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']/method[@name='getErrorMsg' and count(parameter)=0]"
		public override unsafe string ErrorMsg {
			// The attribute gives the Java method name, its signature and, as the third argument,
			// the handler name GetGetErrorMsgHandler. A method by that name in
			// ISntpSettingsAPIInvoker wraps n_GetErrorMsg.
			[Register ("getErrorMsg", "()Ljava/lang/String;", "GetGetErrorMsgHandler")]
			get {
				if (id_getErrorMsg == IntPtr.Zero)
					id_getErrorMsg = JNIEnv.GetMethodID (class_ref, "getErrorMsg", "()Ljava/lang/String;");
				// TransferLocalRef gives the local string reference returned by Java to GetString,
				// so it is released after the text is copied.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getErrorMsg), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getIntervalTime;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']/method[@name='getIntervalTime' and count(parameter)=0]"
		public override unsafe int IntervalTime {
			[Register ("getIntervalTime", "()I", "GetGetIntervalTimeHandler")]
			get {
				if (id_getIntervalTime == IntPtr.Zero)
					id_getIntervalTime = JNIEnv.GetMethodID (class_ref, "getIntervalTime", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getIntervalTime);
			}
		}

		static IntPtr id_getServerNm;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']/method[@name='getServerNm' and count(parameter)=0]"
		public override unsafe string ServerNm {
			[Register ("getServerNm", "()Ljava/lang/String;", "GetGetServerNmHandler")]
			get {
				if (id_getServerNm == IntPtr.Zero)
					id_getServerNm = JNIEnv.GetMethodID (class_ref, "getServerNm", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getServerNm), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getSntpState;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']/method[@name='getSntpState' and count(parameter)=0]"
		public override unsafe bool SntpState {
			[Register ("getSntpState", "()Z", "GetGetSntpStateHandler")]
			get {
				if (id_getSntpState == IntPtr.Zero)
					id_getSntpState = JNIEnv.GetMethodID (class_ref, "getSntpState", "()Z");
				// CallBooleanMethod matches the ()Z signature, a no-argument method returning a
				// Java boolean.
				return JNIEnv.CallBooleanMethod (Handle, id_getSntpState);
			}
		}

		static IntPtr id_getSntpSuccessTime;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']/method[@name='getSntpSuccessTime' and count(parameter)=0]"
		public override unsafe long SntpSuccessTime {
			[Register ("getSntpSuccessTime", "()J", "GetGetSntpSuccessTimeHandler")]
			get {
				if (id_getSntpSuccessTime == IntPtr.Zero)
					id_getSntpSuccessTime = JNIEnv.GetMethodID (class_ref, "getSntpSuccessTime", "()J");
				// Under signature ()J the result is a 64-bit Java long, read with CallLongMethod.
				return JNIEnv.CallLongMethod (Handle, id_getSntpSuccessTime);
			}
		}

		static IntPtr id_setAutoTime_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']/method[@name='setAutoTime' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setAutoTime", "(I)I", "GetSetAutoTime_IHandler")]
		public override unsafe int SetAutoTime (int p0)
		{
			if (id_setAutoTime_I == IntPtr.Zero)
				id_setAutoTime_I = JNIEnv.GetMethodID (class_ref, "setAutoTime", "(I)I");
			// There is one stack-allocated slot per Java parameter in signature order, freed when
			// the method returns. For SetAutoTime(1), slot 0 holds the int 1.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallIntMethod (Handle, id_setAutoTime_I, __args);
		}

		static IntPtr id_setAutoTimeOnOff_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']/method[@name='setAutoTimeOnOff' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setAutoTimeOnOff", "(Z)I", "GetSetAutoTimeOnOff_ZHandler")]
		public override unsafe int SetAutoTimeOnOff (bool p0)
		{
			if (id_setAutoTimeOnOff_Z == IntPtr.Zero)
				id_setAutoTimeOnOff_Z = JNIEnv.GetMethodID (class_ref, "setAutoTimeOnOff", "(Z)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallIntMethod (Handle, id_setAutoTimeOnOff_Z, __args);
		}

		static IntPtr id_setAutoTimeZone_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']/method[@name='setAutoTimeZone' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setAutoTimeZone", "(I)I", "GetSetAutoTimeZone_IHandler")]
		public override unsafe int SetAutoTimeZone (int p0)
		{
			if (id_setAutoTimeZone_I == IntPtr.Zero)
				id_setAutoTimeZone_I = JNIEnv.GetMethodID (class_ref, "setAutoTimeZone", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// SetAutoTimeZone uses the same int argument and int result as SetAutoTime.
			return JNIEnv.CallIntMethod (Handle, id_setAutoTimeZone_I, __args);
		}

		static IntPtr id_setCurrentTimeMillis_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']/method[@name='setCurrentTimeMillis' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setCurrentTimeMillis", "(J)I", "GetSetCurrentTimeMillis_JHandler")]
		public override unsafe int SetCurrentTimeMillis (long p0)
		{
			if (id_setCurrentTimeMillis_J == IntPtr.Zero)
				id_setCurrentTimeMillis_J = JNIEnv.GetMethodID (class_ref, "setCurrentTimeMillis", "(J)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallIntMethod (Handle, id_setCurrentTimeMillis_J, __args);
		}

		static IntPtr id_setSntpClear;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']/method[@name='setSntpClear' and count(parameter)=0]"
		[Register ("setSntpClear", "()I", "GetSetSntpClearHandler")]
		public override unsafe int SetSntpClear ()
		{
			if (id_setSntpClear == IntPtr.Zero)
				id_setSntpClear = JNIEnv.GetMethodID (class_ref, "setSntpClear", "()I");
			// No arguments are needed, so the overload without an argument array is called.
			return JNIEnv.CallIntMethod (Handle, id_setSntpClear);
		}

		static IntPtr id_startSntpSync_Ljava_lang_String_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']/method[@name='startSntpSync' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("startSntpSync", "(Ljava/lang/String;I)I", "GetStartSntpSync_Ljava_lang_String_IHandler")]
		public override unsafe int StartSntpSync (string p0, int p1)
		{
			if (id_startSntpSync_Ljava_lang_String_I == IntPtr.Zero)
				id_startSntpSync_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "startSntpSync", "(Ljava/lang/String;I)I");
			// NewString makes a local reference owned by this method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				return JNIEnv.CallIntMethod (Handle, id_startSntpSync_Ljava_lang_String_I, __args);
			} finally {
				// The delete runs in finally, so the local string reference is released even when
				// the Java call throws. The call's result is returned straight from inside the
				// try.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_stopSntpSync;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI.Stub']/method[@name='stopSntpSync' and count(parameter)=0]"
		[Register ("stopSntpSync", "()I", "GetStopSntpSyncHandler")]
		public override unsafe int StopSntpSync ()
		{
			if (id_stopSntpSync == IntPtr.Zero)
				id_stopSntpSync = JNIEnv.GetMethodID (class_ref, "stopSntpSync", "()I");
			// StopSntpSync is the same no-argument call that returns an int as SetSntpClear.
			return JNIEnv.CallIntMethod (Handle, id_stopSntpSync);
		}

	}
}
