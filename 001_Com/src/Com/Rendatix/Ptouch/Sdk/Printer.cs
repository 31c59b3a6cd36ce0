/*
 * Exposes a Java printer object to managed code. Each property or method packs its arguments into
 * a stack array of JNI values, calls the Java member through the shared _members lookup using a
 * "name.signature" key, and wraps the returned reference as a managed peer, string, array or
 * collection. Calls also run the other way: virtual members pair with a cached delegate, a
 * Get…Handler that builds it, and an n_ callback that Java invokes, which finds the managed peer
 * for the Java this and calls the virtual member so that a managed subclass's override runs. Java
 * local references made for arguments are released in finally blocks, and GC.KeepAlive holds
 * argument peers until the Java call has returned. The static properties Cancel, Result, Spec and
 * UserPrinterInfo read and write state on the Java class, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk {
       /// <summary>
       /// Binds this type to its Java class by JNI name. DoNotGenerateAcw=true tells the Android
       /// build that the Java class already exists, so no Java wrapper class is made for Printer
       /// itself. Managed subclasses of it still get one.
       /// </summary>
       [global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/Printer", DoNotGenerateAcw=true)]
    public class Printer : global::Java.Lang.Object {
        /// <java-name>
        /// PrinterInternalModelTypeFlagCommunicationFailed
        /// </java-name>
        [global::Android.Runtime.Register ("PrinterInternalModelTypeFlagCommunicationFailed")]
        public const int PrinterInternalModelTypeFlagCommunicationFailed = (int) 255;

        /// <java-name>
        /// PrinterInternalModelTypeFlagUnsupported
        /// </java-name>
        [global::Android.Runtime.Register ("PrinterInternalModelTypeFlagUnsupported")]
        public const int PrinterInternalModelTypeFlagUnsupported = (int) 254;

        /// <java-name>
        /// TAG
        /// </java-name>
        [global::Android.Runtime.Register ("TAG")]
        public const string Tag = "Rendatix Print SDK";

        /// <summary>
        /// Raw handle of the Java class object held by _members. It is the same handle that
        /// ThresholdClass returns. Code that needs the jclass for this type reads it from here.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the shared _members to Java.Lang.Object so that base-class code resolves members
        /// of this Java class. The two attributes only hide the property from the debugger and from
        /// code completion.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report which Java class and which managed type this
        /// binding covers, both read from _members. Base-class code uses them to tell an exact
        /// Printer apart from a managed subclass.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Reports the managed type registered in _members, which is typeof(Printer) even when the
        /// instance belongs to a subclass.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists instead of creating one. The runtime uses it
        /// when a Printer reference comes back from Java. transfer says whether the new wrapper
        /// takes over javaReference or leaves it with the caller.
        /// </summary>
        protected Printer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/constructor[@name='Printer' and count(parameter)=0]"
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe Printer () : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle here means a Java instance already backs this object, which
            // happens when construction began on the Java side. In that case no second Java object
            // is made.
            if (Handle != global::System.IntPtr.Zero)
                return;

            // Passing GetType() gives a managed subclass an instance of its own Java wrapper class
            // rather than a plain Java Printer; that is what lets Java calls reach its overrides.
            // "()V" selects the Java constructor with no arguments.
            var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            // TransferLocalRef makes this wrapper own the new Java object and drop the local
            // reference. For a managed subclass the Java constructor body runs in
            // FinishCreateInstance, so attaching the handle first lets callbacks made during
            // construction find this peer.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Must use the same "()V" signature as the start call. For an exact Printer the Java
            // object was already fully built in StartCreateInstance.
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        ///<java-name>
        /// getBatteryInfo
        ///</java-name>
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.BatteryInfo BatteryInfo {
            // The third Register argument names the handler the runtime looks up when a managed
            // subclass overrides BatteryInfo. The signature "()L…BatteryInfo;" means no arguments
            // and a return of the BatteryInfo class.
            [global::Android.Runtime.Register ("getBatteryInfo", "()Lcom/rendatix/ptouch/sdk/BatteryInfo;", "GetGetBatteryInfoHandler")]
            get {
                // The lookup key is the Java method name and its JNI signature joined by a dot.
                // _members resolves the Java method from it, so a key that does not match the Java
                // class only fails when the getter first runs.
                const string __id = "getBatteryInfo.()Lcom/rendatix/ptouch/sdk/BatteryInfo;";
                // The Java call returns a local reference. GetObject with TransferLocalRef wraps
                // it as a managed BatteryInfo, or gives null for a Java null, and releases the
                // local reference so repeated reads do not fill the local reference table.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.BatteryInfo>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate. The static field also keeps the delegate reachable,
        /// because Java goes on calling the native entry point made from it after registration.
        /// </summary>
        static Delegate cb_getBatteryInfo;

        /// <summary>
        /// Found by name through the Register attribute above when native methods are registered
        /// for a managed subclass. It builds the delegate on its first call and returns the cached
        /// one after that.
        /// </summary>
        static Delegate GetGetBatteryInfoHandler ()
        {
            // CreateDelegate wraps n_GetBatteryInfo so that a managed exception thrown inside it
            // is handed to the runtime rather than unwinding through Java's native frames.
            if (cb_getBatteryInfo == null)
                cb_getBatteryInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBatteryInfo);
            return cb_getBatteryInfo;
        }

        /// <summary>
        /// Java's getBatteryInfo on an overriding subclass lands here. native__this is a reference
        /// Java still owns, and the method returns a fresh local reference for Java's caller to
        /// own.
        /// </summary>
        static nint n_GetBatteryInfo (nint jnienv, nint native__this)
        {
            // DoNotTransfer leaves native__this with Java. The ! asserts that a managed peer
            // exists, which holds when the call comes through a managed subclass's Java wrapper.
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Reading the virtual property runs the override. ToLocalJniHandle turns its result
            // into a local reference, and null becomes a Java null.
            return JNIEnv.ToLocalJniHandle ( __this.BatteryInfo);
        }

        ///<java-name>
        /// getBatteryWeak
        ///</java-name>
        public virtual unsafe int BatteryWeak {
            // "()I" means no arguments and a Java int return. Ints cross JNI by value, so nothing
            // has to be wrapped or released.
            [global::Android.Runtime.Register ("getBatteryWeak", "()I", "GetGetBatteryWeakHandler")]
            get {
                const string __id = "getBatteryWeak.()I";
            // A Java exception thrown by getBatteryWeak surfaces here as a managed exception, not
            // as a return value.
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
            return __rm;
            }
        }

        /// <summary>
        /// Delegate cache for getBatteryWeak callbacks, filled on the first call of
        /// GetGetBatteryWeakHandler.
        /// </summary>
        static Delegate cb_getBatteryWeak;

        /// <summary>
        /// Handler named in the getter's Register attribute. A subclass override of BatteryWeak is
        /// reachable from Java only after this has produced the delegate.
        /// </summary>
        static Delegate GetGetBatteryWeakHandler ()
        {
            if (cb_getBatteryWeak == null)
                cb_getBatteryWeak = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetBatteryWeak);
            return cb_getBatteryWeak;
        }

        /// <summary>
        /// Returns the override's int to Java unchanged. Unlike the object callbacks, there is no
        /// reference to create.
        /// </summary>
        static int n_GetBatteryWeak (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.BatteryWeak;
        }

        ///<java-name>
        /// getBootMode
        ///</java-name>
        public virtual unsafe int BootMode {
            // Same int-returning "()I" shape as BatteryWeak. GetGetBootModeHandler is the hook for
            // overriding it.
            [global::Android.Runtime.Register ("getBootMode", "()I", "GetGetBootModeHandler")]
            get {
                const string __id = "getBootMode.()I";
            // The value is whatever Java getBootMode returns. This property does no range check or
            // mapping of its own.
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
            return __rm;
            }
        }

        /// <summary>
        /// Delegate cache for getBootMode callbacks.
        /// </summary>
        static Delegate cb_getBootMode;

        static Delegate GetGetBootModeHandler ()
        {
            if (cb_getBootMode == null)
                cb_getBootMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetBootMode);
            return cb_getBootMode;
        }

        /// <summary>
        /// A Java-side getBootMode call on a subclass instance is routed here and answered from the
        /// virtual BootMode property.
        /// </summary>
        static int n_GetBootMode (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.BootMode;
        }

        /// <summary>
        /// Static, so it maps to the Java static methods isCancel and setCancel. The flag belongs
        /// to the Java class and is shared by all Printer objects, not kept per instance.
        /// </summary>
        public static unsafe bool Cancel {
            // The empty third Register argument means there is no handler. Static members like
            // this cannot be overridden from managed code.
            [global::Android.Runtime.Register ("isCancel", "()Z", "")] get {
                // A static call passes no this reference, and the Java boolean comes back by
                // value.
                return _members.StaticMethods.InvokeBooleanMethod ("isCancel.()Z", null);
            }
            [global::Android.Runtime.Register ("setCancel", "(Z)V", "")] set {
                // One stack slot holds the boolean for the length of the call. stackalloc is why
                // the property is declared unsafe.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (value);
                // "(Z)V" means one Java boolean argument and no return value.
                _members.StaticMethods.InvokeVoidMethod ("setCancel.(Z)V", __args);
            }
        }

        ///<java-name>
        /// getFirmVersion
        ///</java-name>
        public virtual unsafe string FirmVersion {
            // Object-returning getter whose object is a java.lang.String, so the result becomes a
            // managed string rather than a peer.
            [global::Android.Runtime.Register ("getFirmVersion", "()Ljava/lang/String;", "GetGetFirmVersionHandler")]
            get {
                const string __id = "getFirmVersion.()Ljava/lang/String;";
                // GetString copies the Java characters into a managed string and, with
                // TransferLocalRef, deletes the local reference. A Java null gives null.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        /// <summary>
        /// Delegate cache for getFirmVersion callbacks.
        /// </summary>
        static Delegate cb_getFirmVersion;

        static Delegate GetGetFirmVersionHandler ()
        {
            if (cb_getFirmVersion == null)
                cb_getFirmVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFirmVersion);
            return cb_getFirmVersion;
        }

        /// <summary>
        /// Callback for getFirmVersion on a managed subclass. Strings go back to Java as new Java
        /// strings, not as peers.
        /// </summary>
        static nint n_GetFirmVersion (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // NewString builds a Java string from the override's result. A null result yields a
            // zero handle, which Java reads as null.
            return JNIEnv.NewString ( __this.FirmVersion);
        }

        ///<java-name>
        /// getInternalModelFlag
        ///</java-name>
        public virtual unsafe int InternalModelFlag {
            // Read-only int. Only getInternalModelFlag is bound, so there is no setter to
            // override.
            [global::Android.Runtime.Register ("getInternalModelFlag", "()I", "GetGetInternalModelFlagHandler")]
            get {
                const string __id = "getInternalModelFlag.()I";
            // Returns the raw int from Java. The property does not map it onto the int constants
            // declared on this class.
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
            return __rm;
            }
        }

        /// <summary>
        /// Delegate cache for getInternalModelFlag callbacks.
        /// </summary>
        static Delegate cb_getInternalModelFlag;

        static Delegate GetGetInternalModelFlagHandler ()
        {
            if (cb_getInternalModelFlag == null)
                cb_getInternalModelFlag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetInternalModelFlag);
            return cb_getInternalModelFlag;
        }

        /// <summary>
        /// Serves getInternalModelFlag calls from Java by reading the InternalModelFlag property,
        /// which an override may replace.
        /// </summary>
        static int n_GetInternalModelFlag (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.InternalModelFlag;
        }

        ///<java-name>
        /// getLabelInfo
        ///</java-name>
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.LabelInfo LabelInfo {
            // Object getter for LabelInfo, with its own override hook, GetGetLabelInfoHandler.
            [global::Android.Runtime.Register ("getLabelInfo", "()Lcom/rendatix/ptouch/sdk/LabelInfo;", "GetGetLabelInfoHandler")]
            get {
                const string __id = "getLabelInfo.()Lcom/rendatix/ptouch/sdk/LabelInfo;";
                // Each read calls Java again and wraps the reference it gets back. Nothing is
                // cached on the managed side.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.LabelInfo>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Delegate cache for getLabelInfo callbacks.
        /// </summary>
        static Delegate cb_getLabelInfo;

        static Delegate GetGetLabelInfoHandler ()
        {
            if (cb_getLabelInfo == null)
                cb_getLabelInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLabelInfo);
            return cb_getLabelInfo;
        }

        /// <summary>
        /// Callback for getLabelInfo. The override's LabelInfo, or null, is returned to Java as a
        /// local reference.
        /// </summary>
        static nint n_GetLabelInfo (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.LabelInfo);
        }

        ///<java-name>
        /// getLabelParam
        ///</java-name>
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.LabelParam LabelParam {
            // Object getter for LabelParam, which a subclass can override through
            // GetGetLabelParamHandler.
            [global::Android.Runtime.Register ("getLabelParam", "()Lcom/rendatix/ptouch/sdk/LabelParam;", "GetGetLabelParamHandler")]
            get {
                const string __id = "getLabelParam.()Lcom/rendatix/ptouch/sdk/LabelParam;";
                // When the instance is exactly Printer, getLabelParam is called with Java virtual
                // dispatch. For a managed subclass it is called non-virtually on this Java class,
                // so a base call made from an override does not loop back into that override.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.LabelParam>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Delegate cache for getLabelParam callbacks.
        /// </summary>
        static Delegate cb_getLabelParam;

        static Delegate GetGetLabelParamHandler ()
        {
            if (cb_getLabelParam == null)
                cb_getLabelParam = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLabelParam);
            return cb_getLabelParam;
        }

        /// <summary>
        /// Callback for getLabelParam. It wraps native__this and returns the override's LabelParam
        /// to Java.
        /// </summary>
        static nint n_GetLabelParam (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.LabelParam);
        }

        ///<java-name>
        /// getMediaVersion
        ///</java-name>
        public virtual unsafe string MediaVersion {
            // String getter for getMediaVersion, overridable through GetGetMediaVersionHandler.
            [global::Android.Runtime.Register ("getMediaVersion", "()Ljava/lang/String;", "GetGetMediaVersionHandler")]
            get {
                const string __id = "getMediaVersion.()Ljava/lang/String;";
                // The result is copied into a managed string, and GetString releases the Java
                // string's local reference.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        /// <summary>
        /// Delegate cache for getMediaVersion callbacks.
        /// </summary>
        static Delegate cb_getMediaVersion;

        static Delegate GetGetMediaVersionHandler ()
        {
            if (cb_getMediaVersion == null)
                cb_getMediaVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMediaVersion);
            return cb_getMediaVersion;
        }

        /// <summary>
        /// Returns the override's string to Java as a new local Java string.
        /// </summary>
        static nint n_GetMediaVersion (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString ( __this.MediaVersion);
        }

        /// <java-name>
        /// getPaper
        /// </java-name>
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.Paper? Paper {
            // Paper is the only instance property here with both a getter and a setter. Each side
            // has its own handler, so a subclass can override either one.
            [Register ("getPaper", "()Lcom/rendatix/ptouch/sdk/Paper;", "GetGetPaperHandler")]
            get {
                const string __id = "getPaper.()Lcom/rendatix/ptouch/sdk/Paper;";
                // A null Java result becomes a null Paper, which the nullable property type
                // allows.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Paper>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            // The setter's signature "(L…Paper;)V" takes one Paper and returns nothing. It is
            // registered separately from the getter.
            [Register ("setPaper", "(Lcom/rendatix/ptouch/sdk/Paper;)V", "GetSetPaper_Lcom_rendatix_ptouch_sdk_Paper_Handler")]
            set {
                const string __id = "setPaper.(Lcom/rendatix/ptouch/sdk/Paper;)V";
                // try/finally makes GC.KeepAlive run even when setPaper throws in Java.
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // A null value is sent as a zero handle, which Java sees as null. Otherwise
                    // the peer's own handle is passed and no new reference is created.
                    __args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    // A void call, so there is nothing to wrap afterwards.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    // Without KeepAlive the collector could finalize value after its handle was
                    // read but before Java used it, because the managed variable is not touched
                    // again.
                    global::System.GC.KeepAlive (value);
                }
            }
        }

        /// <summary>
        /// Delegate cache for getPaper callbacks.
        /// </summary>
        static Delegate cb_getPaper;

        static Delegate GetGetPaperHandler ()
        {
            if (cb_getPaper == null)
                cb_getPaper = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPaper);
            return cb_getPaper;
        }

        /// <summary>
        /// Callback for getPaper. It returns the overridden getter's Paper, or a Java null, as a
        /// local reference.
        /// </summary>
        static nint n_GetPaper (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.Paper);
        }

        /// <summary>
        /// Delegate cache for setPaper callbacks, kept apart from the getter's cache.
        /// </summary>
        static Delegate cb_setPaper_Lcom_rendatix_ptouch_sdk_Paper_;

        /// <summary>
        /// Handler named in the setter's Register attribute. It wraps
        /// n_SetPaper_Lcom_rendatix_ptouch_sdk_Paper_ on first use.
        /// </summary>
        static Delegate GetSetPaper_Lcom_rendatix_ptouch_sdk_Paper_Handler ()
        {
            if (cb_setPaper_Lcom_rendatix_ptouch_sdk_Paper_ == null)
                cb_setPaper_Lcom_rendatix_ptouch_sdk_Paper_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPaper_Lcom_rendatix_ptouch_sdk_Paper_);
            return cb_setPaper_Lcom_rendatix_ptouch_sdk_Paper_;
        }

        /// <summary>
        /// Java calls this for setPaper on an overriding subclass. Nothing is returned, matching
        /// the void Java setter.
        /// </summary>
        static void n_SetPaper_Lcom_rendatix_ptouch_sdk_Paper_ (nint jnienv, nint native__this, nint native_mPaper)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The Paper argument stays owned by Java, so it is wrapped with DoNotTransfer. It may
            // be null.
            global::Com.Rendatix.Ptouch.Sdk.Paper? mPaper = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Paper> (native_mPaper, JniHandleOwnership.DoNotTransfer);
            // Assigning the property goes through the virtual setter, so an override of the setter
            // receives the value.
            __this.Paper = mPaper;
        }

        ///<java-name>
        /// getPrinterInfo
        ///</java-name>
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo PrinterInfo {
            // PrinterInfo getter. GetGetPrinterInfoHandler lets a managed subclass replace it.
            [global::Android.Runtime.Register ("getPrinterInfo", "()Lcom/rendatix/ptouch/sdk/PrinterInfo;", "GetGetPrinterInfoHandler")]
            get {
                const string __id = "getPrinterInfo.()Lcom/rendatix/ptouch/sdk/PrinterInfo;";
                // Wraps the returned PrinterInfo. The ! only tells nullable analysis to expect a
                // value and does no check at run time.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        /// <summary>
        /// Delegate cache for getPrinterInfo callbacks.
        /// </summary>
        static Delegate cb_getPrinterInfo;

        static Delegate GetGetPrinterInfoHandler ()
        {
            if (cb_getPrinterInfo == null)
                cb_getPrinterInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrinterInfo);
            return cb_getPrinterInfo;
        }

        /// <summary>
        /// Callback for getPrinterInfo. The override's PrinterInfo goes back to Java as a local
        /// reference.
        /// </summary>
        static nint n_GetPrinterInfo (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.PrinterInfo);
        }

        ///<java-name>
        /// getPrinterSpec
        ///</java-name>
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterSpec PrinterSpec {
            // Per-instance PrinterSpec getter. The static Spec property reads Java's static
            // getSpec instead.
            [global::Android.Runtime.Register ("getPrinterSpec", "()Lcom/rendatix/ptouch/sdk/PrinterSpec;", "GetGetPrinterSpecHandler")]
            get {
                const string __id = "getPrinterSpec.()Lcom/rendatix/ptouch/sdk/PrinterSpec;";
                // Wraps the returned PrinterSpec, or gives null when Java returns null.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterSpec>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Delegate cache for getPrinterSpec callbacks.
        /// </summary>
        static Delegate cb_getPrinterSpec;

        static Delegate GetGetPrinterSpecHandler ()
        {
            if (cb_getPrinterSpec == null)
                cb_getPrinterSpec = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrinterSpec);
            return cb_getPrinterSpec;
        }

        /// <summary>
        /// Callback for getPrinterSpec. It hands the override's result back to Java as a new local
        /// reference.
        /// </summary>
        static nint n_GetPrinterSpec (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.PrinterSpec);
        }

        ///<java-name>
        /// getPrinterStatus
        ///</java-name>
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus PrinterStatus {
            // Per-instance PrinterStatus getter. It is distinct from the static Result property,
            // which has the same type but reads state on the Java class.
            [global::Android.Runtime.Register ("getPrinterStatus", "()Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetGetPrinterStatusHandler")]
            get {
                const string __id = "getPrinterStatus.()Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // The status object is fetched from Java on every read. Hold the returned peer if
                // the same snapshot is needed twice.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        /// <summary>
        /// Delegate cache for getPrinterStatus callbacks.
        /// </summary>
        static Delegate cb_getPrinterStatus;

        static Delegate GetGetPrinterStatusHandler ()
        {
            if (cb_getPrinterStatus == null)
                cb_getPrinterStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrinterStatus);
            return cb_getPrinterStatus;
        }

        /// <summary>
        /// Callback for getPrinterStatus. It reads the virtual property and returns its peer to
        /// Java.
        /// </summary>
        static nint n_GetPrinterStatus (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.PrinterStatus);
        }

        ///<java-name>
        /// getPrinterStatusV4
        ///</java-name>
        public virtual unsafe string PrinterStatusV4 {
            // Returns the V4 status as a Java string copied into a managed string, not as a
            // PrinterStatus object.
            [global::Android.Runtime.Register ("getPrinterStatusV4", "()Ljava/lang/String;", "GetGetPrinterStatusV4Handler")]
            get {
                const string __id = "getPrinterStatusV4.()Ljava/lang/String;";
                // GetString frees the local reference once the characters are copied.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        /// <summary>
        /// Delegate cache for getPrinterStatusV4 callbacks.
        /// </summary>
        static Delegate cb_getPrinterStatusV4;

        static Delegate GetGetPrinterStatusV4Handler ()
        {
            if (cb_getPrinterStatusV4 == null)
                cb_getPrinterStatusV4 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrinterStatusV4);
            return cb_getPrinterStatusV4;
        }

        /// <summary>
        /// Callback for getPrinterStatusV4. It sends the override's string back as a new Java
        /// string.
        /// </summary>
        static nint n_GetPrinterStatusV4 (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString ( __this.PrinterStatusV4);
        }

        /// <summary>
        /// Static Result maps to the Java static methods getResult and setResult. The value is held
        /// by the Java class and shared across all Printer objects.
        /// </summary>
        public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus Result {
            [global::Android.Runtime.Register ("getResult", "()Lcom/rendatix/ptouch/sdk/PrinterStatus;", "")] get {
                const string __id = "getResult.()Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // A static object call with no this reference. The result is wrapped as a
                // PrinterStatus peer.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
            // Setter with no handler, like every static member here.
            [global::Android.Runtime.Register ("setResult", "(Lcom/rendatix/ptouch/sdk/PrinterStatus;)V", "")] set {
                const string __id = "setResult.(Lcom/rendatix/ptouch/sdk/PrinterStatus;)V";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // null becomes a zero handle, so assigning null passes null to setResult.
                    __args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    _members.StaticMethods.InvokeVoidMethod (__id, __args);
                } finally {
                    // Keeps the assigned peer reachable until setResult has returned.
                    global::System.GC.KeepAlive (value);
                }
            }
        }

        ///<java-name>
        /// getSerialNumber
        ///</java-name>
        public virtual unsafe string SerialNumber {
            // String getter for getSerialNumber, with an override hook through
            // GetGetSerialNumberHandler.
            [global::Android.Runtime.Register ("getSerialNumber", "()Ljava/lang/String;", "GetGetSerialNumberHandler")]
            get {
                const string __id = "getSerialNumber.()Ljava/lang/String;";
                // Copies the Java string to a managed one and releases its local reference.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        /// <summary>
        /// Delegate cache for getSerialNumber callbacks.
        /// </summary>
        static Delegate cb_getSerialNumber;

        static Delegate GetGetSerialNumberHandler ()
        {
            if (cb_getSerialNumber == null)
                cb_getSerialNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSerialNumber);
            return cb_getSerialNumber;
        }

        /// <summary>
        /// Callback for getSerialNumber. It returns the override's string to Java as a new Java
        /// string.
        /// </summary>
        static nint n_GetSerialNumber (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString ( __this.SerialNumber);
        }

        /// <summary>
        /// Static Spec, backed by the Java static methods getSpec and setSpec. Like Result, it is
        /// shared by the whole class.
        /// </summary>
        public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterSpec Spec {
            [global::Android.Runtime.Register ("getSpec", "()Lcom/rendatix/ptouch/sdk/PrinterSpec;", "")] get {
                const string __id = "getSpec.()Lcom/rendatix/ptouch/sdk/PrinterSpec;";
                // Calls the Java static getSpec with no arguments and wraps the PrinterSpec it
                // returns.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterSpec>(_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
            // "(L…PrinterSpec;)V" takes one PrinterSpec and returns nothing.
            [global::Android.Runtime.Register ("setSpec", "(Lcom/rendatix/ptouch/sdk/PrinterSpec;)V", "")] set {
                const string __id = "setSpec.(Lcom/rendatix/ptouch/sdk/PrinterSpec;)V";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // A null Spec is sent as Java null. Otherwise the peer's existing handle is
                    // passed.
                    __args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    _members.StaticMethods.InvokeVoidMethod (__id, __args);
                } finally {
                    // Keeps value alive until the Java static setter returns.
                    global::System.GC.KeepAlive (value);
                }
            }
        }

        ///<java-name>
        /// getSystemReport
        ///</java-name>
        public virtual unsafe string SystemReport {
            // String getter for getSystemReport, overridable through GetGetSystemReportHandler.
            [global::Android.Runtime.Register ("getSystemReport", "()Ljava/lang/String;", "GetGetSystemReportHandler")]
            get {
                const string __id = "getSystemReport.()Ljava/lang/String;";
                // The report text is copied into a managed string on each read. Nothing is cached.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        /// <summary>
        /// Delegate cache for getSystemReport callbacks.
        /// </summary>
        static Delegate cb_getSystemReport;

        static Delegate GetGetSystemReportHandler ()
        {
            if (cb_getSystemReport == null)
                cb_getSystemReport = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSystemReport);
            return cb_getSystemReport;
        }

        /// <summary>
        /// Callback for getSystemReport. It answers Java with a new Java string built from the
        /// override's result.
        /// </summary>
        static nint n_GetSystemReport (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString ( __this.SystemReport);
        }

        /// <summary>
        /// Static UserPrinterInfo, backed by the Java methods getUserPrinterInfo and
        /// setUserPrinterInfo. It is separate from the per-instance PrinterInfo getter.
        /// </summary>
        public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo UserPrinterInfo {
            [global::Android.Runtime.Register ("getUserPrinterInfo", "()Lcom/rendatix/ptouch/sdk/PrinterInfo;", "")] get {
                const string __id = "getUserPrinterInfo.()Lcom/rendatix/ptouch/sdk/PrinterInfo;";
                // Wraps the class-wide PrinterInfo returned by the Java static getter.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo>(_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
            // Static setter. Like the other static members, it has no override hook.
            [global::Android.Runtime.Register ("setUserPrinterInfo", "(Lcom/rendatix/ptouch/sdk/PrinterInfo;)V", "")] set {
                const string __id = "setUserPrinterInfo.(Lcom/rendatix/ptouch/sdk/PrinterInfo;)V";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // Passes the peer's handle directly, or zero for null.
                    __args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    _members.StaticMethods.InvokeVoidMethod (__id, __args);
                } finally {
                    // The finally makes KeepAlive run even when the Java setter throws.
                    global::System.GC.KeepAlive (value);
                }
            }
        }

        /// <summary>
        /// Delegate cache for cancel() callbacks.
        /// </summary>
        static Delegate cb_cancel;

        /// <summary>
        /// Handler named in InvokeCancel's Register attribute. It builds the cancel callback
        /// delegate once.
        /// </summary>
        static Delegate GetInvokeCancelHandler ()
        {
            if (cb_cancel == null)
                cb_cancel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_InvokeCancel);
            return cb_cancel;
        }

        /// <summary>
        /// Java's cancel() on an overriding subclass lands here. The boolean result goes back to
        /// Java by value.
        /// </summary>
        static bool n_InvokeCancel (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.InvokeCancel ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='cancel' and count(parameter)=0]"
        [Register ("cancel", "()Z", "GetInvokeCancelHandler")]
        public virtual unsafe bool InvokeCancel ()
        {
            // The Java method is cancel. It is bound as InvokeCancel because C# does not let a
            // method and the static property Cancel share one name in a class.
            const string __id = "cancel.()Z";
            // Returns the Java boolean. A Java exception from cancel() surfaces as a managed
            // exception.
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            return __rm;
        }

        /// <summary>
        /// Delegate cache for checkLabelInPrinter callbacks.
        /// </summary>
        static Delegate cb_checkLabelInPrinter;
#pragma warning disable 0169

		/// <summary>
		/// [Obsolete] on this handler and on the callback lets them use the obsolete
		/// CheckLabelInPrinter without the compiler's obsolete-use warning, because obsolete
		/// members may use each other without one.
		/// </summary>
		[System.Obsolete]
		static Delegate GetCheckLabelInPrinterHandler ()
        {
            if (cb_checkLabelInPrinter == null)
                cb_checkLabelInPrinter = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_CheckLabelInPrinter);
            return cb_checkLabelInPrinter;
        }

        /// <summary>
        /// Callback for checkLabelInPrinter. It returns the override's int to Java.
        /// </summary>
        [System.Obsolete]
        static int n_CheckLabelInPrinter (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.CheckLabelInPrinter ();
        }

#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='checkLabelInPrinter' and count(parameter)=0]"
        [System.Obsolete ("deprecated")]
        [Register ("checkLabelInPrinter", "()I", "GetCheckLabelInPrinterHandler")]
        public virtual unsafe int CheckLabelInPrinter ()
        {
            // The method is still bound and callable. [Obsolete("deprecated")] only makes callers
            // get a compile-time warning.
            const string __id = "checkLabelInPrinter.()I";
            // The int result is passed through unchanged from Java.
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
            return __rm;
        }

        /// <summary>
        /// Delegate cache for convertToJpeg callbacks.
        /// </summary>
        static Delegate cb_convertToJpeg_Ljava_lang_String_;
#pragma warning disable 0169

		/// <summary>
		/// Handler named in ConvertToJpeg's Register attribute. It wraps the callback on first use.
		/// </summary>
		static Delegate GetConvertToJpeg_Ljava_lang_String_Handler ()
        {
            if (cb_convertToJpeg_Ljava_lang_String_ == null)
                cb_convertToJpeg_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ConvertToJpeg_Ljava_lang_String_);
            return cb_convertToJpeg_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for convertToJpeg. The Java string argument belongs to Java's caller, so it is
        /// read with DoNotTransfer.
        /// </summary>
        static nint n_ConvertToJpeg_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_paths)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Copies the Java string into managed memory. A Java null gives null.
            string? paths = JNIEnv.GetString (native_paths, JniHandleOwnership.DoNotTransfer)!;
            // The ErrorCode result goes back to Java as a local reference, or as Java null when
            // the override returns null.
            return JNIEnv.ToLocalJniHandle ( __this.ConvertToJpeg (paths));
        }

#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='convertToJpeg' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("convertToJpeg", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;", "GetConvertToJpeg_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode? ConvertToJpeg (string? paths)
        {
            // NewString creates a local Java string from paths before the try block. A null paths
            // yields a zero handle, which Java reads as null.
            IntPtr native_paths = JNIEnv.NewString (paths);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The string's local reference is the only argument, matching
                // "(Ljava/lang/String;)" in the signature.
                __args [0] = new JniArgumentValue (native_paths);
                const string __id = "convertToJpeg.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
                // "PrinterInfo$ErrorCode" is the JNI spelling of the nested type
                // PrinterInfo.ErrorCode, since JNI joins a nested class to its outer class with $.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the ErrorCode peer and releases the returned local reference. A Java null
                // becomes null.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.ErrorCode>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Local references count against a limited table. Deleting this one in finally
                // frees its slot even when convertToJpeg throws.
                JNIEnv.DeleteLocalRef (native_paths);
            }
        }

        /// <summary>
        /// Delegate cache for endCommunication callbacks.
        /// </summary>
        static Delegate cb_endCommunication;

        static Delegate GetEndCommunicationHandler ()
        {
            if (cb_endCommunication == null)
                cb_endCommunication = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_EndCommunication);
            return cb_endCommunication;
        }

        /// <summary>
        /// Callback for endCommunication. It returns the override's boolean to Java.
        /// </summary>
        static bool n_EndCommunication (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.EndCommunication ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='endCommunication' and count(parameter)=0]"
        [Register ("endCommunication", "()Z", "GetEndCommunicationHandler")]
        public virtual unsafe bool EndCommunication ()
        {
            // No managed state records whether communication is open, so any pairing with
            // StartCommunication is kept by the Java class.
            const string __id = "endCommunication.()Z";
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            return __rm;
        }

        /// <summary>
        /// Delegate cache for flushPTTPrint callbacks.
        /// </summary>
        static Delegate cb_flushPTTPrint;

        static Delegate GetFlushPTTPrintHandler ()
        {
            if (cb_flushPTTPrint == null)
                cb_flushPTTPrint = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FlushPTTPrint);
            return cb_flushPTTPrint;
        }

        /// <summary>
        /// Callback for flushPTTPrint. It returns the override's PrinterStatus as a local
        /// reference.
        /// </summary>
        static nint n_FlushPTTPrint (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.FlushPTTPrint ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='flushPTTPrint' and count(parameter)=0]"
        [Register ("flushPTTPrint", "()Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetFlushPTTPrintHandler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus FlushPTTPrint ()
        {
            // No arguments, so null is passed where the argument pointer would go.
            const string __id = "flushPTTPrint.()Lcom/rendatix/ptouch/sdk/PrinterStatus;";
            // Wraps the PrinterStatus from Java with TransferLocalRef, which releases the local
            // reference.
            return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate cache for the getBLEPrinters callback, which takes an adapter and a long.
        /// </summary>
        static Delegate cb_getBLEPrinters_Landroid_bluetooth_BluetoothAdapter_J;

        /// <summary>
        /// Handler named in GetBLEPrinters' Register attribute. It builds the two-argument callback
        /// delegate once.
        /// </summary>
        static Delegate GetGetBLEPrinters_Landroid_bluetooth_BluetoothAdapter_JHandler ()
        {
            if (cb_getBLEPrinters_Landroid_bluetooth_BluetoothAdapter_J == null)
                cb_getBLEPrinters_Landroid_bluetooth_BluetoothAdapter_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_L) n_GetBLEPrinters_Landroid_bluetooth_BluetoothAdapter_J);
            return cb_getBLEPrinters_Landroid_bluetooth_BluetoothAdapter_J;
        }

        /// <summary>
        /// Callback for getBLEPrinters. timeout arrives as a Java long by value, and the adapter
        /// reference stays with Java.
        /// </summary>
        static nint n_GetBLEPrinters_Landroid_bluetooth_BluetoothAdapter_J (nint jnienv, nint native__this, nint native_adapter, long timeout)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Wraps the adapter without taking ownership. It may be null.
            global::Android.Bluetooth.BluetoothAdapter? adapter = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothAdapter> (native_adapter, JniHandleOwnership.DoNotTransfer);
            // JavaList<BLEPrinter>.ToLocalJniHandle turns the override's IList into a Java list
            // reference for Java's caller.
            return global::Android.Runtime.JavaList<global::Com.Rendatix.Ptouch.Sdk.BLEPrinter>.ToLocalJniHandle ( __this.GetBLEPrinters (adapter, timeout));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getBLEPrinters' and count(parameter)=2 and parameter[1][@type='android.bluetooth.BluetoothAdapter'] and parameter[2][@type='long']]"
        [Register ("getBLEPrinters", "(Landroid/bluetooth/BluetoothAdapter;J)Ljava/util/List;", "GetGetBLEPrinters_Landroid_bluetooth_BluetoothAdapter_JHandler")]
        public virtual unsafe global::System.Collections.Generic.IList<global::Com.Rendatix.Ptouch.Sdk.BLEPrinter> GetBLEPrinters (global::Android.Bluetooth.BluetoothAdapter? adapter, long timeout)
        {
            // The try covers the call so that KeepAlive on adapter runs whatever happens.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // Casting to object before the null test compares the reference itself, so no
                // user-defined == on the adapter type can change the check.
                __args [0] = new JniArgumentValue (((object) adapter) == null ? IntPtr.Zero : ((global::Java.Lang.Object) adapter).Handle);
                // The long fills the second slot. In "(Landroid/bluetooth/BluetoothAdapter;J)" the
                // adapter comes first and J, for long, second, and slot order must follow that.
                __args [1] = new JniArgumentValue (timeout);
                const string __id = "getBLEPrinters.(Landroid/bluetooth/BluetoothAdapter;J)Ljava/util/List;";
                // Invokes getBLEPrinters on this instance with both arguments from the stack
                // array.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // FromJniHandle presents the returned java.util.List as an IList of BLEPrinter and
                // takes over its local reference.
                return global::Android.Runtime.JavaList<global::Com.Rendatix.Ptouch.Sdk.BLEPrinter>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps the adapter peer alive until getBLEPrinters has returned.
                global::System.GC.KeepAlive (adapter);
            }
        }

        /// <summary>
        /// Delegate cache for getBluetoothPreference callbacks.
        /// </summary>
        static Delegate cb_getBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_;

        /// <summary>
        /// Handler named in GetBluetoothPreference's Register attribute. It creates the callback
        /// delegate on first use.
        /// </summary>
        static Delegate GetGetBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_Handler ()
        {
            if (cb_getBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_ == null)
                cb_getBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_);
            return cb_getBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_;
        }

        /// <summary>
        /// Callback for getBluetoothPreference. The BluetoothPreference argument is Java-owned and
        /// is wrapped without transfer.
        /// </summary>
        static nint n_GetBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_ (nint jnienv, nint native__this, nint native_btPre)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The ! affects only nullable analysis. A Java null still reaches
            // GetBluetoothPreference as null.
            global::Com.Rendatix.Ptouch.Sdk.BluetoothPreference? btPre = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.BluetoothPreference> (native_btPre, JniHandleOwnership.DoNotTransfer)!;
            // The PrinterStatus from the override goes back as a local reference.
            return JNIEnv.ToLocalJniHandle ( __this.GetBluetoothPreference (btPre));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getBluetoothPreference' and count(parameter)=1 and parameter[1][@type='com.rendatix.ptouch.sdk.BluetoothPreference']]"
        [Register ("getBluetoothPreference", "(Lcom/rendatix/ptouch/sdk/BluetoothPreference;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetGetBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus GetBluetoothPreference (global::Com.Rendatix.Ptouch.Sdk.BluetoothPreference btPre)
        {
            // The try guards the Java call so that btPre is kept alive until it returns.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The parameter is declared non-nullable, but the null test still maps a null
                // argument to Java null.
                __args [0] = new JniArgumentValue (((object) btPre) == null ? IntPtr.Zero : ((global::Java.Lang.Object) btPre).Handle);
                const string __id = "getBluetoothPreference.(Lcom/rendatix/ptouch/sdk/BluetoothPreference;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls getBluetoothPreference with the single preference argument.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the returned PrinterStatus. A Java null becomes null.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps btPre reachable until the Java call has used its handle.
                global::System.GC.KeepAlive (btPre);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getDate' and count(parameter)=1 and parameter[1][@type='byte[]']]"
        [Register ("getDate", "([B)Ljava/util/Date;", "")]
        public static unsafe global::Java.Util.Date? GetDate (byte[] bytes)
        {
            // Static with an empty connector, so there is no override hook. NewArray copies bytes
            // into a new Java byte array and returns its local reference.
            IntPtr native_bytes = JNIEnv.NewArray (bytes);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The Java byte array is the single argument, matching "([B)" in the signature.
                __args [0] = new JniArgumentValue (native_bytes);
                const string __id = "getDate.([B)Ljava/util/Date;";
                // A static call, so no this reference is passed. The result is a java.util.Date
                // reference.
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                // Wraps the Date peer, or gives null for a Java null.
                return global::Java.Lang.Object.GetObject<global::Java.Util.Date>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // A Java array was made only for a non-null bytes, so only then is there anything
                // to copy back and release.
                if (bytes != null) {
                    // Copies the Java array back into bytes, so any change getDate made to its
                    // argument is visible to the caller.
                    JNIEnv.CopyArray (native_bytes, bytes);
                    // Releases the byte array's local reference after the copy-back, not before.
                    JNIEnv.DeleteLocalRef (native_bytes);
                }

                // Keeps the managed array reachable for the whole call.
                global::System.GC.KeepAlive (bytes);
            }
        }

        /// <summary>
        /// Delegate cache for getFirmFileVer callbacks.
        /// </summary>
        static Delegate cb_getFirmFileVer_Ljava_lang_String_;

        /// <summary>
        /// Handler named in GetFirmFileVer's Register attribute.
        /// </summary>
        static Delegate GetGetFirmFileVer_Ljava_lang_String_Handler ()
        {
            if (cb_getFirmFileVer_Ljava_lang_String_ == null)
                cb_getFirmFileVer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetFirmFileVer_Ljava_lang_String_);
            return cb_getFirmFileVer_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for getFirmFileVer. It reads the path from Java and returns the override's
        /// version string.
        /// </summary>
        static nint n_GetFirmFileVer_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_filePath)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Copies the Java path into a managed string without taking its reference.
            string? filePath = JNIEnv.GetString (native_filePath, JniHandleOwnership.DoNotTransfer)!;
            // NewString turns the managed result into a local Java string. A null result becomes
            // Java null.
            return JNIEnv.NewString ( __this.GetFirmFileVer (filePath));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getFirmFileVer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getFirmFileVer", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetFirmFileVer_Ljava_lang_String_Handler")]
        public virtual unsafe string? GetFirmFileVer (string? filePath)
        {
            // Creates a local Java string for the path. A null filePath yields a zero handle.
            IntPtr native_filePath = JNIEnv.NewString (filePath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_filePath);
                const string __id = "getFirmFileVer.(Ljava/lang/String;)Ljava/lang/String;";
                // Calls getFirmFileVer with the path and gets back a Java string reference.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // GetString returns null for a Java null, which matches the string? return type.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Frees the path's local reference even when the Java call throws.
                JNIEnv.DeleteLocalRef (native_filePath);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getLabelParamList' and count(parameter)=1 and parameter[1][@type='com.rendatix.ptouch.sdk.PrinterInfo.Model']]"
        [Register ("getLabelParamList", "(Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;)Ljava/util/ArrayList;", "")]
        public static unsafe global::System.Collections.Generic.IList<global::Com.Rendatix.Ptouch.Sdk.LabelParam> GetLabelParamList (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model model)
        {
            // Static with no override hook. The try makes model stay reachable through the call.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // model is a PrinterInfo.Model peer. A null model crosses as Java null.
                __args [0] = new JniArgumentValue (((object) model) == null ? IntPtr.Zero : ((global::Java.Lang.Object) model).Handle);
                const string __id = "getLabelParamList.(Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;)Ljava/util/ArrayList;";
                // The signature's declared return type is java.util.ArrayList rather than List.
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                // The returned ArrayList is presented as an IList<LabelParam>, and its local
                // reference is taken over.
                return global::Android.Runtime.JavaList<global::Com.Rendatix.Ptouch.Sdk.LabelParam>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps the model peer alive until the static call returns.
                global::System.GC.KeepAlive (model);
            }
        }

        /// <summary>
        /// Delegate cache for getMediaFileVer callbacks.
        /// </summary>
        static Delegate cb_getMediaFileVer_Ljava_lang_String_;

        /// <summary>
        /// Handler named in GetMediaFileVer's Register attribute.
        /// </summary>
        static Delegate GetGetMediaFileVer_Ljava_lang_String_Handler ()
        {
            if (cb_getMediaFileVer_Ljava_lang_String_ == null)
                cb_getMediaFileVer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetMediaFileVer_Ljava_lang_String_);
            return cb_getMediaFileVer_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for getMediaFileVer. It mirrors the getFirmFileVer callback, with a string in
        /// and a string out.
        /// </summary>
        static nint n_GetMediaFileVer_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_filePath)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The Java path string is read without taking ownership of its reference.
            string? filePath = JNIEnv.GetString (native_filePath, JniHandleOwnership.DoNotTransfer)!;
            // Returns the override's version as a new local Java string.
            return JNIEnv.NewString ( __this.GetMediaFileVer (filePath));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getMediaFileVer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getMediaFileVer", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetMediaFileVer_Ljava_lang_String_Handler")]
        public virtual unsafe string? GetMediaFileVer (string? filePath)
        {
            // Local Java string for filePath. It is deleted in the finally below.
            IntPtr native_filePath = JNIEnv.NewString (filePath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_filePath);
                const string __id = "getMediaFileVer.(Ljava/lang/String;)Ljava/lang/String;";
                // Invokes getMediaFileVer with the path argument.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // The version string is copied to managed memory and its local reference released.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Releases the argument string's local reference.
                JNIEnv.DeleteLocalRef (native_filePath);
            }
        }

        /// <summary>
        /// Delegate cache for getNetPrinterInfo callbacks.
        /// </summary>
        static Delegate cb_getNetPrinterInfo_Ljava_lang_String_;

        /// <summary>
        /// Handler named in GetNetPrinterInfo's Register attribute.
        /// </summary>
        static Delegate GetGetNetPrinterInfo_Ljava_lang_String_Handler ()
        {
            if (cb_getNetPrinterInfo_Ljava_lang_String_ == null)
                cb_getNetPrinterInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetNetPrinterInfo_Ljava_lang_String_);
            return cb_getNetPrinterInfo_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for getNetPrinterInfo. The address arrives as a Java string and is copied
        /// before the override runs.
        /// </summary>
        static nint n_GetNetPrinterInfo_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_ipAddress)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? ipAddress = JNIEnv.GetString (native_ipAddress, JniHandleOwnership.DoNotTransfer)!;
            // The override's NetPrinter goes back to Java as a local reference, or as Java null.
            return JNIEnv.ToLocalJniHandle ( __this.GetNetPrinterInfo (ipAddress));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getNetPrinterInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getNetPrinterInfo", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/NetPrinter;", "GetGetNetPrinterInfo_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.NetPrinter? GetNetPrinterInfo (string? ipAddress)
        {
            // Converts the address text to a local Java string. null becomes a zero handle.
            IntPtr native_ipAddress = JNIEnv.NewString (ipAddress);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_ipAddress);
                const string __id = "getNetPrinterInfo.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/NetPrinter;";
                // Calls getNetPrinterInfo with the address argument.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the returned NetPrinter peer. The nullable return type allows a Java null.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.NetPrinter>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // The argument's local reference is released on every path out of the method.
                JNIEnv.DeleteLocalRef (native_ipAddress);
            }
        }

        /// <summary>
        /// Delegate cache for the single-String overload of getNetPrinters.
        /// </summary>
        static Delegate cb_getNetPrinters_Ljava_lang_String_;

        /// <summary>
        /// Handler for the String overload. Its name carries the JNI parameter shape so that it
        /// differs from the String[] overload's handler.
        /// </summary>
        static Delegate GetGetNetPrinters_Ljava_lang_String_Handler ()
        {
            if (cb_getNetPrinters_Ljava_lang_String_ == null)
                cb_getNetPrinters_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetNetPrinters_Ljava_lang_String_);
            return cb_getNetPrinters_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for getNetPrinters(String). The model name is copied from Java before the
        /// override runs.
        /// </summary>
        static nint n_GetNetPrinters_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_modelName)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? modelName = JNIEnv.GetString (native_modelName, JniHandleOwnership.DoNotTransfer)!;
            // JNIEnv.NewArray builds a Java NetPrinter array from the managed result and returns
            // its local reference.
            return JNIEnv.NewArray (__this.GetNetPrinters (modelName));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getNetPrinters' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getNetPrinters", "(Ljava/lang/String;)[Lcom/rendatix/ptouch/sdk/NetPrinter;", "GetGetNetPrinters_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.NetPrinter[]? GetNetPrinters (string? modelName)
        {
            // Local Java string for modelName. Both getNetPrinters overloads share the Java name
            // and differ only in signature.
            IntPtr native_modelName = JNIEnv.NewString (modelName);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_modelName);
                const string __id = "getNetPrinters.(Ljava/lang/String;)[Lcom/rendatix/ptouch/sdk/NetPrinter;";
                // Calls getNetPrinters with "(Ljava/lang/String;)" and gets back a Java NetPrinter
                // array.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // GetArray needs the element type to build a NetPrinter peer for each Java
                // element. A Java null array gives null.
                return (global::Com.Rendatix.Ptouch.Sdk.NetPrinter[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.NetPrinter));
            } finally {
                // Frees the model-name string's local reference.
                JNIEnv.DeleteLocalRef (native_modelName);
            }
        }

        /// <summary>
        /// Delegate cache for the String[] overload of getNetPrinters. It is kept apart from the
        /// single-String overload's cache.
        /// </summary>
        static Delegate cb_getNetPrinters_arrayLjava_lang_String_;

        /// <summary>
        /// Handler for the String[] overload, named in that overload's Register attribute.
        /// </summary>
        static Delegate GetGetNetPrinters_arrayLjava_lang_String_Handler ()
        {
            if (cb_getNetPrinters_arrayLjava_lang_String_ == null)
                cb_getNetPrinters_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetNetPrinters_arrayLjava_lang_String_);
            return cb_getNetPrinters_arrayLjava_lang_String_;
        }

        /// <summary>
        /// Callback for getNetPrinters(String[]). The Java array is copied to a managed array, the
        /// override runs, and the elements are then copied back.
        /// </summary>
        static nint n_GetNetPrinters_arrayLjava_lang_String_ (nint jnienv, nint native__this, nint native_modelName)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // GetArray with typeof(string) copies each Java string element into a managed string
            // array.
            string?[]? modelName = (string?[]?) JNIEnv.GetArray (native_modelName, JniHandleOwnership.DoNotTransfer, typeof (string));
            // The NetPrinter[] result is turned into a Java array reference before the argument is
            // copied back.
            var __ret = JNIEnv.NewArray (__this.GetNetPrinters (modelName));
            // A Java null array gives a null managed array, so there is nothing to copy back.
            if (modelName != null)
                JNIEnv.CopyArray (modelName, native_modelName);
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getNetPrinters' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
        [Register ("getNetPrinters", "([Ljava/lang/String;)[Lcom/rendatix/ptouch/sdk/NetPrinter;", "GetGetNetPrinters_arrayLjava_lang_String_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.NetPrinter?[] GetNetPrinters (string?[]? modelName)
        {
            // Each managed string becomes an element of a new Java String array. A null modelName
            // yields a zero handle.
            IntPtr native_modelName = JNIEnv.NewArray (modelName);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_modelName);
                const string __id = "getNetPrinters.([Ljava/lang/String;)[Lcom/rendatix/ptouch/sdk/NetPrinter;";
                // Calls getNetPrinters with "([Ljava/lang/String;)", the array overload.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Builds the managed NetPrinter array from the returned Java array and releases
                // its reference.
                return (global::Com.Rendatix.Ptouch.Sdk.NetPrinter?[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.NetPrinter));
            } finally {
                // For a null modelName no Java array was created, so there is nothing to copy back
                // or delete.
                if (modelName != null) {
                    // Copies the elements back. For example, if Java replaced element 0,
                    // modelName[0] now holds the new string.
                    JNIEnv.CopyArray (native_modelName, modelName);
                    // Deletes the argument array's local reference after the copy-back.
                    JNIEnv.DeleteLocalRef (native_modelName);
                }

                // Keeps the managed array reachable through the whole call.
                global::System.GC.KeepAlive (modelName);
            }
        }

        /// <summary>
        /// Delegate cache for getPDFFilePages callbacks.
        /// </summary>
        static Delegate cb_getPDFFilePages_Ljava_lang_String_;

        /// <summary>
        /// Handler named in GetPDFFilePages' Register attribute.
        /// </summary>
        static Delegate GetGetPDFFilePages_Ljava_lang_String_Handler ()
        {
            if (cb_getPDFFilePages_Ljava_lang_String_ == null)
                cb_getPDFFilePages_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_GetPDFFilePages_Ljava_lang_String_);
            return cb_getPDFFilePages_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for getPDFFilePages. The file path comes from Java and the page count goes back
        /// as an int.
        /// </summary>
        static int n_GetPDFFilePages_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_filepath)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? filepath = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer)!;
            // The int count returns to Java by value, with no reference to release.
            return __this.GetPDFFilePages (filepath);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getPDFFilePages' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getPDFFilePages", "(Ljava/lang/String;)I", "GetGetPDFFilePages_Ljava_lang_String_Handler")]
        public virtual unsafe int GetPDFFilePages (string? filepath)
        {
            // Local Java string for the PDF path.
            IntPtr native_filepath = JNIEnv.NewString (filepath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_filepath);
                const string __id = "getPDFFilePages.(Ljava/lang/String;)I";
                // The Java int result is returned as is. The binding does not interpret it.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
                return __rm;
            } finally {
                // Releases the path's local reference whether or not Java threw.
                JNIEnv.DeleteLocalRef (native_filepath);
            }
        }

        /// <summary>
        /// Delegate cache for getPaperList callbacks.
        /// </summary>
        static Delegate cb_getPaperList;

        /// <summary>
        /// Handler named in GetPaperList's Register attribute.
        /// </summary>
        static Delegate GetGetPaperListHandler ()
        {
            if (cb_getPaperList == null)
                cb_getPaperList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPaperList);
            return cb_getPaperList;
        }

        /// <summary>
        /// Callback for getPaperList. It turns the override's Paper[] into a Java array.
        /// </summary>
        static nint n_GetPaperList (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // NewArray creates a Java Paper array holding each managed peer's reference and
            // returns it as a local reference.
            return JNIEnv.NewArray ( __this.GetPaperList ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getPaperList' and count(parameter)=0]"
        [Register ("getPaperList", "()[Lcom/rendatix/ptouch/sdk/Paper;", "GetGetPaperListHandler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.Paper[] GetPaperList ()
        {
            // "()[L…Paper;" means no arguments and an array of Paper returned.
            const string __id = "getPaperList.()[Lcom/rendatix/ptouch/sdk/Paper;";
            // In one expression, the Java call returns an array reference and GetArray builds a
            // managed Paper[] from it, releasing the reference. A Java null gives null.
            return (global::Com.Rendatix.Ptouch.Sdk.Paper[]?) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.Paper));
        }

        /// <summary>
        /// Delegate cache for getPrinterSettings callbacks, which take a list and a map.
        /// </summary>
        static Delegate cb_getPrinterSettings_Ljava_util_List_Ljava_util_Map_;

        /// <summary>
        /// Handler named in GetPrinterSettings' Register attribute.
        /// </summary>
        static Delegate GetGetPrinterSettings_Ljava_util_List_Ljava_util_Map_Handler ()
        {
            if (cb_getPrinterSettings_Ljava_util_List_Ljava_util_Map_ == null)
                cb_getPrinterSettings_Ljava_util_List_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_GetPrinterSettings_Ljava_util_List_Ljava_util_Map_);
            return cb_getPrinterSettings_Ljava_util_List_Ljava_util_Map_;
        }

        /// <summary>
        /// Callback for getPrinterSettings. Both Java collections are wrapped without taking their
        /// references.
        /// </summary>
        static nint n_GetPrinterSettings_Ljava_util_List_Ljava_util_Map_ (nint jnienv, nint native__this, nint native_keys, nint native_values)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Presents the Java key list as an IList of PrinterSettingItem.
            global::System.Collections.Generic.IList<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrinterSettingItem>? keys = global::Android.Runtime.JavaList<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrinterSettingItem>.FromJniHandle (native_keys, JniHandleOwnership.DoNotTransfer);
            // Presents the Java map as an IDictionary from PrinterSettingItem to string.
            global::System.Collections.Generic.IDictionary<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrinterSettingItem, string>? values = global::Android.Runtime.JavaDictionary<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrinterSettingItem, string>.FromJniHandle (native_values, JniHandleOwnership.DoNotTransfer);
            // The override's PrinterStatus goes back to Java as a local reference.
            return JNIEnv.ToLocalJniHandle ( __this.GetPrinterSettings (keys, values));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getPrinterSettings' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;com.rendatix.ptouch.sdk.PrinterInfo.PrinterSettingItem&gt;'] and parameter[2][@type='java.util.Map&lt;com.rendatix.ptouch.sdk.PrinterInfo.PrinterSettingItem, java.lang.String&gt;']]"
        [Register ("getPrinterSettings", "(Ljava/util/List;Ljava/util/Map;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetGetPrinterSettings_Ljava_util_List_Ljava_util_Map_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus GetPrinterSettings (global::System.Collections.Generic.IList<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrinterSettingItem>? keys, global::System.Collections.Generic.IDictionary<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrinterSettingItem, string> values)
        {
            // Converts keys to a Java list reference. A null keys gives a zero handle.
            IntPtr native_keys = global::Android.Runtime.JavaList<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrinterSettingItem>.ToLocalJniHandle (keys);
            // values becomes a java.util.Map whose keys are PrinterSettingItem peers and whose
            // values are Java strings.
            IntPtr native_values = global::Android.Runtime.JavaDictionary<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrinterSettingItem, string>.ToLocalJniHandle (values);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // Slot order follows "(Ljava/util/List;Ljava/util/Map;)", with the list first and
                // the map second.
                __args [0] = new JniArgumentValue (native_keys);
                __args [1] = new JniArgumentValue (native_values);
                const string __id = "getPrinterSettings.(Ljava/util/List;Ljava/util/Map;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls getPrinterSettings with both collections.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the returned PrinterStatus and releases its local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Both local references are deleted whether or not the Java call succeeded.
                JNIEnv.DeleteLocalRef (native_keys);
                JNIEnv.DeleteLocalRef (native_values);
                // Keeps the managed collections reachable until after the Java call.
                global::System.GC.KeepAlive (keys);
                global::System.GC.KeepAlive (values);
            }
        }

        /// <summary>
        /// Delegate cache for getTemplateList callbacks.
        /// </summary>
        static Delegate cb_getTemplateList_Ljava_util_List_;

        /// <summary>
        /// Handler named in GetTemplateList's Register attribute.
        /// </summary>
        static Delegate GetGetTemplateList_Ljava_util_List_Handler ()
        {
            if (cb_getTemplateList_Ljava_util_List_ == null)
                cb_getTemplateList_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetTemplateList_Ljava_util_List_);
            return cb_getTemplateList_Ljava_util_List_;
        }

        /// <summary>
        /// Callback for getTemplateList. The Java list of TemplateInfo is wrapped as an IList
        /// without taking its reference.
        /// </summary>
        static nint n_GetTemplateList_Ljava_util_List_ (nint jnienv, nint native__this, nint native_tmplList)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::System.Collections.Generic.IList<global::Com.Rendatix.Ptouch.Sdk.TemplateInfo>? tmplList = global::Android.Runtime.JavaList<global::Com.Rendatix.Ptouch.Sdk.TemplateInfo>.FromJniHandle (native_tmplList, JniHandleOwnership.DoNotTransfer);
            // Returns the override's PrinterStatus to Java.
            return JNIEnv.ToLocalJniHandle ( __this.GetTemplateList (tmplList));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getTemplateList' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.rendatix.ptouch.sdk.TemplateInfo&gt;']]"
        [Register ("getTemplateList", "(Ljava/util/List;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetGetTemplateList_Ljava_util_List_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus GetTemplateList (global::System.Collections.Generic.IList<global::Com.Rendatix.Ptouch.Sdk.TemplateInfo>? tmplList)
        {
            // Converts tmplList to a Java list reference. null yields a zero handle.
            IntPtr native_tmplList = global::Android.Runtime.JavaList<global::Com.Rendatix.Ptouch.Sdk.TemplateInfo>.ToLocalJniHandle (tmplList);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_tmplList);
                const string __id = "getTemplateList.(Ljava/util/List;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Invokes getTemplateList with the list as its only argument.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the PrinterStatus that Java returns.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Deletes the list's local reference before the managed list is released by
                // KeepAlive.
                JNIEnv.DeleteLocalRef (native_tmplList);
                // Holds tmplList alive until the call has finished.
                global::System.GC.KeepAlive (tmplList);
            }
        }

        /// <summary>
        /// Delegate cache for getUsbDevice callbacks.
        /// </summary>
        static Delegate cb_getUsbDevice_Landroid_hardware_usb_UsbManager_;

        /// <summary>
        /// Handler named in GetUsbDevice's Register attribute.
        /// </summary>
        static Delegate GetGetUsbDevice_Landroid_hardware_usb_UsbManager_Handler ()
        {
            if (cb_getUsbDevice_Landroid_hardware_usb_UsbManager_ == null)
                cb_getUsbDevice_Landroid_hardware_usb_UsbManager_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetUsbDevice_Landroid_hardware_usb_UsbManager_);
            return cb_getUsbDevice_Landroid_hardware_usb_UsbManager_;
        }

        /// <summary>
        /// Callback for getUsbDevice. The UsbManager argument is Java-owned and wrapped without
        /// transfer.
        /// </summary>
        static nint n_GetUsbDevice_Landroid_hardware_usb_UsbManager_ (nint jnienv, nint native__this, nint native_usbManager)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Hardware.Usb.UsbManager? usbManager = global::Java.Lang.Object.GetObject<global::Android.Hardware.Usb.UsbManager> (native_usbManager, JniHandleOwnership.DoNotTransfer);
            // The override's UsbDevice, or null, is returned to Java as a local reference.
            return JNIEnv.ToLocalJniHandle ( __this.GetUsbDevice (usbManager));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='getUsbDevice' and count(parameter)=1 and parameter[1][@type='android.hardware.usb.UsbManager']]"
        [Register ("getUsbDevice", "(Landroid/hardware/usb/UsbManager;)Landroid/hardware/usb/UsbDevice;", "GetGetUsbDevice_Landroid_hardware_usb_UsbManager_Handler")]
        public virtual unsafe global::Android.Hardware.Usb.UsbDevice? GetUsbDevice (global::Android.Hardware.Usb.UsbManager? usbManager)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null usbManager is sent as Java null. Otherwise the peer's handle is passed
                // directly.
                __args [0] = new JniArgumentValue (((object) usbManager) == null ? IntPtr.Zero : ((global::Java.Lang.Object) usbManager).Handle);
                const string __id = "getUsbDevice.(Landroid/hardware/usb/UsbManager;)Landroid/hardware/usb/UsbDevice;";
                // Calls getUsbDevice with the manager.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the UsbDevice result. The nullable return type allows a Java null.
                return global::Java.Lang.Object.GetObject<global::Android.Hardware.Usb.UsbDevice>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps the manager peer alive until Java returns.
                global::System.GC.KeepAlive (usbManager);
            }
        }

        /// <summary>
        /// Delegate cache for openNoMacAddress callbacks.
        /// </summary>
        static Delegate cb_openNoMacAddress;

        /// <summary>
        /// Handler named in OpenNoMacAddress' Register attribute.
        /// </summary>
        static Delegate GetOpenNoMacAddressHandler ()
        {
            if (cb_openNoMacAddress == null)
                cb_openNoMacAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OpenNoMacAddress);
            return cb_openNoMacAddress;
        }

        /// <summary>
        /// Callback for openNoMacAddress. It passes the override's boolean back by value.
        /// </summary>
        static bool n_OpenNoMacAddress (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.OpenNoMacAddress ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='openNoMacAddress' and count(parameter)=0]"
        [Register ("openNoMacAddress", "()Z", "GetOpenNoMacAddressHandler")]
        public virtual unsafe bool OpenNoMacAddress ()
        {
            const string __id = "openNoMacAddress.()Z";
            // Returns Java's boolean directly. The method has no arguments and no managed state.
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            return __rm;
        }

        /// <summary>
        /// Delegate cache for printFile callbacks.
        /// </summary>
        static Delegate cb_printFile_Ljava_lang_String_;

        /// <summary>
        /// Handler named in PrintFile's Register attribute.
        /// </summary>
        static Delegate GetPrintFile_Ljava_lang_String_Handler ()
        {
            if (cb_printFile_Ljava_lang_String_ == null)
                cb_printFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_PrintFile_Ljava_lang_String_);
            return cb_printFile_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for printFile. It copies the path from Java and returns the override's
        /// PrinterStatus.
        /// </summary>
        static nint n_PrintFile_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_filepath)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? filepath = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer)!;
            // Returns the status peer to Java as a local reference.
            return JNIEnv.ToLocalJniHandle ( __this.PrintFile (filepath));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='printFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("printFile", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetPrintFile_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus PrintFile (string? filepath)
        {
            // Local Java string for the file path. null becomes a zero handle.
            IntPtr native_filepath = JNIEnv.NewString (filepath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_filepath);
                const string __id = "printFile.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls printFile with the path and gets back a status object.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the PrinterStatus and releases the returned reference.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Releases the path's local reference in all cases.
                JNIEnv.DeleteLocalRef (native_filepath);
            }
        }

        /// <summary>
        /// Delegate cache for printFileList callbacks.
        /// </summary>
        static Delegate cb_printFileList_Ljava_util_List_;

        /// <summary>
        /// Handler named in PrintFileList's Register attribute.
        /// </summary>
        static Delegate GetPrintFileList_Ljava_util_List_Handler ()
        {
            if (cb_printFileList_Ljava_util_List_ == null)
                cb_printFileList_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_PrintFileList_Ljava_util_List_);
            return cb_printFileList_Ljava_util_List_;
        }

        /// <summary>
        /// Callback for printFileList. The Java list of strings is presented as an
        /// IList&lt;string&gt;.
        /// </summary>
        static nint n_PrintFileList_Ljava_util_List_ (nint jnienv, nint native__this, nint native_fileList)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::System.Collections.Generic.IList<string>? fileList = global::Android.Runtime.JavaList<string>.FromJniHandle (native_fileList, JniHandleOwnership.DoNotTransfer);
            // Returns the override's PrinterStatus to Java.
            return JNIEnv.ToLocalJniHandle ( __this.PrintFileList (fileList));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='printFileList' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
        [Register ("printFileList", "(Ljava/util/List;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetPrintFileList_Ljava_util_List_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus PrintFileList (global::System.Collections.Generic.IList<string>? fileList)
        {
            // JavaList<string>.ToLocalJniHandle turns fileList into a Java list of strings. A null
            // list gives a zero handle.
            IntPtr native_fileList = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (fileList);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_fileList);
                const string __id = "printFileList.(Ljava/util/List;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls printFileList with the whole list as one argument.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the returned PrinterStatus.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Deletes the list's local reference on every path out of the method.
                JNIEnv.DeleteLocalRef (native_fileList);
                // Keeps fileList reachable until printFileList has returned.
                global::System.GC.KeepAlive (fileList);
            }
        }

        /// <summary>
        /// Delegate cache for printImage callbacks.
        /// </summary>
        static Delegate cb_printImage_Landroid_graphics_Bitmap_;

        /// <summary>
        /// Handler named in PrintImage's Register attribute.
        /// </summary>
        static Delegate GetPrintImage_Landroid_graphics_Bitmap_Handler ()
        {
            if (cb_printImage_Landroid_graphics_Bitmap_ == null)
                cb_printImage_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_PrintImage_Landroid_graphics_Bitmap_);
            return cb_printImage_Landroid_graphics_Bitmap_;
        }

        /// <summary>
        /// Callback for printImage. The Bitmap stays owned by Java and is wrapped without transfer.
        /// </summary>
        static nint n_PrintImage_Landroid_graphics_Bitmap_ (nint jnienv, nint native__this, nint native_bmp)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Graphics.Bitmap? bmp = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bmp, JniHandleOwnership.DoNotTransfer);
            // Returns the override's PrinterStatus as a local reference.
            return JNIEnv.ToLocalJniHandle ( __this.PrintImage (bmp));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='printImage' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
        [Register ("printImage", "(Landroid/graphics/Bitmap;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetPrintImage_Landroid_graphics_Bitmap_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus PrintImage (global::Android.Graphics.Bitmap? bmp)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null bmp is passed as Java null. Otherwise the Bitmap peer's own handle is
                // used, so no reference needs deleting.
                __args [0] = new JniArgumentValue (((object) bmp) == null ? IntPtr.Zero : ((global::Java.Lang.Object) bmp).Handle);
                const string __id = "printImage.(Landroid/graphics/Bitmap;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls printImage with the bitmap.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the resulting PrinterStatus.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps the Bitmap peer alive so that its Java object is not released mid-call.
                global::System.GC.KeepAlive (bmp);
            }
        }

        /// <summary>
        /// Delegate cache for printPdfFile callbacks.
        /// </summary>
        static Delegate cb_printPdfFile_Ljava_lang_String_I;

        /// <summary>
        /// Handler named in PrintPdfFile's Register attribute.
        /// </summary>
        static Delegate GetPrintPdfFile_Ljava_lang_String_IHandler ()
        {
            if (cb_printPdfFile_Ljava_lang_String_I == null)
                cb_printPdfFile_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_PrintPdfFile_Ljava_lang_String_I);
            return cb_printPdfFile_Ljava_lang_String_I;
        }

        /// <summary>
        /// Callback for printPdfFile. The path is copied from Java, and pagenum arrives as an int
        /// by value.
        /// </summary>
        static nint n_PrintPdfFile_Ljava_lang_String_I (nint jnienv, nint native__this, nint native_filepath, int pagenum)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? filepath = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer)!;
            // Returns the override's status to Java.
            return JNIEnv.ToLocalJniHandle ( __this.PrintPdfFile (filepath, pagenum));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='printPdfFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register ("printPdfFile", "(Ljava/lang/String;I)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetPrintPdfFile_Ljava_lang_String_IHandler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus PrintPdfFile (string? filepath, int pagenum)
        {
            // Local Java string for the PDF path.
            IntPtr native_filepath = JNIEnv.NewString (filepath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // Slot 0 holds the path and slot 1 the int, matching "(Ljava/lang/String;I)".
                __args [0] = new JniArgumentValue (native_filepath);
                __args [1] = new JniArgumentValue (pagenum);
                const string __id = "printPdfFile.(Ljava/lang/String;I)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls printPdfFile with both arguments.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the returned PrinterStatus.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Deletes the path string's local reference.
                JNIEnv.DeleteLocalRef (native_filepath);
            }
        }

        /// <summary>
        /// Delegate cache for printPdfPage callbacks.
        /// </summary>
        static Delegate cb_printPdfPage_Ljava_lang_String_III;

        /// <summary>
        /// Handler named in PrintPdfPage's Register attribute.
        /// </summary>
        static Delegate GetPrintPdfPage_Ljava_lang_String_IIIHandler ()
        {
            if (cb_printPdfPage_Ljava_lang_String_III == null)
                cb_printPdfPage_Ljava_lang_String_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_L) n_PrintPdfPage_Ljava_lang_String_III);
            return cb_printPdfPage_Ljava_lang_String_III;
        }

        /// <summary>
        /// Callback for printPdfPage. One path and three ints arrive from Java, and the ints come
        /// by value.
        /// </summary>
        static nint n_PrintPdfPage_Ljava_lang_String_III (nint jnienv, nint native__this, nint native_filepath, int pageIndexOfPDF, int pageIndexOfPrint, int sumPageCount)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? filepath = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer)!;
            // Passes all four values to the override in the order Java sent them.
            return JNIEnv.ToLocalJniHandle ( __this.PrintPdfPage (filepath, pageIndexOfPDF, pageIndexOfPrint, sumPageCount));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='printPdfPage' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
        [Register ("printPdfPage", "(Ljava/lang/String;III)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetPrintPdfPage_Ljava_lang_String_IIIHandler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus PrintPdfPage (string? filepath, int pageIndexOfPDF, int pageIndexOfPrint, int sumPageCount)
        {
            // Local Java string for the PDF path.
            IntPtr native_filepath = JNIEnv.NewString (filepath);
            try {
                // Four stack slots, one per argument in "(Ljava/lang/String;III)".
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (native_filepath);
                // The three ints follow the path in parameter order: pageIndexOfPDF, then
                // pageIndexOfPrint, then sumPageCount. Swapping them would change what Java
                // receives without any error.
                __args [1] = new JniArgumentValue (pageIndexOfPDF);
                __args [2] = new JniArgumentValue (pageIndexOfPrint);
                __args [3] = new JniArgumentValue (sumPageCount);
                const string __id = "printPdfPage.(Ljava/lang/String;III)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls printPdfPage with the four filled slots.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the returned status.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Releases only the path. The int slots hold no references.
                JNIEnv.DeleteLocalRef (native_filepath);
            }
        }

        /// <summary>
        /// Delegate cache for removeTemplate callbacks.
        /// </summary>
        static Delegate cb_removeTemplate_Ljava_util_List_;

        /// <summary>
        /// Handler named in RemoveTemplate's Register attribute.
        /// </summary>
        static Delegate GetRemoveTemplate_Ljava_util_List_Handler ()
        {
            if (cb_removeTemplate_Ljava_util_List_ == null)
                cb_removeTemplate_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_RemoveTemplate_Ljava_util_List_);
            return cb_removeTemplate_Ljava_util_List_;
        }

        /// <summary>
        /// Callback for removeTemplate. The Java list of Integer is presented as an
        /// IList&lt;Java.Lang.Integer&gt;.
        /// </summary>
        static nint n_RemoveTemplate_Ljava_util_List_ (nint jnienv, nint native__this, nint native_keyList)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The elements stay boxed Java Integer peers, not managed ints.
            global::System.Collections.Generic.IList<global::Java.Lang.Integer>? keyList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (native_keyList, JniHandleOwnership.DoNotTransfer);
            // Returns the override's status to Java.
            return JNIEnv.ToLocalJniHandle ( __this.RemoveTemplate (keyList));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='removeTemplate' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.Integer&gt;']]"
        [Register ("removeTemplate", "(Ljava/util/List;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetRemoveTemplate_Ljava_util_List_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus RemoveTemplate (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? keyList)
        {
            // Converts keyList to a Java list of Integer objects. A null list gives a zero handle.
            IntPtr native_keyList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (keyList);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_keyList);
                const string __id = "removeTemplate.(Ljava/util/List;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls removeTemplate with the list.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the PrinterStatus result.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Deletes the list's local reference after the call.
                JNIEnv.DeleteLocalRef (native_keyList);
                // Keeps keyList alive until Java returns.
                global::System.GC.KeepAlive (keyList);
            }
        }

        /// <summary>
        /// Delegate cache for replaceText callbacks.
        /// </summary>
        static Delegate cb_replaceText_Ljava_lang_String_;

        /// <summary>
        /// Handler named in ReplaceText's Register attribute.
        /// </summary>
        static Delegate GetReplaceText_Ljava_lang_String_Handler ()
        {
            if (cb_replaceText_Ljava_lang_String_ == null)
                cb_replaceText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ReplaceText_Ljava_lang_String_);
            return cb_replaceText_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for replaceText. The data string is copied from Java, and the boolean result
        /// goes back by value.
        /// </summary>
        static bool n_ReplaceText_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_data)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer)!;
            return __this.ReplaceText (data);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='replaceText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("replaceText", "(Ljava/lang/String;)Z", "GetReplaceText_Ljava_lang_String_Handler")]
        public virtual unsafe bool ReplaceText (string? data)
        {
            // Local Java string for data. null becomes a zero handle.
            IntPtr native_data = JNIEnv.NewString (data);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_data);
                const string __id = "replaceText.(Ljava/lang/String;)Z";
                // Calls replaceText and returns its boolean.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Releases the data string's local reference.
                JNIEnv.DeleteLocalRef (native_data);
            }
        }

        /// <summary>
        /// Delegate cache for the two-argument replaceTextIndex.
        /// </summary>
        static Delegate cb_replaceTextIndex_Ljava_lang_String_I;

        /// <summary>
        /// Handler for the (String, int) overload. The name encodes its signature so that it stays
        /// apart from the Charset overload.
        /// </summary>
        static Delegate GetReplaceTextIndex_Ljava_lang_String_IHandler ()
        {
            if (cb_replaceTextIndex_Ljava_lang_String_I == null)
                cb_replaceTextIndex_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_Z) n_ReplaceTextIndex_Ljava_lang_String_I);
            return cb_replaceTextIndex_Ljava_lang_String_I;
        }

        /// <summary>
        /// Callback for replaceTextIndex(String, int). The index arrives as an int by value.
        /// </summary>
        static bool n_ReplaceTextIndex_Ljava_lang_String_I (nint jnienv, nint native__this, nint native_data, int index)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer)!;
            // Calls the two-argument overload, so an override of that overload alone receives it.
            return __this.ReplaceTextIndex (data, index);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='replaceTextIndex' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register ("replaceTextIndex", "(Ljava/lang/String;I)Z", "GetReplaceTextIndex_Ljava_lang_String_IHandler")]
        public virtual unsafe bool ReplaceTextIndex (string? data, int index)
        {
            // Local Java string for data.
            IntPtr native_data = JNIEnv.NewString (data);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // The string goes in slot 0 and the index in slot 1, per "(Ljava/lang/String;I)".
                __args [0] = new JniArgumentValue (native_data);
                __args [1] = new JniArgumentValue (index);
                const string __id = "replaceTextIndex.(Ljava/lang/String;I)Z";
                // Invokes the two-argument overload and returns Java's boolean.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Frees the data string's local reference.
                JNIEnv.DeleteLocalRef (native_data);
            }
        }

        /// <summary>
        /// Delegate cache for the three-argument replaceTextIndex with a Charset.
        /// </summary>
        static Delegate cb_replaceTextIndex_Ljava_lang_String_ILjava_nio_charset_Charset_;

        /// <summary>
        /// Handler for the (String, int, Charset) overload.
        /// </summary>
        static Delegate GetReplaceTextIndex_Ljava_lang_String_ILjava_nio_charset_Charset_Handler ()
        {
            if (cb_replaceTextIndex_Ljava_lang_String_ILjava_nio_charset_Charset_ == null)
                cb_replaceTextIndex_Ljava_lang_String_ILjava_nio_charset_Charset_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_Z) n_ReplaceTextIndex_Ljava_lang_String_ILjava_nio_charset_Charset_);
            return cb_replaceTextIndex_Ljava_lang_String_ILjava_nio_charset_Charset_;
        }

        /// <summary>
        /// Callback for replaceTextIndex with an encoding. The Charset argument is Java-owned and
        /// may be null.
        /// </summary>
        static bool n_ReplaceTextIndex_Ljava_lang_String_ILjava_nio_charset_Charset_ (nint jnienv, nint native__this, nint native_data, int index, nint native_encoding)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer)!;
            global::Java.Nio.Charset.Charset? encoding = global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (native_encoding, JniHandleOwnership.DoNotTransfer);
            // Calls the three-argument overload, so an override of that overload receives the
            // Charset.
            return __this.ReplaceTextIndex (data, index, encoding);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='replaceTextIndex' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='java.nio.charset.Charset']]"
        [Register ("replaceTextIndex", "(Ljava/lang/String;ILjava/nio/charset/Charset;)Z", "GetReplaceTextIndex_Ljava_lang_String_ILjava_nio_charset_Charset_Handler")]
        public virtual unsafe bool ReplaceTextIndex (string? data, int index, global::Java.Nio.Charset.Charset? encoding)
        {
            // Local Java string for data. The Charset needs no new reference, because its peer
            // handle is used directly.
            IntPtr native_data = JNIEnv.NewString (data);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_data);
                __args [1] = new JniArgumentValue (index);
                // A null encoding is sent as Java null.
                __args [2] = new JniArgumentValue (((object) encoding) == null ? IntPtr.Zero : ((global::Java.Lang.Object) encoding).Handle);
                const string __id = "replaceTextIndex.(Ljava/lang/String;ILjava/nio/charset/Charset;)Z";
                // Calls the Charset overload and returns its boolean.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Deletes only the string reference. encoding's handle belongs to its peer and is
                // kept alive instead.
                JNIEnv.DeleteLocalRef (native_data);
                // Holds the Charset peer until Java has returned.
                global::System.GC.KeepAlive (encoding);
            }
        }

        /// <summary>
        /// Delegate cache for the two-string replaceTextName.
        /// </summary>
        static Delegate cb_replaceTextName_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Handler for the (String, String) overload of replaceTextName.
        /// </summary>
        static Delegate GetReplaceTextName_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_replaceTextName_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_replaceTextName_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_ReplaceTextName_Ljava_lang_String_Ljava_lang_String_);
            return cb_replaceTextName_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for replaceTextName(String, String). Both strings are copied from Java without
        /// taking their references.
        /// </summary>
        static bool n_ReplaceTextName_Ljava_lang_String_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_data, nint native_objectName)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer)!;
            string? objectName = JNIEnv.GetString (native_objectName, JniHandleOwnership.DoNotTransfer)!;
            // Passes the data first and the object name second, the same order as Java.
            return __this.ReplaceTextName (data, objectName);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='replaceTextName' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("replaceTextName", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetReplaceTextName_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe bool ReplaceTextName (string? data, string? objectName)
        {
            // Two local Java strings are made before the try, one per text argument.
            IntPtr native_data = JNIEnv.NewString (data);
            IntPtr native_objectName = JNIEnv.NewString (objectName);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_data);
                // Slot order matches "(Ljava/lang/String;Ljava/lang/String;)", with data first and
                // objectName second.
                __args [1] = new JniArgumentValue (native_objectName);
                const string __id = "replaceTextName.(Ljava/lang/String;Ljava/lang/String;)Z";
                // Invokes the two-string overload and returns its boolean.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Both string references are deleted after the call.
                JNIEnv.DeleteLocalRef (native_data);
                JNIEnv.DeleteLocalRef (native_objectName);
            }
        }

        /// <summary>
        /// Delegate cache for replaceTextName with a Charset.
        /// </summary>
        static Delegate cb_replaceTextName_Ljava_lang_String_Ljava_lang_String_Ljava_nio_charset_Charset_;

        /// <summary>
        /// Handler for the (String, String, Charset) overload.
        /// </summary>
        static Delegate GetReplaceTextName_Ljava_lang_String_Ljava_lang_String_Ljava_nio_charset_Charset_Handler ()
        {
            if (cb_replaceTextName_Ljava_lang_String_Ljava_lang_String_Ljava_nio_charset_Charset_ == null)
                cb_replaceTextName_Ljava_lang_String_Ljava_lang_String_Ljava_nio_charset_Charset_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_Z) n_ReplaceTextName_Ljava_lang_String_Ljava_lang_String_Ljava_nio_charset_Charset_);
            return cb_replaceTextName_Ljava_lang_String_Ljava_lang_String_Ljava_nio_charset_Charset_;
        }

        /// <summary>
        /// Callback for replaceTextName with an encoding. Both strings are copied and the Charset
        /// is wrapped without transfer.
        /// </summary>
        static bool n_ReplaceTextName_Ljava_lang_String_Ljava_lang_String_Ljava_nio_charset_Charset_ (nint jnienv, nint native__this, nint native_data, nint native_objectName, nint native_encoding)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer)!;
            string? objectName = JNIEnv.GetString (native_objectName, JniHandleOwnership.DoNotTransfer)!;
            global::Java.Nio.Charset.Charset? encoding = global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (native_encoding, JniHandleOwnership.DoNotTransfer);
            // Calls the three-argument overload.
            return __this.ReplaceTextName (data, objectName, encoding);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='replaceTextName' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.nio.charset.Charset']]"
        [Register ("replaceTextName", "(Ljava/lang/String;Ljava/lang/String;Ljava/nio/charset/Charset;)Z", "GetReplaceTextName_Ljava_lang_String_Ljava_lang_String_Ljava_nio_charset_Charset_Handler")]
        public virtual unsafe bool ReplaceTextName (string? data, string? objectName, global::Java.Nio.Charset.Charset? encoding)
        {
            // Local Java strings for data and objectName.
            IntPtr native_data = JNIEnv.NewString (data);
            IntPtr native_objectName = JNIEnv.NewString (objectName);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_data);
                __args [1] = new JniArgumentValue (native_objectName);
                // The Charset peer's handle fills slot 2, or zero when encoding is null.
                __args [2] = new JniArgumentValue (((object) encoding) == null ? IntPtr.Zero : ((global::Java.Lang.Object) encoding).Handle);
                const string __id = "replaceTextName.(Ljava/lang/String;Ljava/lang/String;Ljava/nio/charset/Charset;)Z";
                // Invokes the Charset overload and returns Java's boolean.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Deletes both string references but not the Charset handle, which its peer owns.
                JNIEnv.DeleteLocalRef (native_data);
                JNIEnv.DeleteLocalRef (native_objectName);
                // Keeps encoding alive through the call.
                global::System.GC.KeepAlive (encoding);
            }
        }

        /// <summary>
        /// Delegate cache for requestBatteryInfo callbacks.
        /// </summary>
        static Delegate cb_requestBatteryInfo;

        /// <summary>
        /// Handler named in RequestBatteryInfo's Register attribute.
        /// </summary>
        static Delegate GetRequestBatteryInfoHandler ()
        {
            if (cb_requestBatteryInfo == null)
                cb_requestBatteryInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestBatteryInfo);
            return cb_requestBatteryInfo;
        }

        /// <summary>
        /// Callback for requestBatteryInfo. It returns the override's Pair as a local reference.
        /// </summary>
        static nint n_RequestBatteryInfo (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.RequestBatteryInfo ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='requestBatteryInfo' and count(parameter)=0]"
        [Register ("requestBatteryInfo", "()Landroid/util/Pair;", "GetRequestBatteryInfoHandler")]
        public virtual unsafe global::Android.Util.Pair RequestBatteryInfo ()
        {
            // "()Landroid/util/Pair;" is the shape shared by the Request… methods that follow: no
            // arguments and an android.util.Pair returned.
            const string __id = "requestBatteryInfo.()Landroid/util/Pair;";
            // Wraps the Pair. Its First and Second members come back as Java objects whose types
            // the signature does not state.
            return global::Java.Lang.Object.GetObject<global::Android.Util.Pair>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        /// <summary>
        /// Delegate cache for requestBluetoothFirmVersion callbacks.
        /// </summary>
        static Delegate cb_requestBluetoothFirmVersion;

        /// <summary>
        /// Handler named in RequestBluetoothFirmVersion's Register attribute.
        /// </summary>
        static Delegate GetRequestBluetoothFirmVersionHandler ()
        {
            if (cb_requestBluetoothFirmVersion == null)
                cb_requestBluetoothFirmVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestBluetoothFirmVersion);
            return cb_requestBluetoothFirmVersion;
        }

        /// <summary>
        /// Callback for requestBluetoothFirmVersion. It returns the override's Pair to Java.
        /// </summary>
        static nint n_RequestBluetoothFirmVersion (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.RequestBluetoothFirmVersion ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='requestBluetoothFirmVersion' and count(parameter)=0]"
        [Register ("requestBluetoothFirmVersion", "()Landroid/util/Pair;", "GetRequestBluetoothFirmVersionHandler")]
        public virtual unsafe global::Android.Util.Pair RequestBluetoothFirmVersion ()
        {
            const string __id = "requestBluetoothFirmVersion.()Landroid/util/Pair;";
            // Each call asks Java again and wraps a fresh Pair reference.
            return global::Java.Lang.Object.GetObject<global::Android.Util.Pair>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        /// <summary>
        /// Delegate cache for requestInternalModelFlag callbacks.
        /// </summary>
        static Delegate cb_requestInternalModelFlag;

        /// <summary>
        /// Handler named in RequestInternalModelFlag's Register attribute.
        /// </summary>
        static Delegate GetRequestInternalModelFlagHandler ()
        {
            if (cb_requestInternalModelFlag == null)
                cb_requestInternalModelFlag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestInternalModelFlag);
            return cb_requestInternalModelFlag;
        }

        /// <summary>
        /// Callback for requestInternalModelFlag. It hands back the override's Pair.
        /// </summary>
        static nint n_RequestInternalModelFlag (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.RequestInternalModelFlag ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='requestInternalModelFlag' and count(parameter)=0]"
        [Register ("requestInternalModelFlag", "()Landroid/util/Pair;", "GetRequestInternalModelFlagHandler")]
        public virtual unsafe global::Android.Util.Pair RequestInternalModelFlag ()
        {
            const string __id = "requestInternalModelFlag.()Landroid/util/Pair;";
            // Returns a Pair, unlike the InternalModelFlag property, which returns a plain int.
            return global::Java.Lang.Object.GetObject<global::Android.Util.Pair>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        /// <summary>
        /// Delegate cache for requestMainFirmVersion callbacks.
        /// </summary>
        static Delegate cb_requestMainFirmVersion;

        /// <summary>
        /// Handler named in RequestMainFirmVersion's Register attribute.
        /// </summary>
        static Delegate GetRequestMainFirmVersionHandler ()
        {
            if (cb_requestMainFirmVersion == null)
                cb_requestMainFirmVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestMainFirmVersion);
            return cb_requestMainFirmVersion;
        }

        /// <summary>
        /// Callback for requestMainFirmVersion. It returns the override's Pair as a local
        /// reference.
        /// </summary>
        static nint n_RequestMainFirmVersion (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.RequestMainFirmVersion ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='requestMainFirmVersion' and count(parameter)=0]"
        [Register ("requestMainFirmVersion", "()Landroid/util/Pair;", "GetRequestMainFirmVersionHandler")]
        public virtual unsafe global::Android.Util.Pair RequestMainFirmVersion ()
        {
            const string __id = "requestMainFirmVersion.()Landroid/util/Pair;";
            // Wraps the Pair from Java and releases the returned local reference.
            return global::Java.Lang.Object.GetObject<global::Android.Util.Pair>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        /// <summary>
        /// Delegate cache for requestMediaVersion callbacks.
        /// </summary>
        static Delegate cb_requestMediaVersion;

        /// <summary>
        /// Handler named in RequestMediaVersion's Register attribute.
        /// </summary>
        static Delegate GetRequestMediaVersionHandler ()
        {
            if (cb_requestMediaVersion == null)
                cb_requestMediaVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestMediaVersion);
            return cb_requestMediaVersion;
        }

        /// <summary>
        /// Callback for requestMediaVersion. It sends the override's Pair to Java.
        /// </summary>
        static nint n_RequestMediaVersion (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.RequestMediaVersion ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='requestMediaVersion' and count(parameter)=0]"
        [Register ("requestMediaVersion", "()Landroid/util/Pair;", "GetRequestMediaVersionHandler")]
        public virtual unsafe global::Android.Util.Pair RequestMediaVersion ()
        {
            const string __id = "requestMediaVersion.()Landroid/util/Pair;";
            // Returns a Pair, where the MediaVersion property gives a plain string.
            return global::Java.Lang.Object.GetObject<global::Android.Util.Pair>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        /// <summary>
        /// Delegate cache for requestPtouchDeviceDependedDataHeaderList callbacks.
        /// </summary>
        static Delegate cb_requestPtouchDeviceDependedDataHeaderList;

        /// <summary>
        /// Handler named in RequestPtouchDeviceDependedDataHeaderList's Register attribute.
        /// </summary>
        static Delegate GetRequestPtouchDeviceDependedDataHeaderListHandler ()
        {
            if (cb_requestPtouchDeviceDependedDataHeaderList == null)
                cb_requestPtouchDeviceDependedDataHeaderList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestPtouchDeviceDependedDataHeaderList);
            return cb_requestPtouchDeviceDependedDataHeaderList;
        }

        /// <summary>
        /// Callback for requestPtouchDeviceDependedDataHeaderList. It returns the override's Pair.
        /// </summary>
        static nint n_RequestPtouchDeviceDependedDataHeaderList (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.RequestPtouchDeviceDependedDataHeaderList ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='requestPtouchDeviceDependedDataHeaderList' and count(parameter)=0]"
        [Register ("requestPtouchDeviceDependedDataHeaderList", "()Landroid/util/Pair;", "GetRequestPtouchDeviceDependedDataHeaderListHandler")]
        public virtual unsafe global::Android.Util.Pair RequestPtouchDeviceDependedDataHeaderList ()
        {
            const string __id = "requestPtouchDeviceDependedDataHeaderList.()Landroid/util/Pair;";
            // No arguments are sent. The result is wrapped with TransferLocalRef like the other
            // Request… methods.
            return global::Java.Lang.Object.GetObject<global::Android.Util.Pair>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        /// <summary>
        /// Delegate cache for requestSerialNumber callbacks.
        /// </summary>
        static Delegate cb_requestSerialNumber;

        /// <summary>
        /// Handler named in RequestSerialNumber's Register attribute.
        /// </summary>
        static Delegate GetRequestSerialNumberHandler ()
        {
            if (cb_requestSerialNumber == null)
                cb_requestSerialNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestSerialNumber);
            return cb_requestSerialNumber;
        }

        /// <summary>
        /// Callback for requestSerialNumber. It passes the override's Pair to Java.
        /// </summary>
        static nint n_RequestSerialNumber (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.RequestSerialNumber ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='requestSerialNumber' and count(parameter)=0]"
        [Register ("requestSerialNumber", "()Landroid/util/Pair;", "GetRequestSerialNumberHandler")]
        public virtual unsafe global::Android.Util.Pair RequestSerialNumber ()
        {
            const string __id = "requestSerialNumber.()Landroid/util/Pair;";
            // Returns a Pair, where the SerialNumber property gives a plain string.
            return global::Java.Lang.Object.GetObject<global::Android.Util.Pair>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        /// <summary>
        /// Delegate cache for requestSystemReport callbacks.
        /// </summary>
        static Delegate cb_requestSystemReport;

        /// <summary>
        /// Handler named in RequestSystemReport's Register attribute.
        /// </summary>
        static Delegate GetRequestSystemReportHandler ()
        {
            if (cb_requestSystemReport == null)
                cb_requestSystemReport = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestSystemReport);
            return cb_requestSystemReport;
        }

        /// <summary>
        /// Callback for requestSystemReport. It returns the override's Pair as a local reference.
        /// </summary>
        static nint n_RequestSystemReport (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.RequestSystemReport ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='requestSystemReport' and count(parameter)=0]"
        [Register ("requestSystemReport", "()Landroid/util/Pair;", "GetRequestSystemReportHandler")]
        public virtual unsafe global::Android.Util.Pair RequestSystemReport ()
        {
            const string __id = "requestSystemReport.()Landroid/util/Pair;";
            // Wraps the Pair from requestSystemReport and releases the returned reference.
            return global::Java.Lang.Object.GetObject<global::Android.Util.Pair>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        /// <summary>
        /// Delegate cache for requestTemplateInfoList callbacks.
        /// </summary>
        static Delegate cb_requestTemplateInfoList;

        /// <summary>
        /// Handler named in RequestTemplateInfoList's Register attribute.
        /// </summary>
        static Delegate GetRequestTemplateInfoListHandler ()
        {
            if (cb_requestTemplateInfoList == null)
                cb_requestTemplateInfoList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RequestTemplateInfoList);
            return cb_requestTemplateInfoList;
        }

        /// <summary>
        /// Callback for requestTemplateInfoList. It returns the override's Pair to Java.
        /// </summary>
        static nint n_RequestTemplateInfoList (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.RequestTemplateInfoList ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='requestTemplateInfoList' and count(parameter)=0]"
        [Register ("requestTemplateInfoList", "()Landroid/util/Pair;", "GetRequestTemplateInfoListHandler")]
        public virtual unsafe global::Android.Util.Pair RequestTemplateInfoList ()
        {
            const string __id = "requestTemplateInfoList.()Landroid/util/Pair;";
            // A Java null result comes back as null from GetObject.
            return global::Java.Lang.Object.GetObject<global::Android.Util.Pair>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate cache for saveBitmap callbacks.
        /// </summary>
        static Delegate cb_saveBitmap_Landroid_graphics_Bitmap_III;

        /// <summary>
        /// Handler named in SaveBitmap's Register attribute.
        /// </summary>
        static Delegate GetSaveBitmap_Landroid_graphics_Bitmap_IIIHandler ()
        {
            if (cb_saveBitmap_Landroid_graphics_Bitmap_III == null)
                cb_saveBitmap_Landroid_graphics_Bitmap_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_L) n_SaveBitmap_Landroid_graphics_Bitmap_III);
            return cb_saveBitmap_Landroid_graphics_Bitmap_III;
        }

        /// <summary>
        /// Callback for saveBitmap. The Bitmap is Java-owned, and the three ints arrive by value.
        /// </summary>
        static nint n_SaveBitmap_Landroid_graphics_Bitmap_III (nint jnienv, nint native__this, nint native_bmp, int halftone, int halfThreshold, int gamaAdjust)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Graphics.Bitmap? bmp = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bmp, JniHandleOwnership.DoNotTransfer);
            // The override's Bitmap goes back to Java as a local reference.
            return JNIEnv.ToLocalJniHandle ( __this.SaveBitmap (bmp, halftone, halfThreshold, gamaAdjust));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='saveBitmap' and count(parameter)=4 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
        [Register ("saveBitmap", "(Landroid/graphics/Bitmap;III)Landroid/graphics/Bitmap;", "GetSaveBitmap_Landroid_graphics_Bitmap_IIIHandler")]
        public virtual unsafe global::Android.Graphics.Bitmap SaveBitmap (global::Android.Graphics.Bitmap? bmp, int halftone, int halfThreshold, int gamaAdjust)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                // Slot 0 holds the Bitmap handle, or zero for null. The three ints follow in the
                // order of "(Landroid/graphics/Bitmap;III)".
                __args [0] = new JniArgumentValue (((object) bmp) == null ? IntPtr.Zero : ((global::Java.Lang.Object) bmp).Handle);
                __args [1] = new JniArgumentValue (halftone);
                __args [2] = new JniArgumentValue (halfThreshold);
                // gamaAdjust fills the last slot. Its spelling is carried over from the parameter
                // name as it stands.
                __args [3] = new JniArgumentValue (gamaAdjust);
                const string __id = "saveBitmap.(Landroid/graphics/Bitmap;III)Landroid/graphics/Bitmap;";
                // Calls saveBitmap with all four arguments.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the Bitmap that Java returns. A Java null gives null.
                return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps the input Bitmap peer alive until saveBitmap has returned.
                global::System.GC.KeepAlive (bmp);
            }
        }

        /// <summary>
        /// Delegate cache for sendBinary callbacks.
        /// </summary>
        static Delegate cb_sendBinary_arrayB;

        /// <summary>
        /// Handler named in SendBinary's Register attribute.
        /// </summary>
        static Delegate GetSendBinary_arrayBHandler ()
        {
            if (cb_sendBinary_arrayB == null)
                cb_sendBinary_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SendBinary_arrayB);
            return cb_sendBinary_arrayB;
        }

        /// <summary>
        /// Callback for sendBinary. The Java byte array is copied to a managed array, the override
        /// runs, and the bytes are then copied back.
        /// </summary>
        static nint n_SendBinary_arrayB (nint jnienv, nint native__this, nint native_data)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // GetArray with typeof(byte) copies the Java bytes into a new managed byte[]. A Java
            // null gives null.
            byte[]? data = (byte[]?) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
            // The status is converted to a reference before the bytes are copied back.
            var __ret = JNIEnv.ToLocalJniHandle ( __this.SendBinary (data));
            // A null Java array means there was nothing to copy in and nothing to copy back.
            if (data != null)
                JNIEnv.CopyArray (data, native_data);
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='sendBinary' and count(parameter)=1 and parameter[1][@type='byte[]']]"
        [Register ("sendBinary", "([B)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetSendBinary_arrayBHandler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus SendBinary (byte[]? data)
        {
            // NewArray copies data into a new Java byte array. For example, a 3-byte payload
            // becomes a 3-element Java byte[].
            IntPtr native_data = JNIEnv.NewArray (data);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_data);
                const string __id = "sendBinary.([B)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls sendBinary with the Java copy of the bytes.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the PrinterStatus from Java.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // For a null data no Java array was made, so the copy-back and delete are skipped.
                if (data != null) {
                    // Copies the Java array back into data, so changes Java made in place show up
                    // in the caller's array.
                    JNIEnv.CopyArray (native_data, data);
                    // Releases the byte array's local reference after the copy-back.
                    JNIEnv.DeleteLocalRef (native_data);
                }

                // Keeps data reachable until the copy-back is done.
                global::System.GC.KeepAlive (data);
            }
        }

        /// <summary>
        /// Delegate cache for sendBinaryFile callbacks.
        /// </summary>
        static Delegate cb_sendBinaryFile_Ljava_lang_String_;

        /// <summary>
        /// Handler named in SendBinaryFile's Register attribute.
        /// </summary>
        static Delegate GetSendBinaryFile_Ljava_lang_String_Handler ()
        {
            if (cb_sendBinaryFile_Ljava_lang_String_ == null)
                cb_sendBinaryFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SendBinaryFile_Ljava_lang_String_);
            return cb_sendBinaryFile_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for sendBinaryFile. It copies the path and returns the override's status.
        /// </summary>
        static nint n_SendBinaryFile_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_filepath)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? filepath = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.SendBinaryFile (filepath));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='sendBinaryFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("sendBinaryFile", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetSendBinaryFile_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus SendBinaryFile (string? filepath)
        {
            // Local Java string for the file path. Unlike SendBinary, no byte array crosses the
            // boundary.
            IntPtr native_filepath = JNIEnv.NewString (filepath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_filepath);
                const string __id = "sendBinaryFile.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls sendBinaryFile with the path.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the returned PrinterStatus.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Frees the path string's local reference.
                JNIEnv.DeleteLocalRef (native_filepath);
            }
        }

        /// <summary>
        /// Delegate cache for sendDatabase callbacks.
        /// </summary>
        static Delegate cb_sendDatabase_Ljava_lang_String_;

        /// <summary>
        /// Handler named in SendDatabase's Register attribute.
        /// </summary>
        static Delegate GetSendDatabase_Ljava_lang_String_Handler ()
        {
            if (cb_sendDatabase_Ljava_lang_String_ == null)
                cb_sendDatabase_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SendDatabase_Ljava_lang_String_);
            return cb_sendDatabase_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for sendDatabase. It copies the path and returns the override's status to Java.
        /// </summary>
        static nint n_SendDatabase_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_filepath)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? filepath = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.SendDatabase (filepath));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='sendDatabase' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("sendDatabase", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetSendDatabase_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus SendDatabase (string? filepath)
        {
            // Local Java string for the file path.
            IntPtr native_filepath = JNIEnv.NewString (filepath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_filepath);
                const string __id = "sendDatabase.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls sendDatabase with the path.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the PrinterStatus result.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Releases the path reference on every path out of the method.
                JNIEnv.DeleteLocalRef (native_filepath);
            }
        }

        /// <summary>
        /// Delegate cache for setBluetooth callbacks.
        /// </summary>
        static Delegate cb_setBluetooth_Landroid_bluetooth_BluetoothAdapter_;

        /// <summary>
        /// Handler named in SetBluetooth's Register attribute.
        /// </summary>
        static Delegate GetSetBluetooth_Landroid_bluetooth_BluetoothAdapter_Handler ()
        {
            if (cb_setBluetooth_Landroid_bluetooth_BluetoothAdapter_ == null)
                cb_setBluetooth_Landroid_bluetooth_BluetoothAdapter_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBluetooth_Landroid_bluetooth_BluetoothAdapter_);
            return cb_setBluetooth_Landroid_bluetooth_BluetoothAdapter_;
        }

        /// <summary>
        /// Callback for setBluetooth. It is void, so nothing goes back to Java.
        /// </summary>
        static void n_SetBluetooth_Landroid_bluetooth_BluetoothAdapter_ (nint jnienv, nint native__this, nint native_bluetoothAdapter)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Wraps the adapter without transfer. It may be null.
            global::Android.Bluetooth.BluetoothAdapter? bluetoothAdapter = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothAdapter> (native_bluetoothAdapter, JniHandleOwnership.DoNotTransfer);
            __this.SetBluetooth (bluetoothAdapter);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='setBluetooth' and count(parameter)=1 and parameter[1][@type='android.bluetooth.BluetoothAdapter']]"
        [Register ("setBluetooth", "(Landroid/bluetooth/BluetoothAdapter;)V", "GetSetBluetooth_Landroid_bluetooth_BluetoothAdapter_Handler")]
        public virtual unsafe void SetBluetooth (global::Android.Bluetooth.BluetoothAdapter? bluetoothAdapter)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null adapter is sent as Java null. Otherwise the peer's handle is used.
                __args [0] = new JniArgumentValue (((object) bluetoothAdapter) == null ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothAdapter).Handle);
                const string __id = "setBluetooth.(Landroid/bluetooth/BluetoothAdapter;)V";
                // A void call, so nothing is returned.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the adapter peer alive until setBluetooth returns.
                global::System.GC.KeepAlive (bluetoothAdapter);
            }
        }

        /// <summary>
        /// Delegate cache for setBluetoothLowEnergy callbacks.
        /// </summary>
        static Delegate cb_setBluetoothLowEnergy_Landroid_content_Context_Landroid_bluetooth_BluetoothAdapter_J;

        /// <summary>
        /// Handler named in SetBluetoothLowEnergy's Register attribute.
        /// </summary>
        static Delegate GetSetBluetoothLowEnergy_Landroid_content_Context_Landroid_bluetooth_BluetoothAdapter_JHandler ()
        {
            if (cb_setBluetoothLowEnergy_Landroid_content_Context_Landroid_bluetooth_BluetoothAdapter_J == null)
                cb_setBluetoothLowEnergy_Landroid_content_Context_Landroid_bluetooth_BluetoothAdapter_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLJ_V) n_SetBluetoothLowEnergy_Landroid_content_Context_Landroid_bluetooth_BluetoothAdapter_J);
            return cb_setBluetoothLowEnergy_Landroid_content_Context_Landroid_bluetooth_BluetoothAdapter_J;
        }

        /// <summary>
        /// Callback for setBluetoothLowEnergy. Two Java-owned objects and a long timeout arrive,
        /// and nothing is returned.
        /// </summary>
        static void n_SetBluetoothLowEnergy_Landroid_content_Context_Landroid_bluetooth_BluetoothAdapter_J (nint jnienv, nint native__this, nint native_context, nint native_bluetoothAdapter, long resolveTimeout)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
            global::Android.Bluetooth.BluetoothAdapter? bluetoothAdapter = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothAdapter> (native_bluetoothAdapter, JniHandleOwnership.DoNotTransfer);
            // Passes context, adapter and timeout to the override in Java's order.
            __this.SetBluetoothLowEnergy (context, bluetoothAdapter, resolveTimeout);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='setBluetoothLowEnergy' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.bluetooth.BluetoothAdapter'] and parameter[3][@type='long']]"
        [Register ("setBluetoothLowEnergy", "(Landroid/content/Context;Landroid/bluetooth/BluetoothAdapter;J)V", "GetSetBluetoothLowEnergy_Landroid_content_Context_Landroid_bluetooth_BluetoothAdapter_JHandler")]
        public virtual unsafe void SetBluetoothLowEnergy (global::Android.Content.Context? context, global::Android.Bluetooth.BluetoothAdapter? bluetoothAdapter, long resolveTimeout)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                // The Context handle fills slot 0, or zero when context is null.
                __args [0] = new JniArgumentValue (((object) context) == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                __args [1] = new JniArgumentValue (((object) bluetoothAdapter) == null ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothAdapter).Handle);
                // resolveTimeout crosses as a Java long, the J in the signature.
                __args [2] = new JniArgumentValue (resolveTimeout);
                const string __id = "setBluetoothLowEnergy.(Landroid/content/Context;Landroid/bluetooth/BluetoothAdapter;J)V";
                // Calls setBluetoothLowEnergy. It is void, so the call has no result.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps both the Context and the adapter peers alive through the call.
                global::System.GC.KeepAlive (context);
                global::System.GC.KeepAlive (bluetoothAdapter);
            }
        }

        /// <summary>
        /// Delegate cache for setCustomPaper callbacks.
        /// </summary>
        static Delegate cb_setCustomPaper_Lcom_rendatix_ptouch_sdk_PrinterInfo_Model_Ljava_lang_String_;
#pragma warning disable 0169

		/// <summary>
		/// Marked [Obsolete] so that its use of the obsolete SetCustomPaper raises no warning.
		/// </summary>
		[System.Obsolete]
		static Delegate GetSetCustomPaper_Lcom_rendatix_ptouch_sdk_PrinterInfo_Model_Ljava_lang_String_Handler ()
        {
            if (cb_setCustomPaper_Lcom_rendatix_ptouch_sdk_PrinterInfo_Model_Ljava_lang_String_ == null)
                cb_setCustomPaper_Lcom_rendatix_ptouch_sdk_PrinterInfo_Model_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_SetCustomPaper_Lcom_rendatix_ptouch_sdk_PrinterInfo_Model_Ljava_lang_String_);
            return cb_setCustomPaper_Lcom_rendatix_ptouch_sdk_PrinterInfo_Model_Ljava_lang_String_;
        }

        /// <summary>
        /// Obsolete callback for setCustomPaper. It wraps the model and copies the path before
        /// calling the override.
        /// </summary>
        [System.Obsolete]
        static bool n_SetCustomPaper_Lcom_rendatix_ptouch_sdk_PrinterInfo_Model_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_printerModel, nint native_filePath)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The PrinterInfo.Model peer is wrapped without transfer and may be null.
            global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model? printerModel = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (native_printerModel, JniHandleOwnership.DoNotTransfer);
            string? filePath = JNIEnv.GetString (native_filePath, JniHandleOwnership.DoNotTransfer)!;
            // Returns the override's boolean to Java.
            return __this.SetCustomPaper (printerModel, filePath);
        }

#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='setCustomPaper' and count(parameter)=2 and parameter[1][@type='com.rendatix.ptouch.sdk.PrinterInfo.Model'] and parameter[2][@type='java.lang.String']]"
        [System.Obsolete ("deprecated")]
        [Register ("setCustomPaper", "(Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;Ljava/lang/String;)Z", "GetSetCustomPaper_Lcom_rendatix_ptouch_sdk_PrinterInfo_Model_Ljava_lang_String_Handler")]
        public virtual unsafe bool SetCustomPaper (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model? printerModel, string? filePath)
        {
            // Local Java string for filePath. printerModel needs no new reference.
            IntPtr native_filePath = JNIEnv.NewString (filePath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // The model goes in slot 0 and the path in slot 1, per
                // "(L…PrinterInfo$Model;Ljava/lang/String;)".
                __args [0] = new JniArgumentValue (((object) printerModel) == null ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
                __args [1] = new JniArgumentValue (native_filePath);
                const string __id = "setCustomPaper.(Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;Ljava/lang/String;)Z";
                // Calls setCustomPaper and returns Java's boolean.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Deletes the path's local reference and then keeps the model peer alive.
                JNIEnv.DeleteLocalRef (native_filePath);
                global::System.GC.KeepAlive (printerModel);
            }
        }

        /// <summary>
        /// Delegate cache for setLabelInfo callbacks.
        /// </summary>
        static Delegate cb_setLabelInfo_Lcom_rendatix_ptouch_sdk_LabelInfo_;
#pragma warning disable 0169

		/// <summary>
		/// [Obsolete] lets this handler name the obsolete SetLabelInfo without a compiler warning.
		/// </summary>
		[System.Obsolete]
		static Delegate GetSetLabelInfo_Lcom_rendatix_ptouch_sdk_LabelInfo_Handler ()
        {
            if (cb_setLabelInfo_Lcom_rendatix_ptouch_sdk_LabelInfo_ == null)
                cb_setLabelInfo_Lcom_rendatix_ptouch_sdk_LabelInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetLabelInfo_Lcom_rendatix_ptouch_sdk_LabelInfo_);
            return cb_setLabelInfo_Lcom_rendatix_ptouch_sdk_LabelInfo_;
        }

        /// <summary>
        /// Obsolete callback for setLabelInfo. It wraps the LabelInfo argument without transfer.
        /// </summary>
        [System.Obsolete]
        static bool n_SetLabelInfo_Lcom_rendatix_ptouch_sdk_LabelInfo_ (nint jnienv, nint native__this, nint native_label)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Rendatix.Ptouch.Sdk.LabelInfo? label = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.LabelInfo> (native_label, JniHandleOwnership.DoNotTransfer);
            // Returns the override's boolean result.
            return __this.SetLabelInfo (label);
        }

#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='setLabelInfo' and count(parameter)=1 and parameter[1][@type='com.rendatix.ptouch.sdk.LabelInfo']]"
        [System.Obsolete ("deprecated")]
        [Register ("setLabelInfo", "(Lcom/rendatix/ptouch/sdk/LabelInfo;)Z", "GetSetLabelInfo_Lcom_rendatix_ptouch_sdk_LabelInfo_Handler")]
        public virtual unsafe bool SetLabelInfo (global::Com.Rendatix.Ptouch.Sdk.LabelInfo? label)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null label crosses as Java null.
                __args [0] = new JniArgumentValue (((object) label) == null ? IntPtr.Zero : ((global::Java.Lang.Object) label).Handle);
                const string __id = "setLabelInfo.(Lcom/rendatix/ptouch/sdk/LabelInfo;)Z";
                // Calls setLabelInfo and returns the Java boolean.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Keeps the label peer alive until the call returns.
                global::System.GC.KeepAlive (label);
            }
        }

        /// <summary>
        /// Delegate cache for setMessageHandle callbacks.
        /// </summary>
        static Delegate cb_setMessageHandle_Landroid_os_Handler_I;

        /// <summary>
        /// Handler named in SetMessageHandle's Register attribute.
        /// </summary>
        static Delegate GetSetMessageHandle_Landroid_os_Handler_IHandler ()
        {
            if (cb_setMessageHandle_Landroid_os_Handler_I == null)
                cb_setMessageHandle_Landroid_os_Handler_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetMessageHandle_Landroid_os_Handler_I);
            return cb_setMessageHandle_Landroid_os_Handler_I;
        }

        /// <summary>
        /// Callback for setMessageHandle. The Handler is Java-owned, MsgType is an int, and nothing
        /// is returned.
        /// </summary>
        static void n_SetMessageHandle_Landroid_os_Handler_I (nint jnienv, nint native__this, nint native_handler, int MsgType)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Wraps the Android Handler without taking its reference.
            global::Android.OS.Handler? handler = global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (native_handler, JniHandleOwnership.DoNotTransfer);
            __this.SetMessageHandle (handler, MsgType);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='setMessageHandle' and count(parameter)=2 and parameter[1][@type='android.os.Handler'] and parameter[2][@type='int']]"
        [Register ("setMessageHandle", "(Landroid/os/Handler;I)V", "GetSetMessageHandle_Landroid_os_Handler_IHandler")]
        public virtual unsafe void SetMessageHandle (global::Android.OS.Handler? handler, int MsgType)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null handler is sent as Java null. Otherwise the peer's handle is used.
                __args [0] = new JniArgumentValue (((object) handler) == null ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
                // MsgType goes in slot 1 as a Java int. The binding does not interpret it.
                __args [1] = new JniArgumentValue (MsgType);
                const string __id = "setMessageHandle.(Landroid/os/Handler;I)V";
                // Calls setMessageHandle. Whatever the Java class does with the Handler happens
                // there.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the Handler peer alive until the Java call returns.
                global::System.GC.KeepAlive (handler);
            }
        }

        /// <summary>
        /// Delegate cache for setPrinterInfo callbacks.
        /// </summary>
        static Delegate cb_setPrinterInfo_Lcom_rendatix_ptouch_sdk_PrinterInfo_;

        /// <summary>
        /// Handler named in SetPrinterInfo's Register attribute.
        /// </summary>
        static Delegate GetSetPrinterInfo_Lcom_rendatix_ptouch_sdk_PrinterInfo_Handler ()
        {
            if (cb_setPrinterInfo_Lcom_rendatix_ptouch_sdk_PrinterInfo_ == null)
                cb_setPrinterInfo_Lcom_rendatix_ptouch_sdk_PrinterInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetPrinterInfo_Lcom_rendatix_ptouch_sdk_PrinterInfo_);
            return cb_setPrinterInfo_Lcom_rendatix_ptouch_sdk_PrinterInfo_;
        }

        /// <summary>
        /// Callback for setPrinterInfo. It wraps the PrinterInfo argument and returns the
        /// override's boolean.
        /// </summary>
        static bool n_SetPrinterInfo_Lcom_rendatix_ptouch_sdk_PrinterInfo_ (nint jnienv, nint native__this, nint native_printerInfo)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Rendatix.Ptouch.Sdk.PrinterInfo? printerInfo = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo> (native_printerInfo, JniHandleOwnership.DoNotTransfer);
            return __this.SetPrinterInfo (printerInfo);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='setPrinterInfo' and count(parameter)=1 and parameter[1][@type='com.rendatix.ptouch.sdk.PrinterInfo']]"
        [Register ("setPrinterInfo", "(Lcom/rendatix/ptouch/sdk/PrinterInfo;)Z", "GetSetPrinterInfo_Lcom_rendatix_ptouch_sdk_PrinterInfo_Handler")]
        public virtual unsafe bool SetPrinterInfo (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo? printerInfo)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null printerInfo is passed as Java null.
                __args [0] = new JniArgumentValue (((object) printerInfo) == null ? IntPtr.Zero : ((global::Java.Lang.Object) printerInfo).Handle);
                const string __id = "setPrinterInfo.(Lcom/rendatix/ptouch/sdk/PrinterInfo;)Z";
                // Calls setPrinterInfo. The boolean comes straight from Java.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Keeps printerInfo alive until the call completes.
                global::System.GC.KeepAlive (printerInfo);
            }
        }

        /// <summary>
        /// Delegate cache for startCommunication callbacks.
        /// </summary>
        static Delegate cb_startCommunication;

        /// <summary>
        /// Handler named in StartCommunication's Register attribute.
        /// </summary>
        static Delegate GetStartCommunicationHandler ()
        {
            if (cb_startCommunication == null)
                cb_startCommunication = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_StartCommunication);
            return cb_startCommunication;
        }

        /// <summary>
        /// Callback for startCommunication. It returns the override's boolean by value.
        /// </summary>
        static bool n_StartCommunication (nint jnienv, nint native__this)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.StartCommunication ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='startCommunication' and count(parameter)=0]"
        [Register ("startCommunication", "()Z", "GetStartCommunicationHandler")]
        public virtual unsafe bool StartCommunication ()
        {
            const string __id = "startCommunication.()Z";
            // Returns Java's boolean. The binding keeps no record of a started session.
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            return __rm;
        }

        /// <summary>
        /// Delegate cache for startPTTPrint callbacks.
        /// </summary>
        static Delegate cb_startPTTPrint_ILjava_lang_String_;

        /// <summary>
        /// Handler named in StartPTTPrint's Register attribute.
        /// </summary>
        static Delegate GetStartPTTPrint_ILjava_lang_String_Handler ()
        {
            if (cb_startPTTPrint_ILjava_lang_String_ == null)
                cb_startPTTPrint_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_StartPTTPrint_ILjava_lang_String_);
            return cb_startPTTPrint_ILjava_lang_String_;
        }

        /// <summary>
        /// Callback for startPTTPrint. key arrives as an int, and the encode string is copied from
        /// Java.
        /// </summary>
        static bool n_StartPTTPrint_ILjava_lang_String_ (nint jnienv, nint native__this, int key, nint native_encode)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? encode = JNIEnv.GetString (native_encode, JniHandleOwnership.DoNotTransfer)!;
            // Passes key and encode to the override and returns its boolean.
            return __this.StartPTTPrint (key, encode);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='startPTTPrint' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
        [Register ("startPTTPrint", "(ILjava/lang/String;)Z", "GetStartPTTPrint_ILjava_lang_String_Handler")]
        public virtual unsafe bool StartPTTPrint (int key, string? encode)
        {
            // Local Java string for encode. key needs no conversion.
            IntPtr native_encode = JNIEnv.NewString (encode);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // Here the int comes first and the string second, matching
                // "(ILjava/lang/String;)", the reverse of the replaceText… methods.
                __args [0] = new JniArgumentValue (key);
                __args [1] = new JniArgumentValue (native_encode);
                const string __id = "startPTTPrint.(ILjava/lang/String;)Z";
                // Calls startPTTPrint and returns its boolean.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Frees the encode string's local reference.
                JNIEnv.DeleteLocalRef (native_encode);
            }
        }

        /// <summary>
        /// Delegate cache for transfer callbacks.
        /// </summary>
        static Delegate cb_transfer_Ljava_lang_String_;

        /// <summary>
        /// Handler named in Transfer's Register attribute.
        /// </summary>
        static Delegate GetTransfer_Ljava_lang_String_Handler ()
        {
            if (cb_transfer_Ljava_lang_String_ == null)
                cb_transfer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Transfer_Ljava_lang_String_);
            return cb_transfer_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for transfer. It copies the path and returns the override's PrinterStatus.
        /// </summary>
        static nint n_Transfer_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_filepath)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? filepath = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.Transfer (filepath));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='transfer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("transfer", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetTransfer_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus Transfer (string? filepath)
        {
            // Local Java string for the path.
            IntPtr native_filepath = JNIEnv.NewString (filepath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_filepath);
                const string __id = "transfer.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls transfer with the path.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the PrinterStatus from Java.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Releases the path reference whether or not Java threw.
                JNIEnv.DeleteLocalRef (native_filepath);
            }
        }

        /// <summary>
        /// Delegate cache for unzipFile callbacks.
        /// </summary>
        static Delegate cb_unzipFile_Ljava_lang_String_;

        /// <summary>
        /// Handler named in UnzipFile's Register attribute.
        /// </summary>
        static Delegate GetUnzipFile_Ljava_lang_String_Handler ()
        {
            if (cb_unzipFile_Ljava_lang_String_ == null)
                cb_unzipFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_UnzipFile_Ljava_lang_String_);
            return cb_unzipFile_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for unzipFile. It returns the override's list as a Java list of strings.
        /// </summary>
        static nint n_UnzipFile_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_filePath)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? filePath = JNIEnv.GetString (native_filePath, JniHandleOwnership.DoNotTransfer)!;
            // JavaList<string>.ToLocalJniHandle turns the managed IList<string> into a Java list
            // reference.
            return global::Android.Runtime.JavaList<string>.ToLocalJniHandle ( __this.UnzipFile (filePath));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='unzipFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("unzipFile", "(Ljava/lang/String;)Ljava/util/ArrayList;", "GetUnzipFile_Ljava_lang_String_Handler")]
        public virtual unsafe global::System.Collections.Generic.IList<string>? UnzipFile (string? filePath)
        {
            // Local Java string for the archive path.
            IntPtr native_filePath = JNIEnv.NewString (filePath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_filePath);
                const string __id = "unzipFile.(Ljava/lang/String;)Ljava/util/ArrayList;";
                // The Java method's declared return type is java.util.ArrayList.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Presents the ArrayList as an IList<string> and takes over its local reference. A
                // Java null gives null.
                return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Deletes the path string's local reference.
                JNIEnv.DeleteLocalRef (native_filePath);
            }
        }

        /// <summary>
        /// Delegate cache for updateBluetoothPreference callbacks.
        /// </summary>
        static Delegate cb_updateBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_;

        /// <summary>
        /// Handler named in UpdateBluetoothPreference's Register attribute.
        /// </summary>
        static Delegate GetUpdateBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_Handler ()
        {
            if (cb_updateBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_ == null)
                cb_updateBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_UpdateBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_);
            return cb_updateBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_;
        }

        /// <summary>
        /// Callback for updateBluetoothPreference. It wraps the preference without transfer and
        /// returns the override's status.
        /// </summary>
        static nint n_UpdateBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_ (nint jnienv, nint native__this, nint native_btPre)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The ! affects only nullable analysis. A Java null argument still arrives as null.
            global::Com.Rendatix.Ptouch.Sdk.BluetoothPreference? btPre = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.BluetoothPreference> (native_btPre, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.UpdateBluetoothPreference (btPre));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='updateBluetoothPreference' and count(parameter)=1 and parameter[1][@type='com.rendatix.ptouch.sdk.BluetoothPreference']]"
        [Register ("updateBluetoothPreference", "(Lcom/rendatix/ptouch/sdk/BluetoothPreference;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetUpdateBluetoothPreference_Lcom_rendatix_ptouch_sdk_BluetoothPreference_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus UpdateBluetoothPreference (global::Com.Rendatix.Ptouch.Sdk.BluetoothPreference btPre)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null btPre is sent as Java null despite the non-nullable parameter type.
                __args [0] = new JniArgumentValue (((object) btPre) == null ? IntPtr.Zero : ((global::Java.Lang.Object) btPre).Handle);
                const string __id = "updateBluetoothPreference.(Lcom/rendatix/ptouch/sdk/BluetoothPreference;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls updateBluetoothPreference with the preference object.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the PrinterStatus result.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps btPre alive until Java returns.
                global::System.GC.KeepAlive (btPre);
            }
        }

        /// <summary>
        /// Delegate cache for updateFirm callbacks.
        /// </summary>
        static Delegate cb_updateFirm_Ljava_lang_String_;

        /// <summary>
        /// Handler named in UpdateFirm's Register attribute.
        /// </summary>
        static Delegate GetUpdateFirm_Ljava_lang_String_Handler ()
        {
            if (cb_updateFirm_Ljava_lang_String_ == null)
                cb_updateFirm_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_UpdateFirm_Ljava_lang_String_);
            return cb_updateFirm_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for updateFirm. It copies the path and returns the override's status.
        /// </summary>
        static nint n_UpdateFirm_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_filepath)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? filepath = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.UpdateFirm (filepath));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='updateFirm' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("updateFirm", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetUpdateFirm_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus UpdateFirm (string? filepath)
        {
            // Local Java string for the firmware file path.
            IntPtr native_filepath = JNIEnv.NewString (filepath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_filepath);
                const string __id = "updateFirm.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls updateFirm with the path. The call returns when Java's updateFirm does.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the PrinterStatus from Java.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Releases the path's local reference.
                JNIEnv.DeleteLocalRef (native_filepath);
            }
        }

        /// <summary>
        /// Delegate cache for updatePrinterSettings callbacks.
        /// </summary>
        static Delegate cb_updatePrinterSettings_Ljava_util_Map_;

        /// <summary>
        /// Handler named in UpdatePrinterSettings' Register attribute.
        /// </summary>
        static Delegate GetUpdatePrinterSettings_Ljava_util_Map_Handler ()
        {
            if (cb_updatePrinterSettings_Ljava_util_Map_ == null)
                cb_updatePrinterSettings_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_UpdatePrinterSettings_Ljava_util_Map_);
            return cb_updatePrinterSettings_Ljava_util_Map_;
        }

        /// <summary>
        /// Callback for updatePrinterSettings. The Java map is presented as an IDictionary from
        /// PrinterSettingItem to string.
        /// </summary>
        static nint n_UpdatePrinterSettings_Ljava_util_Map_ (nint jnienv, nint native__this, nint native_settings)
        {
            global::Com.Rendatix.Ptouch.Sdk.Printer __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::System.Collections.Generic.IDictionary<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrinterSettingItem, string>? settings = global::Android.Runtime.JavaDictionary<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrinterSettingItem, string>.FromJniHandle (native_settings, JniHandleOwnership.DoNotTransfer);
            // Returns the override's PrinterStatus to Java.
            return JNIEnv.ToLocalJniHandle ( __this.UpdatePrinterSettings (settings));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='Printer']/method[@name='updatePrinterSettings' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;com.rendatix.ptouch.sdk.PrinterInfo.PrinterSettingItem, java.lang.String&gt;']]"
        [Register ("updatePrinterSettings", "(Ljava/util/Map;)Lcom/rendatix/ptouch/sdk/PrinterStatus;", "GetUpdatePrinterSettings_Ljava_util_Map_Handler")]
        public virtual unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterStatus UpdatePrinterSettings (global::System.Collections.Generic.IDictionary<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrinterSettingItem, string> settings)
        {
            // Converts settings to a java.util.Map with PrinterSettingItem keys and string values.
            // A null dictionary gives a zero handle.
            IntPtr native_settings = global::Android.Runtime.JavaDictionary<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrinterSettingItem, string>.ToLocalJniHandle (settings);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_settings);
                const string __id = "updatePrinterSettings.(Ljava/util/Map;)Lcom/rendatix/ptouch/sdk/PrinterStatus;";
                // Calls updatePrinterSettings with the map as its only argument.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the returned PrinterStatus.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterStatus>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Deletes the map's local reference after the call.
                JNIEnv.DeleteLocalRef (native_settings);
                // Keeps the managed dictionary reachable until Java has returned.
                global::System.GC.KeepAlive (settings);
            }
        }

        /// <summary>
        /// Peer lookup for this Java class, built from its JNI name and the managed type. Every
        /// member above resolves its Java method, constructor or static call through it, and as a
        /// static readonly field it is initialised before it is first read.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/Printer", typeof (Printer));

        /// <summary>
        /// Binds a nested Java enum, with $ joining it to the outer class in the JNI name.
        /// Java.Lang.Enum as the base type makes each value a wrapper around a Java enum constant.
        /// </summary>
        [global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/Printer$RequestPrinterInfoResult", DoNotGenerateAcw=true)]
        public sealed class RequestPrinterInfoResult : global::Java.Lang.Enum {

            /// <summary>
            /// <para>Connection error</para>
            /// </summary>
            /// <java-name>
            /// CONNECTIONERROR
            /// </java-name>
            [Register ("CONNECTIONERROR")]
            public static global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult Connectionerror {
                // Each read fetches the Java static field CONNECTIONERROR again and wraps it. The
                // constant is not stored on the managed side.
                get {
                    // The field key is the field name, a dot, and the field's JNI type, which here
                    // is the enum's own type.
                    const string __id = "CONNECTIONERROR.Lcom/rendatix/ptouch/sdk/Printer$RequestPrinterInfoResult;";
                    // StaticFields.GetObjectValue reads the static field through this nested
                    // type's _members and returns a local reference that GetObject takes over.
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult>(_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <java-name>
            /// SUCCESS
            /// </java-name>
            [Register ("SUCCESS")]
            public static global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult Success {
                get {
                    // Reads the SUCCESS constant from Java on each access.
                    const string __id = "SUCCESS.Lcom/rendatix/ptouch/sdk/Printer$RequestPrinterInfoResult;";
                    // Wraps the SUCCESS constant returned by the static field read.
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult>(_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <java-name>
            /// UNKNOWN
            /// </java-name>
            [Register ("UNKNOWN")]
            public static global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult Unknown {
                get {
                    // Reads the UNKNOWN constant from Java on each access.
                    const string __id = "UNKNOWN.Lcom/rendatix/ptouch/sdk/Printer$RequestPrinterInfoResult;";
                    // Wraps the UNKNOWN constant returned by the static field read.
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult>(_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <java-name>
            /// UNSUPPORT
            /// </java-name>
            [Register ("UNSUPPORT")]
            public static global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult Unsupport {
                get {
                    // Reads the UNSUPPORT constant from Java on each access.
                    const string __id = "UNSUPPORT.Lcom/rendatix/ptouch/sdk/Printer$RequestPrinterInfoResult;";
                    // Wraps the UNSUPPORT constant returned by the static field read.
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult>(_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Handle of the nested enum's Java class, taken from its own _members rather than from
            /// the outer Printer's.
            /// </summary>
            internal static new IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                // Returns the enum's own peer lookup so that base-class code resolves the enum's
                // members, not Printer's.
                get { return _members; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass {
                // The Java class that the enum binding covers.
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType {
                // The managed type registered for the enum, typeof(RequestPrinterInfoResult).
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// internal: only the runtime wraps existing Java enum constants. Callers get values
            /// from the static properties, ValueFromID, ValueOf or Values.
            /// </summary>
            internal RequestPrinterInfoResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <java-name>
            /// valueFromID
            /// </java-name>
            [Register ("valueFromID", "(I)Lcom/rendatix/ptouch/sdk/Printer$RequestPrinterInfoResult;", "")]
            public static unsafe global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult ValueFromID (int id)
            {
                // The int id is passed by value to the Java static valueFromID. What it returns
                // for an id matching no constant is decided in Java.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (id);
                // "(I)L…Printer$RequestPrinterInfoResult;" means one int argument and an enum
                // constant returned.
                const string __id = "valueFromID.(I)Lcom/rendatix/ptouch/sdk/Printer$RequestPrinterInfoResult;";
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                // Wraps the returned constant. A Java null comes back as null.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <java-name>
            /// valueOf
            /// </java-name>
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/Printer$RequestPrinterInfoResult;", "")]
            public static unsafe global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult ValueOf (string? name)
            {
                // ValueOf is Java's enum lookup by constant name; for example, "SUCCESS" yields
                // the same constant as the Success property. The name must match exactly,
                // including case.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_name);
                    const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/Printer$RequestPrinterInfoResult;";
                    // Java enum valueOf rejects an unknown name with IllegalArgumentException,
                    // which surfaces here as a managed exception.
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Frees the name string's local reference even when valueOf throws.
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            /// <java-name>
            /// values
            /// </java-name>
            [Register ("values", "()[Lcom/rendatix/ptouch/sdk/Printer$RequestPrinterInfoResult;", "")]
            public static unsafe global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult[] Values ()
            {
                // Java values() returns the constants in declaration order. GetArray builds a new
                // managed array of wrappers from that Java array.
                const string __id = "values.()[Lcom/rendatix/ptouch/sdk/Printer$RequestPrinterInfoResult;";
                return (global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult[]?) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.Printer.RequestPrinterInfoResult));
            }

            /// <summary>
            /// The nested type's own peer lookup, keyed by its JNI name. The outer Printer's
            /// _members cannot resolve these fields or methods.
            /// </summary>
            private static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/Printer$RequestPrinterInfoResult", typeof (RequestPrinterInfoResult));
        }
    }
}
