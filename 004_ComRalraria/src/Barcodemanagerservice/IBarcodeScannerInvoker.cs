/*
 * Exposes a Java object implementing the barcode scanner interface as a managed IBarcodeScanner by
 * forwarding each member over JNI. The constructor checks the handle's class and keeps a global
 * reference to the object's runtime class. Each wrapper method looks up its Java method ID against
 * that class once, packs its arguments into JValue slots, calls through JNIEnv, and passes the int
 * or object result back unchanged. Static n_ methods go the other way: they take a JNI environment
 * and a receiver handle, find the managed peer, and invoke the managed member. Dispose releases
 * the class reference.
 */
using System;
using System.Collections;
using Android.Runtime;


namespace Com.Ralraria.Barcodemanagerservice
{
	/// <java-name>com/ralraria/barcodemanagerservice/IBarcodeScanner</java-name>
	[global::Android.Runtime.Register ("com/ralraria/barcodemanagerservice/IBarcodeScanner", DoNotGenerateAcw=true)]
	internal class IBarcodeScannerInvoker : global::Java.Lang.Object, global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner {

		/// <summary>
		/// Looked up once per process when the type is first used. Validate uses it to check that
		/// an incoming handle implements the interface. It is separate from the per-instance
		/// class_ref, which is the object's concrete runtime class.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/ralraria/barcodemanagerservice/IBarcodeScanner");

		/// <summary>
		/// Global reference to the wrapped object's runtime class. It is set in the constructor and
		/// released in Dispose. Every GetMethodID call below resolves against it, so it must be
		/// non-zero before any wrapper method runs.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Gives the Java.Lang.Object base the per-instance runtime class instead of the static
		/// interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Tells the base class which managed type this wrapper stands for.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IBarcodeScannerInvoker); }
		}

		/// <summary>
		/// Returns the managed peer for a raw handle. The transfer argument decides whether the
		/// peer takes ownership of the JNI reference.
		/// </summary>
		public static global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base call, before the base class keeps the handle. A
		/// handle whose object is not an instance of the interface is rejected with
		/// InvalidCastException, and the message names the object's actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ralraria.barcodemanagerservice.IBarcodeScanner"));
			return handle;
		}

		/// <summary>
		/// The class reference is deleted before base.Dispose. Zeroing it afterwards means a second
		/// Dispose does not delete the same global reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference that is valid only within the current JNI
		/// frame. It is promoted to a global reference so later method lookups on other calls can
		/// still use it, and the local one is then freed at once.
		/// </summary>
		public IBarcodeScannerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed direction of getScannerType. It is created
		/// lazily by the handler getter and shared by all instances.
		/// </summary>
		static Delegate cb_getScannerType;
#pragma warning disable 0169
		/// <summary>
		/// Creates the native-callable wrapper only on the first request and hands back the same
		/// delegate afterwards. Nothing inside this class calls it.
		/// </summary>
		static Delegate GetGetScannerTypeHandler ()
		{
			if (cb_getScannerType == null)
				cb_getScannerType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetScannerType);
			return cb_getScannerType;
		}

		/// <summary>
		/// Resolves the managed object behind the Java receiver without taking ownership of the
		/// handle, then returns its ScannerType. Java keeps ownership of the reference it passed
		/// in.
		/// </summary>
		static int n_GetScannerType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ScannerType;
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero means the method ID has not been looked up yet. The ID is cached per instance
		/// because it is resolved against this instance's class_ref.
		/// </summary>
		IntPtr id_getScannerType;
		public int ScannerType {
			get {
				// The JNI signature "()I" is a no-argument method returning a Java int, read here
				// with CallIntMethod.
				if (id_getScannerType == IntPtr.Zero)
					id_getScannerType = JNIEnv.GetMethodID (class_ref, "getScannerType", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getScannerType);
			}
		}

		/// <summary>
		/// Delegate cache for addDataListener callbacks from Java. It follows the same lazy pattern
		/// as cb_getScannerType.
		/// </summary>
		static Delegate cb_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
#pragma warning disable 0169
		static Delegate GetAddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler ()
		{
			if (cb_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ == null)
				cb_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_AddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_);
			return cb_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
		}

		/// <summary>
		/// Both the receiver and the listener handle are wrapped with DoNotTransfer, so neither
		/// Java reference is freed by the managed wrappers. The int result from the managed
		/// implementation goes back to Java unchanged.
		/// </summary>
		static int n_AddDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener p1 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.AddDataListener (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID for addDataListener(long, IBarcodeDataListener), filled on the
		/// first call.
		/// </summary>
		IntPtr id_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
		public unsafe int AddDataListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener p1)
		{
			if (id_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ == IntPtr.Zero)
				id_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ = JNIEnv.GetMethodID (class_ref, "addDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I");
			// Two JValue slots on the stack, in the order the signature lists them: J (a Java
			// long) and then the listener object. The listener is passed through its existing Java
			// handle, so no local reference is created here and none needs deleting.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_addDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_, __args);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for addStatusListener callbacks. It works the same way as the
		/// data-listener pair above, except for the listener type.
		/// </summary>
		static Delegate cb_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
#pragma warning disable 0169
		static Delegate GetAddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler ()
		{
			if (cb_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ == null)
				cb_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_AddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_);
			return cb_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
		}

		/// <summary>
		/// Wraps the receiver and the status listener without ownership and forwards to the managed
		/// AddStatusListener.
		/// </summary>
		static int n_AddStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener p1 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.AddStatusListener (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
		/// <summary>
		/// Forwards to Java addStatusListener with a long and an IScannerStatusListener, and
		/// returns Java's int result as is.
		/// </summary>
		public unsafe int AddStatusListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener p1)
		{
			if (id_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ == IntPtr.Zero)
				id_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ = JNIEnv.GetMethodID (class_ref, "addStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_addStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_, __args);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for claim callbacks from Java, whose second argument is a java.util.Map.
		/// </summary>
		static Delegate cb_claim_JLjava_util_Map_;
#pragma warning disable 0169
		static Delegate GetClaim_JLjava_util_Map_Handler ()
		{
			if (cb_claim_JLjava_util_Map_ == null)
				cb_claim_JLjava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_Claim_JLjava_util_Map_);
			return cb_claim_JLjava_util_Map_;
		}

		/// <summary>
		/// The incoming Map handle is exposed as an IDictionary view without taking ownership, so
		/// Java keeps control of the map it passed.
		/// </summary>
		static int n_Claim_JLjava_util_Map_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.IDictionary p1 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Claim (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_claim_JLjava_util_Map_;
		/// <summary>
		/// Converts the dictionary to a Java Map before the call, because JNI accepts only Java
		/// references.
		/// </summary>
		public unsafe int Claim (long p0, global::System.Collections.IDictionary p1)
		{
			if (id_claim_JLjava_util_Map_ == IntPtr.Zero)
				id_claim_JLjava_util_Map_ = JNIEnv.GetMethodID (class_ref, "claim", "(JLjava/util/Map;)I");
			// ToLocalJniHandle produces a new local reference that this method owns. It is deleted
			// right after CallIntMethod. Leaving it would use up a slot in the JNI local reference
			// table on every call.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			int __ret = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_claim_JLjava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for close callbacks, whose only argument is a long.
		/// </summary>
		static Delegate cb_close_J;
#pragma warning disable 0169
		static Delegate GetClose_JHandler ()
		{
			if (cb_close_J == null)
				cb_close_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int>) n_Close_J);
			return cb_close_J;
		}

		/// <summary>
		/// Forwards a Java close(long) call to the managed implementation and returns its int.
		/// </summary>
		static int n_Close_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Close (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_close_J;
		/// <summary>
		/// Signature "(J)I": one Java long in, a Java int out. It is the only wrapper here with a
		/// single primitive argument.
		/// </summary>
		public unsafe int Close (long p0)
		{
			if (id_close_J == IntPtr.Zero)
				id_close_J = JNIEnv.GetMethodID (class_ref, "close", "(J)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			int __ret = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_close_J, __args);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for getFirmwareVersion callbacks, which take a long, a boolean and a
		/// String array.
		/// </summary>
		static Delegate cb_getFirmwareVersion_JZarrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetFirmwareVersion_JZarrayLjava_lang_String_Handler ()
		{
			if (cb_getFirmwareVersion_JZarrayLjava_lang_String_ == null)
				cb_getFirmwareVersion_JZarrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool, IntPtr, int>) n_GetFirmwareVersion_JZarrayLjava_lang_String_);
			return cb_getFirmwareVersion_JZarrayLjava_lang_String_;
		}

		/// <summary>
		/// Copies the Java String array into a new managed array, runs the managed implementation,
		/// then copies the managed array back into the Java array. Any elements the implementation
		/// writes therefore reach the Java caller. A null array handle gives a null p2, and the
		/// copy-back is skipped.
		/// </summary>
		static int n_GetFirmwareVersion_JZarrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, long p0, bool p1, IntPtr native_p2)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p2 = (string[]) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (string));
			int __ret = __this.GetFirmwareVersion (p0, p1, p2);
			if (p2 != null)
				JNIEnv.CopyArray (p2, native_p2);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getFirmwareVersion_JZarrayLjava_lang_String_;
		/// <summary>
		/// p2 works as an in/out buffer. NewArray builds a Java array from its current contents,
		/// and after the call CopyArray writes Java's contents back into p2. For example, if the
		/// Java method stores a string in element 0 of a one-element array, p2[0] holds that string
		/// when this returns.
		/// </summary>
		public unsafe int GetFirmwareVersion (long p0, bool p1, string[] p2)
		{
			if (id_getFirmwareVersion_JZarrayLjava_lang_String_ == IntPtr.Zero)
				id_getFirmwareVersion_JZarrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFirmwareVersion", "(JZ[Ljava/lang/String;)I");
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			int __ret = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getFirmwareVersion_JZarrayLjava_lang_String_, __args);
			// The copy-back and the local reference deletion both depend on p2 being non-null.
			// With a null p2 there are no managed elements to update.
			if (p2 != null) {
				JNIEnv.CopyArray (native_p2, p2);
				JNIEnv.DeleteLocalRef (native_p2);
			}
			return __ret;
		}

		/// <summary>
		/// Delegate cache for getGlobalSettings callbacks, which take a single java.util.Map.
		/// </summary>
		static Delegate cb_getGlobalSettings_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetGetGlobalSettings_Ljava_util_Map_Handler ()
		{
			if (cb_getGlobalSettings_Ljava_util_Map_ == null)
				cb_getGlobalSettings_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetGlobalSettings_Ljava_util_Map_);
			return cb_getGlobalSettings_Ljava_util_Map_;
		}

		/// <summary>
		/// Wraps the Java map without ownership and passes it to the managed GetGlobalSettings.
		/// Entries the implementation adds through the IDictionary view go to that map.
		/// </summary>
		static int n_GetGlobalSettings_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.IDictionary p0 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetGlobalSettings (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getGlobalSettings_Ljava_util_Map_;
		/// <summary>
		/// The dictionary is converted to a local Java Map handle for the call and freed
		/// afterwards. Entries Java puts into that map are not copied back into p0 here, unlike the
		/// array handling in GetFirmwareVersion.
		/// </summary>
		public unsafe int GetGlobalSettings (global::System.Collections.IDictionary p0)
		{
			if (id_getGlobalSettings_Ljava_util_Map_ == IntPtr.Zero)
				id_getGlobalSettings_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "getGlobalSettings", "(Ljava/util/Map;)I");
			// A new local reference owned by this method. DeleteLocalRef after the call keeps the
			// local table from growing.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			int __ret = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getGlobalSettings_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for pressSoftwareTrigger callbacks taking a long and a boolean.
		/// </summary>
		static Delegate cb_pressSoftwareTrigger_JZ;
#pragma warning disable 0169
		static Delegate GetPressSoftwareTrigger_JZHandler ()
		{
			if (cb_pressSoftwareTrigger_JZ == null)
				cb_pressSoftwareTrigger_JZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool, int>) n_PressSoftwareTrigger_JZ);
			return cb_pressSoftwareTrigger_JZ;
		}

		/// <summary>
		/// Forwards Java's pressSoftwareTrigger(long, boolean) to the managed implementation and
		/// returns its int.
		/// </summary>
		static int n_PressSoftwareTrigger_JZ (IntPtr jnienv, IntPtr native__this, long p0, bool p1)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.PressSoftwareTrigger (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_pressSoftwareTrigger_JZ;
		/// <summary>
		/// Signature "(JZ)I": Java long and boolean in, int out. Both values are primitives, so no
		/// references need freeing after the call.
		/// </summary>
		public unsafe int PressSoftwareTrigger (long p0, bool p1)
		{
			if (id_pressSoftwareTrigger_JZ == IntPtr.Zero)
				id_pressSoftwareTrigger_JZ = JNIEnv.GetMethodID (class_ref, "pressSoftwareTrigger", "(JZ)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_pressSoftwareTrigger_JZ, __args);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for removeDataListener callbacks. It mirrors the addDataListener pair.
		/// </summary>
		static Delegate cb_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
#pragma warning disable 0169
		static Delegate GetRemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_Handler ()
		{
			if (cb_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ == null)
				cb_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_RemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_);
			return cb_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
		}

		/// <summary>
		/// Wraps receiver and listener with DoNotTransfer and calls the managed RemoveDataListener.
		/// </summary>
		static int n_RemoveDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener p1 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.RemoveDataListener (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_;
		/// <summary>
		/// Passes the listener by its existing Java handle, the same way AddDataListener does.
		/// </summary>
		public unsafe int RemoveDataListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IBarcodeDataListener p1)
		{
			if (id_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ == IntPtr.Zero)
				id_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_ = JNIEnv.GetMethodID (class_ref, "removeDataListener", "(JLcom/ralraria/barcodemanagerservice/IBarcodeDataListener;)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_removeDataListener_JLcom_ralraria_barcodemanagerservice_IBarcodeDataListener_, __args);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for removeStatusListener callbacks. It mirrors the addStatusListener
		/// pair.
		/// </summary>
		static Delegate cb_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
#pragma warning disable 0169
		static Delegate GetRemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_Handler ()
		{
			if (cb_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ == null)
				cb_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, int>) n_RemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_);
			return cb_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
		}

		/// <summary>
		/// Wraps receiver and status listener without ownership and calls the managed
		/// RemoveStatusListener.
		/// </summary>
		static int n_RemoveStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener p1 = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.RemoveStatusListener (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_;
		/// <summary>
		/// Forwards to Java removeStatusListener with the same argument layout as
		/// AddStatusListener.
		/// </summary>
		public unsafe int RemoveStatusListener (long p0, global::Com.Ralraria.Barcodemanagerservice.IScannerStatusListener p1)
		{
			if (id_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ == IntPtr.Zero)
				id_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_ = JNIEnv.GetMethodID (class_ref, "removeStatusListener", "(JLcom/ralraria/barcodemanagerservice/IScannerStatusListener;)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_removeStatusListener_JLcom_ralraria_barcodemanagerservice_IScannerStatusListener_, __args);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for setGlobalSettings callbacks taking a java.util.Map.
		/// </summary>
		static Delegate cb_setGlobalSettings_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetGlobalSettings_Ljava_util_Map_Handler ()
		{
			if (cb_setGlobalSettings_Ljava_util_Map_ == null)
				cb_setGlobalSettings_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_SetGlobalSettings_Ljava_util_Map_);
			return cb_setGlobalSettings_Ljava_util_Map_;
		}

		/// <summary>
		/// Presents the Java map to the managed SetGlobalSettings as an IDictionary without taking
		/// ownership of the handle.
		/// </summary>
		static int n_SetGlobalSettings_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.IDictionary p0 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.SetGlobalSettings (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setGlobalSettings_Ljava_util_Map_;
		/// <summary>
		/// Converts the dictionary to a Java Map, makes the call, then frees the local reference.
		/// The ordering matches GetGlobalSettings.
		/// </summary>
		public unsafe int SetGlobalSettings (global::System.Collections.IDictionary p0)
		{
			if (id_setGlobalSettings_Ljava_util_Map_ == IntPtr.Zero)
				id_setGlobalSettings_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setGlobalSettings", "(Ljava/util/Map;)I");
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			int __ret = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_setGlobalSettings_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for asBinder callbacks, the only member here that returns an object.
		/// </summary>
		static Delegate cb_asBinder;
#pragma warning disable 0169
		static Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBinder);
			return cb_asBinder;
		}

		/// <summary>
		/// The managed IBinder is turned into a new local JNI reference for the Java caller.
		/// Returning a local reference from a native callback hands it to the JNI frame of that
		/// call.
		/// </summary>
		static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Barcodemanagerservice.IBarcodeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}
#pragma warning restore 0169

		IntPtr id_asBinder;
		/// <summary>
		/// Signature "()Landroid/os/IBinder;" returns an object. CallObjectMethod yields a local
		/// reference, and TransferLocalRef makes the returned wrapper its owner, so it is not
		/// deleted here.
		/// </summary>
		public global::Android.OS.IBinder AsBinder ()
		{
			if (id_asBinder == IntPtr.Zero)
				id_asBinder = JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
			return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_asBinder), JniHandleOwnership.TransferLocalRef);
		}
	}

}
