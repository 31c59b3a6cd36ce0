/*
 * Binds the Java class IBarcodeScanner$Stub, a Binder that implements the scanner interface, to a
 * managed abstract class, with calls running in both directions. AsBinder, AsInterface and
 * OnTransact call into Java through JNI, using method IDs that are looked up once and cached in
 * static fields. Each scanner operation is an abstract member that a managed subclass implements;
 * Java reaches it through a lazily built delegate and a static n_ callback. The Register
 * attributes tie each Java name and signature to the handler getter the runtime uses to wire those
 * callbacks. Every lookup goes through class_ref, so the class handle is resolved before any
 * method ID.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Barcodemanagerservice {
	[global::Android.Runtime.Register ("com/ralraria/barcodemanagerservice/IBarcodeScanner$Stub", DoNotGenerateAcw=true)]
	public abstract partial class BarcodeScannerStub : global::Android.OS.Binder, global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner {
		/// <summary>
		/// Cache for the Java class reference. It stays zero until class_ref first resolves it;
		/// after that the lookup reuses it instead of searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the stub class by its JNI name, passing java_class_handle by ref so the result
		/// is stored and later calls return the cached handle. Every GetMethodID and static call in
		/// this class depends on it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralraria/barcodemanagerservice/IBarcodeScanner$Stub", ref java_class_handle);
			}
		}

		/// <summary>
		/// Java class that calls go to when they must skip a managed override. It is paired with
		/// ThresholdType below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Every wrapper compares the runtime type with this one. If they are equal, a plain
		/// virtual JNI call is fine. If they differ, a managed subclass is involved, and the call
		/// must go nonvirtually to ThresholdClass so it lands on the Java code instead of looping
		/// back into the managed override.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeScannerStub); }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The runtime uses this when it needs a managed
		/// peer for a reference it already holds, and transfer says whether the wrapper takes over
		/// that JNI reference.
		/// </summary>
		protected BarcodeScannerStub (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the no-argument Java constructor. It is filled on the first construction of
		/// an exact BarcodeScannerStub and reused afterwards.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub']/constructor[@name='IBarcodeScanner.Stub' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public BarcodeScannerStub () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java side created this peer first and is now activating
			// the managed object, so a second Java instance must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object must be an instance of that subclass's own
			// Java type, so it is created from the runtime type. Creation is split into Start and
			// Finish so the handle is set before the Java constructor runs, in case that
			// constructor calls back into managed code.
			if (((object) this).GetType () != typeof (BarcodeScannerStub)) {
				SetHandle (JNIEnv.StartCreateInstance (((object) this).GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Exact-type path: looks up "<init>" once, then creates and finishes the Java instance
			// with it and takes ownership of the returned local reference.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for Java asBinder callbacks. It is kept in a static field so it stays reachable
		/// for as long as native code may call it.
		/// </summary>
		static Delegate? cb_asBinder;
#pragma warning restore 0169

		/// <summary>
		/// Named as the third argument of AsBinder's Register attribute. The runtime asks for it
		/// when registering natives; it builds the delegate over n_AsBinder on the first request
		/// and returns the same delegate on every later request.
		/// </summary>
		static Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBinder);
			return cb_asBinder;
		}

		/// <summary>
		/// Runs when Java calls asBinder on a peer whose managed type overrides it. It finds the
		/// managed object for the incoming reference without taking ownership, because that
		/// reference belongs to the calling JNI frame.
		/// </summary>
		static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed result is handed back to Java as a new local reference, which becomes
			// the Java return value.
			return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}

		/// <summary>
		/// Cached method ID for Java asBinder, looked up on the first call.
		/// </summary>
		static IntPtr id_asBinder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub']/method[@name='asBinder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
		public virtual unsafe global::Android.OS.IBinder AsBinder ()
		{
			if (id_asBinder == IntPtr.Zero)
				id_asBinder = JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
			try {
				// For the exact type this is an ordinary virtual call. For a subclass it is a
				// nonvirtual call on ThresholdClass, whose method ID is looked up on every call
				// rather than cached. On both paths the returned local reference is transferred to
				// the wrapper that GetObject builds.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder>(JNIEnv.CallObjectMethod  (Handle, id_asBinder), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "asBinder", "()Landroid/os/IBinder;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached ID of the static Java asInterface, which takes an IBinder and returns the scanner
		/// interface.
		/// </summary>
		static IntPtr id_asInterface_Landroid_os_IBinder_;
		[global::Android.Runtime.Register ("asInterface", "(Landroid/os/IBinder;)Lcom/ralraria/barcodemanagerservice/IBarcodeScanner;", "")]
		public static unsafe global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner AsInterface (global::Android.OS.IBinder p0)
		{
			if (id_asInterface_Landroid_os_IBinder_ == IntPtr.Zero)
				id_asInterface_Landroid_os_IBinder_ = JNIEnv.GetStaticMethodID (class_ref, "asInterface", "(Landroid/os/IBinder;)Lcom/ralraria/barcodemanagerservice/IBarcodeScanner;");
			try {
				// One stack-allocated JValue for the single IBinder argument, which JValue passes
				// as its JNI handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A static call, so there is no virtual-or-nonvirtual choice here. The returned
				// reference is owned by the new managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (JNIEnv.CallStaticObjectMethod  (class_ref, id_asInterface_Landroid_os_IBinder_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for Java onTransact callbacks, created once by the getter below.
		/// </summary>
		static Delegate? cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
#pragma warning restore 0169

		/// <summary>
		/// Handler getter named on OnTransact's Register attribute. It builds the delegate over
		/// n_OnTransact on the first request.
		/// </summary>
		static Delegate GetOnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I == null)
				cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr, int, bool>) n_OnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I);
			return cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Runs when Java calls onTransact. It recovers the managed stub, wraps both Parcel
		/// references without taking ownership, and passes the transaction code, data parcel, reply
		/// parcel and flags to the managed OnTransact.
		/// </summary>
		static bool n_OnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2, int p3)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both parcels are declared nullable, so an override must cope with either one being
			// null.
			global::Android.OS.Parcel? p1 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel? p2 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p2, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so a subclass override of OnTransact runs here. Without an override,
			// the base wrapper below forwards the call to the Java implementation.
			bool __ret = __this.OnTransact (p0, p1, p2, p3);
			return __ret;
		}

		/// <summary>
		/// Cached ID of Java onTransact(int, Parcel, Parcel, int), which returns a boolean.
		/// </summary>
		static IntPtr id_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
		[global::Android.Runtime.Register ("onTransact", "(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z", "GetOnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_IHandler")]
		protected override unsafe bool OnTransact (int p0, global::Android.OS.Parcel? p1, global::Android.OS.Parcel? p2, int p3)
		{
			if (id_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "onTransact", "(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z");
			try {
				// Four stack slots in Java parameter order: code, data parcel, reply parcel,
				// flags. The parcels are passed as their JNI handles.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				bool __rm;
				// Same threshold test as in AsBinder. For a managed subclass, the nonvirtual call
				// reaches the Java onTransact; a virtual call would reenter n_OnTransact and
				// recurse into the managed override.
				if (((object) this).GetType () == ThresholdType)
					__rm = JNIEnv.CallBooleanMethod  (Handle, id_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I, __args);
				else
					__rm = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onTransact", "(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z"), __args);
				return __rm;
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Callback delegate for addDataListener. Only the Java-to-managed direction exists here,
		/// because AddDataListener is abstract in this class.
		/// </summary>
		static Delegate? cb_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
#pragma warning restore 0169

		static Delegate GetAddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler ()
		{
			if (cb_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ == null)
				cb_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_AddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_);
			return cb_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
		}

		/// <summary>
		/// Java addDataListener calls land here. The long argument and the int result pass through
		/// unchanged.
		/// </summary>
		static int n_AddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the listener reference as IBarcodeDataListener without owning it; it may be
			// null, as its nullable type allows.
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener? p1 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.AddDataListener (p0, p1);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for addStatusListener callbacks.
		/// </summary>
		static Delegate? cb_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
#pragma warning restore 0169

		static Delegate GetAddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler ()
		{
			if (cb_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ == null)
				cb_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_AddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_);
			return cb_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
		}

		/// <summary>
		/// Same shape as the data-listener callback, but the listener is wrapped as
		/// IScannerStatusListener before the subclass's AddStatusListener is called.
		/// </summary>
		static int n_AddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener? p1 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.AddStatusListener (p0, p1);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for claim callbacks.
		/// </summary>
		static Delegate? cb_claim_JLjava_util_Map_;
#pragma warning restore 0169

		static Delegate GetClaim_JLjava_util_Map_Handler ()
		{
			if (cb_claim_JLjava_util_Map_ == null)
				cb_claim_JLjava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_Claim_JLjava_util_Map_);
			return cb_claim_JLjava_util_Map_;
		}

		/// <summary>
		/// Java claim calls land here. The long passes through unchanged, and the Map argument is
		/// turned into a managed dictionary.
		/// </summary>
		static int n_Claim_JLjava_util_Map_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Java Map as an IDictionary without taking ownership of the
			// reference, which stays with the calling frame.
			global::System.Collections.IDictionary? p1 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Claim (p0, p1);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for close callbacks.
		/// </summary>
		static Delegate? cb_close_J;
#pragma warning restore 0169

		static Delegate GetClose_JHandler ()
		{
			if (cb_close_J == null)
				cb_close_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int>) n_Close_J);
			return cb_close_J;
		}

		/// <summary>
		/// Close takes only a long and returns an int, so there are no arguments to convert before
		/// the call.
		/// </summary>
		static int n_Close_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.Close (p0);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for getFirmwareVersion callbacks.
		/// </summary>
		static Delegate? cb_getFirmwareVersion_JZarrayLjava_lang_String_;
#pragma warning restore 0169

		static Delegate GetGetFirmwareVersion_JZarrayLjava_lang_String_Handler ()
		{
			if (cb_getFirmwareVersion_JZarrayLjava_lang_String_ == null)
				cb_getFirmwareVersion_JZarrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool, IntPtr, int>) n_GetFirmwareVersion_JZarrayLjava_lang_String_);
			return cb_getFirmwareVersion_JZarrayLjava_lang_String_;
		}

		/// <summary>
		/// Java getFirmwareVersion calls land here with a long, a boolean and a String array, which
		/// is handled differently from the other arguments.
		/// </summary>
		static int n_GetFirmwareVersion_JZarrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, long p0, bool p1, IntPtr native_p2)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Builds a managed string array from the Java String[]. The null check below shows
			// that this can be null.
			string[]? p2 = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (string));
			int __ret = __this.GetFirmwareVersion (p0, p1, p2);
			// The managed array is separate from the Java one, so whatever the implementation
			// writes into it is copied back to the Java array, which makes the array an output
			// buffer. For example, if the implementation sets p2[0], the Java caller finds that
			// string in its own array's slot 0. The copy is skipped when Java passed null.
			if (p2 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p2, native_p2);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for getGlobalSettings callbacks.
		/// </summary>
		static Delegate? cb_getGlobalSettings_Ljava_util_Map_;
#pragma warning restore 0169

		static Delegate GetGetGlobalSettings_Ljava_util_Map_Handler ()
		{
			if (cb_getGlobalSettings_Ljava_util_Map_ == null)
				cb_getGlobalSettings_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetGlobalSettings_Ljava_util_Map_);
			return cb_getGlobalSettings_Ljava_util_Map_;
		}

		/// <summary>
		/// Wraps the Java Map as an IDictionary without ownership and passes it to
		/// GetGlobalSettings. The int result goes straight back to Java.
		/// </summary>
		static int n_GetGlobalSettings_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.IDictionary? p0 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetGlobalSettings (p0);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for pressSoftwareTrigger callbacks.
		/// </summary>
		static Delegate? cb_pressSoftwareTrigger_JZ;
#pragma warning restore 0169

		static Delegate GetPressSoftwareTrigger_JZHandler ()
		{
			if (cb_pressSoftwareTrigger_JZ == null)
				cb_pressSoftwareTrigger_JZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool, int>) n_PressSoftwareTrigger_JZ);
			return cb_pressSoftwareTrigger_JZ;
		}

		/// <summary>
		/// Takes only primitives: it forwards the long and the boolean and returns the int.
		/// </summary>
		static int n_PressSoftwareTrigger_JZ (IntPtr jnienv, IntPtr native__this, long p0, bool p1)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.PressSoftwareTrigger (p0, p1);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for removeDataListener callbacks.
		/// </summary>
		static Delegate? cb_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
#pragma warning restore 0169

		static Delegate GetRemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler ()
		{
			if (cb_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ == null)
				cb_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_RemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_);
			return cb_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
		}

		/// <summary>
		/// The mirror of the addDataListener callback: it wraps the listener and passes it, with
		/// the long, to the subclass's RemoveDataListener.
		/// </summary>
		static int n_RemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener? p1 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.RemoveDataListener (p0, p1);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for removeStatusListener callbacks.
		/// </summary>
		static Delegate? cb_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
#pragma warning restore 0169

		static Delegate GetRemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler ()
		{
			if (cb_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ == null)
				cb_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_RemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_);
			return cb_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
		}

		/// <summary>
		/// The listener is wrapped as IScannerStatusListener, possibly null, before
		/// RemoveStatusListener is called.
		/// </summary>
		static int n_RemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener? p1 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.RemoveStatusListener (p0, p1);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for setGlobalSettings callbacks.
		/// </summary>
		static Delegate? cb_setGlobalSettings_Ljava_util_Map_;
#pragma warning restore 0169

		static Delegate GetSetGlobalSettings_Ljava_util_Map_Handler ()
		{
			if (cb_setGlobalSettings_Ljava_util_Map_ == null)
				cb_setGlobalSettings_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_SetGlobalSettings_Ljava_util_Map_);
			return cb_setGlobalSettings_Ljava_util_Map_;
		}

		/// <summary>
		/// The counterpart of the getGlobalSettings callback: the Java Map is wrapped without
		/// ownership and given to SetGlobalSettings.
		/// </summary>
		static int n_SetGlobalSettings_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.IDictionary? p0 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.SetGlobalSettings (p0);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for getScannerType, named on the Register attribute of the ScannerType
		/// getter.
		/// </summary>
		static Delegate? cb_getScannerType;
#pragma warning restore 0169

		static Delegate GetGetScannerTypeHandler ()
		{
			if (cb_getScannerType == null)
				cb_getScannerType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetScannerType);
			return cb_getScannerType;
		}

		/// <summary>
		/// Java getScannerType calls land here.
		/// </summary>
		static int n_GetScannerType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java getter maps to the managed abstract property, so the subclass's ScannerType
			// getter supplies the value directly as the int result.
			return __this.ScannerType;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub']/method[@name='addDataListener' and count(parameter)=2]"
		[global::Android.Runtime.Register ("addDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I", "GetAddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler")]
		public abstract int AddDataListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub']/method[@name='addStatusListener' and count(parameter)=2]"
		[global::Android.Runtime.Register ("addStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I", "GetAddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler")]
		public abstract int AddStatusListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub']/method[@name='claim' and count(parameter)=2]"
		[global::Android.Runtime.Register ("claim", "(JLjava/util/Map;)I", "GetClaim_JLjava_util_Map_Handler")]
		public abstract int Claim (long p0, global::System.Collections.IDictionary? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub']/method[@name='close' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("close", "(J)I", "GetClose_JHandler")]
		public abstract int Close (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub']/method[@name='getFirmwareVersion' and count(parameter)=3]"
		[global::Android.Runtime.Register ("getFirmwareVersion", "(JZ[Ljava/lang/String;)I", "GetGetFirmwareVersion_JZarrayLjava_lang_String_Handler")]
		public abstract int GetFirmwareVersion (long p0, bool p1, string[]? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub']/method[@name='getGlobalSettings' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[global::Android.Runtime.Register ("getGlobalSettings", "(Ljava/util/Map;)I", "GetGetGlobalSettings_Ljava_util_Map_Handler")]
		public abstract int GetGlobalSettings (global::System.Collections.IDictionary? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub']/method[@name='pressSoftwareTrigger' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("pressSoftwareTrigger", "(JZ)I", "GetPressSoftwareTrigger_JZHandler")]
		public abstract int PressSoftwareTrigger (long p0, bool p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub']/method[@name='removeDataListener' and count(parameter)=2]"
		[global::Android.Runtime.Register ("removeDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I", "GetRemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler")]
		public abstract int RemoveDataListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub']/method[@name='removeStatusListener' and count(parameter)=2]"
		[global::Android.Runtime.Register ("removeStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I", "GetRemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler")]
		public abstract int RemoveStatusListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub']/method[@name='setGlobalSettings' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[global::Android.Runtime.Register ("setGlobalSettings", "(Ljava/util/Map;)I", "GetSetGlobalSettings_Ljava_util_Map_Handler")]
		public abstract int SetGlobalSettings (global::System.Collections.IDictionary? p0);

		/// <summary>
		/// The Register attribute sits on the getter rather than the property, because the Java
		/// side sees getScannerType as a method.
		/// </summary>
		public abstract int ScannerType { [global::Android.Runtime.Register ("getScannerType", "()I", "GetGetScannerTypeHandler")] get; }
	}
}
