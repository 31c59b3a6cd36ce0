/*
 * Lets managed code drive a Java printer-driver object on Android through JNI, and lets Java calls
 * reach managed overrides. Each public virtual member packs its arguments into JNI values, calls
 * the Java method of the same name through the shared _members table, and wraps the returned Java
 * object as a managed peer. Each static n_ method is the reverse path: it wraps the raw handles
 * Java passes in, calls the matching virtual member, which a managed subclass may override, and
 * returns a new local reference. The Get...Handler methods named in each Register attribute build
 * and cache the delegates that connect those n_ methods. Local references made for arguments are
 * released in finally blocks, and array arguments are copied back after each call so edits made on
 * the other side reach the caller.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/PrinterDriver", DoNotGenerateAcw=true)]
	public class PrinterDriver : global::Java.Lang.Object {
		/// <summary>
		/// Cached callback delegates, one per bound Java method. Each stays null until its
		/// Get...Handler method first runs, and the same delegate is reused after that. The
		/// suffixes follow the Java parameter types, so the three printImage overloads and three
		/// printPDF overloads each get their own slot.
		/// </summary>
		static Delegate? cb_getPrinterStatus;
		static Delegate? cb_cancelPrinting;
		static Delegate? cb_closeChannel;
		static Delegate? cb_printImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		static Delegate? cb_printImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		static Delegate? cb_printImage_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		static Delegate? cb_printPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		static Delegate? cb_printPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		static Delegate? cb_printPDF_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		static Delegate? cb_printTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_;
		static Delegate? cb_requestBatteryInfo;
		static Delegate? cb_requestBluetoothFirmVersion;
		static Delegate? cb_requestInternalModelFlag;
		static Delegate? cb_requestMainFirmVersion;
		static Delegate? cb_requestMediaVersion;
		static Delegate? cb_requestPtouchDeviceDependedDataHeaderList;
		static Delegate? cb_requestSerialNumber;
		static Delegate? cb_requestSystemReport;
		static Delegate? cb_requestTemplateInfoList;
		static Delegate? cb_sendPRNFile_Ljava_lang_String_;
		static Delegate? cb_sendPRNFile_arrayLjava_lang_String_;
		static Delegate? cb_sendRawData_arrayB;
		/// <summary>
		/// Member table for the Java class named here, tied to this managed type. Every call below
		/// looks up its Java method in InstanceMethods by a "name.signature" key such as
		/// "closeChannel.()V". The signature part must match the Java method exactly, or the lookup
		/// fails when the call is made.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterDriver", typeof (PrinterDriver));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from _members instead of being looked up again,
		/// so it names the same class that every call below uses.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime the shared member table. That one instance also backs class_ref,
		/// ThresholdClass and ThresholdType, so all of them describe the same Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Same handle as class_ref. The Java.Lang.Object base reads it, together with
		/// ThresholdType, to learn which Java class this binding level stands for.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type recorded in _members, which is PrinterDriver because _members was built
		/// with typeof (PrinterDriver). A subclass inherits this value unchanged, and that is how
		/// its instances can be told apart from plain PrinterDriver instances.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object given by handle, and transfer says whether the wrapper
		/// takes over that reference. This class declares no other constructor, so managed
		/// instances come from GetObject lookups like those below or from a subclass passing a
		/// handle up.
		/// </summary>
		protected PrinterDriver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Connector named in the Register attribute on PrinterStatus. The runtime asks for it when
		/// a managed subclass overrides that member, so that Java's getPrinterStatus reaches
		/// n_GetPrinterStatus. JNINativeWrapper.CreateDelegate wraps the target so that a managed
		/// exception is handed to the runtime instead of unwinding into Java frames.
		/// </summary>
		static Delegate GetGetPrinterStatusHandler ()
		{
			// Built on the first request, after which the cached delegate is returned. The cast
			// picks a delegate type with the same shape as n_GetPrinterStatus: env and instance
			// pointers in, one handle out.
			if (cb_getPrinterStatus == null)
				cb_getPrinterStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrinterStatus);
			return cb_getPrinterStatus;
		}

		/// <summary>
		/// Java-to-managed entry for getPrinterStatus. jnienv and native__this are raw handles that
		/// belong to the JNI call frame.
		/// </summary>
		static IntPtr n_GetPrinterStatus (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the Java caller still owns the native__this reference. The
			// lookup finds or creates the managed peer for that Java object, and the ! asserts
			// that a peer is found.
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual property, so a subclass override runs. ToLocalJniHandle then makes
			// a fresh local reference, which the Java caller owns once this method returns.
			return JNIEnv.ToLocalJniHandle (__this.PrinterStatus);
		}

		/// <summary>
		/// Getter-only wrapper over getPrinterStatus. It calls into Java on every read, with
		/// nothing cached, and its type allows a null result.
		/// </summary>
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.GetStatusResult? PrinterStatus {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='getPrinterStatus' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPrinterStatus", "()Lcom/rendatix/sdk/lmprinter/GetStatusResult;", "GetGetPrinterStatusHandler")]
			get {
				// TransferLocalRef gives the returned local reference to the new wrapper, so no
				// DeleteLocalRef is needed. The null argument pointer matches the empty parameter
				// list in "()".
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.GetStatusResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getPrinterStatus.()Lcom/rendatix/sdk/lmprinter/GetStatusResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector for cancelPrinting, with the same lazy pattern. Its delegate type returns
		/// nothing because the Java method is void.
		/// </summary>
		static Delegate GetCancelPrintingHandler ()
		{
			if (cb_cancelPrinting == null)
				cb_cancelPrinting = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CancelPrinting);
			return cb_cancelPrinting;
		}

		/// <summary>
		/// Reached when Java calls cancelPrinting on an object whose managed class overrides
		/// CancelPrinting. The call is forwarded to that override.
		/// </summary>
		static void n_CancelPrinting (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CancelPrinting ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='cancelPrinting' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancelPrinting", "()V", "GetCancelPrintingHandler")]
		public virtual unsafe void CancelPrinting ()
		{
			// InvokeVirtualVoidMethod compares this instance's type with the type held in
			// _members. For a plain PrinterDriver it makes an ordinary virtual Java call. For a
			// managed subclass it calls the Java implementation non-virtually, so an override that
			// calls base.CancelPrinting does not loop back into itself through n_CancelPrinting.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("cancelPrinting.()V", this, null);
		}

		/// <summary>
		/// Connector for closeChannel, with the same cache-on-first-use pattern as the others.
		/// </summary>
		static Delegate GetCloseChannelHandler ()
		{
			if (cb_closeChannel == null)
				cb_closeChannel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CloseChannel);
			return cb_closeChannel;
		}

		/// <summary>
		/// Java-to-managed entry for closeChannel. It forwards to the virtual CloseChannel so a
		/// managed override runs.
		/// </summary>
		static void n_CloseChannel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CloseChannel ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='closeChannel' and count(parameter)=0]"
		[global::Android.Runtime.Register ("closeChannel", "()V", "GetCloseChannelHandler")]
		public virtual unsafe void CloseChannel ()
		{
			// Void call with the same dispatch rule as CancelPrinting. A Java exception thrown by
			// closeChannel is raised here as a managed exception.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("closeChannel.()V", this, null);
		}

		/// <summary>
		/// Connector for the Bitmap overload of printImage. Its delegate shape takes two extra
		/// handles, for the bitmap and the settings.
		/// </summary>
		static Delegate GetPrintImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler ()
		{
			if (cb_printImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ == null)
				cb_printImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PrintImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_);
			return cb_printImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		}

		/// <summary>
		/// Java-to-managed entry for printImage(Bitmap, PrintSettings). The two object handles
		/// arrive as native_bitmap and native_printSettings.
		/// </summary>
		static IntPtr n_PrintImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmap, IntPtr native_printSettings)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both arguments are wrapped without taking ownership, because the Java caller keeps
			// its references. A null Java argument reaches the override as null through the !
			// below.
			global::Android.Graphics.Bitmap? bitmap = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bitmap, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual overload, so an override in a subclass decides which error object
			// is returned to Java.
			global::Com.Rendatix.Sdk.Lmprinter.PrintError __ret = __this.PrintImage (bitmap!, printSettings!);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='printImage' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.rendatix.sdk.lmprinter.setting.PrintSettings']]"
		[global::Android.Runtime.Register ("printImage", "(Landroid/graphics/Bitmap;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintImage_Landroid_graphics_Bitmap_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintImage (global::Android.Graphics.Bitmap bitmap, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings printSettings)
		{
			// The try/finally keeps both argument wrappers reachable until the Java call returns,
			// even if the call throws.
			try {
				// Two stack slots, filled in the order of the JNI signature: the bitmap first,
				// then the settings. The count must equal the number of Java parameters.
				var __args = stackalloc JniArgumentValue [2];
				// A null argument is sent as IntPtr.Zero, which Java sees as null. Otherwise the
				// wrapper's own handle is passed without a new reference being made, which is why
				// GC.KeepAlive is needed below.
				__args [0] = new JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
				__args [1] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printImage.(Landroid/graphics/Bitmap;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				// Takes ownership of the returned local reference. The ! asserts that the Java
				// method returns an object here.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Stops the collector from finalizing bitmap while Java is still using its handle.
				// Without it, the wrapper could be freed as soon as its Handle had been read.
				GC.KeepAlive (bitmap);
				GC.KeepAlive (printSettings);
			}
		}

		/// <summary>
		/// Connector for the String overload of printImage. It uses the same two-handle delegate
		/// shape as the Bitmap overload.
		/// </summary>
		static Delegate GetPrintImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler ()
		{
			if (cb_printImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ == null)
				cb_printImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PrintImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_);
			return cb_printImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		}

		/// <summary>
		/// Java-to-managed entry for printImage(String, PrintSettings). native_path is a Java
		/// string reference owned by the caller.
		/// </summary>
		static IntPtr n_PrintImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path, IntPtr native_printSettings)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string. The Java reference stays with the
			// caller, so nothing is released here.
			string? path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer);
			// The managed overload with a string first parameter is chosen at compile time, so
			// this entry always reaches the path version and never the Bitmap one.
			global::Com.Rendatix.Sdk.Lmprinter.PrintError __ret = __this.PrintImage (path!, printSettings!);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='printImage' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.rendatix.sdk.lmprinter.setting.PrintSettings']]"
		[global::Android.Runtime.Register ("printImage", "(Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintImage_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintImage (string path, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings printSettings)
		{
			// Creates a Java string holding a copy of path. The new local reference belongs to
			// this method, which must delete it.
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				var __args = stackalloc JniArgumentValue [2];
				// The string handle goes in directly, since this method created it and holds it
				// until the finally block.
				__args [0] = new JniArgumentValue (native_path);
				__args [1] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printImage.(Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Releases the string made above whether or not the call threw. Only printSettings
				// needs KeepAlive, because Java already holds its own copy of path in native_path.
				JNIEnv.DeleteLocalRef (native_path);
				GC.KeepAlive (printSettings);
			}
		}

		/// <summary>
		/// Connector for the String[] overload of printImage. It is registered under the signature
		/// that starts with "[Ljava/lang/String;".
		/// </summary>
		static Delegate GetPrintImage_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler ()
		{
			if (cb_printImage_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ == null)
				cb_printImage_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PrintImage_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_);
			return cb_printImage_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		}

		/// <summary>
		/// Java-to-managed entry for printImage(String[], PrintSettings). native_paths is the
		/// caller's Java array.
		/// </summary>
		static IntPtr n_PrintImage_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_paths, IntPtr native_printSettings)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java array into a new managed string?[]. For example, a Java array of two
			// paths becomes a two-element array that the override can read or change.
			string?[]? paths = (string?[]?) JNIEnv.GetArray (native_paths, JniHandleOwnership.DoNotTransfer, typeof (string));
			global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer);
			// The result handle is made before the copy-back, so the return value is fixed before
			// the array is written back.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.PrintImage (paths!, printSettings!));
			// Writes the managed elements back into the caller's Java array, so in-place edits by
			// the override are visible in Java. This is skipped when Java passed null, since there
			// is no array to write to.
			if (paths != null)
				JNIEnv.CopyArray (paths, native_paths);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='printImage' and count(parameter)=2 and parameter[1][@type='java.lang.String[]'] and parameter[2][@type='com.rendatix.sdk.lmprinter.setting.PrintSettings']]"
		[global::Android.Runtime.Register ("printImage", "([Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintImage_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintImage (string?[]? paths, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings)
		{
			// Copies the managed array into a new Java String[] and returns it as a local
			// reference. Each element is converted to a Java string.
			IntPtr native_paths = JNIEnv.NewArray (paths);
			try {
				var __args = stackalloc JniArgumentValue [2];
				// The array handle fills the first slot, matching "[Ljava/lang/String;" at the
				// front of the signature.
				__args [0] = new JniArgumentValue (native_paths);
				__args [1] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printImage.([Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Only a non-null input produced an array that can be read back and released.
				if (paths != null) {
					// Copies the Java array's elements back into paths, so changes Java made
					// during printImage show up in the caller's managed array. This must come
					// before DeleteLocalRef, because the handle is invalid once it has been
					// deleted.
					JNIEnv.CopyArray (native_paths, paths);
					JNIEnv.DeleteLocalRef (native_paths);
				}
				// Keeps paths reachable until the copy-back is done. printSettings is kept alive
				// for the same reason as in the Bitmap overload.
				GC.KeepAlive (paths);
				GC.KeepAlive (printSettings);
			}
		}

		/// <summary>
		/// Connector for printPDF(String, PrintSettings). It has the same shape as the String
		/// overload of printImage.
		/// </summary>
		static Delegate GetPrintPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler ()
		{
			if (cb_printPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ == null)
				cb_printPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PrintPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_);
			return cb_printPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		}

		/// <summary>
		/// Java-to-managed entry for printPDF with a single path. It converts the arguments the
		/// same way as n_PrintImage for a string.
		/// </summary>
		static IntPtr n_PrintPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path, IntPtr native_printSettings)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Lmprinter.PrintError __ret = __this.PrintPDF (path!, printSettings!);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='printPDF' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.rendatix.sdk.lmprinter.setting.PrintSettings']]"
		[global::Android.Runtime.Register ("printPDF", "(Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintPDF_Ljava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintPDF (string path, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings printSettings)
		{
			// Same string marshaling as the String overload of PrintImage. Only the Java method
			// name in the lookup key differs.
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_path);
				__args [1] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printPDF.(Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Deleted in the finally block so the limited local reference table does not grow
				// when printPDF throws.
				JNIEnv.DeleteLocalRef (native_path);
				GC.KeepAlive (printSettings);
			}
		}

		/// <summary>
		/// Connector for the page-list overload of printPDF. Its delegate takes three handles after
		/// env and instance: path, pages and settings.
		/// </summary>
		static Delegate GetPrintPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler ()
		{
			if (cb_printPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_ == null)
				cb_printPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_PrintPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_);
			return cb_printPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		}

		/// <summary>
		/// Java-to-managed entry for printPDF(String, int[], PrintSettings). native_pages is a Java
		/// int array.
		/// </summary>
		static IntPtr n_PrintPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path, IntPtr native_pages, IntPtr native_printSettings)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			// Copies the Java int[] into a managed int[]. For pages {1, 3}, the override receives
			// a two-element array holding 1 and 3.
			int[]? pages = (int[]?) JNIEnv.GetArray (native_pages, JniHandleOwnership.DoNotTransfer, typeof (int));
			global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer);
			// All three wrapped arguments pass through with !, so any of them may reach the
			// override as null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.PrintPDF (path!, pages!, printSettings!));
			// Writes the override's values back into the Java int[]. If the override set pages[0]
			// to 2, the Java caller then sees {2, 3}.
			if (pages != null)
				JNIEnv.CopyArray (pages, native_pages);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='printPDF' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int[]'] and parameter[3][@type='com.rendatix.sdk.lmprinter.setting.PrintSettings']]"
		[global::Android.Runtime.Register ("printPDF", "(Ljava/lang/String;[ILcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintPDF_Ljava_lang_String_arrayILcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintPDF (string path, int[]? pages, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings)
		{
			// Two local references are made before the call. The string is always deleted in the
			// finally block, and the array is deleted only when pages was non-null.
			IntPtr native_path = JNIEnv.NewString (path);
			// Copies pages into a new Java int[]. For {1, 3}, Java receives an int[2] holding the
			// same values.
			IntPtr native_pages = JNIEnv.NewArray (pages);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_path);
				__args [1] = new JniArgumentValue (native_pages);
				__args [2] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				// The lookup key is the Java name, a dot, then the JNI signature. Here that is a
				// String, an int array and a PrintSettings as parameters, and a PrintError as the
				// result.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printPDF.(Ljava/lang/String;[ILcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
				// Read back and release only happen when an array was actually created from pages.
				if (pages != null) {
					// Copies Java's page values back into pages before the handle is deleted. The
					// same int[2] example round-trips element by element.
					JNIEnv.CopyArray (native_pages, pages);
					JNIEnv.DeleteLocalRef (native_pages);
				}
				// Keeps both managed inputs alive until the copy-back and the Java call are
				// finished.
				GC.KeepAlive (pages);
				GC.KeepAlive (printSettings);
			}
		}

		/// <summary>
		/// Connector for printPDF(String[], PrintSettings). It is separate from the single-path
		/// connector because the JNI signature differs.
		/// </summary>
		static Delegate GetPrintPDF_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler ()
		{
			if (cb_printPDF_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ == null)
				cb_printPDF_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PrintPDF_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_);
			return cb_printPDF_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_;
		}

		/// <summary>
		/// Java-to-managed entry for the multi-path printPDF. It follows the same array-in,
		/// copy-back pattern as the String[] printImage entry.
		/// </summary>
		static IntPtr n_PrintPDF_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_paths, IntPtr native_printSettings)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string?[]? paths = (string?[]?) JNIEnv.GetArray (native_paths, JniHandleOwnership.DoNotTransfer, typeof (string));
			global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer);
			// The return handle is created first, and the array copy-back below runs only for a
			// non-null paths.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.PrintPDF (paths!, printSettings!));
			if (paths != null)
				JNIEnv.CopyArray (paths, native_paths);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='printPDF' and count(parameter)=2 and parameter[1][@type='java.lang.String[]'] and parameter[2][@type='com.rendatix.sdk.lmprinter.setting.PrintSettings']]"
		[global::Android.Runtime.Register ("printPDF", "([Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintPDF_arrayLjava_lang_String_Lcom_rendatix_sdk_lmprinter_setting_PrintSettings_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintPDF (string?[]? paths, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings)
		{
			// Same array round trip as the String[] overload of PrintImage, aimed at printPDF
			// instead.
			IntPtr native_paths = JNIEnv.NewArray (paths);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_paths);
				__args [1] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printPDF.([Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Copy back, then delete, in that order, because reading a deleted handle is not
				// allowed.
				if (paths != null) {
					JNIEnv.CopyArray (native_paths, paths);
					JNIEnv.DeleteLocalRef (native_paths);
				}
				GC.KeepAlive (paths);
				GC.KeepAlive (printSettings);
			}
		}

		/// <summary>
		/// Connector for printTemplate. Its delegate takes three handles: the key, the template
		/// settings and the replacer list.
		/// </summary>
		static Delegate GetPrintTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_Handler ()
		{
			if (cb_printTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_ == null)
				cb_printTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_PrintTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_);
			return cb_printTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_;
		}

		/// <summary>
		/// Java-to-managed entry for printTemplate. native_key is a boxed Java Integer and
		/// native_replacers is a java.util.ArrayList.
		/// </summary>
		static IntPtr n_PrintTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_printSettings, IntPtr native_replacers)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The key stays a Java Integer wrapper rather than an int, so a null key from Java
			// reaches the override as null.
			global::Java.Lang.Integer? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_key, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings? printSettings = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings> (native_printSettings, JniHandleOwnership.DoNotTransfer);
			// Wraps the caller's ArrayList handle as an IList of TemplateObjectReplacer without
			// taking ownership of that reference.
			global::System.Collections.Generic.IList<global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer>? replacers = global::Android.Runtime.JavaList<global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer>.FromJniHandle (native_replacers, JniHandleOwnership.DoNotTransfer);
			// Forwards all three arguments to the virtual PrintTemplate, so a subclass override
			// produces the PrintError returned to Java.
			global::Com.Rendatix.Sdk.Lmprinter.PrintError __ret = __this.PrintTemplate (key!, printSettings!, replacers!);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='printTemplate' and count(parameter)=3 and parameter[1][@type='java.lang.Integer'] and parameter[2][@type='com.rendatix.sdk.lmprinter.setting.ITemplatePrintSettings'] and parameter[3][@type='java.util.ArrayList']]"
		[global::Android.Runtime.Register ("printTemplate", "(Ljava/lang/Integer;Lcom/rendatix/sdk/lmprinter/setting/ITemplatePrintSettings;Ljava/util/ArrayList;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetPrintTemplate_Ljava_lang_Integer_Lcom_rendatix_sdk_lmprinter_setting_ITemplatePrintSettings_Ljava_util_ArrayList_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError PrintTemplate (global::Java.Lang.Integer key, global::Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings printSettings, global::System.Collections.Generic.IList<global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer> replacers)
		{
			// Turns replacers into a Java list local reference before the call. The Java signature
			// takes a java.util.ArrayList, and this handle fills that parameter.
			IntPtr native_replacers = global::Android.Runtime.JavaList<global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer>.ToLocalJniHandle (replacers);
			try {
				var __args = stackalloc JniArgumentValue [3];
				// The key is passed as the Integer's own handle, or as IntPtr.Zero when it is
				// null. No new reference is made, so the key is kept alive below.
				__args [0] = new JniArgumentValue ((key == null) ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				// The list handle was made by this method, so it is passed directly and deleted in
				// the finally block.
				__args [2] = new JniArgumentValue (native_replacers);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("printTemplate.(Ljava/lang/Integer;Lcom/rendatix/sdk/lmprinter/setting/ITemplatePrintSettings;Ljava/util/ArrayList;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Unlike the array overloads, nothing is copied back into replacers here. Only the
				// local reference made above is released.
				JNIEnv.DeleteLocalRef (native_replacers);
				GC.KeepAlive (key);
				GC.KeepAlive (printSettings);
				// All three managed arguments are kept reachable until Java has returned from
				// printTemplate.
				GC.KeepAlive (replacers);
			}
		}

		/// <summary>
		/// Connector for requestBatteryInfo. Like every Request connector, it uses the two-pointer
		/// delegate shape because the Java method takes no parameters.
		/// </summary>
		static Delegate GetRequestBatteryInfoHandler ()
		{
			if (cb_requestBatteryInfo == null)
				cb_requestBatteryInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestBatteryInfo);
			return cb_requestBatteryInfo;
		}

		/// <summary>
		/// Java-to-managed entry for requestBatteryInfo. It returns a new local reference to
		/// whatever the override produces.
		/// </summary>
		static IntPtr n_RequestBatteryInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RequestBatteryInfo ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='requestBatteryInfo' and count(parameter)=0]"
		[global::Android.Runtime.Register ("requestBatteryInfo", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestBatteryInfoHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestBatteryInfo ()
		{
			// Each Request method makes a new parameterless Java call on every invocation and
			// wraps the RequestPrinterInfoResult it returns. The ! asserts that the result is
			// non-null.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestBatteryInfo.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Connector for requestBluetoothFirmVersion, built once and then reused.
		/// </summary>
		static Delegate GetRequestBluetoothFirmVersionHandler ()
		{
			if (cb_requestBluetoothFirmVersion == null)
				cb_requestBluetoothFirmVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestBluetoothFirmVersion);
			return cb_requestBluetoothFirmVersion;
		}

		/// <summary>
		/// Java-to-managed entry for requestBluetoothFirmVersion. It forwards to the virtual
		/// RequestBluetoothFirmVersion.
		/// </summary>
		static IntPtr n_RequestBluetoothFirmVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RequestBluetoothFirmVersion ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='requestBluetoothFirmVersion' and count(parameter)=0]"
		[global::Android.Runtime.Register ("requestBluetoothFirmVersion", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestBluetoothFirmVersionHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestBluetoothFirmVersion ()
		{
			// Shares the RequestPrinterInfoResult type with the other Request methods, so callers
			// tell the queries apart by which method they called.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestBluetoothFirmVersion.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Connector for requestInternalModelFlag, with the same lazy cache as the other
		/// connectors.
		/// </summary>
		static Delegate GetRequestInternalModelFlagHandler ()
		{
			if (cb_requestInternalModelFlag == null)
				cb_requestInternalModelFlag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestInternalModelFlag);
			return cb_requestInternalModelFlag;
		}

		/// <summary>
		/// Java-to-managed entry for requestInternalModelFlag. It forwards to the virtual
		/// RequestInternalModelFlag.
		/// </summary>
		static IntPtr n_RequestInternalModelFlag (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RequestInternalModelFlag ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='requestInternalModelFlag' and count(parameter)=0]"
		[global::Android.Runtime.Register ("requestInternalModelFlag", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestInternalModelFlagHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestInternalModelFlag ()
		{
			// Parameterless Java call. The returned local reference is handed to the wrapper
			// through TransferLocalRef.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestInternalModelFlag.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Connector for requestMainFirmVersion. Its delegate is cached in
		/// cb_requestMainFirmVersion.
		/// </summary>
		static Delegate GetRequestMainFirmVersionHandler ()
		{
			if (cb_requestMainFirmVersion == null)
				cb_requestMainFirmVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestMainFirmVersion);
			return cb_requestMainFirmVersion;
		}

		/// <summary>
		/// Java-to-managed entry for requestMainFirmVersion. It forwards to the virtual
		/// RequestMainFirmVersion.
		/// </summary>
		static IntPtr n_RequestMainFirmVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RequestMainFirmVersion ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='requestMainFirmVersion' and count(parameter)=0]"
		[global::Android.Runtime.Register ("requestMainFirmVersion", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestMainFirmVersionHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestMainFirmVersion ()
		{
			// Same call path as the other Request methods. Only the Java method name in the lookup
			// key changes.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestMainFirmVersion.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Connector for requestMediaVersion. Its delegate is cached in cb_requestMediaVersion.
		/// </summary>
		static Delegate GetRequestMediaVersionHandler ()
		{
			if (cb_requestMediaVersion == null)
				cb_requestMediaVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestMediaVersion);
			return cb_requestMediaVersion;
		}

		/// <summary>
		/// Java-to-managed entry for requestMediaVersion. It forwards to the virtual
		/// RequestMediaVersion.
		/// </summary>
		static IntPtr n_RequestMediaVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RequestMediaVersion ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='requestMediaVersion' and count(parameter)=0]"
		[global::Android.Runtime.Register ("requestMediaVersion", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestMediaVersionHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestMediaVersion ()
		{
			// Each call queries Java again, and the result is not kept on this object.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestMediaVersion.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Connector for requestPtouchDeviceDependedDataHeaderList. Its delegate is cached in the
		/// field of the same name.
		/// </summary>
		static Delegate GetRequestPtouchDeviceDependedDataHeaderListHandler ()
		{
			if (cb_requestPtouchDeviceDependedDataHeaderList == null)
				cb_requestPtouchDeviceDependedDataHeaderList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestPtouchDeviceDependedDataHeaderList);
			return cb_requestPtouchDeviceDependedDataHeaderList;
		}

		/// <summary>
		/// Java-to-managed entry for requestPtouchDeviceDependedDataHeaderList. It forwards to the
		/// virtual method of the same name.
		/// </summary>
		static IntPtr n_RequestPtouchDeviceDependedDataHeaderList (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RequestPtouchDeviceDependedDataHeaderList ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='requestPtouchDeviceDependedDataHeaderList' and count(parameter)=0]"
		[global::Android.Runtime.Register ("requestPtouchDeviceDependedDataHeaderList", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestPtouchDeviceDependedDataHeaderListHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestPtouchDeviceDependedDataHeaderList ()
		{
			// Same parameterless call pattern. The lookup key spells the Java method name exactly
			// as declared.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestPtouchDeviceDependedDataHeaderList.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Connector for requestSerialNumber. Its delegate is cached in cb_requestSerialNumber.
		/// </summary>
		static Delegate GetRequestSerialNumberHandler ()
		{
			if (cb_requestSerialNumber == null)
				cb_requestSerialNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestSerialNumber);
			return cb_requestSerialNumber;
		}

		/// <summary>
		/// Java-to-managed entry for requestSerialNumber. It forwards to the virtual
		/// RequestSerialNumber.
		/// </summary>
		static IntPtr n_RequestSerialNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RequestSerialNumber ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='requestSerialNumber' and count(parameter)=0]"
		[global::Android.Runtime.Register ("requestSerialNumber", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestSerialNumberHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestSerialNumber ()
		{
			// Parameterless Java call whose result is wrapped as RequestPrinterInfoResult.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestSerialNumber.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Connector for requestSystemReport. Its delegate is cached in cb_requestSystemReport.
		/// </summary>
		static Delegate GetRequestSystemReportHandler ()
		{
			if (cb_requestSystemReport == null)
				cb_requestSystemReport = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestSystemReport);
			return cb_requestSystemReport;
		}

		/// <summary>
		/// Java-to-managed entry for requestSystemReport. It forwards to the virtual
		/// RequestSystemReport.
		/// </summary>
		static IntPtr n_RequestSystemReport (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RequestSystemReport ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='requestSystemReport' and count(parameter)=0]"
		[global::Android.Runtime.Register ("requestSystemReport", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestSystemReportHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestSystemReport ()
		{
			// Same call and ownership rules as the other Request methods.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestSystemReport.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Connector for requestTemplateInfoList. Its delegate is cached in
		/// cb_requestTemplateInfoList.
		/// </summary>
		static Delegate GetRequestTemplateInfoListHandler ()
		{
			if (cb_requestTemplateInfoList == null)
				cb_requestTemplateInfoList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestTemplateInfoList);
			return cb_requestTemplateInfoList;
		}

		/// <summary>
		/// Java-to-managed entry for requestTemplateInfoList. It forwards to the virtual
		/// RequestTemplateInfoList.
		/// </summary>
		static IntPtr n_RequestTemplateInfoList (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RequestTemplateInfoList ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='requestTemplateInfoList' and count(parameter)=0]"
		[global::Android.Runtime.Register ("requestTemplateInfoList", "()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", "GetRequestTemplateInfoListHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult RequestTemplateInfoList ()
		{
			// Last of the parameterless Request calls. Its result type is the same as the others'.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult> (_members.InstanceMethods.InvokeVirtualObjectMethod ("requestTemplateInfoList.()Lcom/rendatix/sdk/lmprinter/RequestPrinterInfoResult;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Connector for sendPRNFile with one path. The delegate shape takes a single extra handle.
		/// </summary>
		static Delegate GetSendPRNFile_Ljava_lang_String_Handler ()
		{
			if (cb_sendPRNFile_Ljava_lang_String_ == null)
				cb_sendPRNFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SendPRNFile_Ljava_lang_String_);
			return cb_sendPRNFile_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for sendPRNFile(String). native_path belongs to the Java caller.
		/// </summary>
		static IntPtr n_SendPRNFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string without taking ownership, and forwards it with ! so a null
			// path reaches the override as null.
			string? path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Lmprinter.PrintError __ret = __this.SendPRNFile (path!);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='sendPRNFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("sendPRNFile", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetSendPRNFile_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError SendPRNFile (string path)
		{
			// Only one argument, so the stack block has a single slot. No wrapper object needs
			// KeepAlive, because the string has been copied into native_path.
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_path);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("sendPRNFile.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Releases the string reference even when sendPRNFile throws.
				JNIEnv.DeleteLocalRef (native_path);
			}
		}

		/// <summary>
		/// Connector for the String[] overload of sendPRNFile. It is kept separate from the
		/// single-path connector because the JNI signatures differ.
		/// </summary>
		static Delegate GetSendPRNFile_arrayLjava_lang_String_Handler ()
		{
			if (cb_sendPRNFile_arrayLjava_lang_String_ == null)
				cb_sendPRNFile_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SendPRNFile_arrayLjava_lang_String_);
			return cb_sendPRNFile_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for sendPRNFile(String[]). native_paths is the caller's Java
		/// array.
		/// </summary>
		static IntPtr n_SendPRNFile_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_paths)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java array into a managed string?[]. After the override returns, the
			// elements are written back into native_paths.
			string?[]? paths = (string?[]?) JNIEnv.GetArray (native_paths, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SendPRNFile (paths!));
			if (paths != null)
				JNIEnv.CopyArray (paths, native_paths);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='sendPRNFile' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[global::Android.Runtime.Register ("sendPRNFile", "([Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetSendPRNFile_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError SendPRNFile (string?[]? paths)
		{
			// Builds a Java String[] from paths. It is the only argument to sendPRNFile.
			IntPtr native_paths = JNIEnv.NewArray (paths);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_paths);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("sendPRNFile.([Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// For a non-null paths, Java's array contents are copied back into paths and then
				// the local reference is deleted, in that order.
				if (paths != null) {
					JNIEnv.CopyArray (native_paths, paths);
					JNIEnv.DeleteLocalRef (native_paths);
				}
				// Keeps paths reachable until the copy-back has finished.
				GC.KeepAlive (paths);
			}
		}

		/// <summary>
		/// Connector for sendRawData. Its delegate takes one extra handle, the Java byte array.
		/// </summary>
		static Delegate GetSendRawData_arrayBHandler ()
		{
			if (cb_sendRawData_arrayB == null)
				cb_sendRawData_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SendRawData_arrayB);
			return cb_sendRawData_arrayB;
		}

		/// <summary>
		/// Java-to-managed entry for sendRawData(byte[]). native_data is the caller's Java byte
		/// array.
		/// </summary>
		static IntPtr n_SendRawData_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java bytes into a new managed byte[]. A three-byte Java array becomes a
			// three-element managed array.
			byte[]? data = (byte[]?) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SendRawData (data!));
			// Writes the managed bytes back into the caller's Java array, so any change the
			// override makes to data is seen in Java.
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriver']/method[@name='sendRawData' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("sendRawData", "([B)Lcom/rendatix/sdk/lmprinter/PrintError;", "GetSendRawData_arrayBHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError SendRawData (byte[]? data)
		{
			// Copies data into a new Java byte[] of the same length, held as a local reference
			// owned by this method.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("sendRawData.([B)Lcom/rendatix/sdk/lmprinter/PrintError;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// When data was non-null, Java's bytes are copied back into data before the
				// reference is released, so the three-byte example round-trips element by element.
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				// Keeps data reachable until the copy-back and the Java call are both finished.
				GC.KeepAlive (data);
			}
		}

	}
}
