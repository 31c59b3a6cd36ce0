/*
 * Binds the Java abstract class ISntpSettingsAPI$Stub to .NET as an abstract Binder that also
 * implements ISntpSettingsAPI, so a managed subclass supplies the SNTP settings operations that
 * Java callers reach through the binder. Each Register attribute pairs a Java method name and JNI
 * signature with a connector name, which is how Java calls are routed to the matching managed
 * abstract member. AsBinder is the one concrete member: it resolves the Java class lazily through
 * class_ref, caches the asBinder method ID, and calls back into Java. Subclasses must implement
 * every abstract getter and setter before an instance can exist.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Sntpsettingsservice {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/class[@name='ISntpSettingsAPI.Stub']"
	[global::Android.Runtime.Register ("com/ralraria/sntpsettingsservice/ISntpSettingsAPI$Stub", DoNotGenerateAcw=true)]
	public abstract partial class SntpSettingsAPIStub : global::Android.OS.Binder, global::Com.Ralraria.Sntpsettingsservice.ISntpSettingsAPI {

		/// <summary>
		/// Cached JNI class reference for the Java Stub class, shared by every instance; it stays
		/// IntPtr.Zero until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The JNI name is slash-separated with $ marking the nested Stub class;
				// java_class_handle goes by ref so the first lookup can be stored there and reused
				// on later reads.
				return JNIEnv.FindClass ("com/ralraria/sntpsettingsservice/ISntpSettingsAPI$Stub", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType describe the Java class and the managed type of this
		/// binding; AsBinder compares GetType() with ThresholdType to choose between a virtual and
		/// a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SntpSettingsAPIStub); }
		}

		/// <summary>
		/// Wraps an existing Java object handle; transfer states how ownership of that reference is
		/// handled, and the base Binder constructor applies it.
		/// </summary>
		protected SntpSettingsAPIStub (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID for Java asBinder, zero until the first AsBinder call looks it up and reused
		/// afterwards.
		/// </summary>
		static IntPtr id_asBinder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/class[@name='ISntpSettingsAPI.Stub']/method[@name='asBinder' and count(parameter)=0]"
		[Register ("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
		public virtual unsafe global::Android.OS.IBinder AsBinder ()
		{
			if (id_asBinder == IntPtr.Zero)
				id_asBinder = JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
			// When the runtime type is exactly this class, a normal virtual Java call is made; for
			// any other type the call goes nonvirtually to the Stub class's own asBinder, so a
			// managed override of AsBinder is not dispatched to again. In both branches the
			// returned local reference goes to GetObject with TransferLocalRef, which takes
			// ownership of it.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallObjectMethod (Handle, id_asBinder), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "asBinder", "()Landroid/os/IBinder;")), JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']/method[@name='getErrorMsg']"
		[global::Android.Runtime.Register ("getErrorMsg", "()Ljava/lang/String;", "GetGetErrorMsgHandler")]
		public abstract string ErrorMsg { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']/method[@name='getIntervalTime']"
		[global::Android.Runtime.Register ("getIntervalTime", "()I", "GetGetIntervalTimeHandler")]
		public abstract int IntervalTime { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']/method[@name='getServerNm']"
		[global::Android.Runtime.Register ("getServerNm", "()Ljava/lang/String;", "GetGetServerNmHandler")]
		public abstract string ServerNm { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']/method[@name='getSntpState']"
		[global::Android.Runtime.Register ("getSntpState", "()Z", "GetGetSntpStateHandler")]
		public abstract bool SntpState { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']/method[@name='getSntpSuccessTime']"
		[global::Android.Runtime.Register ("getSntpSuccessTime", "()J", "GetGetSntpSuccessTimeHandler")]
		public abstract long SntpSuccessTime { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']/method[@name='setAutoTime']"
		[global::Android.Runtime.Register ("setAutoTime", "(I)I", "GetSetAutoTime_IHandler")]
		public abstract int SetAutoTime (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']/method[@name='setAutoTimeOnOff']"
		[global::Android.Runtime.Register ("setAutoTimeOnOff", "(Z)I", "GetSetAutoTimeOnOff_ZHandler")]
		public abstract int SetAutoTimeOnOff (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']/method[@name='setAutoTimeZone']"
		[global::Android.Runtime.Register ("setAutoTimeZone", "(I)I", "GetSetAutoTimeZone_IHandler")]
		public abstract int SetAutoTimeZone (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']/method[@name='setCurrentTimeMillis']"
		[global::Android.Runtime.Register ("setCurrentTimeMillis", "(J)I", "GetSetCurrentTimeMillis_JHandler")]
		public abstract int SetCurrentTimeMillis (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']/method[@name='setSntpClear']"
		[global::Android.Runtime.Register ("setSntpClear", "()I", "GetSetSntpClearHandler")]
		public abstract int SetSntpClear ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']/method[@name='startSntpSync']"
		[global::Android.Runtime.Register ("startSntpSync", "(Ljava/lang/String;I)I", "GetStartSntpSync_Ljava_lang_String_IHandler")]
		public abstract int StartSntpSync (string p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.sntpsettingsservice']/interface[@name='ISntpSettingsAPI']/method[@name='stopSntpSync']"
		[global::Android.Runtime.Register ("stopSntpSync", "()I", "GetStopSntpSyncHandler")]
		public abstract int StopSntpSync ();
	}
}
