/*
 * Lets C# code drive a Java class and its nested types through JNI. Each instance method of
 * KeyRemapLibrary_ caches a method ID, marshals its arguments, and picks a virtual or nonvirtual
 * call depending on whether a managed subclass is involved. It also releases any Java strings it
 * created. Matching Get...Handler and n_ pairs carry calls the other way when Java invokes a
 * managed override. KeyCode_ and ScanCode_ expose Java enum constants as static properties that
 * reread the Java static field on every access. IKeyRemapListener_ and its invoker let a listener
 * cross in either direction.
 */
using System;
using Android.Runtime;

namespace Com.Ralraria.Bhtsdk.Keyremap {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary']"
	[global::Android.Runtime.Register ("com/ralraria/bhtsdk/keyremap/KeyRemapLibrary", DoNotGenerateAcw=true)]
	public class KeyRemapLibrary_ : global::Java.Lang.Object {
		/// <summary>
		/// Cache slot for the JNI class reference. It stays zero until class_ref first resolves the
		/// class, and afterwards holds a global reference, which keeps the method IDs cached below
		/// valid.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass with a ref slot looks the class up once and stores a global reference in
		/// java_class_handle. Every later read returns that cached value, so all members of this
		/// wrapper share one lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// The name uses JNI's slash-separated form and must match the Java class exactly;
				// otherwise every member of this wrapper fails on first use.
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/keyremap/KeyRemapLibrary", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the runtime which Java class holds the implementations this wrapper targets. The
		/// nonvirtual branches below pass it, so a managed subclass reaches this class's Java code
		/// rather than its own override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each wrapper method compares this with the runtime type. If they are equal, no managed
		/// subclass is involved and a plain virtual JNI call is enough.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (KeyRemapLibrary_); }
		}

		/// <summary>
		/// Used when an existing Java object must be wrapped, for example by GetObject in the
		/// callbacks below. The transfer value decides whether the new wrapper takes over
		/// javaReference and later releases it.
		/// </summary>
		protected KeyRemapLibrary_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID for the exact type, looked up on the first construction of a plain
		/// KeyRemapLibrary_ and reused afterwards.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary']/constructor[@name='KeyRemapLibrary' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe KeyRemapLibrary_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already attached to this managed object.
			// Creating a second Java instance would leave one unattached, so the constructor stops
			// here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java instance of its own registered peer class rather
				// than of the base class, so that Java-side virtual calls reach the subclass's n_
				// callbacks. The constructor is therefore resolved from GetType() instead of from
				// the cached id_ctor.
				if (GetType () != typeof (KeyRemapLibrary_)) {
					// TransferLocalRef hands the new local reference to SetHandle, which takes
					// ownership, so this constructor never deletes it itself.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
							JniHandleOwnership.TransferLocalRef);
					// Allocation and construction are split: StartCreateInstance produced the
					// object, and this call runs its no-argument Java constructor. Returning here
					// skips the exact-type path below.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The lazy lookup is unlocked, so two threads may both fetch the ID on first use;
				// both store the same value.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Same two-step creation as the subclass path, but it uses this exact type's class
				// reference and the cached constructor ID.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed callback of createKeyRemap. It stays null until
		/// the runtime first asks for it.
		/// </summary>
		static Delegate cb_createKeyRemap_Landroid_content_Context_Lcom_ralraria_bhtsdk_keyremap_KeyRemapLibrary_KeyRemapListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on CreateKeyRemap, so the runtime calls it when it
		/// registers native methods for a managed subclass's Java peer. CreateDelegate wraps
		/// n_CreateKeyRemap so exceptions thrown in managed code are handled at the JNI boundary
		/// instead of unwinding through Java frames.
		/// </summary>
		static Delegate GetCreateKeyRemap_Landroid_content_Context_Lcom_ralraria_bhtsdk_keyremap_KeyRemapLibrary_KeyRemapListener_Handler ()
		{
			if (cb_createKeyRemap_Landroid_content_Context_Lcom_ralraria_bhtsdk_keyremap_KeyRemapLibrary_KeyRemapListener_ == null)
				cb_createKeyRemap_Landroid_content_Context_Lcom_ralraria_bhtsdk_keyremap_KeyRemapLibrary_KeyRemapListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateKeyRemap_Landroid_content_Context_Lcom_ralraria_bhtsdk_keyremap_KeyRemapLibrary_KeyRemapListener_);
			return cb_createKeyRemap_Landroid_content_Context_Lcom_ralraria_bhtsdk_keyremap_KeyRemapLibrary_KeyRemapListener_;
		}

		/// <summary>
		/// Entry point that Java reaches when createKeyRemap runs on the Java peer of a managed
		/// subclass. The four IntPtr values are the JNI environment, the receiver and the two
		/// argument references.
		/// </summary>
		static void n_CreateKeyRemap_Landroid_content_Context_Lcom_ralraria_bhtsdk_keyremap_KeyRemapLibrary_KeyRemapListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// DoNotTransfer is used because these references belong to the JNI call frame, and the
			// wrappers must not delete them. GetObject finds or creates the managed peer for the
			// receiver.
			KeyRemapLibrary_ __this = global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// If the listener came from Java rather than from managed code, GetObject wraps it in
			// IKeyRemapListener_Invoker, which is the type named in the interface's Register
			// attribute.
			Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.IKeyRemapListener_ p1 = global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.IKeyRemapListener_> (native_p1, JniHandleOwnership.DoNotTransfer);
			// This is a virtual call, so a subclass override of CreateKeyRemap runs. If that
			// override calls base, it goes through the nonvirtual branch below and reaches the
			// Java implementation.
			__this.CreateKeyRemap (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createKeyRemap on this class, filled on the first call and shared by every
		/// instance whose runtime type is exactly KeyRemapLibrary_.
		/// </summary>
		static IntPtr id_createKeyRemap_Landroid_content_Context_Lcom_ralraria_bhtsdk_keyremap_KeyRemapLibrary_KeyRemapListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary']/method[@name='createKeyRemap' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.ralraria.bhtsdk.keyremap.KeyRemapLibrary.KeyRemapListener']]"
		[Register ("createKeyRemap", "(Landroid/content/Context;Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyRemapListener;)V", "GetCreateKeyRemap_Landroid_content_Context_Lcom_ralraria_bhtsdk_keyremap_KeyRemapLibrary_KeyRemapListener_Handler")]
		public virtual unsafe void CreateKeyRemap (global::Android.Content.Context p0, global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.IKeyRemapListener_ p1)
		{
			// The ID is looked up on class_ref rather than on the runtime class, so it holds for
			// every exact-type instance; subclass calls fetch their own ID in the else branch.
			if (id_createKeyRemap_Landroid_content_Context_Lcom_ralraria_bhtsdk_keyremap_KeyRemapLibrary_KeyRemapListener_ == IntPtr.Zero)
				id_createKeyRemap_Landroid_content_Context_Lcom_ralraria_bhtsdk_keyremap_KeyRemapLibrary_KeyRemapListener_ = JNIEnv.GetMethodID (class_ref, "createKeyRemap", "(Landroid/content/Context;Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyRemapListener;)V");
			// Two-slot argument array on the stack, freed when the method returns. JNI reads it
			// only during the call.
			JValue* __args = stackalloc JValue [2];
			// JValue takes the existing JNI handle of each wrapper and creates no new reference.
			// That is why the finally block only keeps the wrappers alive and deletes nothing.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			try {
				// For the exact type, a virtual JNI call dispatches through Java normally.
				// Otherwise a managed subclass exists, and a virtual call would land in its Java
				// peer and bounce back into the managed override; if that override calls base,
				// this would recurse. The nonvirtual call against ThresholdClass runs this class's
				// Java code directly.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_createKeyRemap_Landroid_content_Context_Lcom_ralraria_bhtsdk_keyremap_KeyRemapLibrary_KeyRemapListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createKeyRemap", "(Landroid/content/Context;Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyRemapListener;)V"), __args);
			} finally {
				// KeepAlive stops the garbage collector from finalizing p0 and p1, and releasing
				// their handles, while Java may still be reading them during the call above.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Callback delegate cache for disposeKeyRemap, filled once by GetDisposeKeyRemapHandler.
		/// </summary>
		static Delegate cb_disposeKeyRemap;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in DisposeKeyRemap's Register attribute. Its delegate takes only the
		/// environment and the receiver because the Java method has no parameters.
		/// </summary>
		static Delegate GetDisposeKeyRemapHandler ()
		{
			if (cb_disposeKeyRemap == null)
				cb_disposeKeyRemap = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DisposeKeyRemap);
			return cb_disposeKeyRemap;
		}

		/// <summary>
		/// Java reaches this when disposeKeyRemap runs on a managed subclass's peer; it resolves
		/// the managed receiver without taking ownership and dispatches virtually.
		/// </summary>
		static void n_DisposeKeyRemap (IntPtr jnienv, IntPtr native__this)
		{
			Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_ __this = global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisposeKeyRemap ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for disposeKeyRemap, whose signature is ()V: no arguments and no
		/// result.
		/// </summary>
		static IntPtr id_disposeKeyRemap;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary']/method[@name='disposeKeyRemap' and count(parameter)=0]"
		[Register ("disposeKeyRemap", "()V", "GetDisposeKeyRemapHandler")]
		public virtual unsafe void DisposeKeyRemap ()
		{
			// There are no arguments to marshal, so unlike CreateKeyRemap there is no argument
			// array and nothing to keep alive.
			if (id_disposeKeyRemap == IntPtr.Zero)
				id_disposeKeyRemap = JNIEnv.GetMethodID (class_ref, "disposeKeyRemap", "()V");
			try {
				// Same dispatch rule as CreateKeyRemap: a virtual call for the exact type, and a
				// nonvirtual call into ThresholdClass for subclasses, so an override that calls
				// base does not recurse.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_disposeKeyRemap);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disposeKeyRemap", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate cache for getRemapKey. Its Func returns an IntPtr because the Java
		/// method returns a String reference rather than a value.
		/// </summary>
		static Delegate cb_getRemapKey_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once. The int parameter crosses JNI unchanged, with no conversion.
		/// </summary>
		static Delegate GetGetRemapKey_IHandler ()
		{
			if (cb_getRemapKey_I == null)
				cb_getRemapKey_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetRemapKey_I);
			return cb_getRemapKey_I;
		}

		/// <summary>
		/// Called from Java for subclass peers. p0 arrives as a plain int, and the managed string
		/// result must become a Java string before it goes back.
		/// </summary>
		static IntPtr n_GetRemapKey_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_ __this = global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a local reference that is returned to Java. JNI frees it when the
			// native frame ends, so it is not deleted here.
			return JNIEnv.NewString (__this.GetRemapKey (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getRemapKey with signature (I)Ljava/lang/String;, looked up on the first
		/// call.
		/// </summary>
		static IntPtr id_getRemapKey_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary']/method[@name='getRemapKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getRemapKey", "(I)Ljava/lang/String;", "GetGetRemapKey_IHandler")]
		public virtual unsafe string GetRemapKey (int p0)
		{
			if (id_getRemapKey_I == IntPtr.Zero)
				id_getRemapKey_I = JNIEnv.GetMethodID (class_ref, "getRemapKey", "(I)Ljava/lang/String;");
			// One JValue that holds the int directly; primitives need no reference handling or
			// cleanup.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			try {
				// GetString copies the returned Java string into a .NET string. TransferLocalRef
				// then deletes the local reference, so repeated calls leave no references behind.
				if (((object) this).GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getRemapKey_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRemapKey", "(I)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the setRemapKey callback. Its Func returns bool to match the Java
		/// boolean result.
		/// </summary>
		static Delegate cb_setRemapKey_ILjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapped delegate on the first request and returns the cached one afterwards.
		/// </summary>
		static Delegate GetSetRemapKey_ILjava_lang_String_Handler ()
		{
			if (cb_setRemapKey_ILjava_lang_String_ == null)
				cb_setRemapKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, bool>) n_SetRemapKey_ILjava_lang_String_);
			return cb_setRemapKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Java calls this for subclass peers. native_p1 is a Java string reference that must be
		/// copied into a .NET string before the managed override can use it.
		/// </summary>
		static bool n_SetRemapKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_ __this = global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer: the string reference belongs to the JNI frame, so it is read here but
			// not deleted.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes the Java boolean return value unchanged.
			bool __ret = __this.SetRemapKey (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setRemapKey with signature (ILjava/lang/String;)Z: an int and a String in,
		/// a boolean out.
		/// </summary>
		static IntPtr id_setRemapKey_ILjava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary']/method[@name='setRemapKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("setRemapKey", "(ILjava/lang/String;)Z", "GetSetRemapKey_ILjava_lang_String_Handler")]
		public virtual unsafe bool SetRemapKey (int p0, string p1)
		{
			if (id_setRemapKey_ILjava_lang_String_ == IntPtr.Zero)
				id_setRemapKey_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRemapKey", "(ILjava/lang/String;)Z");
			// The .NET string is copied into a new Java string before the try, so the finally
			// block only ever deletes a reference that was actually created.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Slot 0 carries the int by value, and slot 1 carries the string reference created
				// above.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				bool __ret;
				// Same dispatch choice as in CreateKeyRemap; the Java boolean result is passed
				// back unchanged.
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_setRemapKey_ILjava_lang_String_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRemapKey", "(ILjava/lang/String;)Z"), __args);
				return __ret;
			} finally {
				// The Java string was created by this method, so it is deleted here whether the
				// call returned or threw. Without this, each call would leak one local reference,
				// and JNI local reference tables have a limited size.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate cache for setRemapShortcut. It has the same shape as setRemapKey's: an int, a
		/// string reference and a bool result.
		/// </summary>
		static Delegate cb_setRemapShortcut_ILjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Wraps n_SetRemapShortcut once so that managed exceptions are handled at the JNI
		/// boundary.
		/// </summary>
		static Delegate GetSetRemapShortcut_ILjava_lang_String_Handler ()
		{
			if (cb_setRemapShortcut_ILjava_lang_String_ == null)
				cb_setRemapShortcut_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, bool>) n_SetRemapShortcut_ILjava_lang_String_);
			return cb_setRemapShortcut_ILjava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for subclass peers. It resolves the receiver, copies the string argument
		/// into .NET and forwards both to the virtual SetRemapShortcut.
		/// </summary>
		static bool n_SetRemapShortcut_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_ __this = global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch, so a subclass override runs; its result becomes the Java boolean.
			bool __ret = __this.SetRemapShortcut (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setRemapShortcut with signature (ILjava/lang/String;)Z, cached on the
		/// first call.
		/// </summary>
		static IntPtr id_setRemapShortcut_ILjava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary']/method[@name='setRemapShortcut' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("setRemapShortcut", "(ILjava/lang/String;)Z", "GetSetRemapShortcut_ILjava_lang_String_Handler")]
		public virtual unsafe bool SetRemapShortcut (int p0, string p1)
		{
			if (id_setRemapShortcut_ILjava_lang_String_ == IntPtr.Zero)
				id_setRemapShortcut_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRemapShortcut", "(ILjava/lang/String;)Z");
			// As in SetRemapKey, the argument string is created before the try, so cleanup never
			// touches an unset handle.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				bool __ret;
				// A virtual call for the exact type, and a nonvirtual call into ThresholdClass for
				// subclasses; the nonvirtual ID is fetched on each call.
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_setRemapShortcut_ILjava_lang_String_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRemapShortcut", "(ILjava/lang/String;)Z"), __args);
				return __ret;
			} finally {
				// Releases the local reference to the argument string on every path, including
				// when the Java call throws.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.KeyCode']"
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode", DoNotGenerateAcw=true)]
		public sealed class KeyCode_ : global::Java.Lang.Enum {
			/// <summary>
			/// Class-reference cache for the nested enum class KeyRemapLibrary$KeyCode, separate
			/// from the outer class's slot. JNI names nested classes with a $ separator.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Resolved lazily on the first member access, then reused by every KeyCode_ getter and
			/// method.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode", ref java_class_handle);
				}
			}

			/// <summary>
			/// Every KeyCode_ call targets this enum class; because the class is sealed, there is
			/// never a managed subclass to route around.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Because the class is sealed, ThresholdType always equals the runtime type, so the
			/// getters below call Java directly with no subclass branch.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (KeyCode_); }
			}

			/// <summary>
			/// Internal, so managed code cannot make new constants. Instances come only from
			/// wrapping Java's own enum objects.
			/// </summary>
			internal KeyCode_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Field ID cache for KEY_CODE_CT. It is zero until the first read of KeyCodeCt, and
			/// afterwards stays valid because class_ref holds a global reference that keeps the
			/// class loaded.
			/// </summary>
			static IntPtr KEY_CODE_CT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.KeyCode']/field[@name='KEY_CODE_CT']"
			[Register ("KEY_CODE_CT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_ KeyCodeCt {
				get {
					// Per JNI rules, the first GetStaticFieldID on the class also runs the Java
					// enum's static initializer, so the constant exists before it is read.
					if (KEY_CODE_CT_jfieldId == IntPtr.Zero)
						KEY_CODE_CT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KEY_CODE_CT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode;");
					// GetStaticObjectField returns a new local reference. TransferLocalRef lets
					// GetObject take it and release it, so repeated reads do not pile up
					// references.
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_> (JNIEnv.GetStaticObjectField (class_ref, KEY_CODE_CT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for KEY_CODE_GT. The descriptor string must name the KeyCode enum
			/// type exactly, or the first read fails with a Java NoSuchFieldError surfaced as an
			/// exception.
			/// </summary>
			static IntPtr KEY_CODE_GT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.KeyCode']/field[@name='KEY_CODE_GT']"
			[Register ("KEY_CODE_GT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_ KeyCodeGt {
				get {
					// The check is unlocked, so concurrent first reads may each look the ID up,
					// but they store the same value.
					if (KEY_CODE_GT_jfieldId == IntPtr.Zero)
						KEY_CODE_GT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KEY_CODE_GT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_> (JNIEnv.GetStaticObjectField (class_ref, KEY_CODE_GT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for KEY_CODE_LT. Each property read still makes a JNI call for the
			/// field value; only the ID is cached.
			/// </summary>
			static IntPtr KEY_CODE_LT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.KeyCode']/field[@name='KEY_CODE_LT']"
			[Register ("KEY_CODE_LT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_ KeyCodeLt {
				get {
					// The Java field name here, not the managed property name, is what binds this
					// property; renaming KeyCodeLt changes nothing on the Java side.
					if (KEY_CODE_LT_jfieldId == IntPtr.Zero)
						KEY_CODE_LT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KEY_CODE_LT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_> (JNIEnv.GetStaticObjectField (class_ref, KEY_CODE_LT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for KEY_CODE_M1. ValueOf("KEY_CODE_M1") returns the same Java
			/// constant as this property, while ValueOf("KeyCodeM1") matches nothing.
			/// </summary>
			static IntPtr KEY_CODE_M1_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.KeyCode']/field[@name='KEY_CODE_M1']"
			[Register ("KEY_CODE_M1")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_ KeyCodeM1 {
				get {
					// Looked up against KeyCode's own class reference, never the outer class's.
					if (KEY_CODE_M1_jfieldId == IntPtr.Zero)
						KEY_CODE_M1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KEY_CODE_M1", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_> (JNIEnv.GetStaticObjectField (class_ref, KEY_CODE_M1_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for KEY_CODE_M2. Its Java name and position come from Name() and
			/// Ordinal(), which are inherited from Java.Lang.Enum.
			/// </summary>
			static IntPtr KEY_CODE_M2_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.KeyCode']/field[@name='KEY_CODE_M2']"
			[Register ("KEY_CODE_M2")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_ KeyCodeM2 {
				get {
					// Filled on the first read only; later reads skip straight to fetching the
					// field.
					if (KEY_CODE_M2_jfieldId == IntPtr.Zero)
						KEY_CODE_M2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KEY_CODE_M2", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_> (JNIEnv.GetStaticObjectField (class_ref, KEY_CODE_M2_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for KEY_CODE_M3. Use Equals, which asks Java, rather than reference
			/// equality to compare this with other reads, since wrapper identity depends on the
			/// runtime's peer tracking.
			/// </summary>
			static IntPtr KEY_CODE_M3_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.KeyCode']/field[@name='KEY_CODE_M3']"
			[Register ("KEY_CODE_M3")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_ KeyCodeM3 {
				get {
					// Same lazy lookup and same descriptor as the other KeyCode constants.
					if (KEY_CODE_M3_jfieldId == IntPtr.Zero)
						KEY_CODE_M3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KEY_CODE_M3", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_> (JNIEnv.GetStaticObjectField (class_ref, KEY_CODE_M3_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for KEY_CODE_M4. Its integer from Value comes from a separate Java
			/// getValue call, not from the field read below.
			/// </summary>
			static IntPtr KEY_CODE_M4_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.KeyCode']/field[@name='KEY_CODE_M4']"
			[Register ("KEY_CODE_M4")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_ KeyCodeM4 {
				get {
					// The first access anywhere in the process pays for the lookup; every later
					// access reuses the ID.
					if (KEY_CODE_M4_jfieldId == IntPtr.Zero)
						KEY_CODE_M4_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KEY_CODE_M4", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_> (JNIEnv.GetStaticObjectField (class_ref, KEY_CODE_M4_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for KEY_CODE_RT. The properties follow character order of the Java
			/// field names (CT, GT, LT, M1 to M4, RT), which shows where a new constant belongs.
			/// </summary>
			static IntPtr KEY_CODE_RT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.KeyCode']/field[@name='KEY_CODE_RT']"
			[Register ("KEY_CODE_RT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_ KeyCodeRt {
				get {
					// If the Java class lacked this field, the failure would appear on the first
					// read, not when the app starts.
					if (KEY_CODE_RT_jfieldId == IntPtr.Zero)
						KEY_CODE_RT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KEY_CODE_RT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_> (JNIEnv.GetStaticObjectField (class_ref, KEY_CODE_RT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Method ID cache for getValue, which returns a Java int for each constant.
			/// </summary>
			static IntPtr id_getValue;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.KeyCode']/method[@name='getValue' and count(parameter)=0]"
			public int Value {
				[Register ("getValue", "()I", "GetGetValueHandler")]
				get {
					// Looked up on the enum class, once per process.
					if (id_getValue == IntPtr.Zero)
						id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
					try {
						// CallIntMethod is a virtual JNI call with no subclass branch because the
						// class is sealed. The int comes back as is; what it encodes is defined by
						// the Java enum.
						return JNIEnv.CallIntMethod (Handle, id_getValue);
					} finally {
					}
				}
			}

			/// <summary>
			/// Static method ID for KeyCode.valueOf(String), the standard enum lookup by constant
			/// name.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.KeyCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_ ValueOf (string p0)
			{
				// GetStaticMethodID is used rather than GetMethodID because valueOf is static and
				// needs no instance.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode;");
				// The Java string for the name is created before the try and deleted in the
				// finally whatever happens.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// valueOf matches the Java constant name exactly: "KEY_CODE_M1" returns the
					// same constant as KeyCodeM1. A managed property name such as "KeyCodeM1"
					// matches nothing, and Java's valueOf throws, which surfaces in managed code
					// as an exception.
					global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_ __ret = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Deletes the argument string's local reference even when valueOf throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Static method ID for KeyCode.values().
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.KeyCode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyCode;");
				// Java's values() returns a new array on each call, in declaration order, which
				// need not match this file's order. GetArray converts it into a managed array of
				// wrappers, and TransferLocalRef releases the Java array reference afterwards.
				return (global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.KeyCode_));
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/interface[@name='KeyRemapLibrary.KeyRemapListener']"
		[Register ("com/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyRemapListener", "", "Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_/IKeyRemapListener_Invoker")]
		public interface IKeyRemapListener_ : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/interface[@name='KeyRemapLibrary.KeyRemapListener']/method[@name='onKeyRemapCreated' and count(parameter)=0]"
			[Register ("onKeyRemapCreated", "()V", "GetOnKeyRemapCreatedHandler:Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_/IKeyRemapListener_Invoker, bhtsdk_r1000600_v1.00.06")]
			void OnKeyRemapCreated ();
		}

		/// <summary>
		/// Wraps a Java object that implements the listener interface but has no managed peer, so
		/// managed code can call it through IKeyRemapListener_. DoNotGenerateAcw means no Java
		/// class is produced for this wrapper.
		/// </summary>
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyRemapListener", DoNotGenerateAcw=true)]
		internal class IKeyRemapListener_Invoker : global::Java.Lang.Object, IKeyRemapListener_ {

			/// <summary>
			/// The interface class, resolved when the invoker type is initialized and used only by
			/// Validate to check handles.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/ralraria/bhtsdk/keyremap/KeyRemapLibrary$KeyRemapListener");
			/// <summary>
			/// Per-instance global reference to the wrapped object's concrete class. The
			/// constructor sets it and Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Instance-specific, unlike in the enums, because each wrapped object may belong to a
			/// different Java class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Always the invoker type itself, since the invoker only forwards to Java.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (IKeyRemapListener_Invoker); }
			}

			/// <summary>
			/// Hides Java.Lang.Object.GetObject so callers get the result typed as the interface.
			/// </summary>
			public new static IKeyRemapListener_ GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IKeyRemapListener_> (handle, transfer);
			}

			/// <summary>
			/// Rejects handles whose object does not implement the listener interface, and names
			/// the object's actual Java class in the exception message.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance (handle), "com.ralraria.bhtsdk.keyremap.KeyRemapLibrary.KeyRemapListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference before the base dispose. Zeroing it means a
			/// second Dispose skips the delete instead of freeing the reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs as the base-constructor argument, so a wrong object throws
			/// InvalidCastException before any wrapper is registered for it.
			/// </summary>
			public IKeyRemapListener_Invoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns the object's runtime class as a local reference. It is
				// promoted to a global reference so it outlives this native frame, and then the
				// local copy is deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Callback delegate cache for onKeyRemapCreated, used when Java calls a managed
			/// implementation of the interface.
			/// </summary>
			static Delegate cb_onKeyRemapCreated;
#pragma warning disable 0169
			/// <summary>
			/// Named, together with the invoker type and assembly, in the interface method's
			/// Register attribute; the runtime uses it to bind the Java peer of a managed
			/// implementer.
			/// </summary>
			static Delegate GetOnKeyRemapCreatedHandler ()
			{
				if (cb_onKeyRemapCreated == null)
					cb_onKeyRemapCreated = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnKeyRemapCreated);
				return cb_onKeyRemapCreated;
			}

			/// <summary>
			/// Runs when Java calls onKeyRemapCreated on the Java peer of a managed listener. It
			/// finds that listener and calls its method.
			/// </summary>
			static void n_OnKeyRemapCreated (IntPtr jnienv, IntPtr native__this)
			{
				Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.IKeyRemapListener_ __this = global::Java.Lang.Object.GetObject<Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.IKeyRemapListener_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnKeyRemapCreated ();
			}
#pragma warning restore 0169

			/// <summary>
			/// An instance field rather than a static one, because the ID is looked up on this
			/// instance's own class_ref, which may differ between wrapped objects.
			/// </summary>
			IntPtr id_onKeyRemapCreated;
			public unsafe void OnKeyRemapCreated ()
			{
				if (id_onKeyRemapCreated == IntPtr.Zero)
					id_onKeyRemapCreated = JNIEnv.GetMethodID (class_ref, "onKeyRemapCreated", "()V");
				// A virtual JNI call on the wrapped Java object. There is no subclass branch
				// because this invoker only ever forwards to Java.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onKeyRemapCreated);
			}

		}
		/// <summary>
		/// Wrapper for the nested Java enum KeyRemapLibrary$ScanCode, built like KeyCode_: one
		/// static property per constant, a String accessor, and valueOf and values.
		/// </summary>
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode", DoNotGenerateAcw=true)]
		public sealed class ScanCode_ : global::Java.Lang.Enum {
			/// <summary>
			/// Class-reference cache for ScanCode, independent of KeyCode_ and of the outer class.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Resolves the class on first use and keeps a global reference, which keeps every
			/// field and method ID below valid.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Sealed, so ThresholdType always equals the runtime type and no getter needs a
			/// nonvirtual branch.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ScanCode_); }
			}

			/// <summary>
			/// Internal: instances come only from wrapping existing Java constants.
			/// </summary>
			internal ScanCode_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Field ID cache for SCAN_CODE_0. The first read of any ScanCode field also runs the
			/// Java enum's static initializer, as JNI requires for GetStaticFieldID.
			/// </summary>
			static IntPtr SCAN_CODE_0_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_0']"
			[Register ("SCAN_CODE_0")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCode0 {
				get {
					if (SCAN_CODE_0_jfieldId == IntPtr.Zero)
						SCAN_CODE_0_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_0", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_0_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_1. It is zero until first read, then reused; only the
			/// ID is cached, and the field value is fetched from Java on every access.
			/// </summary>
			static IntPtr SCAN_CODE_1_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_1']"
			[Register ("SCAN_CODE_1")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCode1 {
				get {
					if (SCAN_CODE_1_jfieldId == IntPtr.Zero)
						SCAN_CODE_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_1", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_1_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_2. The returned local reference is owned and released
			/// by GetObject through TransferLocalRef.
			/// </summary>
			static IntPtr SCAN_CODE_2_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_2']"
			[Register ("SCAN_CODE_2")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCode2 {
				get {
					if (SCAN_CODE_2_jfieldId == IntPtr.Zero)
						SCAN_CODE_2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_2", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_2_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_3. The descriptor must name the ScanCode enum exactly;
			/// a mismatch surfaces on first read as a Java NoSuchFieldError.
			/// </summary>
			static IntPtr SCAN_CODE_3_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_3']"
			[Register ("SCAN_CODE_3")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCode3 {
				get {
					if (SCAN_CODE_3_jfieldId == IntPtr.Zero)
						SCAN_CODE_3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_3", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_3_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_3D_MODE. It sorts right after SCAN_CODE_3 because the
			/// properties follow the character order of the Java field names.
			/// </summary>
			static IntPtr SCAN_CODE_3D_MODE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_3D_MODE']"
			[Register ("SCAN_CODE_3D_MODE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCode3dMode {
				get {
					if (SCAN_CODE_3D_MODE_jfieldId == IntPtr.Zero)
						SCAN_CODE_3D_MODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_3D_MODE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_3D_MODE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_4. ValueOf("SCAN_CODE_4") returns the same constant;
			/// the managed name "ScanCode4" would match nothing.
			/// </summary>
			static IntPtr SCAN_CODE_4_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_4']"
			[Register ("SCAN_CODE_4")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCode4 {
				get {
					if (SCAN_CODE_4_jfieldId == IntPtr.Zero)
						SCAN_CODE_4_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_4", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_4_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_5. The unlocked check lets two first readers both look
			/// the ID up, and both store the same value.
			/// </summary>
			static IntPtr SCAN_CODE_5_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_5']"
			[Register ("SCAN_CODE_5")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCode5 {
				get {
					if (SCAN_CODE_5_jfieldId == IntPtr.Zero)
						SCAN_CODE_5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_5", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_5_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_6. Name() and Ordinal() from Java.Lang.Enum give its
			/// Java name and declaration position.
			/// </summary>
			static IntPtr SCAN_CODE_6_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_6']"
			[Register ("SCAN_CODE_6")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCode6 {
				get {
					if (SCAN_CODE_6_jfieldId == IntPtr.Zero)
						SCAN_CODE_6_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_6", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_6_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_7. Its position in Values() follows Java declaration
			/// order, not the order of this file.
			/// </summary>
			static IntPtr SCAN_CODE_7_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_7']"
			[Register ("SCAN_CODE_7")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCode7 {
				get {
					if (SCAN_CODE_7_jfieldId == IntPtr.Zero)
						SCAN_CODE_7_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_7", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_7_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_8. Compare it with other reads using Equals, since
			/// wrapper identity depends on the runtime's peer tracking.
			/// </summary>
			static IntPtr SCAN_CODE_8_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_8']"
			[Register ("SCAN_CODE_8")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCode8 {
				get {
					if (SCAN_CODE_8_jfieldId == IntPtr.Zero)
						SCAN_CODE_8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_8", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_8_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_9. Each read is a JNI round trip, so hold the result in
			/// a local when it is used in a loop.
			/// </summary>
			static IntPtr SCAN_CODE_9_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_9']"
			[Register ("SCAN_CODE_9")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCode9 {
				get {
					if (SCAN_CODE_9_jfieldId == IntPtr.Zero)
						SCAN_CODE_9_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_9", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_9_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_A. The Register attribute and the lookup string tie
			/// this property to the Java field; the managed name can change freely.
			/// </summary>
			static IntPtr SCAN_CODE_A_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_A']"
			[Register ("SCAN_CODE_A")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeA {
				get {
					if (SCAN_CODE_A_jfieldId == IntPtr.Zero)
						SCAN_CODE_A_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_A", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_A_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_ALT_LEFT. The ID stays valid while class_ref's global
			/// reference keeps ScanCode loaded.
			/// </summary>
			static IntPtr SCAN_CODE_ALT_LEFT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_ALT_LEFT']"
			[Register ("SCAN_CODE_ALT_LEFT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeAltLeft {
				get {
					if (SCAN_CODE_ALT_LEFT_jfieldId == IntPtr.Zero)
						SCAN_CODE_ALT_LEFT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_ALT_LEFT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_ALT_LEFT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_ALT_RIGHT. Its String property returns whatever the
			/// Java getString yields for this constant.
			/// </summary>
			static IntPtr SCAN_CODE_ALT_RIGHT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_ALT_RIGHT']"
			[Register ("SCAN_CODE_ALT_RIGHT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeAltRight {
				get {
					if (SCAN_CODE_ALT_RIGHT_jfieldId == IntPtr.Zero)
						SCAN_CODE_ALT_RIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_ALT_RIGHT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_ALT_RIGHT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_APOSTROPHE. It sorts before APP_SWITCH because O
			/// precedes P in character order.
			/// </summary>
			static IntPtr SCAN_CODE_APOSTROPHE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_APOSTROPHE']"
			[Register ("SCAN_CODE_APOSTROPHE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeApostrophe {
				get {
					if (SCAN_CODE_APOSTROPHE_jfieldId == IntPtr.Zero)
						SCAN_CODE_APOSTROPHE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_APOSTROPHE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_APOSTROPHE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_APP_SWITCH. It is a static property, so no ScanCode_
			/// instance is needed to read it.
			/// </summary>
			static IntPtr SCAN_CODE_APP_SWITCH_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_APP_SWITCH']"
			[Register ("SCAN_CODE_APP_SWITCH")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeAppSwitch {
				get {
					if (SCAN_CODE_APP_SWITCH_jfieldId == IntPtr.Zero)
						SCAN_CODE_APP_SWITCH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_APP_SWITCH", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_APP_SWITCH_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_ASSIST. If a library build lacked this field, the error
			/// would appear on first read, not at startup.
			/// </summary>
			static IntPtr SCAN_CODE_ASSIST_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_ASSIST']"
			[Register ("SCAN_CODE_ASSIST")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeAssist {
				get {
					if (SCAN_CODE_ASSIST_jfieldId == IntPtr.Zero)
						SCAN_CODE_ASSIST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_ASSIST", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_ASSIST_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_AT. GetStaticObjectField hands back a fresh local
			/// reference on each read, and GetObject releases it.
			/// </summary>
			static IntPtr SCAN_CODE_AT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_AT']"
			[Register ("SCAN_CODE_AT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeAt {
				get {
					if (SCAN_CODE_AT_jfieldId == IntPtr.Zero)
						SCAN_CODE_AT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_AT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_AT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_AVR_INPUT. It is looked up on ScanCode's class
			/// reference, never on KeyCode's or the outer class's.
			/// </summary>
			static IntPtr SCAN_CODE_AVR_INPUT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_AVR_INPUT']"
			[Register ("SCAN_CODE_AVR_INPUT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeAvrInput {
				get {
					if (SCAN_CODE_AVR_INPUT_jfieldId == IntPtr.Zero)
						SCAN_CODE_AVR_INPUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_AVR_INPUT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_AVR_INPUT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_AVR_POWER. ValueOf("SCAN_CODE_AVR_POWER") resolves to
			/// this same Java constant.
			/// </summary>
			static IntPtr SCAN_CODE_AVR_POWER_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_AVR_POWER']"
			[Register ("SCAN_CODE_AVR_POWER")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeAvrPower {
				get {
					if (SCAN_CODE_AVR_POWER_jfieldId == IntPtr.Zero)
						SCAN_CODE_AVR_POWER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_AVR_POWER", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_AVR_POWER_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_B. It is filled on the first read only; later reads
			/// skip the lookup.
			/// </summary>
			static IntPtr SCAN_CODE_B_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_B']"
			[Register ("SCAN_CODE_B")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeB {
				get {
					if (SCAN_CODE_B_jfieldId == IntPtr.Zero)
						SCAN_CODE_B_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_B", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_B_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_BACK. Use Equals to compare it with a constant obtained
			/// from ValueOf or Values.
			/// </summary>
			static IntPtr SCAN_CODE_BACK_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_BACK']"
			[Register ("SCAN_CODE_BACK")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeBack {
				get {
					if (SCAN_CODE_BACK_jfieldId == IntPtr.Zero)
						SCAN_CODE_BACK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_BACK", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_BACK_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_BACKSLASH. It follows BACK because a longer name with
			/// the same prefix sorts after the shorter one.
			/// </summary>
			static IntPtr SCAN_CODE_BACKSLASH_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_BACKSLASH']"
			[Register ("SCAN_CODE_BACKSLASH")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeBackslash {
				get {
					if (SCAN_CODE_BACKSLASH_jfieldId == IntPtr.Zero)
						SCAN_CODE_BACKSLASH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_BACKSLASH", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_BACKSLASH_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_BOOKMARK. Only the ID is shared across reads; the value
			/// is fetched from Java each time.
			/// </summary>
			static IntPtr SCAN_CODE_BOOKMARK_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_BOOKMARK']"
			[Register ("SCAN_CODE_BOOKMARK")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeBookmark {
				get {
					if (SCAN_CODE_BOOKMARK_jfieldId == IntPtr.Zero)
						SCAN_CODE_BOOKMARK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_BOOKMARK", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_BOOKMARK_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_BREAK. Ordinal() gives its Java declaration index,
			/// which is independent of where it appears here.
			/// </summary>
			static IntPtr SCAN_CODE_BREAK_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_BREAK']"
			[Register ("SCAN_CODE_BREAK")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeBreak {
				get {
					if (SCAN_CODE_BREAK_jfieldId == IntPtr.Zero)
						SCAN_CODE_BREAK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_BREAK", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_BREAK_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_BRIGHTNESS_DOWN. Concurrent first reads may both call
			/// GetStaticFieldID and store the same value.
			/// </summary>
			static IntPtr SCAN_CODE_BRIGHTNESS_DOWN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_BRIGHTNESS_DOWN']"
			[Register ("SCAN_CODE_BRIGHTNESS_DOWN")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeBrightnessDown {
				get {
					if (SCAN_CODE_BRIGHTNESS_DOWN_jfieldId == IntPtr.Zero)
						SCAN_CODE_BRIGHTNESS_DOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_BRIGHTNESS_DOWN", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_BRIGHTNESS_DOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_BRIGHTNESS_UP. The local reference from the field read
			/// is handed to GetObject and released there.
			/// </summary>
			static IntPtr SCAN_CODE_BRIGHTNESS_UP_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_BRIGHTNESS_UP']"
			[Register ("SCAN_CODE_BRIGHTNESS_UP")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeBrightnessUp {
				get {
					if (SCAN_CODE_BRIGHTNESS_UP_jfieldId == IntPtr.Zero)
						SCAN_CODE_BRIGHTNESS_UP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_BRIGHTNESS_UP", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_BRIGHTNESS_UP_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_BUTTON_L1. The field name string must match the Java
			/// field exactly, including case and underscores.
			/// </summary>
			static IntPtr SCAN_CODE_BUTTON_L1_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_BUTTON_L1']"
			[Register ("SCAN_CODE_BUTTON_L1")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeButtonL1 {
				get {
					if (SCAN_CODE_BUTTON_L1_jfieldId == IntPtr.Zero)
						SCAN_CODE_BUTTON_L1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_BUTTON_L1", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_BUTTON_L1_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_BUTTON_L2. As a static property, it is reachable
			/// without any instance of the enum wrapper.
			/// </summary>
			static IntPtr SCAN_CODE_BUTTON_L2_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_BUTTON_L2']"
			[Register ("SCAN_CODE_BUTTON_L2")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeButtonL2 {
				get {
					if (SCAN_CODE_BUTTON_L2_jfieldId == IntPtr.Zero)
						SCAN_CODE_BUTTON_L2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_BUTTON_L2", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_BUTTON_L2_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_BUTTON_R1. ValueOf("SCAN_CODE_BUTTON_R1") returns the
			/// same constant; the managed property name would not.
			/// </summary>
			static IntPtr SCAN_CODE_BUTTON_R1_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_BUTTON_R1']"
			[Register ("SCAN_CODE_BUTTON_R1")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeButtonR1 {
				get {
					if (SCAN_CODE_BUTTON_R1_jfieldId == IntPtr.Zero)
						SCAN_CODE_BUTTON_R1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_BUTTON_R1", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_BUTTON_R1_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_BUTTON_R2. Reading it in a tight loop repeats the JNI
			/// field fetch each time; cache the result in a local instead.
			/// </summary>
			static IntPtr SCAN_CODE_BUTTON_R2_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_BUTTON_R2']"
			[Register ("SCAN_CODE_BUTTON_R2")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeButtonR2 {
				get {
					if (SCAN_CODE_BUTTON_R2_jfieldId == IntPtr.Zero)
						SCAN_CODE_BUTTON_R2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_BUTTON_R2", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_BUTTON_R2_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_C. The ID remains valid because the global class
			/// reference keeps ScanCode loaded.
			/// </summary>
			static IntPtr SCAN_CODE_C_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_C']"
			[Register ("SCAN_CODE_C")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeC {
				get {
					if (SCAN_CODE_C_jfieldId == IntPtr.Zero)
						SCAN_CODE_C_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_C", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_C_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_CALENDAR. It sorts before CALL since E precedes L in
			/// character order.
			/// </summary>
			static IntPtr SCAN_CODE_CALENDAR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_CALENDAR']"
			[Register ("SCAN_CODE_CALENDAR")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeCalendar {
				get {
					if (SCAN_CODE_CALENDAR_jfieldId == IntPtr.Zero)
						SCAN_CODE_CALENDAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_CALENDAR", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_CALENDAR_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_CALL. Name() returns "SCAN_CODE_CALL", the Java
			/// constant name, not the managed property name.
			/// </summary>
			static IntPtr SCAN_CODE_CALL_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_CALL']"
			[Register ("SCAN_CODE_CALL")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeCall {
				get {
					if (SCAN_CODE_CALL_jfieldId == IntPtr.Zero)
						SCAN_CODE_CALL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_CALL", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_CALL_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_CAMERA. Lookup failures surface on the first read as a
			/// Java exception.
			/// </summary>
			static IntPtr SCAN_CODE_CAMERA_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_CAMERA']"
			[Register ("SCAN_CODE_CAMERA")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeCamera {
				get {
					if (SCAN_CODE_CAMERA_jfieldId == IntPtr.Zero)
						SCAN_CODE_CAMERA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_CAMERA", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_CAMERA_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_CAPTIONS. TransferLocalRef means no manual
			/// DeleteLocalRef is needed after the read.
			/// </summary>
			static IntPtr SCAN_CODE_CAPTIONS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_CAPTIONS']"
			[Register ("SCAN_CODE_CAPTIONS")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeCaptions {
				get {
					if (SCAN_CODE_CAPTIONS_jfieldId == IntPtr.Zero)
						SCAN_CODE_CAPTIONS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_CAPTIONS", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_CAPTIONS_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_CHANNEL_DOWN. Compare it with Equals rather than
			/// reference equality of wrappers.
			/// </summary>
			static IntPtr SCAN_CODE_CHANNEL_DOWN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_CHANNEL_DOWN']"
			[Register ("SCAN_CODE_CHANNEL_DOWN")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeChannelDown {
				get {
					if (SCAN_CODE_CHANNEL_DOWN_jfieldId == IntPtr.Zero)
						SCAN_CODE_CHANNEL_DOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_CHANNEL_DOWN", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_CHANNEL_DOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_CHANNEL_UP. Its index in Values() is set by the Java
			/// declaration, not by its alphabetical place here.
			/// </summary>
			static IntPtr SCAN_CODE_CHANNEL_UP_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_CHANNEL_UP']"
			[Register ("SCAN_CODE_CHANNEL_UP")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeChannelUp {
				get {
					if (SCAN_CODE_CHANNEL_UP_jfieldId == IntPtr.Zero)
						SCAN_CODE_CHANNEL_UP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_CHANNEL_UP", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_CHANNEL_UP_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_CLEAR. It is zero until first use, after which it is
			/// never reset.
			/// </summary>
			static IntPtr SCAN_CODE_CLEAR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_CLEAR']"
			[Register ("SCAN_CODE_CLEAR")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeClear {
				get {
					if (SCAN_CODE_CLEAR_jfieldId == IntPtr.Zero)
						SCAN_CODE_CLEAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_CLEAR", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_CLEAR_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_COMMA. Its String property makes a separate JNI call to
			/// the Java getString.
			/// </summary>
			static IntPtr SCAN_CODE_COMMA_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_COMMA']"
			[Register ("SCAN_CODE_COMMA")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeComma {
				get {
					if (SCAN_CODE_COMMA_jfieldId == IntPtr.Zero)
						SCAN_CODE_COMMA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_COMMA", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_COMMA_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_CONTACTS. It is looked up against the cached ScanCode
			/// class, which resolves on first member access.
			/// </summary>
			static IntPtr SCAN_CODE_CONTACTS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_CONTACTS']"
			[Register ("SCAN_CODE_CONTACTS")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeContacts {
				get {
					if (SCAN_CODE_CONTACTS_jfieldId == IntPtr.Zero)
						SCAN_CODE_CONTACTS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_CONTACTS", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_CONTACTS_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_CTRL_LEFT. It sorts after CONTACTS because T precedes N
			/// only in the second word, as the Java names are compared in character order.
			/// </summary>
			static IntPtr SCAN_CODE_CTRL_LEFT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_CTRL_LEFT']"
			[Register ("SCAN_CODE_CTRL_LEFT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeCtrlLeft {
				get {
					if (SCAN_CODE_CTRL_LEFT_jfieldId == IntPtr.Zero)
						SCAN_CODE_CTRL_LEFT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_CTRL_LEFT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_CTRL_LEFT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_CTRL_RIGHT. Repeated reads each fetch the field again;
			/// only the ID is reused.
			/// </summary>
			static IntPtr SCAN_CODE_CTRL_RIGHT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_CTRL_RIGHT']"
			[Register ("SCAN_CODE_CTRL_RIGHT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeCtrlRight {
				get {
					if (SCAN_CODE_CTRL_RIGHT_jfieldId == IntPtr.Zero)
						SCAN_CODE_CTRL_RIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_CTRL_RIGHT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_CTRL_RIGHT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_D. The descriptor names the ScanCode enum type, which
			/// the field must have.
			/// </summary>
			static IntPtr SCAN_CODE_D_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_D']"
			[Register ("SCAN_CODE_D")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeD {
				get {
					if (SCAN_CODE_D_jfieldId == IntPtr.Zero)
						SCAN_CODE_D_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_D", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_D_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_DEL. ValueOf("SCAN_CODE_DEL") yields the same Java
			/// constant.
			/// </summary>
			static IntPtr SCAN_CODE_DEL_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_DEL']"
			[Register ("SCAN_CODE_DEL")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeDel {
				get {
					if (SCAN_CODE_DEL_jfieldId == IntPtr.Zero)
						SCAN_CODE_DEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_DEL", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_DEL_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_DPAD_CENTER. The unlocked lazy lookup may run twice on
			/// a race, with the same result.
			/// </summary>
			static IntPtr SCAN_CODE_DPAD_CENTER_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_DPAD_CENTER']"
			[Register ("SCAN_CODE_DPAD_CENTER")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeDpadCenter {
				get {
					if (SCAN_CODE_DPAD_CENTER_jfieldId == IntPtr.Zero)
						SCAN_CODE_DPAD_CENTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_DPAD_CENTER", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_DPAD_CENTER_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_DPAD_DOWN. GetObject wraps the local reference and
			/// releases it under TransferLocalRef.
			/// </summary>
			static IntPtr SCAN_CODE_DPAD_DOWN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_DPAD_DOWN']"
			[Register ("SCAN_CODE_DPAD_DOWN")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeDpadDown {
				get {
					if (SCAN_CODE_DPAD_DOWN_jfieldId == IntPtr.Zero)
						SCAN_CODE_DPAD_DOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_DPAD_DOWN", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_DPAD_DOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_DPAD_LEFT. Ordinal() reports its Java declaration
			/// index.
			/// </summary>
			static IntPtr SCAN_CODE_DPAD_LEFT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_DPAD_LEFT']"
			[Register ("SCAN_CODE_DPAD_LEFT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeDpadLeft {
				get {
					if (SCAN_CODE_DPAD_LEFT_jfieldId == IntPtr.Zero)
						SCAN_CODE_DPAD_LEFT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_DPAD_LEFT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_DPAD_LEFT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_DPAD_RIGHT. The property name can be renamed without
			/// affecting the Java binding.
			/// </summary>
			static IntPtr SCAN_CODE_DPAD_RIGHT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_DPAD_RIGHT']"
			[Register ("SCAN_CODE_DPAD_RIGHT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeDpadRight {
				get {
					if (SCAN_CODE_DPAD_RIGHT_jfieldId == IntPtr.Zero)
						SCAN_CODE_DPAD_RIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_DPAD_RIGHT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_DPAD_RIGHT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_DPAD_UP. Equals compares through Java, so it works
			/// whichever wrapper instance is returned.
			/// </summary>
			static IntPtr SCAN_CODE_DPAD_UP_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_DPAD_UP']"
			[Register ("SCAN_CODE_DPAD_UP")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeDpadUp {
				get {
					if (SCAN_CODE_DPAD_UP_jfieldId == IntPtr.Zero)
						SCAN_CODE_DPAD_UP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_DPAD_UP", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_DPAD_UP_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_DVR. It stays valid as long as class_ref's global
			/// reference keeps the class loaded.
			/// </summary>
			static IntPtr SCAN_CODE_DVR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_DVR']"
			[Register ("SCAN_CODE_DVR")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeDvr {
				get {
					if (SCAN_CODE_DVR_jfieldId == IntPtr.Zero)
						SCAN_CODE_DVR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_DVR", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_DVR_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_E. Static access: no enum instance is required to read
			/// it.
			/// </summary>
			static IntPtr SCAN_CODE_E_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_E']"
			[Register ("SCAN_CODE_E")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeE {
				get {
					if (SCAN_CODE_E_jfieldId == IntPtr.Zero)
						SCAN_CODE_E_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_E", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_E_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_EISU. A missing Java field would throw on the first
			/// read of this property only.
			/// </summary>
			static IntPtr SCAN_CODE_EISU_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_EISU']"
			[Register ("SCAN_CODE_EISU")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeEisu {
				get {
					if (SCAN_CODE_EISU_jfieldId == IntPtr.Zero)
						SCAN_CODE_EISU_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_EISU", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_EISU_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_ENDCALL. ENDCALL sorts before ENTER because D precedes
			/// T.
			/// </summary>
			static IntPtr SCAN_CODE_ENDCALL_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_ENDCALL']"
			[Register ("SCAN_CODE_ENDCALL")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeEndcall {
				get {
					if (SCAN_CODE_ENDCALL_jfieldId == IntPtr.Zero)
						SCAN_CODE_ENDCALL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_ENDCALL", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_ENDCALL_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_ENTER. Each read yields a fresh local reference that
			/// GetObject releases.
			/// </summary>
			static IntPtr SCAN_CODE_ENTER_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_ENTER']"
			[Register ("SCAN_CODE_ENTER")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeEnter {
				get {
					if (SCAN_CODE_ENTER_jfieldId == IntPtr.Zero)
						SCAN_CODE_ENTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_ENTER", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_ENTER_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_ENVELOPE. ValueOf needs the Java name
			/// "SCAN_CODE_ENVELOPE" to return this constant.
			/// </summary>
			static IntPtr SCAN_CODE_ENVELOPE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_ENVELOPE']"
			[Register ("SCAN_CODE_ENVELOPE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeEnvelope {
				get {
					if (SCAN_CODE_ENVELOPE_jfieldId == IntPtr.Zero)
						SCAN_CODE_ENVELOPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_ENVELOPE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_ENVELOPE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_EQUALS. The Java constant name is unrelated to the
			/// Equals method; use Equals, not ==, to compare constants.
			/// </summary>
			static IntPtr SCAN_CODE_EQUALS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_EQUALS']"
			[Register ("SCAN_CODE_EQUALS")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeEquals {
				get {
					if (SCAN_CODE_EQUALS_jfieldId == IntPtr.Zero)
						SCAN_CODE_EQUALS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_EQUALS", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_EQUALS_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_ESCAPE. Its position in Values() follows Java
			/// declaration order.
			/// </summary>
			static IntPtr SCAN_CODE_ESCAPE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_ESCAPE']"
			[Register ("SCAN_CODE_ESCAPE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeEscape {
				get {
					if (SCAN_CODE_ESCAPE_jfieldId == IntPtr.Zero)
						SCAN_CODE_ESCAPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_ESCAPE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_ESCAPE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_EXPLORER. It is filled once per process on first
			/// access.
			/// </summary>
			static IntPtr SCAN_CODE_EXPLORER_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_EXPLORER']"
			[Register ("SCAN_CODE_EXPLORER")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeExplorer {
				get {
					if (SCAN_CODE_EXPLORER_jfieldId == IntPtr.Zero)
						SCAN_CODE_EXPLORER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_EXPLORER", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_EXPLORER_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F. It is looked up against ScanCode's class reference
			/// with the shared enum descriptor.
			/// </summary>
			static IntPtr SCAN_CODE_F_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F']"
			[Register ("SCAN_CODE_F")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF {
				get {
					if (SCAN_CODE_F_jfieldId == IntPtr.Zero)
						SCAN_CODE_F_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F1. In character order, F1 is followed by F10, F11 and
			/// F12 before F2, which is why F10 appears next.
			/// </summary>
			static IntPtr SCAN_CODE_F1_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F1']"
			[Register ("SCAN_CODE_F1")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF1 {
				get {
					if (SCAN_CODE_F1_jfieldId == IntPtr.Zero)
						SCAN_CODE_F1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F1", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F1_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F10. It sits before F2 here by character order, while
			/// its ordinal follows the Java declaration.
			/// </summary>
			static IntPtr SCAN_CODE_F10_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F10']"
			[Register ("SCAN_CODE_F10")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF10 {
				get {
					if (SCAN_CODE_F10_jfieldId == IntPtr.Zero)
						SCAN_CODE_F10_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F10", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F10_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F11. Only the ID is cached; the field value is read
			/// from Java on each access.
			/// </summary>
			static IntPtr SCAN_CODE_F11_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F11']"
			[Register ("SCAN_CODE_F11")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF11 {
				get {
					if (SCAN_CODE_F11_jfieldId == IntPtr.Zero)
						SCAN_CODE_F11_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F11", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F11_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F12. ValueOf("SCAN_CODE_F12") returns the same
			/// constant.
			/// </summary>
			static IntPtr SCAN_CODE_F12_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F12']"
			[Register ("SCAN_CODE_F12")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF12 {
				get {
					if (SCAN_CODE_F12_jfieldId == IntPtr.Zero)
						SCAN_CODE_F12_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F12", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F12_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F2. The lazy check is unlocked, and a race only repeats
			/// an identical lookup.
			/// </summary>
			static IntPtr SCAN_CODE_F2_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F2']"
			[Register ("SCAN_CODE_F2")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF2 {
				get {
					if (SCAN_CODE_F2_jfieldId == IntPtr.Zero)
						SCAN_CODE_F2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F2", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F2_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F3. The local reference from GetStaticObjectField is
			/// owned by GetObject through TransferLocalRef.
			/// </summary>
			static IntPtr SCAN_CODE_F3_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F3']"
			[Register ("SCAN_CODE_F3")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF3 {
				get {
					if (SCAN_CODE_F3_jfieldId == IntPtr.Zero)
						SCAN_CODE_F3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F3", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F3_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F4. Name() returns its Java constant name.
			/// </summary>
			static IntPtr SCAN_CODE_F4_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F4']"
			[Register ("SCAN_CODE_F4")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF4 {
				get {
					if (SCAN_CODE_F4_jfieldId == IntPtr.Zero)
						SCAN_CODE_F4_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F4", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F4_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F5. Compare with Equals rather than relying on wrapper
			/// identity.
			/// </summary>
			static IntPtr SCAN_CODE_F5_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F5']"
			[Register ("SCAN_CODE_F5")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF5 {
				get {
					if (SCAN_CODE_F5_jfieldId == IntPtr.Zero)
						SCAN_CODE_F5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F5", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F5_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F6. A descriptor mismatch would surface as a Java error
			/// on first read.
			/// </summary>
			static IntPtr SCAN_CODE_F6_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F6']"
			[Register ("SCAN_CODE_F6")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF6 {
				get {
					if (SCAN_CODE_F6_jfieldId == IntPtr.Zero)
						SCAN_CODE_F6_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F6", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F6_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F7. It is a static getter, usable without an instance.
			/// </summary>
			static IntPtr SCAN_CODE_F7_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F7']"
			[Register ("SCAN_CODE_F7")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF7 {
				get {
					if (SCAN_CODE_F7_jfieldId == IntPtr.Zero)
						SCAN_CODE_F7_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F7", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F7_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F8. The global class reference keeps this ID usable for
			/// the process lifetime.
			/// </summary>
			static IntPtr SCAN_CODE_F8_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F8']"
			[Register ("SCAN_CODE_F8")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF8 {
				get {
					if (SCAN_CODE_F8_jfieldId == IntPtr.Zero)
						SCAN_CODE_F8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F8", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F8_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_F9. It closes the F-key run, which is ordered F1, F10,
			/// F11, F12, F2 through F9.
			/// </summary>
			static IntPtr SCAN_CODE_F9_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_F9']"
			[Register ("SCAN_CODE_F9")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeF9 {
				get {
					if (SCAN_CODE_F9_jfieldId == IntPtr.Zero)
						SCAN_CODE_F9_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_F9", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_F9_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_FOCUS. It is filled on first read, and later reads skip
			/// GetStaticFieldID.
			/// </summary>
			static IntPtr SCAN_CODE_FOCUS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_FOCUS']"
			[Register ("SCAN_CODE_FOCUS")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeFocus {
				get {
					if (SCAN_CODE_FOCUS_jfieldId == IntPtr.Zero)
						SCAN_CODE_FOCUS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_FOCUS", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_FOCUS_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_FORWARD. Its String property calls the Java getString
			/// separately.
			/// </summary>
			static IntPtr SCAN_CODE_FORWARD_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_FORWARD']"
			[Register ("SCAN_CODE_FORWARD")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeForward {
				get {
					if (SCAN_CODE_FORWARD_jfieldId == IntPtr.Zero)
						SCAN_CODE_FORWARD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_FORWARD", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_FORWARD_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_G. ValueOf("SCAN_CODE_G") returns the same Java
			/// constant.
			/// </summary>
			static IntPtr SCAN_CODE_G_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_G']"
			[Register ("SCAN_CODE_G")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeG {
				get {
					if (SCAN_CODE_G_jfieldId == IntPtr.Zero)
						SCAN_CODE_G_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_G", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_G_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_GRAVE. Each read is a JNI round trip for the value.
			/// </summary>
			static IntPtr SCAN_CODE_GRAVE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_GRAVE']"
			[Register ("SCAN_CODE_GRAVE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeGrave {
				get {
					if (SCAN_CODE_GRAVE_jfieldId == IntPtr.Zero)
						SCAN_CODE_GRAVE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_GRAVE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_GRAVE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_GUIDE. GetObject releases the field's local reference
			/// under TransferLocalRef.
			/// </summary>
			static IntPtr SCAN_CODE_GUIDE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_GUIDE']"
			[Register ("SCAN_CODE_GUIDE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeGuide {
				get {
					if (SCAN_CODE_GUIDE_jfieldId == IntPtr.Zero)
						SCAN_CODE_GUIDE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_GUIDE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_GUIDE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_H. Ordinal() gives its Java declaration index.
			/// </summary>
			static IntPtr SCAN_CODE_H_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_H']"
			[Register ("SCAN_CODE_H")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeH {
				get {
					if (SCAN_CODE_H_jfieldId == IntPtr.Zero)
						SCAN_CODE_H_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_H", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_H_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_HEADSETHOOK. HEADSETHOOK sorts before HENKAN since A
			/// precedes N.
			/// </summary>
			static IntPtr SCAN_CODE_HEADSETHOOK_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_HEADSETHOOK']"
			[Register ("SCAN_CODE_HEADSETHOOK")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeHeadsethook {
				get {
					if (SCAN_CODE_HEADSETHOOK_jfieldId == IntPtr.Zero)
						SCAN_CODE_HEADSETHOOK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_HEADSETHOOK", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_HEADSETHOOK_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_HENKAN. The field name string must match the Java field
			/// exactly.
			/// </summary>
			static IntPtr SCAN_CODE_HENKAN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_HENKAN']"
			[Register ("SCAN_CODE_HENKAN")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeHenkan {
				get {
					if (SCAN_CODE_HENKAN_jfieldId == IntPtr.Zero)
						SCAN_CODE_HENKAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_HENKAN", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_HENKAN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_HOME. Use Equals to compare it with ValueOf or Values
			/// results.
			/// </summary>
			static IntPtr SCAN_CODE_HOME_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_HOME']"
			[Register ("SCAN_CODE_HOME")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeHome {
				get {
					if (SCAN_CODE_HOME_jfieldId == IntPtr.Zero)
						SCAN_CODE_HOME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_HOME", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_HOME_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_I. It stays zero until first access.
			/// </summary>
			static IntPtr SCAN_CODE_I_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_I']"
			[Register ("SCAN_CODE_I")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeI {
				get {
					if (SCAN_CODE_I_jfieldId == IntPtr.Zero)
						SCAN_CODE_I_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_I", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_I_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_INFO. Concurrent first reads store the same ID.
			/// </summary>
			static IntPtr SCAN_CODE_INFO_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_INFO']"
			[Register ("SCAN_CODE_INFO")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeInfo {
				get {
					if (SCAN_CODE_INFO_jfieldId == IntPtr.Zero)
						SCAN_CODE_INFO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_INFO", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_INFO_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_INSERT. A missing field would throw only when this
			/// property is first read.
			/// </summary>
			static IntPtr SCAN_CODE_INSERT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_INSERT']"
			[Register ("SCAN_CODE_INSERT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeInsert {
				get {
					if (SCAN_CODE_INSERT_jfieldId == IntPtr.Zero)
						SCAN_CODE_INSERT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_INSERT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_INSERT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_J. It is looked up on the ScanCode class reference
			/// shared by all these getters.
			/// </summary>
			static IntPtr SCAN_CODE_J_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_J']"
			[Register ("SCAN_CODE_J")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeJ {
				get {
					if (SCAN_CODE_J_jfieldId == IntPtr.Zero)
						SCAN_CODE_J_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_J", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_J_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_K. Static: no instance is needed.
			/// </summary>
			static IntPtr SCAN_CODE_K_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_K']"
			[Register ("SCAN_CODE_K")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeK {
				get {
					if (SCAN_CODE_K_jfieldId == IntPtr.Zero)
						SCAN_CODE_K_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_K", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_K_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_KANA. ValueOf("SCAN_CODE_KANA") resolves to this
			/// constant.
			/// </summary>
			static IntPtr SCAN_CODE_KANA_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_KANA']"
			[Register ("SCAN_CODE_KANA")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeKana {
				get {
					if (SCAN_CODE_KANA_jfieldId == IntPtr.Zero)
						SCAN_CODE_KANA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_KANA", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_KANA_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_KATAKANA_HIRAGANA. It follows KANA by character order
			/// of the full Java names.
			/// </summary>
			static IntPtr SCAN_CODE_KATAKANA_HIRAGANA_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_KATAKANA_HIRAGANA']"
			[Register ("SCAN_CODE_KATAKANA_HIRAGANA")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeKatakanaHiragana {
				get {
					if (SCAN_CODE_KATAKANA_HIRAGANA_jfieldId == IntPtr.Zero)
						SCAN_CODE_KATAKANA_HIRAGANA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_KATAKANA_HIRAGANA", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_KATAKANA_HIRAGANA_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_L. Only the ID is reused; each read fetches the field
			/// from Java again.
			/// </summary>
			static IntPtr SCAN_CODE_L_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_L']"
			[Register ("SCAN_CODE_L")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeL {
				get {
					if (SCAN_CODE_L_jfieldId == IntPtr.Zero)
						SCAN_CODE_L_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_L", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_L_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_LANGUAGE_SWITCH. Name() reports the Java constant name.
			/// </summary>
			static IntPtr SCAN_CODE_LANGUAGE_SWITCH_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_LANGUAGE_SWITCH']"
			[Register ("SCAN_CODE_LANGUAGE_SWITCH")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeLanguageSwitch {
				get {
					if (SCAN_CODE_LANGUAGE_SWITCH_jfieldId == IntPtr.Zero)
						SCAN_CODE_LANGUAGE_SWITCH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_LANGUAGE_SWITCH", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_LANGUAGE_SWITCH_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_LEFT_BRACKET. Its Values() index follows the Java
			/// declaration.
			/// </summary>
			static IntPtr SCAN_CODE_LEFT_BRACKET_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_LEFT_BRACKET']"
			[Register ("SCAN_CODE_LEFT_BRACKET")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeLeftBracket {
				get {
					if (SCAN_CODE_LEFT_BRACKET_jfieldId == IntPtr.Zero)
						SCAN_CODE_LEFT_BRACKET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_LEFT_BRACKET", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_LEFT_BRACKET_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_M. The ID remains valid while class_ref holds the
			/// class.
			/// </summary>
			static IntPtr SCAN_CODE_M_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_M']"
			[Register ("SCAN_CODE_M")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeM {
				get {
					if (SCAN_CODE_M_jfieldId == IntPtr.Zero)
						SCAN_CODE_M_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_M", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_M_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MANNER_MODE. The local reference is released by
			/// GetObject after wrapping.
			/// </summary>
			static IntPtr SCAN_CODE_MANNER_MODE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MANNER_MODE']"
			[Register ("SCAN_CODE_MANNER_MODE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMannerMode {
				get {
					if (SCAN_CODE_MANNER_MODE_jfieldId == IntPtr.Zero)
						SCAN_CODE_MANNER_MODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MANNER_MODE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MANNER_MODE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MEDIA_CLOSE. The MEDIA_ names that follow are ordered
			/// by character, from CLOSE to STOP.
			/// </summary>
			static IntPtr SCAN_CODE_MEDIA_CLOSE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MEDIA_CLOSE']"
			[Register ("SCAN_CODE_MEDIA_CLOSE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMediaClose {
				get {
					if (SCAN_CODE_MEDIA_CLOSE_jfieldId == IntPtr.Zero)
						SCAN_CODE_MEDIA_CLOSE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MEDIA_CLOSE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MEDIA_CLOSE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MEDIA_EJECT. Compare with Equals rather than by
			/// reference.
			/// </summary>
			static IntPtr SCAN_CODE_MEDIA_EJECT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MEDIA_EJECT']"
			[Register ("SCAN_CODE_MEDIA_EJECT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMediaEject {
				get {
					if (SCAN_CODE_MEDIA_EJECT_jfieldId == IntPtr.Zero)
						SCAN_CODE_MEDIA_EJECT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MEDIA_EJECT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MEDIA_EJECT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MEDIA_FAST_FORWARD. ValueOf takes
			/// "SCAN_CODE_MEDIA_FAST_FORWARD", not the managed property name.
			/// </summary>
			static IntPtr SCAN_CODE_MEDIA_FAST_FORWARD_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MEDIA_FAST_FORWARD']"
			[Register ("SCAN_CODE_MEDIA_FAST_FORWARD")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMediaFastForward {
				get {
					if (SCAN_CODE_MEDIA_FAST_FORWARD_jfieldId == IntPtr.Zero)
						SCAN_CODE_MEDIA_FAST_FORWARD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MEDIA_FAST_FORWARD", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MEDIA_FAST_FORWARD_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MEDIA_NEXT. The lazy unlocked lookup may repeat on a
			/// race with the same result.
			/// </summary>
			static IntPtr SCAN_CODE_MEDIA_NEXT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MEDIA_NEXT']"
			[Register ("SCAN_CODE_MEDIA_NEXT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMediaNext {
				get {
					if (SCAN_CODE_MEDIA_NEXT_jfieldId == IntPtr.Zero)
						SCAN_CODE_MEDIA_NEXT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MEDIA_NEXT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MEDIA_NEXT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MEDIA_PAUSE. Each access makes a JNI field read.
			/// </summary>
			static IntPtr SCAN_CODE_MEDIA_PAUSE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MEDIA_PAUSE']"
			[Register ("SCAN_CODE_MEDIA_PAUSE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMediaPause {
				get {
					if (SCAN_CODE_MEDIA_PAUSE_jfieldId == IntPtr.Zero)
						SCAN_CODE_MEDIA_PAUSE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MEDIA_PAUSE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MEDIA_PAUSE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MEDIA_PLAY. It precedes MEDIA_PLAY_PAUSE because a
			/// shorter name sorts before a longer one with the same prefix.
			/// </summary>
			static IntPtr SCAN_CODE_MEDIA_PLAY_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MEDIA_PLAY']"
			[Register ("SCAN_CODE_MEDIA_PLAY")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMediaPlay {
				get {
					if (SCAN_CODE_MEDIA_PLAY_jfieldId == IntPtr.Zero)
						SCAN_CODE_MEDIA_PLAY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MEDIA_PLAY", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MEDIA_PLAY_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MEDIA_PLAY_PAUSE. It precedes MEDIA_PREVIOUS because L
			/// comes before R.
			/// </summary>
			static IntPtr SCAN_CODE_MEDIA_PLAY_PAUSE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MEDIA_PLAY_PAUSE']"
			[Register ("SCAN_CODE_MEDIA_PLAY_PAUSE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMediaPlayPause {
				get {
					if (SCAN_CODE_MEDIA_PLAY_PAUSE_jfieldId == IntPtr.Zero)
						SCAN_CODE_MEDIA_PLAY_PAUSE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MEDIA_PLAY_PAUSE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MEDIA_PLAY_PAUSE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MEDIA_PREVIOUS. Ordinal() gives its Java position.
			/// </summary>
			static IntPtr SCAN_CODE_MEDIA_PREVIOUS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MEDIA_PREVIOUS']"
			[Register ("SCAN_CODE_MEDIA_PREVIOUS")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMediaPrevious {
				get {
					if (SCAN_CODE_MEDIA_PREVIOUS_jfieldId == IntPtr.Zero)
						SCAN_CODE_MEDIA_PREVIOUS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MEDIA_PREVIOUS", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MEDIA_PREVIOUS_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MEDIA_RECORD. A descriptor or name mismatch fails on
			/// first read.
			/// </summary>
			static IntPtr SCAN_CODE_MEDIA_RECORD_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MEDIA_RECORD']"
			[Register ("SCAN_CODE_MEDIA_RECORD")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMediaRecord {
				get {
					if (SCAN_CODE_MEDIA_RECORD_jfieldId == IntPtr.Zero)
						SCAN_CODE_MEDIA_RECORD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MEDIA_RECORD", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MEDIA_RECORD_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MEDIA_REWIND. Static getter, reachable without an
			/// instance.
			/// </summary>
			static IntPtr SCAN_CODE_MEDIA_REWIND_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MEDIA_REWIND']"
			[Register ("SCAN_CODE_MEDIA_REWIND")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMediaRewind {
				get {
					if (SCAN_CODE_MEDIA_REWIND_jfieldId == IntPtr.Zero)
						SCAN_CODE_MEDIA_REWIND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MEDIA_REWIND", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MEDIA_REWIND_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MEDIA_STOP. It is filled once and never cleared.
			/// </summary>
			static IntPtr SCAN_CODE_MEDIA_STOP_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MEDIA_STOP']"
			[Register ("SCAN_CODE_MEDIA_STOP")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMediaStop {
				get {
					if (SCAN_CODE_MEDIA_STOP_jfieldId == IntPtr.Zero)
						SCAN_CODE_MEDIA_STOP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MEDIA_STOP", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MEDIA_STOP_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MENU. It comes after the MEDIA_ run because N follows
			/// D.
			/// </summary>
			static IntPtr SCAN_CODE_MENU_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MENU']"
			[Register ("SCAN_CODE_MENU")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMenu {
				get {
					if (SCAN_CODE_MENU_jfieldId == IntPtr.Zero)
						SCAN_CODE_MENU_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MENU", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MENU_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MINUS. GetObject owns and releases the returned local
			/// reference.
			/// </summary>
			static IntPtr SCAN_CODE_MINUS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MINUS']"
			[Register ("SCAN_CODE_MINUS")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMinus {
				get {
					if (SCAN_CODE_MINUS_jfieldId == IntPtr.Zero)
						SCAN_CODE_MINUS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MINUS", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MINUS_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MOVE_HOME. ValueOf("SCAN_CODE_MOVE_HOME") returns the
			/// same constant.
			/// </summary>
			static IntPtr SCAN_CODE_MOVE_HOME_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MOVE_HOME']"
			[Register ("SCAN_CODE_MOVE_HOME")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMoveHome {
				get {
					if (SCAN_CODE_MOVE_HOME_jfieldId == IntPtr.Zero)
						SCAN_CODE_MOVE_HOME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MOVE_HOME", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MOVE_HOME_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MUHENKAN. The Java field name string alone ties this
			/// getter to Java.
			/// </summary>
			static IntPtr SCAN_CODE_MUHENKAN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MUHENKAN']"
			[Register ("SCAN_CODE_MUHENKAN")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMuhenkan {
				get {
					if (SCAN_CODE_MUHENKAN_jfieldId == IntPtr.Zero)
						SCAN_CODE_MUHENKAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MUHENKAN", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MUHENKAN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MUSIC. Use Equals for comparisons with other reads.
			/// </summary>
			static IntPtr SCAN_CODE_MUSIC_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MUSIC']"
			[Register ("SCAN_CODE_MUSIC")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMusic {
				get {
					if (SCAN_CODE_MUSIC_jfieldId == IntPtr.Zero)
						SCAN_CODE_MUSIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MUSIC", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MUSIC_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_MUTE. Each read repeats the JNI fetch; keep the result
			/// in a local if it is reused.
			/// </summary>
			static IntPtr SCAN_CODE_MUTE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_MUTE']"
			[Register ("SCAN_CODE_MUTE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeMute {
				get {
					if (SCAN_CODE_MUTE_jfieldId == IntPtr.Zero)
						SCAN_CODE_MUTE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_MUTE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_MUTE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_N. The global class reference keeps the ID valid.
			/// </summary>
			static IntPtr SCAN_CODE_N_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_N']"
			[Register ("SCAN_CODE_N")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeN {
				get {
					if (SCAN_CODE_N_jfieldId == IntPtr.Zero)
						SCAN_CODE_N_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_N", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_N_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_NONE. Like every constant here, reading it returns a
			/// wrapped Java enum object, not a null.
			/// </summary>
			static IntPtr SCAN_CODE_NONE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_NONE']"
			[Register ("SCAN_CODE_NONE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeNone {
				get {
					if (SCAN_CODE_NONE_jfieldId == IntPtr.Zero)
						SCAN_CODE_NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_NONE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_NONE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_NOTIFICATION. Name() returns its Java constant name.
			/// </summary>
			static IntPtr SCAN_CODE_NOTIFICATION_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_NOTIFICATION']"
			[Register ("SCAN_CODE_NOTIFICATION")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeNotification {
				get {
					if (SCAN_CODE_NOTIFICATION_jfieldId == IntPtr.Zero)
						SCAN_CODE_NOTIFICATION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_NOTIFICATION", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_NOTIFICATION_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_NUM. Its Values() index comes from the Java
			/// declaration.
			/// </summary>
			static IntPtr SCAN_CODE_NUM_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_NUM']"
			[Register ("SCAN_CODE_NUM")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeNum {
				get {
					if (SCAN_CODE_NUM_jfieldId == IntPtr.Zero)
						SCAN_CODE_NUM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_NUM", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_NUM_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_O. Concurrent first reads may both look it up and store
			/// one value.
			/// </summary>
			static IntPtr SCAN_CODE_O_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_O']"
			[Register ("SCAN_CODE_O")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeO {
				get {
					if (SCAN_CODE_O_jfieldId == IntPtr.Zero)
						SCAN_CODE_O_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_O", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_O_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_P. A missing Java field would throw on first read.
			/// </summary>
			static IntPtr SCAN_CODE_P_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_P']"
			[Register ("SCAN_CODE_P")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeP {
				get {
					if (SCAN_CODE_P_jfieldId == IntPtr.Zero)
						SCAN_CODE_P_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_P", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_P_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_PAGE_DOWN. The local reference from the read is
			/// released by GetObject.
			/// </summary>
			static IntPtr SCAN_CODE_PAGE_DOWN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_PAGE_DOWN']"
			[Register ("SCAN_CODE_PAGE_DOWN")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodePageDown {
				get {
					if (SCAN_CODE_PAGE_DOWN_jfieldId == IntPtr.Zero)
						SCAN_CODE_PAGE_DOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_PAGE_DOWN", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_PAGE_DOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_PAGE_UP. ValueOf("SCAN_CODE_PAGE_UP") yields the same
			/// constant.
			/// </summary>
			static IntPtr SCAN_CODE_PAGE_UP_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_PAGE_UP']"
			[Register ("SCAN_CODE_PAGE_UP")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodePageUp {
				get {
					if (SCAN_CODE_PAGE_UP_jfieldId == IntPtr.Zero)
						SCAN_CODE_PAGE_UP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_PAGE_UP", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_PAGE_UP_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_PERIOD. It is a static getter, so no instance is
			/// needed.
			/// </summary>
			static IntPtr SCAN_CODE_PERIOD_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_PERIOD']"
			[Register ("SCAN_CODE_PERIOD")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodePeriod {
				get {
					if (SCAN_CODE_PERIOD_jfieldId == IntPtr.Zero)
						SCAN_CODE_PERIOD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_PERIOD", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_PERIOD_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_PICTSYMBOLS. Compare it with Equals rather than by
			/// reference.
			/// </summary>
			static IntPtr SCAN_CODE_PICTSYMBOLS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_PICTSYMBOLS']"
			[Register ("SCAN_CODE_PICTSYMBOLS")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodePictsymbols {
				get {
					if (SCAN_CODE_PICTSYMBOLS_jfieldId == IntPtr.Zero)
						SCAN_CODE_PICTSYMBOLS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_PICTSYMBOLS", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_PICTSYMBOLS_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_PLUS. Ordinal() reports its Java declaration index.
			/// </summary>
			static IntPtr SCAN_CODE_PLUS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_PLUS']"
			[Register ("SCAN_CODE_PLUS")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodePlus {
				get {
					if (SCAN_CODE_PLUS_jfieldId == IntPtr.Zero)
						SCAN_CODE_PLUS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_PLUS", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_PLUS_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_POUND. POUND precedes POWER because N comes before W.
			/// </summary>
			static IntPtr SCAN_CODE_POUND_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_POUND']"
			[Register ("SCAN_CODE_POUND")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodePound {
				get {
					if (SCAN_CODE_POUND_jfieldId == IntPtr.Zero)
						SCAN_CODE_POUND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_POUND", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_POUND_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_POWER. Only the ID is cached, and the value is reread
			/// each access.
			/// </summary>
			static IntPtr SCAN_CODE_POWER_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_POWER']"
			[Register ("SCAN_CODE_POWER")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodePower {
				get {
					if (SCAN_CODE_POWER_jfieldId == IntPtr.Zero)
						SCAN_CODE_POWER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_POWER", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_POWER_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_PROG_BLUE. The four PROG_ constants follow the
			/// character order of their colour words.
			/// </summary>
			static IntPtr SCAN_CODE_PROG_BLUE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_PROG_BLUE']"
			[Register ("SCAN_CODE_PROG_BLUE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeProgBlue {
				get {
					if (SCAN_CODE_PROG_BLUE_jfieldId == IntPtr.Zero)
						SCAN_CODE_PROG_BLUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_PROG_BLUE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_PROG_BLUE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_PROG_GREEN. The field name must match the Java field
			/// exactly.
			/// </summary>
			static IntPtr SCAN_CODE_PROG_GREEN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_PROG_GREEN']"
			[Register ("SCAN_CODE_PROG_GREEN")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeProgGreen {
				get {
					if (SCAN_CODE_PROG_GREEN_jfieldId == IntPtr.Zero)
						SCAN_CODE_PROG_GREEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_PROG_GREEN", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_PROG_GREEN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_PROG_RED. GetObject takes the local reference via
			/// TransferLocalRef.
			/// </summary>
			static IntPtr SCAN_CODE_PROG_RED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_PROG_RED']"
			[Register ("SCAN_CODE_PROG_RED")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeProgRed {
				get {
					if (SCAN_CODE_PROG_RED_jfieldId == IntPtr.Zero)
						SCAN_CODE_PROG_RED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_PROG_RED", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_PROG_RED_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_PROG_YELLOW. ValueOf needs "SCAN_CODE_PROG_YELLOW" to
			/// return this constant.
			/// </summary>
			static IntPtr SCAN_CODE_PROG_YELLOW_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_PROG_YELLOW']"
			[Register ("SCAN_CODE_PROG_YELLOW")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeProgYellow {
				get {
					if (SCAN_CODE_PROG_YELLOW_jfieldId == IntPtr.Zero)
						SCAN_CODE_PROG_YELLOW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_PROG_YELLOW", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_PROG_YELLOW_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_Q. It is looked up on ScanCode's own class reference.
			/// </summary>
			static IntPtr SCAN_CODE_Q_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_Q']"
			[Register ("SCAN_CODE_Q")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeQ {
				get {
					if (SCAN_CODE_Q_jfieldId == IntPtr.Zero)
						SCAN_CODE_Q_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_Q", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_Q_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_R. The lazy lookup is unlocked, but a race stores an
			/// identical ID.
			/// </summary>
			static IntPtr SCAN_CODE_R_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_R']"
			[Register ("SCAN_CODE_R")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeR {
				get {
					if (SCAN_CODE_R_jfieldId == IntPtr.Zero)
						SCAN_CODE_R_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_R", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_R_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			static IntPtr SCAN_CODE_RIGHT_BRACKET_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_RIGHT_BRACKET']"
			[Register ("SCAN_CODE_RIGHT_BRACKET")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeRightBracket {
				get {
					if (SCAN_CODE_RIGHT_BRACKET_jfieldId == IntPtr.Zero)
						SCAN_CODE_RIGHT_BRACKET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_RIGHT_BRACKET", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_RIGHT_BRACKET_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_RO. Name() gives the Java constant name.
			/// </summary>
			static IntPtr SCAN_CODE_RO_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_RO']"
			[Register ("SCAN_CODE_RO")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeRo {
				get {
					if (SCAN_CODE_RO_jfieldId == IntPtr.Zero)
						SCAN_CODE_RO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_RO", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_RO_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_S. Each access is a JNI read of the static field.
			/// </summary>
			static IntPtr SCAN_CODE_S_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_S']"
			[Register ("SCAN_CODE_S")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeS {
				get {
					if (SCAN_CODE_S_jfieldId == IntPtr.Zero)
						SCAN_CODE_S_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_S", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_S_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_SEARCH. Its Values() position is set by the Java
			/// declaration.
			/// </summary>
			static IntPtr SCAN_CODE_SEARCH_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_SEARCH']"
			[Register ("SCAN_CODE_SEARCH")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeSearch {
				get {
					if (SCAN_CODE_SEARCH_jfieldId == IntPtr.Zero)
						SCAN_CODE_SEARCH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_SEARCH", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_SEARCH_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_SEMICOLON. Compare it using Equals.
			/// </summary>
			static IntPtr SCAN_CODE_SEMICOLON_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_SEMICOLON']"
			[Register ("SCAN_CODE_SEMICOLON")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeSemicolon {
				get {
					if (SCAN_CODE_SEMICOLON_jfieldId == IntPtr.Zero)
						SCAN_CODE_SEMICOLON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_SEMICOLON", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_SEMICOLON_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_SETTINGS. The ID stays valid while the global class
			/// reference is held.
			/// </summary>
			static IntPtr SCAN_CODE_SETTINGS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_SETTINGS']"
			[Register ("SCAN_CODE_SETTINGS")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeSettings {
				get {
					if (SCAN_CODE_SETTINGS_jfieldId == IntPtr.Zero)
						SCAN_CODE_SETTINGS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_SETTINGS", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_SETTINGS_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_SHIFT_LEFT. A lookup failure surfaces on the first read
			/// as a Java exception.
			/// </summary>
			static IntPtr SCAN_CODE_SHIFT_LEFT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_SHIFT_LEFT']"
			[Register ("SCAN_CODE_SHIFT_LEFT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeShiftLeft {
				get {
					if (SCAN_CODE_SHIFT_LEFT_jfieldId == IntPtr.Zero)
						SCAN_CODE_SHIFT_LEFT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_SHIFT_LEFT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_SHIFT_LEFT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_SHIFT_RIGHT. The returned local reference is released
			/// by GetObject.
			/// </summary>
			static IntPtr SCAN_CODE_SHIFT_RIGHT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_SHIFT_RIGHT']"
			[Register ("SCAN_CODE_SHIFT_RIGHT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeShiftRight {
				get {
					if (SCAN_CODE_SHIFT_RIGHT_jfieldId == IntPtr.Zero)
						SCAN_CODE_SHIFT_RIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_SHIFT_RIGHT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_SHIFT_RIGHT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_SLASH. ValueOf("SCAN_CODE_SLASH") resolves to this
			/// constant.
			/// </summary>
			static IntPtr SCAN_CODE_SLASH_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_SLASH']"
			[Register ("SCAN_CODE_SLASH")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeSlash {
				get {
					if (SCAN_CODE_SLASH_jfieldId == IntPtr.Zero)
						SCAN_CODE_SLASH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_SLASH", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_SLASH_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_SOFT_LEFT. Static getter, needing no instance.
			/// </summary>
			static IntPtr SCAN_CODE_SOFT_LEFT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_SOFT_LEFT']"
			[Register ("SCAN_CODE_SOFT_LEFT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeSoftLeft {
				get {
					if (SCAN_CODE_SOFT_LEFT_jfieldId == IntPtr.Zero)
						SCAN_CODE_SOFT_LEFT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_SOFT_LEFT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_SOFT_LEFT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_SOFT_RIGHT. Ordinal() gives its Java index.
			/// </summary>
			static IntPtr SCAN_CODE_SOFT_RIGHT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_SOFT_RIGHT']"
			[Register ("SCAN_CODE_SOFT_RIGHT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeSoftRight {
				get {
					if (SCAN_CODE_SOFT_RIGHT_jfieldId == IntPtr.Zero)
						SCAN_CODE_SOFT_RIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_SOFT_RIGHT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_SOFT_RIGHT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_SPACE. Only the ID is cached.
			/// </summary>
			static IntPtr SCAN_CODE_SPACE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_SPACE']"
			[Register ("SCAN_CODE_SPACE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeSpace {
				get {
					if (SCAN_CODE_SPACE_jfieldId == IntPtr.Zero)
						SCAN_CODE_SPACE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_SPACE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_SPACE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_STAR. It precedes STB_INPUT because A comes before B.
			/// </summary>
			static IntPtr SCAN_CODE_STAR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_STAR']"
			[Register ("SCAN_CODE_STAR")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeStar {
				get {
					if (SCAN_CODE_STAR_jfieldId == IntPtr.Zero)
						SCAN_CODE_STAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_STAR", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_STAR_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_STB_INPUT. Compare it with Equals rather than by
			/// wrapper reference.
			/// </summary>
			static IntPtr SCAN_CODE_STB_INPUT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_STB_INPUT']"
			[Register ("SCAN_CODE_STB_INPUT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeStbInput {
				get {
					if (SCAN_CODE_STB_INPUT_jfieldId == IntPtr.Zero)
						SCAN_CODE_STB_INPUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_STB_INPUT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_STB_INPUT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_STB_POWER. A race on first read only repeats the same
			/// lookup.
			/// </summary>
			static IntPtr SCAN_CODE_STB_POWER_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_STB_POWER']"
			[Register ("SCAN_CODE_STB_POWER")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeStbPower {
				get {
					if (SCAN_CODE_STB_POWER_jfieldId == IntPtr.Zero)
						SCAN_CODE_STB_POWER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_STB_POWER", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_STB_POWER_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_SWITCH_CHARSET. The Java field name string binds this
			/// property.
			/// </summary>
			static IntPtr SCAN_CODE_SWITCH_CHARSET_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_SWITCH_CHARSET']"
			[Register ("SCAN_CODE_SWITCH_CHARSET")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeSwitchCharset {
				get {
					if (SCAN_CODE_SWITCH_CHARSET_jfieldId == IntPtr.Zero)
						SCAN_CODE_SWITCH_CHARSET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_SWITCH_CHARSET", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_SWITCH_CHARSET_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_SYSRQ. GetObject owns the local reference from the
			/// read.
			/// </summary>
			static IntPtr SCAN_CODE_SYSRQ_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_SYSRQ']"
			[Register ("SCAN_CODE_SYSRQ")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeSysrq {
				get {
					if (SCAN_CODE_SYSRQ_jfieldId == IntPtr.Zero)
						SCAN_CODE_SYSRQ_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_SYSRQ", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_SYSRQ_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_T. ValueOf("SCAN_CODE_T") returns the same Java
			/// constant.
			/// </summary>
			static IntPtr SCAN_CODE_T_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_T']"
			[Register ("SCAN_CODE_T")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeT {
				get {
					if (SCAN_CODE_T_jfieldId == IntPtr.Zero)
						SCAN_CODE_T_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_T", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_T_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_TAB. Each read makes a JNI call for the field value.
			/// </summary>
			static IntPtr SCAN_CODE_TAB_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_TAB']"
			[Register ("SCAN_CODE_TAB")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeTab {
				get {
					if (SCAN_CODE_TAB_jfieldId == IntPtr.Zero)
						SCAN_CODE_TAB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_TAB", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_TAB_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_TRIGGER_ALL. The three TRIGGER_ constants sort as ALL,
			/// BARCODE, RFID.
			/// </summary>
			static IntPtr SCAN_CODE_TRIGGER_ALL_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_TRIGGER_ALL']"
			[Register ("SCAN_CODE_TRIGGER_ALL")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeTriggerAll {
				get {
					if (SCAN_CODE_TRIGGER_ALL_jfieldId == IntPtr.Zero)
						SCAN_CODE_TRIGGER_ALL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_TRIGGER_ALL", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_TRIGGER_ALL_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_TRIGGER_BARCODE. Name() returns the Java constant name.
			/// </summary>
			static IntPtr SCAN_CODE_TRIGGER_BARCODE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_TRIGGER_BARCODE']"
			[Register ("SCAN_CODE_TRIGGER_BARCODE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeTriggerBarcode {
				get {
					if (SCAN_CODE_TRIGGER_BARCODE_jfieldId == IntPtr.Zero)
						SCAN_CODE_TRIGGER_BARCODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_TRIGGER_BARCODE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_TRIGGER_BARCODE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_TRIGGER_RFID. Its Values() index follows Java
			/// declaration order.
			/// </summary>
			static IntPtr SCAN_CODE_TRIGGER_RFID_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_TRIGGER_RFID']"
			[Register ("SCAN_CODE_TRIGGER_RFID")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeTriggerRfid {
				get {
					if (SCAN_CODE_TRIGGER_RFID_jfieldId == IntPtr.Zero)
						SCAN_CODE_TRIGGER_RFID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_TRIGGER_RFID", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_TRIGGER_RFID_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_TV. It precedes TV_INPUT and TV_POWER because it is
			/// their shorter common prefix.
			/// </summary>
			static IntPtr SCAN_CODE_TV_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_TV']"
			[Register ("SCAN_CODE_TV")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeTv {
				get {
					if (SCAN_CODE_TV_jfieldId == IntPtr.Zero)
						SCAN_CODE_TV_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_TV", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_TV_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_TV_INPUT. A missing field would throw on first read.
			/// </summary>
			static IntPtr SCAN_CODE_TV_INPUT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_TV_INPUT']"
			[Register ("SCAN_CODE_TV_INPUT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeTvInput {
				get {
					if (SCAN_CODE_TV_INPUT_jfieldId == IntPtr.Zero)
						SCAN_CODE_TV_INPUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_TV_INPUT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_TV_INPUT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_TV_POWER. The global class reference keeps the ID
			/// valid.
			/// </summary>
			static IntPtr SCAN_CODE_TV_POWER_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_TV_POWER']"
			[Register ("SCAN_CODE_TV_POWER")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeTvPower {
				get {
					if (SCAN_CODE_TV_POWER_jfieldId == IntPtr.Zero)
						SCAN_CODE_TV_POWER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_TV_POWER", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_TV_POWER_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_U. It stays zero until first access.
			/// </summary>
			static IntPtr SCAN_CODE_U_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_U']"
			[Register ("SCAN_CODE_U")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeU {
				get {
					if (SCAN_CODE_U_jfieldId == IntPtr.Zero)
						SCAN_CODE_U_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_U", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_U_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_V. Compare it using Equals.
			/// </summary>
			static IntPtr SCAN_CODE_V_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_V']"
			[Register ("SCAN_CODE_V")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeV {
				get {
					if (SCAN_CODE_V_jfieldId == IntPtr.Zero)
						SCAN_CODE_V_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_V", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_V_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_VOLUME_DOWN. The VOLUME_ names sort as DOWN, MUTE, UP.
			/// </summary>
			static IntPtr SCAN_CODE_VOLUME_DOWN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_VOLUME_DOWN']"
			[Register ("SCAN_CODE_VOLUME_DOWN")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeVolumeDown {
				get {
					if (SCAN_CODE_VOLUME_DOWN_jfieldId == IntPtr.Zero)
						SCAN_CODE_VOLUME_DOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_VOLUME_DOWN", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_VOLUME_DOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_VOLUME_MUTE. GetObject releases the local reference.
			/// </summary>
			static IntPtr SCAN_CODE_VOLUME_MUTE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_VOLUME_MUTE']"
			[Register ("SCAN_CODE_VOLUME_MUTE")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeVolumeMute {
				get {
					if (SCAN_CODE_VOLUME_MUTE_jfieldId == IntPtr.Zero)
						SCAN_CODE_VOLUME_MUTE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_VOLUME_MUTE", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_VOLUME_MUTE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_VOLUME_UP. ValueOf("SCAN_CODE_VOLUME_UP") yields this
			/// constant.
			/// </summary>
			static IntPtr SCAN_CODE_VOLUME_UP_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_VOLUME_UP']"
			[Register ("SCAN_CODE_VOLUME_UP")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeVolumeUp {
				get {
					if (SCAN_CODE_VOLUME_UP_jfieldId == IntPtr.Zero)
						SCAN_CODE_VOLUME_UP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_VOLUME_UP", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_VOLUME_UP_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_W. Static getter; no instance is required.
			/// </summary>
			static IntPtr SCAN_CODE_W_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_W']"
			[Register ("SCAN_CODE_W")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeW {
				get {
					if (SCAN_CODE_W_jfieldId == IntPtr.Zero)
						SCAN_CODE_W_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_W", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_W_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_WINDOW. Ordinal() reports its Java position.
			/// </summary>
			static IntPtr SCAN_CODE_WINDOW_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_WINDOW']"
			[Register ("SCAN_CODE_WINDOW")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeWindow {
				get {
					if (SCAN_CODE_WINDOW_jfieldId == IntPtr.Zero)
						SCAN_CODE_WINDOW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_WINDOW", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_WINDOW_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_X. Only the ID is shared across reads.
			/// </summary>
			static IntPtr SCAN_CODE_X_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_X']"
			[Register ("SCAN_CODE_X")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeX {
				get {
					if (SCAN_CODE_X_jfieldId == IntPtr.Zero)
						SCAN_CODE_X_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_X", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_X_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_Y. It precedes YEN because a shorter name sorts first.
			/// </summary>
			static IntPtr SCAN_CODE_Y_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_Y']"
			[Register ("SCAN_CODE_Y")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeY {
				get {
					if (SCAN_CODE_Y_jfieldId == IntPtr.Zero)
						SCAN_CODE_Y_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_Y", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_Y_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_YEN. The Java field name binds it, not the property
			/// name.
			/// </summary>
			static IntPtr SCAN_CODE_YEN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_YEN']"
			[Register ("SCAN_CODE_YEN")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeYen {
				get {
					if (SCAN_CODE_YEN_jfieldId == IntPtr.Zero)
						SCAN_CODE_YEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_YEN", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_YEN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_Z. A concurrent first read may repeat the lookup
			/// harmlessly with the same value.
			/// </summary>
			static IntPtr SCAN_CODE_Z_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_Z']"
			[Register ("SCAN_CODE_Z")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeZ {
				get {
					if (SCAN_CODE_Z_jfieldId == IntPtr.Zero)
						SCAN_CODE_Z_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_Z", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_Z_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_ZENKAKU_HANKAKU. It precedes the ZOOM_ pair because E
			/// comes before O.
			/// </summary>
			static IntPtr SCAN_CODE_ZENKAKU_HANKAKU_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_ZENKAKU_HANKAKU']"
			[Register ("SCAN_CODE_ZENKAKU_HANKAKU")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeZenkakuHankaku {
				get {
					if (SCAN_CODE_ZENKAKU_HANKAKU_jfieldId == IntPtr.Zero)
						SCAN_CODE_ZENKAKU_HANKAKU_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_ZENKAKU_HANKAKU", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_ZENKAKU_HANKAKU_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_ZOOM_IN. Each access fetches the field from Java again.
			/// </summary>
			static IntPtr SCAN_CODE_ZOOM_IN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_ZOOM_IN']"
			[Register ("SCAN_CODE_ZOOM_IN")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeZoomIn {
				get {
					if (SCAN_CODE_ZOOM_IN_jfieldId == IntPtr.Zero)
						SCAN_CODE_ZOOM_IN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_ZOOM_IN", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_ZOOM_IN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Field ID cache for SCAN_CODE_ZOOM_OUT, the last constant in character order; a new
			/// constant goes wherever its Java name sorts.
			/// </summary>
			static IntPtr SCAN_CODE_ZOOM_OUT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/field[@name='SCAN_CODE_ZOOM_OUT']"
			[Register ("SCAN_CODE_ZOOM_OUT")]
			public static global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ScanCodeZoomOut {
				get {
					if (SCAN_CODE_ZOOM_OUT_jfieldId == IntPtr.Zero)
						SCAN_CODE_ZOOM_OUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_CODE_ZOOM_OUT", "Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
					return global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.GetStaticObjectField (class_ref, SCAN_CODE_ZOOM_OUT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			}

			/// <summary>
			/// Method ID cache for getString on ScanCode constants.
			/// </summary>
			static IntPtr id_getString;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/method[@name='getString' and count(parameter)=0]"
			public string String {
				[Register ("getString", "()Ljava/lang/String;", "GetGetStringHandler")]
				get {
					// Looked up once on the enum class; the class is sealed, so no subclass branch
					// is needed.
					if (id_getString == IntPtr.Zero)
						id_getString = JNIEnv.GetMethodID (class_ref, "getString", "()Ljava/lang/String;");
					try {
						// Converts the Java string result and deletes the local reference via
						// TransferLocalRef. The text is whatever the Java enum's getString returns
						// for this constant.
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getString), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Static method ID for ScanCode.valueOf(String), separate from the KeyCode_ field of
			/// the same name.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
				// The name string is created before the try, so the finally block only deletes a
				// reference that exists.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// The name must be the Java constant name: "SCAN_CODE_TAB" returns the same
					// constant as ScanCodeTab. An unknown name makes Java's valueOf throw, which
					// surfaces in managed code as an exception.
					global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_ __ret = global::Java.Lang.Object.GetObject<global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Releases the argument string's local reference on every path.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Static method ID for ScanCode.values().
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralraria.bhtsdk.keyremap']/class[@name='KeyRemapLibrary.ScanCode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;", "")]
			public static unsafe global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/keyremap/KeyRemapLibrary$ScanCode;");
				// Each call builds a new Java array in declaration order, and GetArray copies it
				// into a managed array of wrappers; cache the result rather than calling this in a
				// loop.
				return (global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ralraria.Bhtsdk.Keyremap.KeyRemapLibrary_.ScanCode_));
			}
		}

	}
}
