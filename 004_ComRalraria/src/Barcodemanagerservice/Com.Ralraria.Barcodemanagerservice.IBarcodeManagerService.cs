/*
 * Exposes a Java service interface to .NET through JNI: the interface declares its getters and
 * methods, and each Register attribute links a member to its Java name, JNI signature and a
 * handler factory on the invoker class. The invoker wraps an existing Java object. Its constructor
 * checks that the handle implements the Java interface and keeps a global reference to the
 * object's class. Each managed member then looks up its Java method ID on first use, caches it and
 * calls through JNIEnv, converting the result. The other way round, the static handler factories
 * build cached delegates, and their n_ targets resolve the managed object behind a native this and
 * forward the call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Android.OS;

namespace Com.Ralraria.Barcodemanagerservice
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeManagerService']"
    [Register ("com/ralraria/barcodemanagerservice/IBarcodeManagerService", "", "Com.Ralraria.Barcodemanagerservice.IBarcodeManagerServiceInvoker")]
    partial interface IBarcodeManagerService : global::Android.OS.IInterface {


		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeManagerService']/method[@name='getBarcodeScanners' and count(parameter)=0]"
		[Register ("getBarcodeScanners", "()Ljava/util/List;", "GetGetBarcodeScannersHandler:Com.Ralraria.Barcodemanagerservice.IBarcodeManagerServiceInvoker, bhtsdk_r1000600_v1.00.06")]
		global::System.Collections.Generic.IList<global::Android.OS.IBinder> BarcodeScanners {  get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeManagerService']/method[@name='getSupportedSdkVersion' and count(parameter)=0]"
		[Register ("getSupportedSdkVersion", "()I", "GetGetSupportedSdkVersionHandler:Com.Ralraria.Barcodemanagerservice.IBarcodeManagerServiceInvoker, bhtsdk_r1000600_v1.00.06")]
		int SupportedSdkVersion {  get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeManagerService']/method[@name='getUniqueId' and count(parameter)=0]"
		[Register ("getUniqueId", "()J", "GetGetUniqueIdHandler:Com.Ralraria.Barcodemanagerservice.IBarcodeManagerServiceInvoker, bhtsdk_r1000600_v1.00.06")]
		long UniqueId {  get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeManagerService']/method[@name='saveTraceLog' and count(parameter)=0]"
		[Register ("saveTraceLog", "()I", "GetSaveTraceLogHandler:Com.Ralraria.Barcodemanagerservice.IBarcodeManagerServiceInvoker, bhtsdk_r1000600_v1.00.06")]
		int SaveTraceLog ();


		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeManagerService']/method[@name='asBinder' and count(parameter)=0]"
		[Register ("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler:Android.OS.IInterfaceInvoker, Mono.Android")]
		new global::Android.OS.IBinder AsBinder ();

	}

    /// <summary>
    /// DoNotGenerateAcw=true means no Java callable wrapper is produced for this class, so it only
    /// ever wraps Java objects that already exist.
    /// </summary>
    [global::Android.Runtime.Register ("com/ralraria/barcodemanagerservice/IBarcodeManagerService", DoNotGenerateAcw=true)]
    internal class IBarcodeManagerServiceInvoker : global::Java.Lang.Object, global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService {
		/// <summary>
		/// Resolved once per type and used only by Validate for the instance-of check; it refers to
		/// the interface itself, unlike class_ref, which holds the wrapped object's concrete class.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/ralraria/barcodemanagerservice/IBarcodeManagerService");
		/// <summary>
		/// Owned by this instance: every method ID below is looked up against it, and Dispose
		/// releases it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The binding runtime uses this class and ThresholdType to decide which Java class and
		/// managed type calls on this wrapper are resolved against.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBarcodeManagerServiceInvoker); }
		}

		/// <summary>
		/// Hides the base GetObject so callers get the interface type straight from a raw handle
		/// and ownership mode.
		/// </summary>
		public static new global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base initializer, so a handle that does not implement the
		/// Java interface fails with InvalidCastException, naming its real Java class, before the
		/// base object takes ownership of it.
		/// </summary>
		internal static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ralraria.barcodemanagerservice.IBarcodeManagerService"));
			return handle;
		}

		/// <summary>
		/// The class reference is released before base disposal; zeroing it makes a second Dispose
		/// skip DeleteGlobalRef instead of deleting the same global reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference that is only valid in the current JNI frame, so
		/// it is promoted to a global reference and the local one is deleted at once rather than
		/// left to pile up.
		/// </summary>
		public IBarcodeManagerServiceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the handler factory named in the Register attribute; it is created
		/// on the first request and reused after that.
		/// </summary>
		static Delegate cb_getBarcodeScanners;
#pragma warning disable 0169
		static Delegate GetGetBarcodeScannersHandler ()
		{
			if (cb_getBarcodeScanners == null)
				cb_getBarcodeScanners = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBarcodeScanners);
			return cb_getBarcodeScanners;
		}

		/// <summary>
		/// Java-to-managed path: native__this is resolved with DoNotTransfer because the reference
		/// still belongs to the JNI caller. The managed list is turned into a new local JNI handle
		/// that Java receives.
		/// </summary>
		static IntPtr n_GetBarcodeScanners (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Android.OS.IBinder>.ToLocalJniHandle (__this.BarcodeScanners);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero means the method ID has not been looked up yet; after the first call the cached ID
		/// is reused.
		/// </summary>
		IntPtr id_getBarcodeScanners;
		public unsafe global::System.Collections.Generic.IList<global::Android.OS.IBinder> BarcodeScanners {
			get {
				if (id_getBarcodeScanners == IntPtr.Zero)
					id_getBarcodeScanners = JNIEnv.GetMethodID (class_ref, "getBarcodeScanners", "()Ljava/util/List;");
				// TransferLocalRef hands the local reference returned by CallObjectMethod to the
				// list wrapper, which becomes responsible for deleting it; the java.util.List is
				// exposed as IList<IBinder>.
				return JavaList<global::Android.OS.IBinder>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getBarcodeScanners), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSupportedSdkVersion;
#pragma warning disable 0169
		static Delegate GetGetSupportedSdkVersionHandler ()
		{
			if (cb_getSupportedSdkVersion == null)
				cb_getSupportedSdkVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSupportedSdkVersion);
			return cb_getSupportedSdkVersion;
		}

		/// <summary>
		/// Same pattern as n_GetBarcodeScanners, but the Java int result needs no conversion.
		/// </summary>
		static int n_GetSupportedSdkVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SupportedSdkVersion;
		}
#pragma warning restore 0169

		IntPtr id_getSupportedSdkVersion;
		public unsafe int SupportedSdkVersion {
			get {
				if (id_getSupportedSdkVersion == IntPtr.Zero)
					id_getSupportedSdkVersion = JNIEnv.GetMethodID (class_ref, "getSupportedSdkVersion", "()I");
				// The "()I" signature matches CallIntMethod, so the Java int comes back as a
				// 32-bit int.
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getSupportedSdkVersion);
			}
		}

		static Delegate cb_getUniqueId;
#pragma warning disable 0169
		static Delegate GetGetUniqueIdHandler ()
		{
			if (cb_getUniqueId == null)
				cb_getUniqueId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetUniqueId);
			return cb_getUniqueId;
		}

		/// <summary>
		/// Returns the Java long directly as a 64-bit value.
		/// </summary>
		static long n_GetUniqueId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UniqueId;
		}
#pragma warning restore 0169

		IntPtr id_getUniqueId;
		public unsafe long UniqueId {
			get {
				if (id_getUniqueId == IntPtr.Zero)
					id_getUniqueId = JNIEnv.GetMethodID (class_ref, "getUniqueId", "()J");
				// "()J" is the JNI code for a Java long, hence CallLongMethod.
				return JNIEnv.CallLongMethod (((global::Java.Lang.Object) this).Handle, id_getUniqueId);
			}
		}

		static Delegate cb_saveTraceLog;
#pragma warning disable 0169
		static Delegate GetSaveTraceLogHandler ()
		{
			if (cb_saveTraceLog == null)
				cb_saveTraceLog = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_SaveTraceLog);
			return cb_saveTraceLog;
		}

		/// <summary>
		/// Forwards a Java call to the managed SaveTraceLog and passes its int result back
		/// unchanged.
		/// </summary>
		static int n_SaveTraceLog (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SaveTraceLog ();
		}
#pragma warning restore 0169

		IntPtr id_saveTraceLog;
		/// <summary>
		/// Uses the same lazy method-ID lookup as the properties, even though this is a method
		/// rather than a getter.
		/// </summary>
		public unsafe int SaveTraceLog ()
		{
			if (id_saveTraceLog == IntPtr.Zero)
				id_saveTraceLog = JNIEnv.GetMethodID (class_ref, "saveTraceLog", "()I");
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_saveTraceLog);
		}

		static Delegate cb_asBinder;
#pragma warning disable 0169
		static Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBinder);
			return cb_asBinder;
		}

		/// <summary>
		/// ToLocalJniHandle gives Java a new local reference to the binder returned by the managed
		/// implementation.
		/// </summary>
		static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeManagerService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}
#pragma warning restore 0169

		IntPtr id_asBinder;
		/// <summary>
		/// Needed because the interface redeclares AsBinder with new, so the invoker has to supply
		/// its own JNI call rather than rely on the base IInterface binding.
		/// </summary>
		public unsafe global::Android.OS.IBinder AsBinder ()
		{
			if (id_asBinder == IntPtr.Zero)
				id_asBinder = JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
			// The returned binder's local reference is passed to the wrapper with
			// TransferLocalRef, so the caller does not have to delete it.
			return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_asBinder), JniHandleOwnership.TransferLocalRef);
		}

	}
}
