/*
 * Wraps the Java enum PrintImageSettings$CompressMode so C# code can read its constants and call
 * its static valueOf and values methods. The constant getters, ValueOf and Values resolve Java
 * members through the one static _members table, keyed by member name plus JNI signature. Each
 * Java result is handed to GetObject or GetArray with TransferLocalRef, so the wrapper, not the
 * caller, releases the local reference. Instances come only from wrapping existing Java objects
 * through the internal constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
    /// <summary>
    /// DoNotGenerateAcw is set because the Java enum already exists, so the build emits no Java
    /// wrapper class for this type.
    /// </summary>
    [global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode", DoNotGenerateAcw=true)]
    public sealed class PrintImageSettingsCompressMode : global::Java.Lang.Enum {
        /// <summary>
        /// The key strings used below are plain text, so a name or signature that does not match
        /// the Java class shows up at run time, not at build time.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode", typeof (PrintImageSettingsCompressMode));

        /// <summary>
        /// Each read crosses JNI to fetch the static field, so keep the result in a local when
        /// using it repeatedly.
        /// </summary>
        [global::Android.Runtime.Register ("Mode9")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode Mode9 {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode> (_members.StaticFields.GetObjectValue ("Mode9.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register ("None")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode None {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode> (_members.StaticFields.GetObjectValue ("None.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register ("Tiff")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode Tiff {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode> (_members.StaticFields.GetObjectValue ("Tiff.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>
        /// Raw class handle that _members still owns; callers must not delete it.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// GetObject calls this to wrap an existing Java constant; because it is internal, C# code
        /// cannot mint constants that Java does not define.
        /// </summary>
        internal PrintImageSettingsCompressMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Matching is exact and case-sensitive: ValueOf("Tiff") gives the same Java constant as
        /// the Tiff property, while "tiff" makes Java's valueOf throw IllegalArgumentException.
        /// </summary>
        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode ValueOf (string name)
        {
            IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Runs even when valueOf throws, so a bad name does not leak the string's local
                // reference.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
            }
        }

        /// <summary>
        /// Each call yields a new managed array in Java's declaration order, which the property
        /// order here need not follow; editing the array leaves the enum untouched.
        /// </summary>
        [global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode[] Values ()
        {
            var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;", null);
            return (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode));
        }

    }
}
