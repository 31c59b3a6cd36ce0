/*
 * Binds the Java class IBarcodeScanner$Stub$Proxy as a managed class nested in BarcodeScannerStub.
 * Unlike the stub, every scanner operation here is a concrete virtual wrapper. Each wrapper caches
 * a JNI method ID and converts its managed arguments to JNI values. It then makes a virtual call,
 * or a nonvirtual one on ThresholdClass when a managed subclass is involved, and releases
 * temporary local references in a finally block. Each wrapper also has a cached delegate and an n_
 * callback, so Java calls on a subclass's peer reach managed overrides. InterfaceConsts mirrors
 * the integer constants of the Java interface.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Barcodemanagerservice {
	public abstract partial class BarcodeScannerStub {
		[global::Android.Runtime.Register ("com/ralraria/barcodemanagerservice/IBarcodeScanner$Stub$Proxy", DoNotGenerateAcw=true)]
		public partial class Proxy : global::Java.Lang.Object, global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner {
			/// <summary>
			/// Class-handle cache for Proxy, kept separate from the cache in the enclosing stub.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Resolves the nested Java class by its JNI name and caches the result in
			/// java_class_handle. Every method ID below is looked up against this class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/barcodemanagerservice/IBarcodeScanner$Stub$Proxy", ref java_class_handle);
				}
			}

			/// <summary>
			/// Returns the Proxy class, not the stub class, so nonvirtual calls land on Proxy's own
			/// Java methods.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The type each wrapper compares against when choosing between a virtual and a
			/// nonvirtual call.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Proxy); }
			}
			/// <summary>
			/// The only constructor takes an existing Java reference, so managed code gets a Proxy
			/// by wrapping a Java object, not by creating a new one.
			/// </summary>
			protected Proxy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for getInterfaceDescriptor callbacks.
			/// </summary>
			static Delegate? cb_getInterfaceDescriptor;
#pragma warning restore 0169

			/// <summary>
			/// Handler getter named on the Register attribute of the InterfaceDescriptor getter. It
			/// creates the delegate on the first request.
			/// </summary>
			static Delegate GetGetInterfaceDescriptorHandler ()
			{
				if (cb_getInterfaceDescriptor == null)
					cb_getInterfaceDescriptor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInterfaceDescriptor);
				return cb_getInterfaceDescriptor;
			}

			/// <summary>
			/// Java getInterfaceDescriptor calls land here and read the managed property, which a
			/// subclass may override.
			/// </summary>
			static IntPtr n_GetInterfaceDescriptor (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// A managed string cannot be returned to Java directly, so the value is made into
				// a new Java string and its local reference is returned.
				return JNIEnv.NewString (__this.InterfaceDescriptor);
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for getScannerType callbacks; it is separate from the stub's field of
			/// the same name.
			/// </summary>
			static Delegate? cb_getScannerType;
#pragma warning restore 0169

			/// <summary>
			/// Handler getter named on the ScannerType getter's Register attribute.
			/// </summary>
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
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Returns the managed property, which calls back into Java when it is not
				// overridden.
				return __this.ScannerType;
			}

			/// <summary>
			/// Cached ID for getInterfaceDescriptor, set on the first read of the property.
			/// </summary>
			static IntPtr id_getInterfaceDescriptor;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='getInterfaceDescriptor' and count(parameter)=0]"
			public virtual unsafe string? InterfaceDescriptor {
				[global::Android.Runtime.Register ("getInterfaceDescriptor", "()Ljava/lang/String;", "GetGetInterfaceDescriptorHandler")]
				get {
					if (id_getInterfaceDescriptor == IntPtr.Zero)
						id_getInterfaceDescriptor = JNIEnv.GetMethodID (class_ref, "getInterfaceDescriptor", "()Ljava/lang/String;");
			
					// The string comes back as a local reference. GetString converts it and,
					// because of TransferLocalRef, takes ownership of that reference, so nothing
					// is left to release here.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getInterfaceDescriptor), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInterfaceDescriptor", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached ID for getScannerType.
			/// </summary>
			static IntPtr id_getScannerType;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='getScannerType' and count(parameter)=0]"
			public virtual unsafe int ScannerType {
				[global::Android.Runtime.Register ("getScannerType", "()I", "GetGetScannerTypeHandler")]
				get {
					if (id_getScannerType == IntPtr.Zero)
						id_getScannerType = JNIEnv.GetMethodID (class_ref, "getScannerType", "()I");
			
					// The result is a primitive int, so neither path has a reference to release.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getScannerType);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getScannerType", "()I"));
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for addDataListener callbacks on Proxy.
			/// </summary>
			static Delegate? cb_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
#pragma warning restore 0169

			/// <summary>
			/// Creates the addDataListener delegate once and hands it to the runtime's native
			/// registration.
			/// </summary>
			static Delegate GetAddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler ()
			{
				if (cb_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ == null)
					cb_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_AddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_);
				return cb_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
			}

			/// <summary>
			/// Lets a Java call on a managed subclass's peer reach an AddDataListener override. The
			/// listener reference is wrapped without ownership.
			/// </summary>
			static int n_AddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
			{
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener? p1 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener> (native_p1, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.AddDataListener (p0, p1);
				return __ret;
			}

			/// <summary>
			/// Cached ID for addDataListener(long, IBarcodeDataListener), which returns an int.
			/// </summary>
			static IntPtr id_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='addDataListener' and count(parameter)=2]"
			[global::Android.Runtime.Register ("addDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I", "GetAddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler")]
			public virtual unsafe int AddDataListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener? p1)
			{
				if (id_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ == IntPtr.Zero)
					id_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ = JNIEnv.GetMethodID (class_ref, "addDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I");
			
				try {
					// Two stack slots: the long, then the listener, which JValue passes as its
					// Java handle.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					int __rm;
					// On the subclass path, the method ID is looked up against ThresholdClass on
					// every call instead of using the cached ID.
					if (((object) this).GetType () == ThresholdType)
						__rm = JNIEnv.CallIntMethod  (Handle, id_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_, __args);
					else
						__rm = JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I"), __args);
					return __rm;
				} finally {
					// Keeps the managed listener wrapper alive until the JNI call has returned, so
					// its handle stays valid while Java is still using it.
					GC.KeepAlive (p1);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for addStatusListener callbacks.
			/// </summary>
			static Delegate? cb_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
#pragma warning restore 0169

			/// <summary>
			/// Builds the addStatusListener delegate on the first request.
			/// </summary>
			static Delegate GetAddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler ()
			{
				if (cb_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ == null)
					cb_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_AddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_);
				return cb_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
			}

			/// <summary>
			/// Routes Java addStatusListener calls to the managed method, wrapping the listener as
			/// IScannerStatusListener.
			/// </summary>
			static int n_AddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
			{
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener? p1 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener> (native_p1, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.AddStatusListener (p0, p1);
				return __ret;
			}

			/// <summary>
			/// Cached ID for addStatusListener(long, IScannerStatusListener).
			/// </summary>
			static IntPtr id_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='addStatusListener' and count(parameter)=2]"
			[global::Android.Runtime.Register ("addStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I", "GetAddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler")]
			public virtual unsafe int AddStatusListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener? p1)
			{
				if (id_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ == IntPtr.Zero)
					id_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ = JNIEnv.GetMethodID (class_ref, "addStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I");
			
				// The argument setup and dispatch match AddDataListener, except for the listener
				// type.
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					int __rm;
					if (((object) this).GetType () == ThresholdType)
						__rm = JNIEnv.CallIntMethod  (Handle, id_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_, __args);
					else
						__rm = JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I"), __args);
					return __rm;
				} finally {
					// Keeps the status-listener wrapper reachable until the call is done.
					GC.KeepAlive (p1);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for asBinder callbacks on Proxy.
			/// </summary>
			static Delegate? cb_asBinder;
#pragma warning restore 0169

			/// <summary>
			/// Handler getter for asBinder, named on AsBinder's Register attribute.
			/// </summary>
			static Delegate GetAsBinderHandler ()
			{
				if (cb_asBinder == null)
					cb_asBinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBinder);
				return cb_asBinder;
			}

			/// <summary>
			/// The Java-to-managed asBinder path. Its result is returned to Java as a new local
			/// reference.
			/// </summary>
			static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
			}

			/// <summary>
			/// Cached ID for Proxy's Java asBinder.
			/// </summary>
			static IntPtr id_asBinder;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='asBinder' and count(parameter)=0]"
			[global::Android.Runtime.Register ("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
			public virtual unsafe global::Android.OS.IBinder AsBinder ()
			{
				if (id_asBinder == IntPtr.Zero)
					id_asBinder = JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
			
				// The returned binder's local reference is handed to the managed wrapper on both
				// the virtual and the nonvirtual path.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder>(JNIEnv.CallObjectMethod  (Handle, id_asBinder), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "asBinder", "()Landroid/os/IBinder;")), JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for claim callbacks on Proxy.
			/// </summary>
			static Delegate? cb_claim_JLjava_util_Map_;
#pragma warning restore 0169

			/// <summary>
			/// Creates the claim delegate once.
			/// </summary>
			static Delegate GetClaim_JLjava_util_Map_Handler ()
			{
				if (cb_claim_JLjava_util_Map_ == null)
					cb_claim_JLjava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_Claim_JLjava_util_Map_);
				return cb_claim_JLjava_util_Map_;
			}

			/// <summary>
			/// Java claim calls land here. The Map is wrapped as an IDictionary without ownership
			/// before the managed Claim is called.
			/// </summary>
			static int n_Claim_JLjava_util_Map_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
			{
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.IDictionary? p1 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.Claim (p0, p1);
				return __ret;
			}

			/// <summary>
			/// Cached ID for claim(long, Map), which returns an int.
			/// </summary>
			static IntPtr id_claim_JLjava_util_Map_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='claim' and count(parameter)=2]"
			[global::Android.Runtime.Register ("claim", "(JLjava/util/Map;)I", "GetClaim_JLjava_util_Map_Handler")]
			public virtual unsafe int Claim (long p0, global::System.Collections.IDictionary? p1)
			{
				if (id_claim_JLjava_util_Map_ == IntPtr.Zero)
					id_claim_JLjava_util_Map_ = JNIEnv.GetMethodID (class_ref, "claim", "(JLjava/util/Map;)I");
			
				// Converts the managed dictionary into a Java Map local reference before the call.
				// The finally block releases it whether the call returns or throws.
				IntPtr native_p1 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					int __rm;
					if (((object) this).GetType () == ThresholdType)
						__rm = JNIEnv.CallIntMethod  (Handle, id_claim_JLjava_util_Map_, __args);
					else
						__rm = JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "claim", "(JLjava/util/Map;)I"), __args);
					return __rm;
				} finally {
					// Frees the local reference created for the Map. Without this, each call would
					// hold one more slot in the thread's limited local-reference table until the
					// JNI frame ends.
					JNIEnv.DeleteLocalRef (native_p1);
					// Keeps the managed dictionary reachable until this point, so nothing it backs
					// is collected during the call.
					GC.KeepAlive (p1);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for close callbacks on Proxy.
			/// </summary>
			static Delegate? cb_close_J;
#pragma warning restore 0169

			/// <summary>
			/// Builds the close delegate on the first request.
			/// </summary>
			static Delegate GetClose_JHandler ()
			{
				if (cb_close_J == null)
					cb_close_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int>) n_Close_J);
				return cb_close_J;
			}

			/// <summary>
			/// Takes only a long and returns an int, so no conversion is done before calling Close.
			/// </summary>
			static int n_Close_J (IntPtr jnienv, IntPtr native__this, long p0)
			{
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				int __ret = __this.Close (p0);
				return __ret;
			}

			/// <summary>
			/// Cached ID for close(long).
			/// </summary>
			static IntPtr id_close_J;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='close' and count(parameter)=1 and parameter[1][@type='long']]"
			[global::Android.Runtime.Register ("close", "(J)I", "GetClose_JHandler")]
			public virtual unsafe int Close (long p0)
			{
				if (id_close_J == IntPtr.Zero)
					id_close_J = JNIEnv.GetMethodID (class_ref, "close", "(J)I");
			
				try {
					// A single stack slot for the long. Primitives need no cleanup, which is why
					// the finally block is empty.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// Returns the Java int directly on either path.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_close_J, __args);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "(J)I"), __args);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for getFirmwareVersion callbacks on Proxy.
			/// </summary>
			static Delegate? cb_getFirmwareVersion_JZarrayLjava_lang_String_;
#pragma warning restore 0169

			/// <summary>
			/// Creates the getFirmwareVersion delegate once.
			/// </summary>
			static Delegate GetGetFirmwareVersion_JZarrayLjava_lang_String_Handler ()
			{
				if (cb_getFirmwareVersion_JZarrayLjava_lang_String_ == null)
					cb_getFirmwareVersion_JZarrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool, IntPtr, int>) n_GetFirmwareVersion_JZarrayLjava_lang_String_);
				return cb_getFirmwareVersion_JZarrayLjava_lang_String_;
			}

			/// <summary>
			/// The Java-to-managed path: the Java array is copied in, and any changes the override
			/// makes are copied back afterwards.
			/// </summary>
			static int n_GetFirmwareVersion_JZarrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, long p0, bool p1, IntPtr native_p2)
			{
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Builds a managed copy of the Java String[], which may be null.
				string[]? p2 = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (string));
				int __ret = __this.GetFirmwareVersion (p0, p1, p2);
				// Copies managed writes back into the Java array so the Java caller sees them. The
				// copy is skipped for a null array.
				if (p2 != null)
					global::Android.Runtime.JNIEnv.CopyArray (p2, native_p2);
				return __ret;
			}

			/// <summary>
			/// Cached ID for getFirmwareVersion(long, boolean, String[]).
			/// </summary>
			static IntPtr id_getFirmwareVersion_JZarrayLjava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='getFirmwareVersion' and count(parameter)=3]"
			[global::Android.Runtime.Register ("getFirmwareVersion", "(JZ[Ljava/lang/String;)I", "GetGetFirmwareVersion_JZarrayLjava_lang_String_Handler")]
			public virtual unsafe int GetFirmwareVersion (long p0, bool p1, string[]? p2)
			{
				if (id_getFirmwareVersion_JZarrayLjava_lang_String_ == IntPtr.Zero)
					id_getFirmwareVersion_JZarrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFirmwareVersion", "(JZ[Ljava/lang/String;)I");
			
				// Creates a new Java String[] from the managed strings and passes it as the third
				// argument.
				IntPtr native_p2 = JNIEnv.NewArray (p2);
				try {
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					__args [2] = new JValue (native_p2);
					int __rm;
					if (((object) this).GetType () == ThresholdType)
						__rm = JNIEnv.CallIntMethod  (Handle, id_getFirmwareVersion_JZarrayLjava_lang_String_, __args);
					else
						__rm = JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFirmwareVersion", "(JZ[Ljava/lang/String;)I"), __args);
					return __rm;
				} finally {
					// Runs even if the call throws. It copies the Java array back into the
					// caller's managed array, so values Java stored become visible: with a managed
					// string[2], both slots are refreshed from the Java array. The local reference
					// is freed here as well, and both steps are skipped when p2 is null.
					if (p2 != null) {
						JNIEnv.CopyArray (native_p2, p2);
						JNIEnv.DeleteLocalRef (native_p2);
					}
					// Keeps the managed array reachable until the copy-back above has finished.
					GC.KeepAlive (p2);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for getGlobalSettings callbacks on Proxy.
			/// </summary>
			static Delegate? cb_getGlobalSettings_Ljava_util_Map_;
#pragma warning restore 0169

			/// <summary>
			/// Builds the getGlobalSettings delegate on the first request.
			/// </summary>
			static Delegate GetGetGlobalSettings_Ljava_util_Map_Handler ()
			{
				if (cb_getGlobalSettings_Ljava_util_Map_ == null)
					cb_getGlobalSettings_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetGlobalSettings_Ljava_util_Map_);
				return cb_getGlobalSettings_Ljava_util_Map_;
			}

			/// <summary>
			/// Wraps the Java Map without ownership and calls the managed GetGlobalSettings, which
			/// may be overridden.
			/// </summary>
			static int n_GetGlobalSettings_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.IDictionary? p0 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.GetGlobalSettings (p0);
				return __ret;
			}

			/// <summary>
			/// Cached ID for getGlobalSettings(Map).
			/// </summary>
			static IntPtr id_getGlobalSettings_Ljava_util_Map_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='getGlobalSettings' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
			[global::Android.Runtime.Register ("getGlobalSettings", "(Ljava/util/Map;)I", "GetGetGlobalSettings_Ljava_util_Map_Handler")]
			public virtual unsafe int GetGlobalSettings (global::System.Collections.IDictionary? p0)
			{
				if (id_getGlobalSettings_Ljava_util_Map_ == IntPtr.Zero)
					id_getGlobalSettings_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "getGlobalSettings", "(Ljava/util/Map;)I");
			
				// Converts the dictionary to a Java Map local reference, which the finally block
				// releases.
				IntPtr native_p0 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					int __rm;
					if (((object) this).GetType () == ThresholdType)
						__rm = JNIEnv.CallIntMethod  (Handle, id_getGlobalSettings_Ljava_util_Map_, __args);
					else
						__rm = JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGlobalSettings", "(Ljava/util/Map;)I"), __args);
					return __rm;
				} finally {
					// Releases the temporary Map reference, then keeps the managed dictionary
					// alive until the call has completed.
					JNIEnv.DeleteLocalRef (native_p0);
					GC.KeepAlive (p0);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for pressSoftwareTrigger callbacks.
			/// </summary>
			static Delegate? cb_pressSoftwareTrigger_JZ;
#pragma warning restore 0169

			/// <summary>
			/// Creates the pressSoftwareTrigger delegate once.
			/// </summary>
			static Delegate GetPressSoftwareTrigger_JZHandler ()
			{
				if (cb_pressSoftwareTrigger_JZ == null)
					cb_pressSoftwareTrigger_JZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool, int>) n_PressSoftwareTrigger_JZ);
				return cb_pressSoftwareTrigger_JZ;
			}

			/// <summary>
			/// Passes the long and the boolean straight to the managed method.
			/// </summary>
			static int n_PressSoftwareTrigger_JZ (IntPtr jnienv, IntPtr native__this, long p0, bool p1)
			{
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				int __ret = __this.PressSoftwareTrigger (p0, p1);
				return __ret;
			}

			/// <summary>
			/// Cached ID for pressSoftwareTrigger(long, boolean).
			/// </summary>
			static IntPtr id_pressSoftwareTrigger_JZ;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='pressSoftwareTrigger' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='boolean']]"
			[global::Android.Runtime.Register ("pressSoftwareTrigger", "(JZ)I", "GetPressSoftwareTrigger_JZHandler")]
			public virtual unsafe int PressSoftwareTrigger (long p0, bool p1)
			{
				if (id_pressSoftwareTrigger_JZ == IntPtr.Zero)
					id_pressSoftwareTrigger_JZ = JNIEnv.GetMethodID (class_ref, "pressSoftwareTrigger", "(JZ)I");
			
				try {
					// Two primitive slots, so there is nothing to release afterwards and the
					// finally block is empty.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					// Returns the Java int from whichever path matches the runtime type.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_pressSoftwareTrigger_JZ, __args);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "pressSoftwareTrigger", "(JZ)I"), __args);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for removeDataListener callbacks.
			/// </summary>
			static Delegate? cb_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
#pragma warning restore 0169

			/// <summary>
			/// Builds the removeDataListener delegate on the first request.
			/// </summary>
			static Delegate GetRemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler ()
			{
				if (cb_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ == null)
					cb_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_RemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_);
				return cb_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
			}

			/// <summary>
			/// Routes Java removeDataListener calls to the managed method, wrapping the listener
			/// without ownership.
			/// </summary>
			static int n_RemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
			{
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener? p1 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener> (native_p1, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.RemoveDataListener (p0, p1);
				return __ret;
			}

			/// <summary>
			/// Cached ID for removeDataListener(long, IBarcodeDataListener).
			/// </summary>
			static IntPtr id_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='removeDataListener' and count(parameter)=2]"
			[global::Android.Runtime.Register ("removeDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I", "GetRemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler")]
			public virtual unsafe int RemoveDataListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener? p1)
			{
				if (id_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ == IntPtr.Zero)
					id_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ = JNIEnv.GetMethodID (class_ref, "removeDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I");
			
				// The argument setup is the same as in AddDataListener: the long and then the
				// listener handle.
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					int __rm;
					if (((object) this).GetType () == ThresholdType)
						__rm = JNIEnv.CallIntMethod  (Handle, id_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_, __args);
					else
						__rm = JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I"), __args);
					return __rm;
				} finally {
					// Keeps the listener wrapper alive until the JNI call returns.
					GC.KeepAlive (p1);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for removeStatusListener callbacks.
			/// </summary>
			static Delegate? cb_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
#pragma warning restore 0169

			/// <summary>
			/// Creates the removeStatusListener delegate once.
			/// </summary>
			static Delegate GetRemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler ()
			{
				if (cb_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ == null)
					cb_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_RemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_);
				return cb_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
			}

			/// <summary>
			/// The Java-to-managed path for removeStatusListener, with the listener wrapped as
			/// IScannerStatusListener.
			/// </summary>
			static int n_RemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
			{
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener? p1 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener> (native_p1, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.RemoveStatusListener (p0, p1);
				return __ret;
			}

			/// <summary>
			/// Cached ID for removeStatusListener(long, IScannerStatusListener).
			/// </summary>
			static IntPtr id_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='removeStatusListener' and count(parameter)=2]"
			[global::Android.Runtime.Register ("removeStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I", "GetRemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler")]
			public virtual unsafe int RemoveStatusListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener? p1)
			{
				if (id_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ == IntPtr.Zero)
					id_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ = JNIEnv.GetMethodID (class_ref, "removeStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I");
			
				// Same setup and dispatch as AddStatusListener.
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					int __rm;
					if (((object) this).GetType () == ThresholdType)
						__rm = JNIEnv.CallIntMethod  (Handle, id_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_, __args);
					else
						__rm = JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I"), __args);
					return __rm;
				} finally {
					// Keeps the status listener reachable for the length of the call.
					GC.KeepAlive (p1);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cache for setGlobalSettings callbacks.
			/// </summary>
			static Delegate? cb_setGlobalSettings_Ljava_util_Map_;
#pragma warning restore 0169

			/// <summary>
			/// Builds the setGlobalSettings delegate on the first request.
			/// </summary>
			static Delegate GetSetGlobalSettings_Ljava_util_Map_Handler ()
			{
				if (cb_setGlobalSettings_Ljava_util_Map_ == null)
					cb_setGlobalSettings_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_SetGlobalSettings_Ljava_util_Map_);
				return cb_setGlobalSettings_Ljava_util_Map_;
			}

			/// <summary>
			/// Wraps the incoming Java Map without ownership and passes it to the managed
			/// SetGlobalSettings.
			/// </summary>
			static int n_SetGlobalSettings_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.BarcodeScannerStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.IDictionary? p0 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.SetGlobalSettings (p0);
				return __ret;
			}

			/// <summary>
			/// Cached ID for setGlobalSettings(Map).
			/// </summary>
			static IntPtr id_setGlobalSettings_Ljava_util_Map_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/class[@name='IBarcodeScanner.Stub.Proxy']/method[@name='setGlobalSettings' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
			[global::Android.Runtime.Register ("setGlobalSettings", "(Ljava/util/Map;)I", "GetSetGlobalSettings_Ljava_util_Map_Handler")]
			public virtual unsafe int SetGlobalSettings (global::System.Collections.IDictionary? p0)
			{
				if (id_setGlobalSettings_Ljava_util_Map_ == IntPtr.Zero)
					id_setGlobalSettings_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setGlobalSettings", "(Ljava/util/Map;)I");
			
				// The dictionary becomes a Java Map local reference, which exists only for this
				// call.
				IntPtr native_p0 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					int __rm;
					if (((object) this).GetType () == ThresholdType)
						__rm = JNIEnv.CallIntMethod  (Handle, id_setGlobalSettings_Ljava_util_Map_, __args);
					else
						__rm = JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGlobalSettings", "(Ljava/util/Map;)I"), __args);
					return __rm;
				} finally {
					// Frees the Map reference, then keeps the managed dictionary alive until the
					// call has completed.
					JNIEnv.DeleteLocalRef (native_p0);
					GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Nested copy of the interface constants, with the same names and values as the
			/// InterfaceConsts of the enclosing class. Values repeat across groups: ErrorSuccess
			/// and ClaimPriorityBelowNormal are both -1, and ErrorUnknown, ClaimPriorityNormal and
			/// ScannerTypeUnknow are all 0. A result must therefore be compared with a constant
			/// from its own group, and a successful result is -1, not 0.
			/// </summary>
			public static class InterfaceConsts {

				// The following are fields from: com.ralraria.barcodemanagerservice.IBarcodeScanner

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("CLAIM_PRIORITY_BELOW_NORMAL")]
				public const int ClaimPriorityBelowNormal = (int) -1;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("CLAIM_PRIORITY_NORMAL")]
				public const int ClaimPriorityNormal = (int) 0;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("ERROR_FILE_IO")]
				public const int ErrorFileIo = (int) 5;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("ERROR_NULL_POINTER")]
				public const int ErrorNullPointer = (int) 7;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("ERROR_SCANNER_ALREADY_CLAIMED")]
				public const int ErrorScannerAlreadyClaimed = (int) 2;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("ERROR_SCANNER_LOW_PRIORITY")]
				public const int ErrorScannerLowPriority = (int) 4;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("ERROR_SCANNER_NOT_CLAIMED")]
				public const int ErrorScannerNotClaimed = (int) 1;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("ERROR_SCANNER_NOT_OWNER")]
				public const int ErrorScannerNotOwner = (int) 3;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("ERROR_SERVICE_HAS_BEEN_DESTROYED")]
				public const int ErrorServiceHasBeenDestroyed = (int) 6;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("ERROR_SUCCESS")]
				public const int ErrorSuccess = (int) -1;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("ERROR_UNKNOWN")]
				public const int ErrorUnknown = (int) 0;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("SCANNER_TYPE_1D")]
				public const int ScannerType1d = (int) 1;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("SCANNER_TYPE_2D")]
				public const int ScannerType2d = (int) 2;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("SCANNER_TYPE_2D_LONG")]
				public const int ScannerType2dLong = (int) 3;

				/// <summary>A conversion method is not required for this value.</summary>
				[global::Android.Runtime.Register ("SCANNER_TYPE_UNKNOW")]
				public const int ScannerTypeUnknow = (int) 0;
			}
		}

		/// <summary>
		/// Stub-level constants mirroring the Java interface fields; each Register attribute
		/// records the Java field name. The error codes run from 1 to 7, with ErrorSuccess at -1
		/// and ErrorUnknown at 0. The same values appear in Proxy.InterfaceConsts, so either class
		/// gives the same numbers.
		/// </summary>
		public static class InterfaceConsts {

			// The following are fields from: com.ralraria.barcodemanagerservice.IBarcodeScanner

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("CLAIM_PRIORITY_BELOW_NORMAL")]
			public const int ClaimPriorityBelowNormal = (int) -1;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("CLAIM_PRIORITY_NORMAL")]
			public const int ClaimPriorityNormal = (int) 0;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("ERROR_FILE_IO")]
			public const int ErrorFileIo = (int) 5;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("ERROR_NULL_POINTER")]
			public const int ErrorNullPointer = (int) 7;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("ERROR_SCANNER_ALREADY_CLAIMED")]
			public const int ErrorScannerAlreadyClaimed = (int) 2;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("ERROR_SCANNER_LOW_PRIORITY")]
			public const int ErrorScannerLowPriority = (int) 4;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("ERROR_SCANNER_NOT_CLAIMED")]
			public const int ErrorScannerNotClaimed = (int) 1;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("ERROR_SCANNER_NOT_OWNER")]
			public const int ErrorScannerNotOwner = (int) 3;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("ERROR_SERVICE_HAS_BEEN_DESTROYED")]
			public const int ErrorServiceHasBeenDestroyed = (int) 6;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("ERROR_SUCCESS")]
			public const int ErrorSuccess = (int) -1;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("ERROR_UNKNOWN")]
			public const int ErrorUnknown = (int) 0;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("SCANNER_TYPE_1D")]
			public const int ScannerType1d = (int) 1;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("SCANNER_TYPE_2D")]
			public const int ScannerType2d = (int) 2;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("SCANNER_TYPE_2D_LONG")]
			public const int ScannerType2dLong = (int) 3;

			/// <summary>A conversion method is not required for this value.</summary>
			[global::Android.Runtime.Register ("SCANNER_TYPE_UNKNOW")]
			public const int ScannerTypeUnknow = (int) 0;
		}
	}
}
