/*
 * Exposes a Java scanner-status event object and its nested Java enum to C# through JNI. Each
 * property getter looks up a JNI method ID once, caches it in a static field, and calls the Java
 * getter on this object's handle. The n_ callbacks and their Get…Handler factories run the other
 * way, letting Java invoke the C# getters, including overrides in C# subclasses. The nested enum
 * reads its constants from Java static fields and forwards ValueOf and Values to the enum's static
 * Java methods. Each type keeps its own cached class handle, which its method and field lookups
 * share.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Barcode {
	/// <summary>
	/// <para>This class contains information about the status of the scanner device associated with a specific BarcodeScanner instance.  </para></summary>
	/// <java-name>com/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent</java-name>
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent", DoNotGenerateAcw=true)]
	public partial class ScannerStatusChangedEvent_ : global::Java.Lang.Object {

		/// <summary>
		/// Zero until the first class_ref access; FindClass fills it through the ref parameter and
		/// later calls reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup in the outer class resolves against this handle, so the Java
		/// class is found once and then shared.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base class uses ThresholdClass and ThresholdType to mark where the Java class ends
		/// and C# subclasses begin; the getters below compare GetType() against ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScannerStatusChangedEvent_); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes over the
		/// handle or only borrows it.
		/// </summary>
		protected ScannerStatusChangedEvent_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once and reused; the Register attribute on OwnerId names GetGetOwnerIdHandler as
		/// the factory, so Java-side calls to getOwnerId reach n_GetOwnerId.
		/// </summary>
		static Delegate cb_getOwnerId;
#pragma warning disable 0169
		static Delegate GetGetOwnerIdHandler ()
		{
			if (cb_getOwnerId == null)
				cb_getOwnerId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetOwnerId);
			return cb_getOwnerId;
		}

		/// <summary>
		/// Entry point from Java: finds the C# wrapper for native__this without taking ownership of
		/// the handle, then reads OwnerId, which runs a C# override if a subclass has one.
		/// </summary>
		static long n_GetOwnerId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OwnerId;
		}
#pragma warning restore 0169

		static IntPtr id_getOwnerId;
		/// <summary>
		/// <para>Gets the id of a BarcodeScanner instance which issued this event. </para>
		/// </summary>
		/// <returns>
		/// <para>the id of a BarcodeScanner instance which issued this event. </para>
		/// </returns>
		/// <java-name>getOwnerId</java-name>
		public virtual long OwnerId {
			[global::Android.Runtime.Register ("getOwnerId", "()J", "GetGetOwnerIdHandler")]
			get {
				// A zero ID means not yet looked up; after the first call every instance shares
				// the cached ID.
				if (id_getOwnerId == IntPtr.Zero)
					id_getOwnerId = JNIEnv.GetMethodID (class_ref, "getOwnerId", "()J");
				// An exact instance of this class makes a normal virtual call. A C# subclass
				// instead makes a nonvirtual call on ThresholdClass, so the call reaches this Java
				// class's own getOwnerId rather than dispatching back into the subclass override.
				// That override would otherwise be re-entered.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod (((global::Java.Lang.Object) this).Handle, id_getOwnerId);
				else
					return JNIEnv.CallNonvirtualLongMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOwnerId", "()J"));
			}
		}

		static Delegate cb_getOwnerPriority;
#pragma warning disable 0169
		static Delegate GetGetOwnerPriorityHandler ()
		{
			if (cb_getOwnerPriority == null)
				cb_getOwnerPriority = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOwnerPriority);
			return cb_getOwnerPriority;
		}

		/// <summary>
		/// Same bridge as n_GetOwnerId, returning the Java int priority unchanged.
		/// </summary>
		static int n_GetOwnerPriority (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OwnerPriority;
		}
#pragma warning restore 0169

		static IntPtr id_getOwnerPriority;
		/// <summary>
		/// <para>Gets the priority  associated with the owner of a BarcodeScanner instance which issued this event. </para>
		/// </summary>
		/// <returns>
		/// <para>the priority associated with the owner of a BarcodeScanner instance which issued this event. </para>
		/// </returns>
		/// <java-name>getOwnerPriority</java-name>
		public virtual int OwnerPriority {
			[global::Android.Runtime.Register ("getOwnerPriority", "()I", "GetGetOwnerPriorityHandler")]
			get {
				if (id_getOwnerPriority == IntPtr.Zero)
					id_getOwnerPriority = JNIEnv.GetMethodID (class_ref, "getOwnerPriority", "()I");
				// Same virtual versus nonvirtual choice as OwnerId, using the int-returning JNI
				// calls.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getOwnerPriority);
				else
					return JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOwnerPriority", "()I"));
			}
		}

		static Delegate cb_getStatus;
#pragma warning disable 0169
		static Delegate GetGetStatusHandler ()
		{
			if (cb_getStatus == null)
				cb_getStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStatus);
			return cb_getStatus;
		}

		/// <summary>
		/// The enum wrapper goes back to Java as a new local reference, which Java then owns.
		/// </summary>
		static IntPtr n_GetStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_ __this = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Status);
		}
#pragma warning restore 0169

		static IntPtr id_getStatus;
		/// <summary>
		/// <para>Gets the status of the BarcodeScanner instance which issued this event.</para>
		/// </summary>
		/// <returns>
		/// <para>the status of the BarcodeScanner instance which issued this event.</para>
		/// </returns>
		/// <java-name>getStatus</java-name>
		public virtual global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_ Status {
			[global::Android.Runtime.Register ("getStatus", "()Lcom/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus;", "GetGetStatusHandler")]
			get {
				if (id_getStatus == IntPtr.Zero)
					id_getStatus = JNIEnv.GetMethodID (class_ref, "getStatus", "()Lcom/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus;");
				// CallObjectMethod returns a local reference, and TransferLocalRef hands it to the
				// resulting wrapper so the wrapper is responsible for releasing it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getStatus), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStatus", "()Lcom/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>com/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus</java-name>
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus", DoNotGenerateAcw=true)]
		public sealed partial class ScannerStatus_ : global::Java.Lang.Enum {

			/// <summary>
			/// Cached JNI field ID for the Java enum constant; it is looked up once against the
			/// nested class_ref.
			/// </summary>
			static IntPtr CLAIMED_jfieldId;
			/// <summary>
			/// <para>Represents that the scanner is claimed.</para>
			/// </summary>
			[Register ("CLAIMED")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_ Claimed {
				// Each access reads the Java static field again and wraps the returned local
				// reference.
				get {
					if (CLAIMED_jfieldId == IntPtr.Zero)
						CLAIMED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLAIMED", "Lcom/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_> (JNIEnv.GetStaticObjectField (class_ref, CLAIMED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CLOSED_jfieldId;
			/// <summary>
			/// <para>Represents that the scanner is closed or not available for use.</para>
			/// </summary>
			[Register ("CLOSED")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_ Closed {
				// Same lazy field-ID pattern as Claimed, for the CLOSED constant.
				get {
					if (CLOSED_jfieldId == IntPtr.Zero)
						CLOSED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLOSED", "Lcom/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_> (JNIEnv.GetStaticObjectField (class_ref, CLOSED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr UNKNOWN_jfieldId;
			/// <summary>
			/// <para>Represents that the scanner is in an unknown state.</para>
			/// </summary>
			[Register ("UNKNOWN")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_ Unknown {
				// Same lazy field-ID pattern as Claimed, for the UNKNOWN constant.
				get {
					if (UNKNOWN_jfieldId == IntPtr.Zero)
						UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_> (JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The nested enum keeps its own class handle; inside ScannerStatus_, class_ref refers
			/// to this member and not to the outer event class's.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus", ref java_class_handle);
				}
			}

			/// <summary>
			/// The enum's threshold points at the nested Java class, so base-class dispatch treats
			/// ScannerStatus_ as the boundary type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ScannerStatusChangedEvent_.ScannerStatus_); }
			}

			/// <summary>
			/// Internal, so only binding code wraps raw references into enum values; callers obtain
			/// values through the static properties, ValueOf or Values.
			/// </summary>
			internal ScannerStatus_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached static method ID for the enum's valueOf, filled on the first ValueOf call.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='ScannerStatusChangedEvent.ScannerStatus']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_ ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus;");
				// NewString creates a local Java string reference. The finally block deletes it
				// even when the Java call throws, for example because valueOf finds no constant
				// with that name.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// The single string argument is passed in a one-element JValue array on the
					// stack, which lives only for this call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.barcode']/class[@name='ScannerStatusChangedEvent.ScannerStatus']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus;", "")]
			public static global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_[] Values ()
			{
				// Cached static method ID for values, looked up on first use.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/barcode/ScannerStatusChangedEvent$ScannerStatus;");
				// The Java method returns an array of the enum constants in declaration order.
				// GetArray takes over that local reference and converts each element into a C#
				// ScannerStatus_ wrapper.
				return (global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ralraria.Bhtsdk.Barcode.ScannerStatusChangedEvent_.ScannerStatus_));
			}

		}

	}
}
