/*
 * Exposes a Java printer-service class to managed code. Each public method, and the Status
 * property, turns its arguments into JNI values, calls the Java method of the same name through
 * the shared _members table, and wraps the returned reference in a managed object. Calls also run
 * the other way: each method has an n_ callback, a delegate cache field and a Get…Handler method,
 * which together let a Java call to that method reach a managed override. Java references created
 * for arguments are local and are released in finally blocks. GC.KeepAlive holds managed wrappers
 * until the Java call has returned. Array arguments are copied back after the call, so element
 * changes made on either side reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter {
	/// <java-name>
	/// com/rendatix/sdk/lmprinter/V3PrinterService
	/// </java-name>
	[Register ("com/rendatix/sdk/lmprinter/V3PrinterService", DoNotGenerateAcw=true)]
	public class V3PrinterService : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI handle of the Java class, read from the peer type that _members resolved from
		/// the JNI class name it was constructed with.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the Java.Interop base class the same per-class member table that every call in
		/// this type uses for its method lookups, so instances of this type resolve their methods
		/// against the registered Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CQ1004:MarkMembersAsStatic", Justification = "Conditionally static.")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Java class handle reported to the Java.Lang.Object base; it is the same handle that
		/// class_ref returns.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Managed type paired with the Java class in _members, which is the
		/// typeof(V3PrinterService) passed to its constructor at the end of the class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// The only constructor wraps an existing Java object handle rather than creating a Java
		/// object. transfer tells the base class whether this wrapper now owns that reference or
		/// only borrows it.
		/// </summary>
		protected V3PrinterService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the delegate that routes Java calls of getStatus into n_GetStatus.
		/// GetGetStatusHandler fills it on first use and reuses it afterwards, and keeping it in a
		/// static field keeps the delegate reachable while Java may still call it.
		/// </summary>
		static Delegate cb_getStatus;
		/// <summary>
		/// Entry point from Java. It finds the managed wrapper for the Java object with
		/// DoNotTransfer, so the caller's reference is left untouched. It then reads Status, which
		/// runs any managed override, and returns a new local reference to the result for Java to
		/// own.
		/// </summary>
		static IntPtr n_GetStatus (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.Status);
		}

		/// <summary>
		/// Maps the Java getStatus() method to a read-only property. The Register attribute gives
		/// the Java method name, its JNI signature (no arguments, a GetStatusResult object
		/// returned) and the name of the handler getter used to bind overrides.
		/// </summary>
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.GetStatusResult Status {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='getStatus' and count(parameter)=0]"
			[Register ("getStatus", "()Lcom/rendatix/sdk/lmprinter/GetStatusResult;", "GetGetStatusHandler")]
			get {
				// Looks the method up by the key name.signature and calls it with no arguments.
				// TransferLocalRef hands the returned local reference to the new wrapper, which
				// then releases it, so no explicit delete is needed here.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.GetStatusResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getStatus.()Lcom/rendatix/sdk/lmprinter/GetStatusResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The runtime calls this getter by the name in the Register attribute. It creates the
		/// getStatus delegate once, as a _JniMarshal_PP_L. That type name matches n_GetStatus: two
		/// leading pointers for the JNI environment and the object, no further arguments, and L
		/// after the underscore for an object reference returned.
		/// </summary>
		static Delegate GetGetStatusHandler ()
		{
			if (cb_getStatus == null)
				cb_getStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStatus);
			return cb_getStatus;
		}

		/// <summary>
		/// Delegate cache for cancel, filled lazily by GetCancelHandler.
		/// </summary>
		static Delegate cb_cancel;
		/// <summary>
		/// Routes a Java cancel call to the managed peer without taking ownership of the reference,
		/// then runs Cancel, which may be a managed override; nothing is returned to Java.
		/// </summary>
		static void n_Cancel (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.Cancel ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='cancel' and count(parameter)=0]"
		[Register ("cancel", "()V", "GetCancelHandler")]
		public virtual unsafe void Cancel ()
		{
			// Invokes the Java cancel method on this object. Its signature ()V means no arguments
			// and a void result, so the void-returning invoke is used and there is nothing to
			// wrap.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("cancel.()V", this, null);
		}

		/// <summary>
		/// _JniMarshal_PP_V fits n_Cancel: environment and object pointers, no further arguments,
		/// and a void return.
		/// </summary>
		static Delegate GetCancelHandler ()
		{
			if (cb_cancel == null)
				cb_cancel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Cancel);
			return cb_cancel;
		}

		/// <summary>
		/// Delegate cache for endCommunication.
		/// </summary>
		static Delegate cb_endCommunication;
		/// <summary>
		/// Returns the managed bool straight to Java. A primitive needs no reference handling,
		/// unlike the object-returning callbacks that go through ToLocalJniHandle.
		/// </summary>
		static bool n_EndCommunication (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.EndCommunication ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='endCommunication' and count(parameter)=0]"
		[Register ("endCommunication", "()Z", "GetEndCommunicationHandler")]
		public virtual unsafe bool EndCommunication ()
		{
			// Signature ()Z means no arguments and a Java boolean result, read with the
			// boolean-returning invoke so no wrapper object is created.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("endCommunication.()Z", this, null);
		}

		/// <summary>
		/// The Z in _JniMarshal_PP_Z marks the boolean return of n_EndCommunication.
		/// </summary>
		static Delegate GetEndCommunicationHandler ()
		{
			if (cb_endCommunication == null)
				cb_endCommunication = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_EndCommunication);
			return cb_endCommunication;
		}

		/// <summary>
		/// Delegate cache for the Bitmap overload of printImage. Each overload of a Java method
		/// gets its own field, callback and getter, because the lookup key includes the parameter
		/// types.
		/// </summary>
		static Delegate cb_printImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
#pragma warning disable 0169
		/// <summary>
		/// Bridge for printImage(Bitmap, PrintSettings). Each incoming handle is wrapped with
		/// DoNotTransfer because the references belong to the Java caller. The managed overload is
		/// then run, and its PrintError is returned as a new local reference.
		/// </summary>
		static IntPtr n_PrintImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmap, IntPtr native_printSettings)
		{
			global::Com.Rendatix.Sdk.Lmprinter.V3PrinterService __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			global::Android.Graphics.Bitmap bitmap = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bitmap, JniHandleOwnership.DoNotTransfer) !;
			// The Java PrintSettings type appears on the managed side as the IPrintSettings
			// interface, so the handle is wrapped as that interface to match the overload's
			// parameter.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer) !;
			return JNIEnv.ToLocalJniHandle (__this.PrintImage (bitmap, printSettings));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='printImage' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.rendatix.sdk.lmprinter.setting.PrintSettings']]"
		[Register ("printImage", "(Landroid/graphics/Bitmap;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintImage (global::Android.Graphics.Bitmap? bitmap, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings)
		{
			try {
				// Two-slot argument block on the stack, one JniArgumentValue per Java parameter in
				// declaration order; it exists only for the duration of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null bitmap is sent as IntPtr.Zero, which Java receives as null. Otherwise the
				// wrapper's existing handle is passed, so no new reference is made and none has to
				// be deleted afterwards.
				__args [0] = new JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
				__args [1] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				// The lookup key is the Java name, a dot, then the JNI signature. The two L…;
				// entries inside the parentheses are the Bitmap and settings parameters, and the
				// part after the closing parenthesis is the PrintError return type.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printImage.(Landroid/graphics/Bitmap;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				// TransferLocalRef lets the PrintError wrapper take over and release the local
				// reference returned by the call.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				// Keeps both wrappers reachable until the Java call has finished. Without this, a
				// collection could finalize them and release their handles while Java is still
				// using the raw values copied into __args.
				GC.KeepAlive (bitmap);
				GC.KeepAlive (printSettings);
			}
		}

		/// <summary>
		/// _JniMarshal_PPLL_L: environment and object pointers, two object arguments and an object
		/// result, matching the callback for the Bitmap overload.
		/// </summary>
		static Delegate GetPrintImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler ()
		{
			if (cb_printImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ == null)
				cb_printImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PrintImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_);
			return cb_printImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		}

		/// <summary>
		/// Delegate cache for the printImage overload that takes a single path string.
		/// </summary>
		static Delegate cb_printImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
#pragma warning disable 0169
		/// <summary>
		/// Bridge for printImage(String, PrintSettings). The Java string is read into a managed
		/// string, so the managed overload works on a .NET string rather than on the Java
		/// reference.
		/// </summary>
		static IntPtr n_PrintImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path, IntPtr native_printSettings)
		{
			global::Com.Rendatix.Sdk.Lmprinter.V3PrinterService __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			string? path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer) !;
			global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer) !;
			return JNIEnv.ToLocalJniHandle (__this.PrintImage (path, printSettings));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='printImage' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.rendatix.sdk.lmprinter.setting.PrintSettings']]"
		[Register ("printImage", "(Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintImage (string? path, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings)
		{
			// Creates a new Java string from path. Unlike the Bitmap handle, this is a fresh local
			// reference owned by this method, which is why the finally block deletes it.
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_path);
				__args [1] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printImage.(Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				// Runs whether the call returns or throws, so the local string reference is
				// released on both paths. path needs no KeepAlive because only the Java copy is
				// passed to the call.
				JNIEnv.DeleteLocalRef (native_path);
				GC.KeepAlive (printSettings);
			}
		}

		static Delegate GetPrintImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler ()
		{
			if (cb_printImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ == null)
				cb_printImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PrintImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_);
			return cb_printImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		}

		/// <summary>
		/// Delegate cache for the printImage overload that takes a list of paths.
		/// </summary>
		static Delegate cb_printImage_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
#pragma warning disable 0169
		/// <summary>
		/// Bridge for printImage(List, PrintSettings); it returns the managed PrintError to Java as
		/// a new local reference.
		/// </summary>
		static IntPtr n_PrintImage_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_paths, IntPtr native_printSettings)
		{
			global::Com.Rendatix.Sdk.Lmprinter.V3PrinterService __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			// JavaList<string>.FromJniHandle presents the caller's Java list as a managed
			// IList<string> without taking ownership of its reference.
			global::System.Collections.Generic.IList<string>? paths = global::Android.Runtime.JavaList<string>.FromJniHandle (native_paths, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer) !;
			return JNIEnv.ToLocalJniHandle (__this.PrintImage (paths, printSettings));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='printImage' and count(parameter)=2 and parameter[1][@type='java.util.List<java.lang.String>'] and parameter[2][@type='com.rendatix.sdk.lmprinter.setting.PrintSettings']]"
		[Register ("printImage", "(Ljava/util/List;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintImage_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintImage (global::System.Collections.Generic.IList<string>? paths, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings)
		{
			// Builds a local Java list reference from the managed list and passes it as the first
			// argument; the finally block deletes it after the call.
			IntPtr native_paths = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (paths);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_paths);
				__args [1] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printImage.(Ljava/util/List;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				// The list reference is deleted first, then paths and printSettings are kept alive
				// up to this point, covering the whole Java call.
				JNIEnv.DeleteLocalRef (native_paths);
				GC.KeepAlive (paths);
				GC.KeepAlive (printSettings);
			}
		}

		static Delegate GetPrintImage_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler ()
		{
			if (cb_printImage_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ == null)
				cb_printImage_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PrintImage_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_);
			return cb_printImage_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		}

		/// <summary>
		/// Delegate cache for printPDF with a single path.
		/// </summary>
		static Delegate cb_printPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
#pragma warning disable 0169
		/// <summary>
		/// Bridge for printPDF(String, PrintSettings), built like the single-path printImage bridge
		/// but calling PrintPDF.
		/// </summary>
		static IntPtr n_PrintPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path, IntPtr native_printSettings)
		{
			global::Com.Rendatix.Sdk.Lmprinter.V3PrinterService __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			string? path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer) !;
			global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer) !;
			return JNIEnv.ToLocalJniHandle (__this.PrintPDF (path, printSettings));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='printPDF' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.rendatix.sdk.lmprinter.setting.PrintSettings']]"
		[Register ("printPDF", "(Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintPDF (string? path, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings)
		{
			// Fresh Java string for path, owned here and released in the finally block after the
			// printPDF call.
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_path);
				__args [1] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printPDF.(Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
				GC.KeepAlive (printSettings);
			}
		}

		static Delegate GetPrintPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler ()
		{
			if (cb_printPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ == null)
				cb_printPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PrintPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_);
			return cb_printPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		}

		/// <summary>
		/// Delegate cache for the printPDF overload that also takes an int array; arrayI in the
		/// name follows the [I (int array) in its JNI signature.
		/// </summary>
		static Delegate cb_printPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
#pragma warning disable 0169
		/// <summary>
		/// Bridge for printPDF(String, int[], PrintSettings), one of two callbacks here that take
		/// three arguments after the object pointer.
		/// </summary>
		static IntPtr n_PrintPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path, IntPtr native_pages, IntPtr native_printSettings)
		{
			global::Com.Rendatix.Sdk.Lmprinter.V3PrinterService __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			string? path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer) !;
			// Reads the Java int array into a managed int[] copy. Changes to this copy do not
			// reach Java on their own, which is why the array is copied back after the call.
			int[]? pages = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_pages, JniHandleOwnership.DoNotTransfer, typeof (int));
			global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer) !;
			var __ret = JNIEnv.ToLocalJniHandle (__this.PrintPDF (path, pages, printSettings)) !;
			// Writes the managed array's elements back into the caller's Java array, so element
			// changes made by a managed override are visible to Java. For example, if an override
			// sets pages[0] to 5, the Java array's first element also becomes 5. The copy is
			// skipped when pages is null.
			if (pages != null)
				JNIEnv.CopyArray (pages, native_pages);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='printPDF' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int[]'] and parameter[3][@type='com.rendatix.sdk.lmprinter.setting.PrintSettings']]"
		[Register ("printPDF", "(Ljava/lang/String;[ILcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintPDF (string? path, int[]? pages, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings)
		{
			IntPtr native_path = JNIEnv.NewString (path);
			// Creates a new Java int array holding a copy of pages; the Java method works on that
			// copy, not on the managed array itself.
			IntPtr native_pages = JNIEnv.NewArray (pages);
			try {
				// Three slots this time, in Java parameter order: path, pages and settings.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_path);
				__args [1] = new JniArgumentValue (native_pages);
				__args [2] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printPDF.(Ljava/lang/String;[ILcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
				if (pages != null) {
					// Copies the Java array's elements back into pages so changes made by printPDF
					// reach the managed caller. The copy must run before DeleteLocalRef, while
					// native_pages is still a valid reference.
					JNIEnv.CopyArray (native_pages, pages);
					JNIEnv.DeleteLocalRef (native_pages);
				}
				// pages is kept alive through the copy-back as well as through the call itself.
				GC.KeepAlive (pages);
				GC.KeepAlive (printSettings);
			}
		}

		static Delegate GetPrintPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler ()
		{
			if (cb_printPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_ == null)
				cb_printPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_PrintPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_);
			return cb_printPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		}

		/// <summary>
		/// Delegate cache for printPDF taking a list of paths.
		/// </summary>
		static Delegate cb_printPDF_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
#pragma warning disable 0169
		/// <summary>
		/// Bridge for printPDF(List, PrintSettings). Like the list overload of printImage, it
		/// presents the Java list as an IList&lt;string&gt; without owning it.
		/// </summary>
		static IntPtr n_PrintPDF_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_paths, IntPtr native_printSettings)
		{
			global::Com.Rendatix.Sdk.Lmprinter.V3PrinterService __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			global::System.Collections.Generic.IList<string>? paths = global::Android.Runtime.JavaList<string>.FromJniHandle (native_paths, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer) !;
			return JNIEnv.ToLocalJniHandle (__this.PrintPDF (paths, printSettings));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='printPDF' and count(parameter)=2 and parameter[1][@type='java.util.List<java.lang.String>'] and parameter[2][@type='com.rendatix.sdk.lmprinter.setting.PrintSettings']]"
		[Register ("printPDF", "(Ljava/util/List;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintPDF_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintPDF (global::System.Collections.Generic.IList<string>? paths, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings)
		{
			// Local Java list reference built from paths; the finally block deletes it once the
			// call returns or throws.
			IntPtr native_paths = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (paths);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_paths);
				__args [1] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printPDF.(Ljava/util/List;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				JNIEnv.DeleteLocalRef (native_paths);
				GC.KeepAlive (paths);
				GC.KeepAlive (printSettings);
			}
		}

		static Delegate GetPrintPDF_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler ()
		{
			if (cb_printPDF_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ == null)
				cb_printPDF_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PrintPDF_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_);
			return cb_printPDF_Ljava_util_List_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		}

		/// <summary>
		/// Delegate cache for printTemplate. Its name carries all three Java parameter types,
		/// Integer, ITemplatePrintSettings and ArrayList.
		/// </summary>
		static Delegate cb_printTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_;
#pragma warning disable 0169
		/// <summary>
		/// Bridge for printTemplate(Integer, ITemplatePrintSettings, ArrayList). It wraps the key,
		/// the settings and the replacer list without taking ownership, then returns the managed
		/// PrintError as a new local reference.
		/// </summary>
		static IntPtr n_PrintTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_printSettings, IntPtr native_replacers)
		{
			global::Com.Rendatix.Sdk.Lmprinter.V3PrinterService __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			// key stays a Java.Lang.Integer object rather than an int, so the managed overload
			// receives the Java value as is, and it may be a null reference.
			global::Java.Lang.Integer key = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_key, JniHandleOwnership.DoNotTransfer) !;
			global::Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer) !;
			// The replacer ArrayList is exposed through JavaList<TemplateObjectReplacer> as a
			// managed IList view of the caller's list.
			global::System.Collections.Generic.IList<global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer>? replacers = global::Android.Runtime.JavaList<global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer>.FromJniHandle (native_replacers, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PrintTemplate (key, printSettings, replacers));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='printTemplate' and count(parameter)=3 and parameter[1][@type='java.lang.Integer'] and parameter[2][@type='com.rendatix.sdk.lmprinter.setting.ITemplatePrintSettings'] and parameter[3][@type='java.util.ArrayList&lt;com.rendatix.sdk.lmprinter.TemplateObjectReplacer&gt;']]"
		[Register ("printTemplate", "(Ljava/lang/Integer;Lcom/rendatix/sdk/lmprinter/setting/ITemplatePrintSettings;Ljava/util/ArrayList;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintTemplate (global::Java.Lang.Integer? key, global::Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings? printSettings, global::System.Collections.Generic.IList<global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer>? replacers)
		{
			// The replacer list is the only argument that needs a new local reference; key and
			// printSettings are wrappers that already hold handles.
			IntPtr native_replacers = global::Android.Runtime.JavaList<global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer>.ToLocalJniHandle (replacers);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null key is sent as IntPtr.Zero, which Java receives as a null Integer;
				// otherwise the Integer wrapper's existing handle is passed.
				__args [0] = new JniArgumentValue ((key == null) ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				__args [2] = new JniArgumentValue (native_replacers);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printTemplate.(Ljava/lang/Integer;Lcom/rendatix/sdk/lmprinter/setting/ITemplatePrintSettings;Ljava/util/ArrayList;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				// Only the list reference is deleted; all three managed arguments are then kept
				// alive to the end of the call.
				JNIEnv.DeleteLocalRef (native_replacers);
				GC.KeepAlive (key);
				GC.KeepAlive (printSettings);
				GC.KeepAlive (replacers);
			}
		}

		static Delegate GetPrintTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_Handler ()
		{
			if (cb_printTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_ == null)
				cb_printTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_PrintTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_);
			return cb_printTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_;
		}

		/// <summary>
		/// Delegate cache for requestBatteryInfo. This method and the next eight request methods
		/// share one shape: no arguments and a RequestPrinterInfoResult object returned.
		/// </summary>
		static Delegate cb_requestBatteryInfo;
		/// <summary>
		/// Bridge from Java. It runs RequestBatteryInfo on the managed peer and returns the result
		/// as a new local reference for Java.
		/// </summary>
		static IntPtr n_RequestBatteryInfo (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.RequestBatteryInfo ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='requestBatteryInfo' and count(parameter)=0]"
		[Register ("requestBatteryInfo", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestBatteryInfoHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestBatteryInfo ()
		{
			// Calls requestBatteryInfo with no arguments. TransferLocalRef lets the
			// RequestPrinterInfoResult wrapper own and release the returned local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestBatteryInfo.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef) !;
		}

		/// <summary>
		/// _JniMarshal_PP_L again: no arguments beyond the environment and object pointers, and an
		/// object return.
		/// </summary>
		static Delegate GetRequestBatteryInfoHandler ()
		{
			if (cb_requestBatteryInfo == null)
				cb_requestBatteryInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestBatteryInfo);
			return cb_requestBatteryInfo;
		}

		/// <summary>
		/// Delegate cache for requestBluetoothFirmVersion, with the same no-argument,
		/// object-returning shape as requestBatteryInfo.
		/// </summary>
		static Delegate cb_requestBluetoothFirmVersion;
		/// <summary>
		/// Routes a Java call into RequestBluetoothFirmVersion on the managed peer, leaving the
		/// caller's reference untouched.
		/// </summary>
		static IntPtr n_RequestBluetoothFirmVersion (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.RequestBluetoothFirmVersion ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='requestBluetoothFirmVersion' and count(parameter)=0]"
		[Register ("requestBluetoothFirmVersion", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestBluetoothFirmVersionHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestBluetoothFirmVersion ()
		{
			// The local reference from the call is handed to the result wrapper, so nothing is
			// deleted explicitly here.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestBluetoothFirmVersion.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef) !;
		}

		static Delegate GetRequestBluetoothFirmVersionHandler ()
		{
			if (cb_requestBluetoothFirmVersion == null)
				cb_requestBluetoothFirmVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestBluetoothFirmVersion);
			return cb_requestBluetoothFirmVersion;
		}

		/// <summary>
		/// Delegate cache for requestInternalModelFlag.
		/// </summary>
		static Delegate cb_requestInternalModelFlag;
		static IntPtr n_RequestInternalModelFlag (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.RequestInternalModelFlag ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='requestInternalModelFlag' and count(parameter)=0]"
		[Register ("requestInternalModelFlag", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestInternalModelFlagHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestInternalModelFlag ()
		{
			// Returns a RequestPrinterInfoResult object rather than a primitive flag, using the
			// same call pattern as the other request methods.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestInternalModelFlag.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef) !;
		}

		static Delegate GetRequestInternalModelFlagHandler ()
		{
			if (cb_requestInternalModelFlag == null)
				cb_requestInternalModelFlag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestInternalModelFlag);
			return cb_requestInternalModelFlag;
		}

		/// <summary>
		/// Delegate cache for requestMainFirmVersion.
		/// </summary>
		static Delegate cb_requestMainFirmVersion;
		static IntPtr n_RequestMainFirmVersion (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.RequestMainFirmVersion ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='requestMainFirmVersion' and count(parameter)=0]"
		[Register ("requestMainFirmVersion", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestMainFirmVersionHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestMainFirmVersion ()
		{
			// Same pattern as RequestBluetoothFirmVersion, but with its own Java method key.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestMainFirmVersion.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef) !;
		}

		static Delegate GetRequestMainFirmVersionHandler ()
		{
			if (cb_requestMainFirmVersion == null)
				cb_requestMainFirmVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestMainFirmVersion);
			return cb_requestMainFirmVersion;
		}

		/// <summary>
		/// Delegate cache for requestMediaVersion.
		/// </summary>
		static Delegate cb_requestMediaVersion;
		static IntPtr n_RequestMediaVersion (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.RequestMediaVersion ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='requestMediaVersion' and count(parameter)=0]"
		[Register ("requestMediaVersion", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestMediaVersionHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestMediaVersion ()
		{
			// Calls requestMediaVersion with no arguments and wraps the returned object, taking
			// over its local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestMediaVersion.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef) !;
		}

		static Delegate GetRequestMediaVersionHandler ()
		{
			if (cb_requestMediaVersion == null)
				cb_requestMediaVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestMediaVersion);
			return cb_requestMediaVersion;
		}

		/// <summary>
		/// Delegate cache for requestPtouchDeviceDependedDataHeaderList; the field, callback and
		/// getter all carry the Java method name unchanged.
		/// </summary>
		static Delegate cb_requestPtouchDeviceDependedDataHeaderList;
		static IntPtr n_RequestPtouchDeviceDependedDataHeaderList (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.RequestPtouchDeviceDependedDataHeaderList ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='requestPtouchDeviceDependedDataHeaderList' and count(parameter)=0]"
		[Register ("requestPtouchDeviceDependedDataHeaderList", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestPtouchDeviceDependedDataHeaderListHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestPtouchDeviceDependedDataHeaderList ()
		{
			// Although the name ends in List, the Java return type is a single
			// RequestPrinterInfoResult object, not a managed collection.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestPtouchDeviceDependedDataHeaderList.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef) !;
		}

		static Delegate GetRequestPtouchDeviceDependedDataHeaderListHandler ()
		{
			if (cb_requestPtouchDeviceDependedDataHeaderList == null)
				cb_requestPtouchDeviceDependedDataHeaderList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestPtouchDeviceDependedDataHeaderList);
			return cb_requestPtouchDeviceDependedDataHeaderList;
		}

		/// <summary>
		/// Delegate cache for requestSerialNumber.
		/// </summary>
		static Delegate cb_requestSerialNumber;
		static IntPtr n_RequestSerialNumber (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.RequestSerialNumber ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='requestSerialNumber' and count(parameter)=0]"
		[Register ("requestSerialNumber", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestSerialNumberHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestSerialNumber ()
		{
			// Calls requestSerialNumber and wraps the result in the same result type as the other
			// request methods.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestSerialNumber.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef) !;
		}

		static Delegate GetRequestSerialNumberHandler ()
		{
			if (cb_requestSerialNumber == null)
				cb_requestSerialNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestSerialNumber);
			return cb_requestSerialNumber;
		}

		/// <summary>
		/// Delegate cache for requestSystemReport.
		/// </summary>
		static Delegate cb_requestSystemReport;
		static IntPtr n_RequestSystemReport (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.RequestSystemReport ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='requestSystemReport' and count(parameter)=0]"
		[Register ("requestSystemReport", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestSystemReportHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestSystemReport ()
		{
			// Calls requestSystemReport with no arguments; the wrapper takes over the returned
			// local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestSystemReport.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef) !;
		}

		static Delegate GetRequestSystemReportHandler ()
		{
			if (cb_requestSystemReport == null)
				cb_requestSystemReport = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestSystemReport);
			return cb_requestSystemReport;
		}

		/// <summary>
		/// Delegate cache for requestTemplateInfoList, the last of the nine request methods.
		/// </summary>
		static Delegate cb_requestTemplateInfoList;
		static IntPtr n_RequestTemplateInfoList (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.RequestTemplateInfoList ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='requestTemplateInfoList' and count(parameter)=0]"
		[Register ("requestTemplateInfoList", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestTemplateInfoListHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestTemplateInfoList ()
		{
			// Calls requestTemplateInfoList and returns a single RequestPrinterInfoResult.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestTemplateInfoList.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef) !;
		}

		/// <summary>
		/// Created once per process on first lookup, like every other handler getter here.
		/// </summary>
		static Delegate GetRequestTemplateInfoListHandler ()
		{
			if (cb_requestTemplateInfoList == null)
				cb_requestTemplateInfoList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestTemplateInfoList);
			return cb_requestTemplateInfoList;
		}

		/// <summary>
		/// Delegate cache for sendPRNFile with one path.
		/// </summary>
		static Delegate cb_sendPRNFile_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Bridge for sendPRNFile(String). It reads the Java string into a managed string and
		/// returns the managed PrintError as a new local reference.
		/// </summary>
		static IntPtr n_SendPRNFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path)
		{
			global::Com.Rendatix.Sdk.Lmprinter.V3PrinterService __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			string? path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer) !;
			return JNIEnv.ToLocalJniHandle (__this.SendPRNFile (path));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='sendPRNFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendPRNFile", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetSendPRNFile_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError SendPRNFile (string? path)
		{
			// New Java string for path, owned here and deleted in the finally block. This overload
			// has no wrapper arguments, so no GC.KeepAlive follows.
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_path);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("sendPRNFile.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
			}
		}

		static Delegate GetSendPRNFile_Ljava_lang_String_Handler ()
		{
			if (cb_sendPRNFile_Ljava_lang_String_ == null)
				cb_sendPRNFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SendPRNFile_Ljava_lang_String_);
			return cb_sendPRNFile_Ljava_lang_String_;
		}

		/// <summary>
		/// Delegate cache for sendPRNFile with a list of paths. Its getter uses _JniMarshal_PPL_L,
		/// where the single L is the list argument.
		/// </summary>
		static Delegate cb_sendPRNFile_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Bridge for sendPRNFile(List); the Java list is presented as an IList&lt;string&gt;
		/// without taking ownership.
		/// </summary>
		static IntPtr n_SendPRNFile_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_paths)
		{
			global::Com.Rendatix.Sdk.Lmprinter.V3PrinterService __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			global::System.Collections.Generic.IList<string>? paths = global::Android.Runtime.JavaList<string>.FromJniHandle (native_paths, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SendPRNFile (paths));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='sendPRNFile' and count(parameter)=1 and parameter[1][@type='java.util.List<java.lang.String>']]"
		[Register ("sendPRNFile", "(Ljava/util/List;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetSendPRNFile_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError SendPRNFile (global::System.Collections.Generic.IList<string>? paths)
		{
			// Local Java list built from paths and deleted after the call; paths is kept alive
			// until then.
			IntPtr native_paths = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (paths);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_paths);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("sendPRNFile.(Ljava/util/List;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				JNIEnv.DeleteLocalRef (native_paths);
				GC.KeepAlive (paths);
			}
		}

		static Delegate GetSendPRNFile_Ljava_util_List_Handler ()
		{
			if (cb_sendPRNFile_Ljava_util_List_ == null)
				cb_sendPRNFile_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SendPRNFile_Ljava_util_List_);
			return cb_sendPRNFile_Ljava_util_List_;
		}

		/// <summary>
		/// Delegate cache for sendRawData; arrayB in the name follows the [B (byte array) in its
		/// JNI signature.
		/// </summary>
		static Delegate cb_sendRawData_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// Bridge for sendRawData(byte[]). It copies the Java bytes into a managed array, runs
		/// SendRawData, then copies the managed bytes back into the Java array.
		/// </summary>
		static IntPtr n_SendRawData_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::Com.Rendatix.Sdk.Lmprinter.V3PrinterService __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			byte[]? data = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = JNIEnv.ToLocalJniHandle (__this.SendRawData (data)) !;
			// The copy-back makes byte changes by a managed override visible to the Java caller.
			// For example, if an override sets data[0] to 7, the Java array's first element
			// becomes 7 too.
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='sendRawData' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("sendRawData", "([B)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetSendRawData_arrayBHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError SendRawData (byte[]? data)
		{
			// New Java byte array holding a copy of data, passed as the only argument.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("sendRawData.([B)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				// The Java array is copied back and deleted only when data is not null, since
				// there is no managed array to receive a copy otherwise.
				if (data != null) {
					// The copy runs before DeleteLocalRef, so the elements are read while the
					// reference is still valid.
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				GC.KeepAlive (data);
			}
		}

		static Delegate GetSendRawData_arrayBHandler ()
		{
			if (cb_sendRawData_arrayB == null)
				cb_sendRawData_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SendRawData_arrayB);
			return cb_sendRawData_arrayB;
		}

		/// <summary>
		/// Delegate cache for startCommunication, the boolean-returning counterpart of
		/// endCommunication.
		/// </summary>
		static Delegate cb_startCommunication;
		static bool n_StartCommunication (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed peer's bool directly to Java; no reference conversion is needed
			// for a primitive result.
			return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.V3PrinterService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.StartCommunication ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='V3PrinterService']/method[@name='startCommunication' and count(parameter)=0]"
		[Register ("startCommunication", "()Z", "GetStartCommunicationHandler")]
		public virtual unsafe bool StartCommunication ()
		{
			// Calls startCommunication with no arguments and returns its Java boolean as a bool.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("startCommunication.()Z", this, null);
		}

		/// <summary>
		/// _JniMarshal_PP_Z: no arguments beyond the two pointers, and a boolean return.
		/// </summary>
		static Delegate GetStartCommunicationHandler ()
		{
			if (cb_startCommunication == null)
				cb_startCommunication = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_StartCommunication);
			return cb_startCommunication;
		}

		/// <summary>
		/// Per-class member table built from the JNI class name and this managed type. Every call
		/// above looks up its Java method here by the name.signature key, and the class-handle
		/// properties read from it too. It is the only static field with an initializer, so its
		/// place at the end does not affect when it is ready.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/V3PrinterService", typeof (V3PrinterService));
	}
}
