/*
 * Wraps a Java print-settings object and its nested paper-size enum so C# code can read and change
 * each setting through JNI. Every managed getter, setter and method looks up a Java member through
 * the shared _members table by a name-and-signature string, passes its arguments as JNI values and
 * wraps any returned reference in a managed peer. For each overridable member, a static handler
 * method builds a delegate around an n_ callback once and caches it. The Register attribute names
 * that handler, and the callback lets Java reach a managed override by turning raw handles into
 * managed objects before calling the property or method. Object arguments stay reachable through
 * GC.KeepAlive until the Java call returns, and any local reference the wrapper creates is either
 * released in a finally block or handed to a wrapper that takes ownership.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;
using Java.IO;
using Java.Lang;

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/MWPrintSettings", DoNotGenerateAcw=true)]
	public class MWPrintSettings : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettings, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings, global::Java.IO.ISerializable {
		/// <summary>
		/// JNI handle of the Java class itself, read from _members, for code in this assembly that
		/// needs the raw class reference rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; the transfer value
		/// tells the base class whether to take over the given reference or leave it with the
		/// caller. It is the path used when a reference comes back from Java and needs a managed
		/// peer.
		/// </summary>
		protected MWPrintSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/constructor[@name='MWPrintSettings' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.PrinterModel']]"
		[Register (".ctor", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", "")]
		public unsafe MWPrintSettings (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? printerModel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this peer, for example
			// when Java constructed the object and activated the managed side; going on would
			// create a second Java instance for one wrapper, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One slot for the single constructor argument; it lives on the stack only while
				// this block runs, so it must not be kept past the JNI calls below.
				var __args = stackalloc JniArgumentValue [1];
				// A null model is sent as a zero handle, which Java receives as null; whether the
				// Java constructor accepts null is decided on the Java side.
				__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				// Passing this.GetType() lets a managed subclass get an instance of its own Java
				// type instead of the base class; the result is a local reference to an allocated
				// object whose Java constructor has not run yet.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", this.GetType (), __args);
				// TransferLocalRef makes this peer take over the local reference. The handle has
				// to be set before FinishCreateInstance, because that call needs this object as
				// its target.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor matching the same signature on the object allocated
				// above, reusing the same argument slot.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", this, __args);
			} finally {
				// Keeps printerModel reachable until both JNI calls are done; only its raw handle
				// sits in the argument slot, so without this the wrapper could be collected while
				// Java still reads that handle.
				global::System.GC.KeepAlive (printerModel);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getCompress' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode? Compress {
			// Reads the compress mode from the Java object. The third Register argument names the
			// handler method that supplies the callback Java uses when a managed subclass
			// overrides this getter.
			[Register ("getCompress", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;", "GetGetCompressHandler")]
			get {
				// The id is the Java method name, a dot, then its JNI signature; _members resolves
				// it to a method and keeps that lookup for later calls, so the text must match the
				// Java method exactly.
				const string __id = "getCompress.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;";
				try {
					// There are no arguments, so null is passed instead of an argument pointer;
					// the result holds a local reference to the enum constant returned by Java.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef gives the returned local reference to the wrapper, so
					// nothing is deleted here. The null-forgiving operator only silences the
					// compiler; the declared property type stays nullable.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			// Writes a new compress mode to the Java object; the named handler supplies the
			// callback Java uses to reach a managed override of this setter.
			[Register ("setCompress", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;)V", "GetSetCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_Handler")]
			set {
				// The signature ends in V because the Java setter returns nothing, which is why
				// the void invoke call is used below.
				const string __id = "setCompress.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The cast to Java.Lang.Object exposes Handle. A null value is sent as a zero
					// handle, which Java sees as null, with no check on the managed side.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// value must stay reachable until the call returns, because only its raw
					// handle was copied into the argument slot.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Caches the getter callback delegate after its first creation, so the same delegate
		/// object is returned on each request and stays referenced while the type is loaded.
		/// </summary>
		static Delegate? cb_getCompress;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the getter names this handler. It creates the delegate on the
		/// first request and returns the cached one after that.
		/// </summary>
		static Delegate GetGetCompressHandler ()
		{
			// The delegate type is chosen to match n_GetCompress exactly: two IntPtr inputs and an
			// IntPtr result.
			if (cb_getCompress == null)
				cb_getCompress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCompress);
			return cb_getCompress;
		}

		/// <summary>
		/// Java enters here when a managed subclass overrides Compress. The callback finds the
		/// managed peer for the Java object and reads the property, so the override's code runs.
		/// </summary>
		static IntPtr n_GetCompress (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the incoming reference belongs to the JNI call frame; the peer
			// must neither take it over nor delete it.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle produces a new local reference for Java to receive as the method's
			// return value.
			return JNIEnv.ToLocalJniHandle (__this.Compress);
		}

		/// <summary>
		/// Cached delegate for the setter callback, filled in by the handler below on its first
		/// call.
		/// </summary>
		static Delegate? cb_setCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_;

		/// <summary>
		/// Named by the setter's Register attribute; it follows the same create-once pattern as the
		/// getter handler.
		/// </summary>
		static Delegate GetSetCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_Handler ()
		{
			// The delegate type matches n_SetCompress: three IntPtr inputs and no result.
			if (cb_setCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_ == null)
				cb_setCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_);
			return cb_setCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_;
		}

		/// <summary>
		/// Java enters here for setCompress on a managed subclass. Both the object handle and the
		/// argument handle are borrowed from the caller.
		/// </summary>
		static void n_SetCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_compress)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming enum reference without taking ownership, since the reference
			// still belongs to the Java caller.
			var compress = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode> (native_compress, JniHandleOwnership.DoNotTransfer);
			// Assigning through the property runs whichever setter the instance's type provides,
			// including a managed override.
			__this.Compress = compress;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getHAlignment' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment? HAlignment {
			// Reads the horizontal alignment through getHAlignment; it takes the same
			// object-returning path as Compress.
			[Register ("getHAlignment", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;", "GetGetHAlignmentHandler")]
			get {
				const string __id = "getHAlignment.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Ownership of the returned local reference passes to the new wrapper, so it
					// is released through that wrapper and not here.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			// Sends a horizontal alignment constant to Java; a null value becomes a Java null.
			[Register ("setHAlignment", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;)V", "GetSetHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_Handler")]
			set {
				const string __id = "setHAlignment.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Holds the alignment wrapper until the Java call has finished with its
					// handle.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the HAlignment getter callback; it stays null until the handler is
		/// first asked for it.
		/// </summary>
		static Delegate? cb_getHAlignment;
#pragma warning disable 0169
		static Delegate GetGetHAlignmentHandler ()
		{
			// The cast fixes the callback shape to two IntPtr inputs and an IntPtr result,
			// matching n_GetHAlignment.
			if (cb_getHAlignment == null)
				cb_getHAlignment = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetHAlignment);
			return cb_getHAlignment;
		}

		/// <summary>
		/// Reached from Java only for a managed override of the getter; it reads HAlignment on the
		/// managed peer.
		/// </summary>
		static IntPtr n_GetHAlignment (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The alignment returned by the managed code is given back to Java as a new local
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.HAlignment);
		}

		static Delegate? cb_setHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_;

		static Delegate GetSetHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_Handler ()
		{
			// Creates the setter delegate once; later calls return the cached object.
			if (cb_setHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_ == null)
				cb_setHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_);
			return cb_setHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_;
		}

		/// <summary>
		/// Java-to-managed entry for setHAlignment; all three handles come from the caller and are
		/// only borrowed.
		/// </summary>
		static void n_SetHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_hAlignment)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var hAlignment = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment> (native_hAlignment, JniHandleOwnership.DoNotTransfer);
			// The borrowed alignment is handed on to the managed property setter.
			__this.HAlignment = hAlignment;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getHalftone' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone? Halftone {
			// Reads the halftone mode as a PrintImageSettingsHalftone wrapper from getHalftone.
			[Register ("getHalftone", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;", "GetGetHalftoneHandler")]
			get {
				const string __id = "getHalftone.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;";
				try {
					// The object invoke returns a local reference, which the next line hands to
					// the wrapper.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			// Sends a halftone mode to Java; as with the other object setters, a null value
			// becomes a zero handle.
			[Register ("setHalftone", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;)V", "GetSetHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_Handler")]
			set {
				const string __id = "setHalftone.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Prevents collection of the halftone wrapper while Java holds only its raw
					// handle.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the halftone getter callback.
		/// </summary>
		static Delegate? cb_getHalftone;
#pragma warning disable 0169
		static Delegate GetGetHalftoneHandler ()
		{
			// Builds the getter delegate only while the cache is empty.
			if (cb_getHalftone == null)
				cb_getHalftone = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetHalftone);
			return cb_getHalftone;
		}

		/// <summary>
		/// Runs the managed Halftone getter for Java, so a subclass override takes effect when Java
		/// code calls getHalftone.
		/// </summary>
		static IntPtr n_GetHalftone (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Halftone);
		}

		/// <summary>
		/// Cached delegate for the halftone setter callback.
		/// </summary>
		static Delegate? cb_setHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_;

		static Delegate GetSetHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_Handler ()
		{
			if (cb_setHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_ == null)
				cb_setHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_);
			return cb_setHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_;
		}

		/// <summary>
		/// Receives setHalftone calls from Java. The halftone handle is borrowed, so no reference
		/// is deleted here.
		/// </summary>
		static void n_SetHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_ (IntPtr jnienv, IntPtr native__this, IntPtr native_halftone)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the borrowed halftone reference for the managed setter without taking it over.
			var halftone = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone> (native_halftone, JniHandleOwnership.DoNotTransfer);
			__this.Halftone = halftone;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getHalftoneThreshold' and count(parameter)=0]"
		public virtual unsafe int HalftoneThreshold {
			// Reads the threshold as a plain Java int; no object reference or wrapper is involved.
			[Register ("getHalftoneThreshold", "()I", "GetGetHalftoneThresholdHandler")]
			get {
				const string __id = "getHalftoneThreshold.()I";
				try {
					// The int invoke returns the Java value directly, so the empty finally block
					// has nothing to release.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// The managed side passes any int unchanged, including zero or negative values; any
			// range rule is applied in Java.
			[Register ("setHalftoneThreshold", "(I)V", "GetSetHalftoneThreshold_IHandler")]
			set {
				const string __id = "setHalftoneThreshold.(I)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The int is stored in the slot by value. There is no managed object to keep
					// alive, so nothing is kept alive afterwards.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the threshold getter callback.
		/// </summary>
		static Delegate? cb_getHalftoneThreshold;
#pragma warning disable 0169
		static Delegate GetGetHalftoneThresholdHandler ()
		{
			// The delegate shape here is two IntPtr inputs and an int result, matching
			// n_GetHalftoneThreshold.
			if (cb_getHalftoneThreshold == null)
				cb_getHalftoneThreshold = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHalftoneThreshold);
			return cb_getHalftoneThreshold;
		}

		/// <summary>
		/// Returns the int straight to Java. A primitive result needs no local reference, unlike
		/// the object getters.
		/// </summary>
		static int n_GetHalftoneThreshold (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.HalftoneThreshold;
		}

		/// <summary>
		/// Cached delegate for the threshold setter callback.
		/// </summary>
		static Delegate? cb_setHalftoneThreshold_I;

		static Delegate GetSetHalftoneThreshold_IHandler ()
		{
			// The setter delegate takes two IntPtr inputs and an int, with no result.
			if (cb_setHalftoneThreshold_I == null)
				cb_setHalftoneThreshold_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetHalftoneThreshold_I);
			return cb_setHalftoneThreshold_I;
		}

		/// <summary>
		/// Java passes the threshold as a raw int, so it is assigned without any conversion.
		/// </summary>
		static void n_SetHalftoneThreshold_I (IntPtr jnienv, IntPtr native__this, int halftoneThreshold)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.HalftoneThreshold = halftoneThreshold;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getImageRotation' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation? ImageRotation {
			// Reads the image rotation constant from getImageRotation and wraps it.
			[Register ("getImageRotation", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;", "GetGetImageRotationHandler")]
			get {
				const string __id = "getImageRotation.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The wrapper takes ownership of the returned local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			// Sends an image rotation constant to Java; null is passed on as a Java null.
			[Register ("setImageRotation", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;)V", "GetSetImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_Handler")]
			set {
				const string __id = "setImageRotation.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The rotation's handle is read here, so the wrapper must stay alive until the
					// call completes, which the finally block below ensures.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the rotation getter callback.
		/// </summary>
		static Delegate? cb_getImageRotation;
#pragma warning disable 0169
		static Delegate GetGetImageRotationHandler ()
		{
			if (cb_getImageRotation == null)
				cb_getImageRotation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetImageRotation);
			return cb_getImageRotation;
		}

		/// <summary>
		/// Lets Java reach a managed override of ImageRotation and returns its result as a new
		/// local reference.
		/// </summary>
		static IntPtr n_GetImageRotation (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ImageRotation);
		}

		/// <summary>
		/// Cached delegate for the rotation setter callback.
		/// </summary>
		static Delegate? cb_setImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_;

		static Delegate GetSetImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_Handler ()
		{
			if (cb_setImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_ == null)
				cb_setImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_);
			return cb_setImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_;
		}

		/// <summary>
		/// Entry from Java for setImageRotation; it borrows the incoming rotation reference.
		/// </summary>
		static void n_SetImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_imageRotation)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var imageRotation = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation> (native_imageRotation, JniHandleOwnership.DoNotTransfer);
			// Runs the managed ImageRotation setter with the borrowed value.
			__this.ImageRotation = imageRotation;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getNumCopies' and count(parameter)=0]"
		public virtual unsafe int NumCopies {
			// Reads the copy count as a Java int.
			[Register ("getNumCopies", "()I", "GetGetNumCopiesHandler")]
			get {
				const string __id = "getNumCopies.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// The copy count is sent to Java with no check here, so zero or negative counts reach
			// Java unchanged.
			[Register ("setNumCopies", "(I)V", "GetSetNumCopies_IHandler")]
			set {
				const string __id = "setNumCopies.(I)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The int goes into the slot by value, and nothing needs to be kept alive for
					// it.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the copy-count getter callback.
		/// </summary>
		static Delegate? cb_getNumCopies;
#pragma warning disable 0169
		static Delegate GetGetNumCopiesHandler ()
		{
			if (cb_getNumCopies == null)
				cb_getNumCopies = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetNumCopies);
			return cb_getNumCopies;
		}

		/// <summary>
		/// Returns the managed NumCopies value to Java as a primitive.
		/// </summary>
		static int n_GetNumCopies (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.NumCopies;
		}

		/// <summary>
		/// Cached delegate for the copy-count setter callback.
		/// </summary>
		static Delegate? cb_setNumCopies_I;

		static Delegate GetSetNumCopies_IHandler ()
		{
			if (cb_setNumCopies_I == null)
				cb_setNumCopies_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetNumCopies_I);
			return cb_setNumCopies_I;
		}

		/// <summary>
		/// Java passes the count as a raw int; it goes directly to the managed setter.
		/// </summary>
		static void n_SetNumCopies_I (IntPtr jnienv, IntPtr native__this, int numCopies)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.NumCopies = numCopies;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getPrintOrientation' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation? PrintOrientation {
			// Reads the orientation constant from getPrintOrientation.
			[Register ("getPrintOrientation", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;", "GetGetPrintOrientationHandler")]
			get {
				const string __id = "getPrintOrientation.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The returned local reference belongs to the new wrapper after this call.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			// Sends an orientation constant to Java; a null value becomes a zero handle.
			[Register ("setPrintOrientation", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;)V", "GetSetPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_Handler")]
			set {
				const string __id = "setPrintOrientation.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the orientation wrapper reachable until Java returns.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the orientation getter callback.
		/// </summary>
		static Delegate? cb_getPrintOrientation;
#pragma warning disable 0169
		static Delegate GetGetPrintOrientationHandler ()
		{
			if (cb_getPrintOrientation == null)
				cb_getPrintOrientation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrintOrientation);
			return cb_getPrintOrientation;
		}

		/// <summary>
		/// Calls the managed PrintOrientation getter for Java and returns a new local reference.
		/// </summary>
		static IntPtr n_GetPrintOrientation (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.PrintOrientation);
		}

		static Delegate? cb_setPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_;

		static Delegate GetSetPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_Handler ()
		{
			if (cb_setPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_ == null)
				cb_setPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_);
			return cb_setPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_;
		}

		/// <summary>
		/// Receives setPrintOrientation from Java for a managed override; the handles are borrowed.
		/// </summary>
		static void n_SetPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_printOrientation)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var printOrientation = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation> (native_printOrientation, JniHandleOwnership.DoNotTransfer);
			__this.PrintOrientation = printOrientation;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getPrintQuality' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality? PrintQuality {
			// Reads the print quality constant from getPrintQuality.
			[Register ("getPrintQuality", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;", "GetGetPrintQualityHandler")]
			get {
				const string __id = "getPrintQuality.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The wrapper takes over the quality reference returned by Java.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			// Sends a print quality constant to Java; null is forwarded as a Java null.
			[Register ("setPrintQuality", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;)V", "GetSetPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_Handler")]
			set {
				const string __id = "setPrintQuality.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the quality wrapper alive for the length of the call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the print quality getter callback.
		/// </summary>
		static Delegate? cb_getPrintQuality;
#pragma warning disable 0169
		static Delegate GetGetPrintQualityHandler ()
		{
			if (cb_getPrintQuality == null)
				cb_getPrintQuality = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrintQuality);
			return cb_getPrintQuality;
		}

		/// <summary>
		/// Returns the managed PrintQuality value to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetPrintQuality (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.PrintQuality);
		}

		static Delegate? cb_setPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_;

		static Delegate GetSetPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_Handler ()
		{
			if (cb_setPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_ == null)
				cb_setPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_);
			return cb_setPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_;
		}

		/// <summary>
		/// Java-to-managed path for setPrintQuality; the quality reference stays owned by the
		/// caller.
		/// </summary>
		static void n_SetPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_ (IntPtr jnienv, IntPtr native__this, IntPtr native_printQuality)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var printQuality = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality> (native_printQuality, JniHandleOwnership.DoNotTransfer);
			__this.PrintQuality = printQuality;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getPrinterModel' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? PrinterModel {
			// Read-only on the managed side. This class has no setter or setter callback for the
			// model, so its constructor is the only place here that takes one.
			[Register ("getPrinterModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "GetGetPrinterModelHandler")]
			get {
				const string __id = "getPrinterModel.()Lcom/rendatix/sdk/lmprinter/PrinterModel;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the model reference returned by Java and takes ownership of that local
					// reference.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the model getter callback.
		/// </summary>
		static Delegate? cb_getPrinterModel;
#pragma warning disable 0169
		static Delegate GetGetPrinterModelHandler ()
		{
			if (cb_getPrinterModel == null)
				cb_getPrinterModel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrinterModel);
			return cb_getPrinterModel;
		}

		/// <summary>
		/// Reached from Java only when a managed subclass overrides PrinterModel.
		/// </summary>
		static IntPtr n_GetPrinterModel (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed model is returned to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.PrinterModel);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getScaleMode' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsScaleMode? ScaleMode {
			// Reads the scale mode constant from getScaleMode.
			[Register ("getScaleMode", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$ScaleMode;", "GetGetScaleModeHandler")]
			get {
				const string __id = "getScaleMode.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$ScaleMode;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The new wrapper owns the returned local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsScaleMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			// Sends a scale mode constant to Java; a null value becomes a Java null.
			[Register ("setScaleMode", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$ScaleMode;)V", "GetSetScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_Handler")]
			set {
				const string __id = "setScaleMode.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$ScaleMode;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes the handle of the mode wrapper, which the finally block keeps
					// reachable until the call ends.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the scale mode getter callback.
		/// </summary>
		static Delegate? cb_getScaleMode;
#pragma warning disable 0169
		static Delegate GetGetScaleModeHandler ()
		{
			if (cb_getScaleMode == null)
				cb_getScaleMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetScaleMode);
			return cb_getScaleMode;
		}

		/// <summary>
		/// Calls the managed ScaleMode getter for Java and returns a new local reference.
		/// </summary>
		static IntPtr n_GetScaleMode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ScaleMode);
		}

		/// <summary>
		/// Cached delegate for the scale mode setter callback.
		/// </summary>
		static Delegate? cb_setScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_;

		static Delegate GetSetScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_Handler ()
		{
			if (cb_setScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_ == null)
				cb_setScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_);
			return cb_setScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_;
		}

		/// <summary>
		/// Java entry for setScaleMode; the incoming references are borrowed, not owned.
		/// </summary>
		static void n_SetScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scaleMode)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var scaleMode = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsScaleMode> (native_scaleMode, JniHandleOwnership.DoNotTransfer);
			__this.ScaleMode = scaleMode;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getScaleValue' and count(parameter)=0]"
		public virtual unsafe float ScaleValue {
			// Reads the scale factor as a Java float; the F in the signature selects the
			// single-precision invoke call.
			[Register ("getScaleValue", "()F", "GetGetScaleValueHandler")]
			get {
				const string __id = "getScaleValue.()F";
				try {
					// The float comes back by value, so there is no reference to release.
					var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Any float is forwarded unchanged, including zero, negative values and NaN; this
			// wrapper does no range checking.
			[Register ("setScaleValue", "(F)V", "GetSetScaleValue_FHandler")]
			set {
				const string __id = "setScaleValue.(F)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the scale value getter callback.
		/// </summary>
		static Delegate? cb_getScaleValue;
#pragma warning disable 0169
		static Delegate GetGetScaleValueHandler ()
		{
			// The delegate takes two IntPtr inputs and returns a float, matching n_GetScaleValue.
			if (cb_getScaleValue == null)
				cb_getScaleValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetScaleValue);
			return cb_getScaleValue;
		}

		/// <summary>
		/// Returns the managed ScaleValue to Java as a primitive float.
		/// </summary>
		static float n_GetScaleValue (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ScaleValue;
		}

		/// <summary>
		/// Cached delegate for the scale value setter callback.
		/// </summary>
		static Delegate? cb_setScaleValue_F;

		static Delegate GetSetScaleValue_FHandler ()
		{
			if (cb_setScaleValue_F == null)
				cb_setScaleValue_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetScaleValue_F);
			return cb_setScaleValue_F;
		}

		/// <summary>
		/// Java passes the scale as a raw float, which goes directly to the managed setter.
		/// </summary>
		static void n_SetScaleValue_F (IntPtr jnienv, IntPtr native__this, float scaleValue)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ScaleValue = scaleValue;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='isSkipStatusCheck' and count(parameter)=0]"
		public virtual unsafe bool SkipStatusCheck {
			// The Java boolean getter is named isSkipStatusCheck, so the id uses that name, and Z
			// in the signature marks a boolean result.
			[Register ("isSkipStatusCheck", "()Z", "GetIsSkipStatusCheckHandler")]
			get {
				const string __id = "isSkipStatusCheck.()Z";
				try {
					// The boolean invoke returns the Java value directly as a C# bool.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Sends the flag to Java by value through setSkipStatusCheck.
			[Register ("setSkipStatusCheck", "(Z)V", "GetSetSkipStatusCheck_ZHandler")]
			set {
				const string __id = "setSkipStatusCheck.(Z)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the flag getter callback.
		/// </summary>
		static Delegate? cb_isSkipStatusCheck;
#pragma warning disable 0169
		static Delegate GetIsSkipStatusCheckHandler ()
		{
			// The delegate shape is two IntPtr inputs and a bool result.
			if (cb_isSkipStatusCheck == null)
				cb_isSkipStatusCheck = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSkipStatusCheck);
			return cb_isSkipStatusCheck;
		}

		/// <summary>
		/// Returns the managed SkipStatusCheck value to Java when a subclass overrides the
		/// property.
		/// </summary>
		static bool n_IsSkipStatusCheck (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SkipStatusCheck;
		}

		/// <summary>
		/// Cached delegate for the flag setter callback.
		/// </summary>
		static Delegate? cb_setSkipStatusCheck_Z;

		static Delegate GetSetSkipStatusCheck_ZHandler ()
		{
			if (cb_setSkipStatusCheck_Z == null)
				cb_setSkipStatusCheck_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSkipStatusCheck_Z);
			return cb_setSkipStatusCheck_Z;
		}

		/// <summary>
		/// Java passes the flag as a raw bool; it is assigned directly.
		/// </summary>
		static void n_SetSkipStatusCheck_Z (IntPtr jnienv, IntPtr native__this, bool skipStatusCheck)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SkipStatusCheck = skipStatusCheck;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getVAlignment' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsVerticalAlignment? VAlignment {
			// Reads the vertical alignment constant from getVAlignment.
			[Register ("getVAlignment", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$VerticalAlignment;", "GetGetVAlignmentHandler")]
			get {
				const string __id = "getVAlignment.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$VerticalAlignment;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The wrapper takes ownership of the returned reference.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsVerticalAlignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			// Sends a vertical alignment constant to Java; null becomes a Java null.
			[Register ("setVAlignment", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$VerticalAlignment;)V", "GetSetVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_Handler")]
			set {
				const string __id = "setVAlignment.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$VerticalAlignment;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The alignment wrapper's handle fills the only slot, and the finally block
					// keeps the wrapper alive until the call returns.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the vertical alignment getter callback.
		/// </summary>
		static Delegate? cb_getVAlignment;
#pragma warning disable 0169
		static Delegate GetGetVAlignmentHandler ()
		{
			if (cb_getVAlignment == null)
				cb_getVAlignment = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVAlignment);
			return cb_getVAlignment;
		}

		/// <summary>
		/// Returns the managed VAlignment value to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetVAlignment (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.VAlignment);
		}

		/// <summary>
		/// Cached delegate for the vertical alignment setter callback.
		/// </summary>
		static Delegate? cb_setVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_;

		static Delegate GetSetVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_Handler ()
		{
			if (cb_setVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_ == null)
				cb_setVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_);
			return cb_setVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_;
		}

		/// <summary>
		/// Java entry for setVAlignment; the alignment reference is borrowed from the caller.
		/// </summary>
		static void n_SetVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_vAlignment)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var vAlignment = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsVerticalAlignment> (native_vAlignment, JniHandleOwnership.DoNotTransfer);
			__this.VAlignment = vAlignment;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getWorkPath' and count(parameter)=0]"
		public virtual unsafe string? WorkPath {
			// Reads the work path as a managed string converted from the Java string that
			// getWorkPath returns.
			[Register ("getWorkPath", "()Ljava/lang/String;", "GetGetWorkPathHandler")]
			get {
				const string __id = "getWorkPath.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString builds a managed string from the Java string and, with
					// TransferLocalRef, takes care of the returned local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Sends a work path to Java as a new Java string.
			[Register ("setWorkPath", "(Ljava/lang/String;)V", "GetSetWorkPath_Ljava_lang_String_Handler")]
			set {
				const string __id = "setWorkPath.(Ljava/lang/String;)V";
				// The Java string is created before the try block, so the finally block can delete
				// it whether the call returns or throws.
				IntPtr native_workPath = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The slot holds the new string's handle, not a managed object, so no
					// GC.KeepAlive is needed for it.
					__args [0] = new JniArgumentValue (native_workPath);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deletes only the local reference this setter created. If Java keeps the
					// string, it holds its own reference, so this does not affect the stored
					// value.
					JNIEnv.DeleteLocalRef (native_workPath);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the work path getter callback.
		/// </summary>
		static Delegate? cb_getWorkPath;
#pragma warning disable 0169
		static Delegate GetGetWorkPathHandler ()
		{
			if (cb_getWorkPath == null)
				cb_getWorkPath = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetWorkPath);
			return cb_getWorkPath;
		}

		/// <summary>
		/// Lets Java read a managed override of WorkPath.
		/// </summary>
		static IntPtr n_GetWorkPath (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A string has no Java.Lang.Object peer, so the result is turned into a new Java
			// string with NewString instead of ToLocalJniHandle.
			return JNIEnv.NewString (__this.WorkPath);
		}

		/// <summary>
		/// Cached delegate for the work path setter callback.
		/// </summary>
		static Delegate? cb_setWorkPath_Ljava_lang_String_;

		static Delegate GetSetWorkPath_Ljava_lang_String_Handler ()
		{
			if (cb_setWorkPath_Ljava_lang_String_ == null)
				cb_setWorkPath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetWorkPath_Ljava_lang_String_);
			return cb_setWorkPath_Ljava_lang_String_;
		}

		static void n_SetWorkPath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_workPath)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the borrowed Java string to a managed string; DoNotTransfer leaves the
			// reference with the caller.
			var workPath = JNIEnv.GetString (native_workPath, JniHandleOwnership.DoNotTransfer);
			__this.WorkPath = workPath;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='copyPrintSettings' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.PrinterModel']]"
		[Register ("copyPrintSettings", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/MWPrintSettings;", "GetCopyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings CopyPrintSettings (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? printerModel)
		{
			// Returns whatever MWPrintSettings object the Java copyPrintSettings produces from
			// this instance and the given model, wrapped as a managed peer. This object is only
			// the receiver of the call.
			const string __id = "copyPrintSettings.(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/MWPrintSettings;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				// Unlike the getters, this call fills an argument slot and also expects an object
				// back.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned settings reference is handed to a new wrapper, which owns it.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// The model wrapper stays reachable until Java has produced the copy.
				global::System.GC.KeepAlive (printerModel);
			}
		}

		/// <summary>
		/// Cached delegate for the copy callback.
		/// </summary>
		static Delegate? cb_copyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_;

		static Delegate GetCopyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_Handler ()
		{
			// The copy callback delegate has three IntPtr inputs and an IntPtr result.
			if (cb_copyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_ == null)
				cb_copyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CopyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_);
			return cb_copyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_;
		}

		/// <summary>
		/// Java enters here when a managed subclass overrides CopyPrintSettings; the model
		/// reference is borrowed.
		/// </summary>
		static IntPtr n_CopyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_printerModel)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var printerModel = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (native_printerModel, JniHandleOwnership.DoNotTransfer);
			// The settings returned by the managed method go back to Java as a new local
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.CopyPrintSettings (printerModel));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='getPaperSize' and count(parameter)=0]"
		[Register ("getPaperSize", "()Lcom/rendatix/sdk/lmprinter/setting/MWPrintSettings$PaperSize;", "GetGetPaperSizeHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize? GetPaperSize ()
		{
			// Paper size is bound as a Get/Set method pair rather than a property, and its type is
			// the nested PaperSize enum declared below.
			const string __id = "getPaperSize.()Lcom/rendatix/sdk/lmprinter/setting/MWPrintSettings$PaperSize;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned paper size constant is wrapped, and the wrapper takes over its
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		static Delegate? cb_getPaperSize;
#pragma warning disable 0169
		/// <summary>
		/// Creates the paper size getter delegate once and caches it.
		/// </summary>
		static Delegate GetGetPaperSizeHandler ()
		{
			if (cb_getPaperSize == null)
				cb_getPaperSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPaperSize);
			return cb_getPaperSize;
		}

		static IntPtr n_GetPaperSize (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the managed GetPaperSize for Java and returns a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.GetPaperSize ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings']/method[@name='setPaperSize' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.setting.MWPrintSettings.PaperSize']]"
		[Register ("setPaperSize", "(Lcom/rendatix/sdk/lmprinter/setting/MWPrintSettings$PaperSize;)V", "GetSetPaperSize_Lcom_rendatix_sdk_lmprinter_setting_MWPrintSettings_PaperSize_Handler")]
		public virtual unsafe void SetPaperSize (global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize? paperSize)
		{
			// Sends a paper size constant to Java; a null argument is passed on as a Java null.
			const string __id = "setPaperSize.(Lcom/rendatix/sdk/lmprinter/setting/MWPrintSettings$PaperSize;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((paperSize == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paperSize).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the paper size wrapper alive while Java uses its handle.
				global::System.GC.KeepAlive (paperSize);
			}
		}

		/// <summary>
		/// Cached delegate for the paper size setter callback.
		/// </summary>
		static Delegate? cb_setPaperSize_Lcom_rendatix_sdk_lmprinter_setting_MWPrintSettings_PaperSize_;

		static Delegate GetSetPaperSize_Lcom_rendatix_sdk_lmprinter_setting_MWPrintSettings_PaperSize_Handler ()
		{
			if (cb_setPaperSize_Lcom_rendatix_sdk_lmprinter_setting_MWPrintSettings_PaperSize_ == null)
				cb_setPaperSize_Lcom_rendatix_sdk_lmprinter_setting_MWPrintSettings_PaperSize_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPaperSize_Lcom_rendatix_sdk_lmprinter_setting_MWPrintSettings_PaperSize_);
			return cb_setPaperSize_Lcom_rendatix_sdk_lmprinter_setting_MWPrintSettings_PaperSize_;
		}

		/// <summary>
		/// Java entry for setPaperSize on a managed subclass; the paper size reference is borrowed.
		/// </summary>
		static void n_SetPaperSize_Lcom_rendatix_sdk_lmprinter_setting_MWPrintSettings_PaperSize_ (IntPtr jnienv, IntPtr native__this, IntPtr native_paperSize)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var paperSize = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize> (native_paperSize, JniHandleOwnership.DoNotTransfer);
			// Calls the managed SetPaperSize, so an override in a subclass runs.
			__this.SetPaperSize (paperSize);
		}
#pragma warning restore 0169

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings.PaperSize']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/MWPrintSettings$PaperSize", DoNotGenerateAcw=true)]
		public sealed class PaperSize : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings.PaperSize']/field[@name='A6']"
			[Register ("A6")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize? A6 {
				// Reads the Java static field on every access; nothing is cached on the managed
				// side, so each read makes a JNI field lookup.
				get {
					// A field id is the field name, a dot and the field's type signature. It has
					// no parentheses because a field has no parameter list.
					const string __id = "A6.Lcom/rendatix/sdk/lmprinter/setting/MWPrintSettings$PaperSize;";
			
					try {
						// GetObjectValue returns a local reference to the enum constant, which the
						// wrapper created on the next line takes over.
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings.PaperSize']/field[@name='A7']"
			[Register ("A7")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize? A7 {
				// Same uncached static-field read as A6, for the A7 constant.
				get {
					const string __id = "A7.Lcom/rendatix/sdk/lmprinter/setting/MWPrintSettings$PaperSize;";
			
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// JNI handle of the nested enum's Java class, kept separate from the outer class's
			/// handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returns the enum's own member table, so base-class JNI calls made for a
				// PaperSize use the PaperSize Java class and not the outer class.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// The Java class handle for this wrapper type, from the same table as class_ref.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// The managed type paired with ThresholdClass; it is PaperSize because _members
				// was built with typeof (PaperSize).
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so C# code cannot create new constants; instances exist only as wrappers
			/// for references Java returns, such as from A6, A7, ValueOf or Values.
			/// </summary>
			internal PaperSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings.PaperSize']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/MWPrintSettings$PaperSize;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize? ValueOf (string? name)
			{
				// The Java string for the name is created before the try block, so the finally
				// block always deletes it.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java's valueOf on an enum matches the constant name exactly, including case.
					// It throws IllegalArgumentException for an unknown name and
					// NullPointerException for a null one, and either reaches the C# caller as a
					// Java exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/MWPrintSettings$PaperSize;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the name string's local reference after the lookup, whether it
					// succeeded or threw.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWPrintSettings.PaperSize']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/sdk/lmprinter/setting/MWPrintSettings$PaperSize;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize? [] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/lmprinter/setting/MWPrintSettings$PaperSize;";
				try {
					// Static call with no arguments, so null is passed for the argument pointer.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Java's values() returns a new array on each call; GetArray turns it into a
					// managed PaperSize array and takes over the array reference.
					return (global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize?[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Setting.MWPrintSettings.PaperSize));
				} finally {
				}
			}

			/// <summary>
			/// Member table for the nested enum, keyed by its JNI name with a dollar sign before
			/// the nested class name; every static field and method lookup in PaperSize goes
			/// through it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/MWPrintSettings$PaperSize", typeof (PaperSize));
		}

		/// <summary>
		/// Member table for the outer Java class, through which every id string above is resolved.
		/// It is a static readonly field, so it is set during type initialization, before any
		/// member of the class can use it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/MWPrintSettings", typeof (MWPrintSettings));
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands this class's member table to the base class, so inherited JNI calls resolve
			// against MWPrintSettings.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The Java class handle that represents this wrapper type, from the outer member
			// table.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type matching ThresholdClass, taken from _members, which was built with
			// typeof (MWPrintSettings).
			get { return _members.ManagedPeerType; }
		}

	}
}
