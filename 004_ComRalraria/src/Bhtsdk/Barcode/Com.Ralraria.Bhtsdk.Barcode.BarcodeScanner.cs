/*
 * Exposes a Java barcode scanner class to .NET on Android by forwarding each property and method
 * through JNI to the Java object behind Handle. Each outward call looks up and caches a JNI method
 * ID. It then calls the Java method virtually when the object is exactly BarcodeScanner_, or
 * nonvirtually on ThresholdClass when it is a managed subclass. The n_ methods carry calls the
 * other way: when a managed subclass overrides a member, the runtime binds them through the
 * delegates built by the Get...Handler methods, and they unwrap the JNI handles and call the
 * managed member. Two nested interfaces model the Java listener types, and their Invoker classes
 * wrap Java listener objects that have no managed counterpart.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Barcode {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScanner']"
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/BarcodeScanner", DoNotGenerateAcw=true)]
	public class BarcodeScanner_ : global::Java.Lang.Object {
		/// <summary>
		/// Holds the JNI class reference once FindClass has resolved it. class_ref passes this
		/// field by ref, so later reads reuse the stored reference instead of searching again.
		/// </summary>
		internal  static 	IntPtr 	java_class_handle;
		/// <summary>
		/// Every static method ID below is resolved against this class, so those IDs belong to the
		/// Java BarcodeScanner class itself and not to any subclass of it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/BarcodeScanner", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together decide dispatch. Each member compares
		/// GetType() with ThresholdType, and when the runtime type is a managed subclass it calls
		/// this class's Java implementation nonvirtually. Otherwise a subclass that overrides a
		/// member would have the virtual Java call routed back into its own override, recursing
		/// without end.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Must name this exact type. If it named a base type instead, plain BarcodeScanner_
		/// instances would take the nonvirtual path as though they were subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeScanner_); }
		}

		/// <summary>
		/// Wraps an existing Java object rather than creating one. transfer tells the wrapper
		/// whether it takes over the passed reference or leaves it with the caller. The runtime
		/// uses this constructor when it must build a managed peer for a Java scanner object, for
		/// example one returned from a Java call.
		/// </summary>
		protected BarcodeScanner_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScanner']/method[@name='getInfo' and count(parameter)=0]"
		static Delegate cb_getInfo;
		/// <summary>
		/// Cached JNI ID of getInfo; zero means it has not been looked up yet, and the first read
		/// of Info fills it.
		/// </summary>
		static IntPtr id_getInfo;
		/// <summary>
		/// Returns a managed wrapper for the object the Java getInfo method returns. GetObject may
		/// hand back an existing wrapper for that Java object or build a new one.
		/// </summary>
		public virtual unsafe global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_ Info {
			[Register ("getInfo", "()Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo;", "GetGetInfoHandler")]
			get {
				// The ID is looked up lazily against class_ref and kept in a static field, so only
				// the first read pays for the JNI search.
				if (id_getInfo == IntPtr.Zero)
					id_getInfo = JNIEnv.GetMethodID (class_ref, "getInfo", "()Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo;");
				// In the subclass branch the method ID is resolved again against ThresholdClass on
				// every call and is not cached; only the exact-type branch uses the static field.
				// In both branches TransferLocalRef gives the local reference produced by the call
				// to the wrapper, so the caller does not delete it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_> (JNIEnv.CallObjectMethod  (Handle, id_getInfo), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerInfo_> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInfo", "()Lcom/ralraria/bhtsdk/barcode/BarcodeScannerInfo;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the delegate the runtime registers as the Java native method when a managed
		/// subclass overrides Info; the Register attribute on the getter names this method. The
		/// delegate is built once and kept in cb_getInfo, and that static field also keeps it
		/// reachable while Java can still call through it.
		/// </summary>
		static Delegate GetGetInfoHandler ()
		{
			if (cb_getInfo == null)
				cb_getInfo = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetInfo));
			return cb_getInfo;
		}

		/// <summary>
		/// Entry point from Java. native__this is the Java object's handle, and GetObject with
		/// DoNotTransfer finds its managed peer without taking ownership, since JNI owns that
		/// argument reference. The result goes back through ToLocalJniHandle, which gives Java a
		/// fresh local reference to the returned object.
		/// </summary>
		static IntPtr n_GetInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Info);
		}
		/// <summary>
		/// Delegate caches for the getter and setter of PowerOffDelayTime; each is filled on first
		/// use by its own Get...Handler method.
		/// </summary>
		static Delegate cb_getPowerOffDelayTime;
		static Delegate cb_setPowerOffDelayTime_I;

// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScanner']/method[@name='getPowerOffDelayTime' and count(parameter)=0]"
		public virtual unsafe int PowerOffDelayTime {
			// The descriptor "()I" means no arguments and a Java int result, which matches the
			// 32-bit C# int of the property.
			[Register ("getPowerOffDelayTime", "()I", "GetGetPowerOffDelayTimeHandler")]
			get {
				if (id_getPowerOffDelayTime == IntPtr.Zero)
					id_getPowerOffDelayTime = JNIEnv.GetMethodID (class_ref, "getPowerOffDelayTime", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getPowerOffDelayTime);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPowerOffDelayTime", "()I"));
			}
			// "(I)V" takes one int and returns nothing. The value is passed on as is, with no
			// range check on this side.
			[Register ("setPowerOffDelayTime", "(I)V", "GetSetPowerOffDelayTime_IHandler")]
			set {
				if (id_setPowerOffDelayTime_I == IntPtr.Zero)
					id_setPowerOffDelayTime_I = JNIEnv.GetMethodID (class_ref, "setPowerOffDelayTime", "(I)V");
				// The single argument goes into a JValue buffer on the stack, so no heap array is
				// made per call. The buffer lives until the setter returns, which is after the
				// synchronous JNI call ends. No GC.KeepAlive follows, because an int holds no Java
				// reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setPowerOffDelayTime_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPowerOffDelayTime", "(I)V"), __args);
			}
		}

		/// <summary>
		/// Builds and caches the delegate Java calls when a managed subclass overrides the
		/// PowerOffDelayTime getter.
		/// </summary>
		static Delegate GetGetPowerOffDelayTimeHandler ()
		{
			if (cb_getPowerOffDelayTime == null)
				cb_getPowerOffDelayTime = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetPowerOffDelayTime));
			return cb_getPowerOffDelayTime;
		}

		/// <summary>
		/// Reads the property on the managed peer, so a subclass override runs if there is one; the
		/// int result needs no conversion on its way back to Java.
		/// </summary>
		static int n_GetPowerOffDelayTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PowerOffDelayTime;
		}

		/// <summary>
		/// These are declared after the code that uses them. That is fine in C#: static fields are
		/// visible throughout the class whatever their order, and both start at zero.
		/// </summary>
		static IntPtr id_getPowerOffDelayTime;
		static IntPtr id_setPowerOffDelayTime_I;

		/// <summary>
		/// Same lazy delegate pattern as the getter handler, for the setter registered as "(I)V".
		/// </summary>
		static Delegate GetSetPowerOffDelayTime_IHandler ()
		{
			if (cb_setPowerOffDelayTime_I == null)
				cb_setPowerOffDelayTime_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetPowerOffDelayTime_I));
			return cb_setPowerOffDelayTime_I;
		}

		/// <summary>
		/// p0 arrives as a plain int, so only the receiver needs unwrapping before the managed
		/// setter runs.
		/// </summary>
		static void n_SetPowerOffDelayTime_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PowerOffDelayTime = p0;
		}

		static Delegate cb_getSettings;
		static Delegate cb_setSettings_Lcom_ralraria_bhtsdk_barcode_BarcodeScannerSettings_;

// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScanner']/method[@name='getSettings' and count(parameter)=0]"
		public virtual unsafe global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerSettings_ Settings {
			// "()L...;" means the Java getter returns an object of the settings class. As with
			// Info, the result is wrapped with TransferLocalRef.
			[Register ("getSettings", "()Lcom/ralraria/bhtsdk/barcode/BarcodeScannerSettings;", "GetGetSettingsHandler")]
			get {
				if (id_getSettings == IntPtr.Zero)
					id_getSettings = JNIEnv.GetMethodID (class_ref, "getSettings", "()Lcom/ralraria/bhtsdk/barcode/BarcodeScannerSettings;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerSettings_> (JNIEnv.CallObjectMethod  (Handle, id_getSettings), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerSettings_> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSettings", "()Lcom/ralraria/bhtsdk/barcode/BarcodeScannerSettings;")), JniHandleOwnership.TransferLocalRef);
			}
			// The setter takes one settings object and returns nothing. Its argument is the Java
			// handle of the managed wrapper passed in.
			[Register ("setSettings", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScannerSettings;)V", "GetSetSettings_Lcom_ralraria_bhtsdk_barcode_BarcodeScannerSettings_Handler")]
			set {
				if (id_setSettings_Lcom_ralraria_bhtsdk_barcode_BarcodeScannerSettings_ == IntPtr.Zero)
					id_setSettings_Lcom_ralraria_bhtsdk_barcode_BarcodeScannerSettings_ = JNIEnv.GetMethodID (class_ref, "setSettings", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScannerSettings;)V");
				JValue* __args = stackalloc JValue [1];
				// new JValue(value) carries the handle of the managed settings wrapper. That
				// wrapper must therefore stay reachable until the Java call returns, which the
				// KeepAlive below ensures.
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSettings_Lcom_ralraria_bhtsdk_barcode_BarcodeScannerSettings_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSettings", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScannerSettings;)V"), __args);
				// Without this, the collector could reclaim the settings wrapper after its handle
				// was read but before the Java call had finished with it.
				GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Builds and caches the delegate for an overridden Settings getter.
		/// </summary>
		static Delegate GetGetSettingsHandler ()
		{
			if (cb_getSettings == null)
				cb_getSettings = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetSettings));
			return cb_getSettings;
		}

		/// <summary>
		/// Unwraps the receiver and returns the managed Settings result as a new local JNI
		/// reference for Java.
		/// </summary>
		static IntPtr n_GetSettings (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Settings);
		}

		static IntPtr id_getSettings;
		static IntPtr id_setSettings_Lcom_ralraria_bhtsdk_barcode_BarcodeScannerSettings_;

		/// <summary>
		/// Builds and caches the delegate for an overridden Settings setter; its three IntPtr
		/// parameters are the JNI environment, the receiver and the settings object.
		/// </summary>
		static Delegate GetSetSettings_Lcom_ralraria_bhtsdk_barcode_BarcodeScannerSettings_Handler ()
		{
			if (cb_setSettings_Lcom_ralraria_bhtsdk_barcode_BarcodeScannerSettings_ == null)
				cb_setSettings_Lcom_ralraria_bhtsdk_barcode_BarcodeScannerSettings_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetSettings_Lcom_ralraria_bhtsdk_barcode_BarcodeScannerSettings_));
			return cb_setSettings_Lcom_ralraria_bhtsdk_barcode_BarcodeScannerSettings_;
		}

		/// <summary>
		/// Both handles are wrapped with DoNotTransfer because JNI owns them for the length of this
		/// call. The managed setter then runs on the peer, including any subclass override.
		/// </summary>
		static void n_SetSettings_Lcom_ralraria_bhtsdk_barcode_BarcodeScannerSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerSettings_ p0 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScannerSettings_> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Settings = p0;
		}

		static Delegate cb_getUniqueId;

// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScanner']/method[@name='getUniqueId' and count(parameter)=0]"
		public virtual unsafe long UniqueId {
			// "()J" is a Java long, 64 bits wide like the C# long, so CallLongMethod returns the
			// value unchanged.
			[Register ("getUniqueId", "()J", "GetGetUniqueIdHandler")]
			get {
				if (id_getUniqueId == IntPtr.Zero)
					id_getUniqueId = JNIEnv.GetMethodID (class_ref, "getUniqueId", "()J");
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod  (Handle, id_getUniqueId);
				else
					return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUniqueId", "()J"));
			}
		}

		/// <summary>
		/// Builds and caches the delegate for an overridden UniqueId getter.
		/// </summary>
		static Delegate GetGetUniqueIdHandler ()
		{
			if (cb_getUniqueId == null)
				cb_getUniqueId = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, long> (n_GetUniqueId));
			return cb_getUniqueId;
		}

		/// <summary>
		/// Returns the managed peer's UniqueId to Java as a long with no conversion.
		/// </summary>
		static long n_GetUniqueId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UniqueId;
		}

		static IntPtr id_getUniqueId;
		/// <summary>
		/// Caches for the two add-listener methods. Each pair holds the registered delegate and the
		/// JNI method ID, and both are filled lazily like the other caches.
		/// </summary>
		static Delegate cb_addDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_;
		static IntPtr id_addDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_;
		static Delegate cb_addStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_;
		static IntPtr id_addStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_;

		/// <summary>
		/// Private, but still reachable by the runtime, which finds it through the name given in
		/// the Register attribute on AddDataListener.
		/// </summary>
		private static Delegate GetAddDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_Handler ()
		{
			if (cb_addDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_ == null)
				cb_addDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_AddDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_));
			return cb_addDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_;
		}

		/// <summary>
		/// Converts the Java listener handle to IBarcodeDataListener_. When no managed peer exists,
		/// the interface's Register attribute leads the runtime to IBarcodeDataListener_Invoker to
		/// wrap it.
		/// </summary>
		private static void n_AddDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IBarcodeDataListener_ p0 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IBarcodeDataListener_> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddDataListener (p0);
		}

		/// <summary>
		/// Passes p0 to the Java addDataListener. The binding keeps no listener list of its own:
		/// adding and removing both go straight to Java, and a managed listener is passed as its
		/// Java peer handle.
		/// </summary>
		[Register ("addDataListener", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScanner$BarcodeDataListener;)V", "GetAddDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_Handler")]
		public virtual unsafe void AddDataListener (global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IBarcodeDataListener_ p0)
		{
			if (id_addDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_ == IntPtr.Zero)
				id_addDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_ = JNIEnv.GetMethodID (class_ref, "addDataListener", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScanner$BarcodeDataListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addDataListener", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScanner$BarcodeDataListener;)V"), __args);
			// Keeps the listener wrapper alive until the Java call has used its handle.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Builds and caches the delegate for an overridden AddStatusListener.
		/// </summary>
		private static Delegate GetAddStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_Handler ()
		{
			if (cb_addStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_ == null)
				cb_addStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_AddStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_));
			return cb_addStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_;
		}

		/// <summary>
		/// Mirrors the data-listener entry point, unwrapping the argument as
		/// IScannerStatusListener_.
		/// </summary>
		private static void n_AddStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IScannerStatusListener_ p0 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IScannerStatusListener_> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddStatusListener (p0);
		}

		/// <summary>
		/// Passes a status listener to the Java addStatusListener; as with data listeners, no
		/// managed-side list is kept.
		/// </summary>
		[Register ("addStatusListener", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScanner$ScannerStatusListener;)V", "GetAddStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_Handler")]
		public virtual unsafe void AddStatusListener (global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IScannerStatusListener_ p0)
		{
			if (id_addStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_ == IntPtr.Zero)
				id_addStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_ = JNIEnv.GetMethodID (class_ref, "addStatusListener", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScanner$ScannerStatusListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addStatusListener", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScanner$ScannerStatusListener;)V"), __args);
			// Keeps the status listener wrapper reachable until the call returns.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Cache pair for the no-argument claim method.
		/// </summary>
		static Delegate cb_claim;
		static IntPtr id_claim;

// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScanner']/method[@name='claim' and count(parameter)=0]"
		[Register ("claim", "()V", "GetClaimHandler")]
		public virtual unsafe void Claim ()
		{
			// This overload takes no arguments, so no JValue buffer is built; the call passes only
			// the handle and the method ID.
			if (id_claim == IntPtr.Zero)
				id_claim = JNIEnv.GetMethodID (class_ref, "claim", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_claim);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "claim", "()V"));
		}

		/// <summary>
		/// Builds and caches the delegate for an overridden Claim().
		/// </summary>
		static Delegate GetClaimHandler ()
		{
			if (cb_claim == null)
				cb_claim = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_Claim));
			return cb_claim;
		}

		/// <summary>
		/// Calls the managed Claim() on the peer, so an override runs instead of the Java method.
		/// </summary>
		static void n_Claim (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Claim ();
		}
		/// <summary>
		/// Kept apart from the no-argument Claim caches, because the two overloads have different
		/// JNI descriptors and so different method IDs.
		/// </summary>
		static Delegate cb_claim_I;
		static IntPtr id_claim_I;

// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScanner']/method[@name='claim' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("claim", "(I)V", "GetClaim_IHandler")]
		public virtual unsafe void Claim (int p0)
		{
			// "(I)V" picks the Java claim overload that takes one int; the descriptor, not the
			// name, separates it from "()V".
			if (id_claim_I == IntPtr.Zero)
				id_claim_I = JNIEnv.GetMethodID (class_ref, "claim", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_claim_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "claim", "(I)V"), __args);
		}

		/// <summary>
		/// Builds and caches the delegate for an overridden Claim(int).
		/// </summary>
		static Delegate GetClaim_IHandler ()
		{
			if (cb_claim_I == null)
				cb_claim_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_Claim_I));
			return cb_claim_I;
		}

		/// <summary>
		/// Forwards the int argument unchanged to the managed Claim overload.
		/// </summary>
		static void n_Claim_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Claim (p0);
		}

		static Delegate cb_close;
		static IntPtr id_close;

// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScanner']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			// Close follows the same lazy-ID and dispatch pattern as Claim, with no arguments.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_close);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
		}

		/// <summary>
		/// Builds and caches the delegate for an overridden Close.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_Close));
			return cb_close;
		}

		/// <summary>
		/// Calls Close on the managed peer so that an override runs.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}

		static Delegate cb_destroy;
		static IntPtr id_destroy;

// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScanner']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			// Calls only the Java destroy method; it does not dispose this managed wrapper or
			// release its handle.
			if (id_destroy == IntPtr.Zero)
				id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_destroy);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "destroy", "()V"));
		}

		/// <summary>
		/// Builds and caches the delegate for an overridden Destroy.
		/// </summary>
		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_Destroy));
			return cb_destroy;
		}

		/// <summary>
		/// Calls Destroy on the managed peer so that an override runs.
		/// </summary>
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Destroy ();
		}
		/// <summary>
		/// Z in these names is the JNI code for a Java boolean parameter.
		/// </summary>
		static Delegate cb_pressSoftwareTrigger_Z;
		static IntPtr id_pressSoftwareTrigger_Z;

// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScanner']/method[@name='pressSoftwareTrigger' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("pressSoftwareTrigger", "(Z)V", "GetPressSoftwareTrigger_ZHandler")]
		public virtual unsafe void PressSoftwareTrigger (bool p0)
		{
			if (id_pressSoftwareTrigger_Z == IntPtr.Zero)
				id_pressSoftwareTrigger_Z = JNIEnv.GetMethodID (class_ref, "pressSoftwareTrigger", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// JValue(bool) passes the flag as a Java boolean, matching the "(Z)V" descriptor.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_pressSoftwareTrigger_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "pressSoftwareTrigger", "(Z)V"), __args);
		}

		/// <summary>
		/// Builds and caches the delegate for an overridden PressSoftwareTrigger; the JNI boolean
		/// arrives as a C# bool.
		/// </summary>
		static Delegate GetPressSoftwareTrigger_ZHandler ()
		{
			if (cb_pressSoftwareTrigger_Z == null)
				cb_pressSoftwareTrigger_Z = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, bool> (n_PressSoftwareTrigger_Z));
			return cb_pressSoftwareTrigger_Z;
		}

		/// <summary>
		/// Passes the bool straight to the managed PressSoftwareTrigger on the peer.
		/// </summary>
		static void n_PressSoftwareTrigger_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PressSoftwareTrigger (p0);
		}

		/// <summary>
		/// Delegate cache for an overridden RemoveDataListener.
		/// </summary>
		static Delegate cb_removeDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_;

		private static Delegate GetRemoveDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_Handler ()
		{
			if (cb_removeDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_ == null)
				cb_removeDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_RemoveDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_));
			return cb_removeDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_;
		}

		/// <summary>
		/// Unwraps the listener argument as IBarcodeDataListener_ and forwards it to the managed
		/// RemoveDataListener.
		/// </summary>
		private static void n_RemoveDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IBarcodeDataListener_ p0 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IBarcodeDataListener_> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveDataListener (p0);
		}
		static IntPtr id_removeDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_;
		/// <summary>
		/// Delegate cache for an overridden RemoveStatusListener.
		/// </summary>
		static Delegate cb_removeStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_;

		private static Delegate GetRemoveStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_Handler ()
		{
			if (cb_removeStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_ == null)
				cb_removeStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_RemoveStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_));
			return cb_removeStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_;
		}

		/// <summary>
		/// Unwraps the status listener argument and forwards it to the managed
		/// RemoveStatusListener.
		/// </summary>
		private static void n_RemoveStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IScannerStatusListener_ p0 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IScannerStatusListener_> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveStatusListener (p0);
		}
		static IntPtr id_removeStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_;

// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScanner']/method[@name='removeDataListener' and count(parameter)=1 and parameter[1][@type='com.ralraria.bhtsdk.barcode.BarcodeScanner.BarcodeDataListener']]"
		[Register ("removeDataListener", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScanner$BarcodeDataListener;)V", "GetRemoveDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_Handler")]
		public virtual unsafe void RemoveDataListener (global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IBarcodeDataListener_ p0)
		{
			// Uses the same descriptor as addDataListener, so Java receives the same kind of
			// handle for a given managed listener.
			if (id_removeDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_ == IntPtr.Zero)
				id_removeDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_ = JNIEnv.GetMethodID (class_ref, "removeDataListener", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScanner$BarcodeDataListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removeDataListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_BarcodeDataListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeDataListener", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScanner$BarcodeDataListener;)V"), __args);
			// Keeps the listener wrapper alive until the remove call has finished with its handle.
			GC.KeepAlive (p0);
		}

// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='BarcodeScanner']/method[@name='removeStatusListener' and count(parameter)=1 and parameter[1][@type='com.ralraria.bhtsdk.barcode.BarcodeScanner.ScannerStatusListener']]"
		[Register ("removeStatusListener", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScanner$ScannerStatusListener;)V", "GetRemoveStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_Handler")]
		public virtual unsafe void RemoveStatusListener (global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IScannerStatusListener_ p0)
		{
			// Lazy lookup of removeStatusListener, kept in its own static field.
			if (id_removeStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_ == IntPtr.Zero)
				id_removeStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_ = JNIEnv.GetMethodID (class_ref, "removeStatusListener", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScanner$ScannerStatusListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removeStatusListener_Lcom_ralraria_bhtsdk_barcode_BarcodeScanner_ScannerStatusListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeStatusListener", "(Lcom/ralraria/bhtsdk/barcode/BarcodeScanner$ScannerStatusListener;)V"), __args);
			// Keeps the status listener wrapper reachable for the length of the call.
			GC.KeepAlive (p0);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/interface[@name='BarcodeScanner.BarcodeDataListener']"
		[Register ("com/ralraria/bhtsdk/barcode/BarcodeScanner$BarcodeDataListener", DoNotGenerateAcw=true)]
		internal class IBarcodeDataListener_Invoker : global::Java.Lang.Object, IBarcodeDataListener_ {

			/// <summary>
			/// Resolved once, in the static initializer, and used only by Validate. It names the
			/// interface, while the per-instance class_ref names the wrapped object's concrete
			/// class.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/BarcodeScanner$BarcodeDataListener");

			/// <summary>
			/// Global reference to the runtime class of the wrapped object. This invoker owns it
			/// and deletes it in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed IBarcodeDataListener_ for a handle; transfer decides whether the
			/// wrapper takes over that reference.
			/// </summary>
			public static IBarcodeDataListener_ GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IBarcodeDataListener_> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor stores the handle. A handle to an object that does
			/// not implement the Java listener interface is rejected with an InvalidCastException
			/// that names its actual class, and no wrapper is built around it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.ralraria.bhtsdk.barcode.BarcodeScanner.BarcodeDataListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference and zeroes the field before base disposal. The
			/// zero check keeps a second Dispose from deleting the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference, which is valid only in the current JNI
			/// frame. It is promoted to a global reference that class_ref can keep, and the local
			/// one is deleted at once so repeated wrapping does not fill the local reference table.
			/// </summary>
			public IBarcodeDataListener_Invoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Names the invoker type itself, since the invoker wraps Java implementations of the
			/// interface.
			/// </summary>
			protected override Type ThresholdType {
				get { return typeof (IBarcodeDataListener_Invoker); }
			}

			/// <summary>
			/// Returns the wrapped object's own class, so method IDs are looked up on the class
			/// that actually implements the listener.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			static Delegate cb_onBarcodeDataReceived_Lcom_ralraria_bhtsdk_barcode_BarcodeDataReceivedEvent_;
			/// <summary>
			/// An instance field, unlike the static IDs of BarcodeScanner_, because it is resolved
			/// against this instance's class_ref, which can differ from one invoker to another.
			/// </summary>
			IntPtr id_onBarcodeDataReceived_Lcom_ralraria_bhtsdk_barcode_BarcodeDataReceivedEvent_;

			/// <summary>
			/// Builds and caches the delegate that the interface method's Register attribute names
			/// for managed implementations.
			/// </summary>
			static Delegate GetOnBarcodeDataReceived_Lcom_ralraria_bhtsdk_barcode_BarcodeDataReceivedEvent_Handler ()
			{
				if (cb_onBarcodeDataReceived_Lcom_ralraria_bhtsdk_barcode_BarcodeDataReceivedEvent_ == null)
					cb_onBarcodeDataReceived_Lcom_ralraria_bhtsdk_barcode_BarcodeDataReceivedEvent_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_OnBarcodeDataReceived_Lcom_ralraria_bhtsdk_barcode_BarcodeDataReceivedEvent_));
				return cb_onBarcodeDataReceived_Lcom_ralraria_bhtsdk_barcode_BarcodeDataReceivedEvent_;
			}

			/// <summary>
			/// Called when Java invokes onBarcodeDataReceived on a listener implemented in managed
			/// code. It unwraps the receiver and the event without taking ownership, then calls the
			/// managed method.
			/// </summary>
			static void n_OnBarcodeDataReceived_Lcom_ralraria_bhtsdk_barcode_BarcodeDataReceivedEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IBarcodeDataListener_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IBarcodeDataListener_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_ p0 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnBarcodeDataReceived (p0);
			}

			/// <summary>
			/// Always calls the Java method virtually, with no ThresholdType check, so the call
			/// reaches the wrapped Java listener's own implementation. The event object is passed
			/// as its handle.
			/// </summary>
			public unsafe void OnBarcodeDataReceived (global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_ p0)
			{
				if (id_onBarcodeDataReceived_Lcom_ralraria_bhtsdk_barcode_BarcodeDataReceivedEvent_ == IntPtr.Zero)
					id_onBarcodeDataReceived_Lcom_ralraria_bhtsdk_barcode_BarcodeDataReceivedEvent_ = JNIEnv.GetMethodID (class_ref, "onBarcodeDataReceived", "(Lcom/ralraria/bhtsdk/barcode/BarcodeDataReceivedEvent;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_onBarcodeDataReceived_Lcom_ralraria_bhtsdk_barcode_BarcodeDataReceivedEvent_, __args);
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/interface[@name='BarcodeScanner.ScannerStatusListener']"
		[Register ("com/ralraria/bhtsdk/barcode/BarcodeScanner$ScannerStatusListener", DoNotGenerateAcw=true)]
		internal class IScannerStatusListener_Invoker : global::Java.Lang.Object, IScannerStatusListener_ {

			/// <summary>
			/// Resolved once for Validate, in the same way as the data-listener invoker, but naming
			/// the status listener interface.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/BarcodeScanner$ScannerStatusListener");

			/// <summary>
			/// Global reference to the wrapped object's concrete class, owned by this invoker and
			/// deleted in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed IScannerStatusListener_ for a handle under the given ownership
			/// transfer.
			/// </summary>
			public static IScannerStatusListener_ GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IScannerStatusListener_> (handle, transfer);
			}

			/// <summary>
			/// Rejects handles whose object does not implement the Java status listener interface
			/// before any wrapper state is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.ralraria.bhtsdk.barcode.BarcodeScanner.ScannerStatusListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference once and zeroes it, then lets the base class
			/// release the wrapped object.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Turns the local class reference into a global one for class_ref and deletes the
			/// local one straight away.
			/// </summary>
			public IScannerStatusListener_Invoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Names this invoker type, so dispatch treats it as the exact bound type.
			/// </summary>
			protected override Type ThresholdType {
				get { return typeof (IScannerStatusListener_Invoker); }
			}

			/// <summary>
			/// Returns the concrete class of the wrapped listener, against which the callback's
			/// method ID is resolved.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			static Delegate cb_onScannerStatusChanged_Lcom_ralraria_bhtsdk_barcode_ScannerStatusChangedEvent_;
			/// <summary>
			/// Per-instance method ID, because it belongs to this instance's concrete class.
			/// </summary>
			IntPtr id_onScannerStatusChanged_Lcom_ralraria_bhtsdk_barcode_ScannerStatusChangedEvent_;

			/// <summary>
			/// Builds and caches the delegate for managed implementations of
			/// onScannerStatusChanged.
			/// </summary>
			static Delegate GetOnScannerStatusChanged_Lcom_ralraria_bhtsdk_barcode_ScannerStatusChangedEvent_Handler ()
			{
				if (cb_onScannerStatusChanged_Lcom_ralraria_bhtsdk_barcode_ScannerStatusChangedEvent_ == null)
					cb_onScannerStatusChanged_Lcom_ralraria_bhtsdk_barcode_ScannerStatusChangedEvent_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_OnScannerStatusChanged_Lcom_ralraria_bhtsdk_barcode_ScannerStatusChangedEvent_));
				return cb_onScannerStatusChanged_Lcom_ralraria_bhtsdk_barcode_ScannerStatusChangedEvent_;
			}

			/// <summary>
			/// Unwraps the receiver and the status event with DoNotTransfer and calls the managed
			/// OnScannerStatusChanged.
			/// </summary>
			static void n_OnScannerStatusChanged_Lcom_ralraria_bhtsdk_barcode_ScannerStatusChangedEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IScannerStatusListener_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_.IScannerStatusListener_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_ p0 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnScannerStatusChanged (p0);
			}

			/// <summary>
			/// Calls the wrapped Java listener virtually, looking up the method ID on its concrete
			/// class the first time it is needed.
			/// </summary>
			public unsafe void OnScannerStatusChanged (global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_ p0)
			{
				if (id_onScannerStatusChanged_Lcom_ralraria_bhtsdk_barcode_ScannerStatusChangedEvent_ == IntPtr.Zero)
					id_onScannerStatusChanged_Lcom_ralraria_bhtsdk_barcode_ScannerStatusChangedEvent_ = JNIEnv.GetMethodID (class_ref, "onScannerStatusChanged", "(Lcom/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_onScannerStatusChanged_Lcom_ralraria_bhtsdk_barcode_ScannerStatusChangedEvent_, __args);
			}

		}
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/interface[@name='BarcodeScanner.BarcodeDataListener']"
		[Register ("com/ralraria/bhtsdk/barcode/BarcodeScanner$BarcodeDataListener", "", "Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_/IBarcodeDataListener_Invoker")]
		public interface IBarcodeDataListener_ : IJavaObject, IDisposable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/interface[@name='BarcodeScanner.BarcodeDataListener']/method[@name='onBarcodeDataReceived' and count(parameter)=1 and parameter[1][@type='com.ralraria.bhtsdk.barcode.BarcodeDataReceivedEvent']]"
			[Register ("onBarcodeDataReceived", "(Lcom/ralraria/bhtsdk/barcode/BarcodeDataReceivedEvent;)V", "GetOnBarcodeDataReceived_Lcom_ralraria_bhtsdk_barcode_BarcodeDataReceivedEvent_Handler:Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_/IBarcodeDataListener_Invoker, bhtsdk_r1000600_v1.00.06")]
			void OnBarcodeDataReceived (global::Com.Ralraria.Bhtsdk.Barcode.BarcodeDataReceivedEvent_ p0);

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/interface[@name='BarcodeScanner.ScannerStatusListener']"
		[Register ("com/ralraria/bhtsdk/barcode/BarcodeScanner$ScannerStatusListener", "", "Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_/IScannerStatusListener_Invoker")]
		public interface IScannerStatusListener_ : IJavaObject, IDisposable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/interface[@name='BarcodeScanner.ScannerStatusListener']/method[@name='onScannerStatusChanged' and count(parameter)=1 and parameter[1][@type='com.ralraria.bhtsdk.barcode.ScannerStatusChangedEvent']]"
			[Register ("onScannerStatusChanged", "(Lcom/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent;)V", "GetOnScannerStatusChanged_Lcom_ralraria_bhtsdk_barcode_ScannerStatusChangedEvent_Handler:Com.Ralraria.Bhtsdk.Barcode.BarcodeScanner_/IScannerStatusListener_Invoker, bhtsdk_r1000600_v1.00.06")]
			void OnScannerStatusChanged (global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_ p0);

		}
	}
}
