/*
 * Binds a Java update class and its nested listener interface so C# can start an update and read
 * the last result, and Java can call back into managed code. GetLastResult and StartSystemUpdate
 * marshal their arguments into a JValue buffer and call the Java method on Handle. The n_ methods
 * and their Get...Handler factories work the other way, when Java calls a method that a managed
 * subclass or listener implements. A Java listener passed into managed code is wrapped by
 * ISystemUpdateListener_Invoker. Callback delegates and most method IDs are cached on first use.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Systemupdate {

	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/systemupdate/SystemUpdate", DoNotGenerateAcw=true)]
	public class SystemUpdate_ : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		static Delegate cb_getLastResult_Landroid_content_Context_;
		static IntPtr id_getLastResult_Landroid_content_Context_;
		/// <summary>
		/// Callback delegates live in static fields so they stay reachable while Java holds their
		/// native entry points.
		/// </summary>
		static Delegate cb_startSystemUpdate_Landroid_content_Context_Lcom_ralraria_bhtsdk_systemupdate_SystemUpdate_SystemUpdateListener_Ljava_lang_String_ZZ;
		static IntPtr id_startSystemUpdate_Landroid_content_Context_Lcom_ralraria_bhtsdk_systemupdate_SystemUpdate_SystemUpdateListener_Ljava_lang_String_ZZ;

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/ralraria/bhtsdk/systemupdate/SystemUpdate", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (SystemUpdate_); }
		}

		/// <summary>
		/// Used when a Java object already exists and only a managed wrapper for it is needed.
		/// </summary>
		protected SystemUpdate_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public SystemUpdate_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound to this instance, so no
			// second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass is created through the Java type looked up from GetType, so
			// Java-side calls reach the subclass. The handle is set between StartCreateInstance
			// and FinishCreateInstance so the managed peer is bound before the Java constructor
			// body runs.
			if (GetType () != typeof (SystemUpdate_)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", Array.Empty<JValue> ());
				return;
			}

			// For an exact SystemUpdate_, the no-argument Java constructor is called, and its
			// method ID is cached after the first construction.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, Array.Empty<JValue> ());
		}

		static Delegate GetGetLastResult_Landroid_content_Context_Handler ()
		{
			if (cb_getLastResult_Landroid_content_Context_ == null)
				cb_getLastResult_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetLastResult_Landroid_content_Context_);
			return cb_getLastResult_Landroid_content_Context_;
		}

		/// <summary>
		/// Java-to-managed bridge for getLastResult: wraps the Java this and the context without
		/// taking ownership, runs the managed GetLastResult (including any override) and returns
		/// its result as a new local reference.
		/// </summary>
		static IntPtr n_GetLastResult_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var self = global::Java.Lang.Object.GetObject<SystemUpdate_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (self.GetLastResult (context));
		}

		[Register ("getLastResult", "(Landroid/content/Context;)Lcom/ralraria/bhtsdk/systemupdate/SystemUpdateResult;", "GetGetLastResult_Landroid_content_Context_Handler")]
		public virtual unsafe SystemUpdateResult_ GetLastResult (global::Android.Content.Context p0)
		{
			const string signature = "(Landroid/content/Context;)Lcom/ralraria/bhtsdk/systemupdate/SystemUpdateResult;";
			if (id_getLastResult_Landroid_content_Context_ == IntPtr.Zero)
				id_getLastResult_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "getLastResult", signature);

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);

			IntPtr resultHandle;
			// Only an exact SystemUpdate_ makes a virtual call; a managed subclass calls the Java
			// implementation non-virtually so it does not re-enter its own override.
			if (GetType () == ThresholdType)
				resultHandle = JNIEnv.CallObjectMethod (Handle, id_getLastResult_Landroid_content_Context_, args);
			else
				resultHandle = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLastResult", signature), args);

			var result = global::Java.Lang.Object.GetObject<SystemUpdateResult_> (resultHandle, JniHandleOwnership.TransferLocalRef);
			// Keeps the context wrapper reachable until the Java call has returned, so its handle
			// cannot be released while Java is still using it.
			GC.KeepAlive (p0);
			return result;
		}

		static Delegate GetStartSystemUpdate_Landroid_content_Context_Lcom_ralraria_bhtsdk_systemupdate_SystemUpdate_SystemUpdateListener_Ljava_lang_String_ZZHandler ()
		{
			if (cb_startSystemUpdate_Landroid_content_Context_Lcom_ralraria_bhtsdk_systemupdate_SystemUpdate_SystemUpdateListener_Ljava_lang_String_ZZ == null)
				cb_startSystemUpdate_Landroid_content_Context_Lcom_ralraria_bhtsdk_systemupdate_SystemUpdate_SystemUpdateListener_Ljava_lang_String_ZZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool, bool>) n_StartSystemUpdate_Landroid_content_Context_Lcom_ralraria_bhtsdk_systemupdate_SystemUpdate_SystemUpdateListener_Ljava_lang_String_ZZ);
			return cb_startSystemUpdate_Landroid_content_Context_Lcom_ralraria_bhtsdk_systemupdate_SystemUpdate_SystemUpdateListener_Ljava_lang_String_ZZ;
		}

		/// <summary>
		/// Rebuilds managed arguments from the JNI ones. Context and listener are wrapped without
		/// taking ownership, and a Java listener becomes an ISystemUpdateListener_Invoker. The
		/// string is copied, and the two booleans pass through unchanged.
		/// </summary>
		static void n_StartSystemUpdate_Landroid_content_Context_Lcom_ralraria_bhtsdk_systemupdate_SystemUpdate_SystemUpdateListener_Ljava_lang_String_ZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3, bool p4)
		{
			var self = global::Java.Lang.Object.GetObject<SystemUpdate_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			var listener = global::Java.Lang.Object.GetObject<ISystemUpdateListener_> (native_p1, JniHandleOwnership.DoNotTransfer);
			string text = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			self.StartSystemUpdate (context, listener, text, p3, p4);
		}

		[Register ("startSystemUpdate", "(Landroid/content/Context;Lcom/ralraria/bhtsdk/systemupdate/SystemUpdate$SystemUpdateListener;Ljava/lang/String;ZZ)V", "GetStartSystemUpdate_Landroid_content_Context_Lcom_ralraria_bhtsdk_systemupdate_SystemUpdate_SystemUpdateListener_Ljava_lang_String_ZZHandler")]
		public virtual unsafe void StartSystemUpdate (global::Android.Content.Context p0, ISystemUpdateListener_ p1, string p2, bool p3, bool p4)
		{
			const string signature = "(Landroid/content/Context;Lcom/ralraria/bhtsdk/systemupdate/SystemUpdate$SystemUpdateListener;Ljava/lang/String;ZZ)V";
			if (id_startSystemUpdate_Landroid_content_Context_Lcom_ralraria_bhtsdk_systemupdate_SystemUpdate_SystemUpdateListener_Ljava_lang_String_ZZ == IntPtr.Zero)
				id_startSystemUpdate_Landroid_content_Context_Lcom_ralraria_bhtsdk_systemupdate_SystemUpdate_SystemUpdateListener_Ljava_lang_String_ZZ = JNIEnv.GetMethodID (class_ref, "startSystemUpdate", signature);

			// Local reference to the Java copy of p2, deleted in the finally block; the early
			// return after the virtual call still runs that cleanup.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// Arguments follow the order of the JNI signature: context, listener, string, then
				// the two booleans.
				JValue* args = stackalloc JValue [5];
				args [0] = new JValue (p0);
				args [1] = new JValue (p1);
				args [2] = new JValue (native_p2);
				args [3] = new JValue (p3);
				args [4] = new JValue (p4);

				if (GetType () == ThresholdType) {
					JNIEnv.CallVoidMethod (Handle, id_startSystemUpdate_Landroid_content_Context_Lcom_ralraria_bhtsdk_systemupdate_SystemUpdate_SystemUpdateListener_Ljava_lang_String_ZZ, args);
					return;
				}
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startSystemUpdate", signature), args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
				// Keeps p0 and p1 reachable until Java has finished with their handles.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Wraps a listener implemented in Java, so a call from C# is forwarded to that object's
		/// onSystemUpdateCompleted.
		/// </summary>
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/systemupdate/SystemUpdate$SystemUpdateListener", DoNotGenerateAcw=true)]
		internal class ISystemUpdateListener_Invoker : global::Java.Lang.Object, ISystemUpdateListener_ {

			/// <summary>
			/// Interface class looked up once when the type is initialized and used only by
			/// Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/ralraria/bhtsdk/systemupdate/SystemUpdate$SystemUpdateListener");

			/// <summary>
			/// Global reference to the wrapped object's own runtime class, so method IDs resolve
			/// against the concrete implementation; Dispose releases it.
			/// </summary>
			IntPtr class_ref;
			static Delegate cb_onSystemUpdateCompleted;
			/// <summary>
			/// Kept per instance because each wrapped object may have a different concrete class.
			/// </summary>
			IntPtr id_onSystemUpdateCompleted;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (ISystemUpdateListener_Invoker); }
			}

			public static ISystemUpdateListener_ GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ISystemUpdateListener_> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects a handle whose object does not implement the Java listener interface
				// before the base constructor adopts it, naming both types in the
				// InvalidCastException.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.ralraria.bhtsdk.systemupdate.SystemUpdate.SystemUpdateListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes the global class reference once and zeroes it, so a repeated Dispose
				// does not delete it again.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public ISystemUpdateListener_Invoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference. It is promoted to a global one that
				// outlives the current JNI frame, and the local one is deleted right away.
				IntPtr localRef = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (localRef);
				JNIEnv.DeleteLocalRef (localRef);
			}

			static Delegate GetOnSystemUpdateCompletedHandler ()
			{
				if (cb_onSystemUpdateCompleted == null)
					cb_onSystemUpdateCompleted = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnSystemUpdateCompleted);
				return cb_onSystemUpdateCompleted;
			}

			/// <summary>
			/// Runs when Java calls onSystemUpdateCompleted on an object backed by a managed
			/// ISystemUpdateListener_ implementation; the peer is found without taking ownership of
			/// the Java this.
			/// </summary>
			static void n_OnSystemUpdateCompleted (IntPtr jnienv, IntPtr native__this)
			{
				var self = global::Java.Lang.Object.GetObject<ISystemUpdateListener_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				self.OnSystemUpdateCompleted ();
			}

			public void OnSystemUpdateCompleted ()
			{
				// Resolved on the first call against this object's class_ref and reused for later
				// calls.
				if (id_onSystemUpdateCompleted == IntPtr.Zero)
					id_onSystemUpdateCompleted = JNIEnv.GetMethodID (class_ref, "onSystemUpdateCompleted", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onSystemUpdateCompleted);
			}
		}

		/// <summary>
		/// Names ISystemUpdateListener_Invoker as the wrapper type used when a Java listener enters
		/// managed code.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/systemupdate/SystemUpdate$SystemUpdateListener", "", "Com.Ralraria.Bhtsdk.Systemupdate.SystemUpdate_/ISystemUpdateListener_Invoker")]
		public interface ISystemUpdateListener_ : IJavaObject, IDisposable {

			/// <summary>
			/// The connector names the handler factory and its declaring type, through which Java
			/// calls reach a managed implementation.
			/// </summary>
			[Register ("onSystemUpdateCompleted", "()V", "GetOnSystemUpdateCompletedHandler:Com.Ralraria.Bhtsdk.Systemupdate.SystemUpdate_/ISystemUpdateListener_Invoker, bhtsdk_r1000600_v1.00.06")]
			void OnSystemUpdateCompleted ();
		}
	}
}
