/*
 * Wraps the Java enum PrintImageSettings$Resolution for C#, with getters for its High, Low and
 * Normal constants plus the static ValueOf and Values. Lookups go through the static _members
 * table, which finds Java members by keys that join name and JNI signature. Every Java result is a
 * local reference passed on with TransferLocalRef, so GetObject or GetArray, not the caller, frees
 * it. ThresholdClass, ThresholdType and JniPeerMembers just report _members data to the base
 * classes.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
    /// <summary>
    /// DoNotGenerateAcw is set because the Java class already exists, so the build generates no
    /// Java wrapper for this type.
    /// </summary>
    [global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution", DoNotGenerateAcw=true)]
    public sealed class PrintImageSettingsResolution : global::Java.Lang.Enum {
        /// <summary>
        /// One table per type, used by every getter and method below; its key strings are only
        /// checked at run time.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution", typeof (PrintImageSettingsResolution));

        /// <summary>
        /// The getters are in alphabetical order, which says nothing about ordinal or relative
        /// resolution; each value comes from the Java static field on every read.
        /// </summary>
        [global::Android.Runtime.Register ("High")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution High {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution> (_members.StaticFields.GetObjectValue ("High.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register ("Low")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution Low {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution> (_members.StaticFields.GetObjectValue ("Low.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register ("Normal")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution Normal {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution> (_members.StaticFields.GetObjectValue ("Normal.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>
        /// Raw class handle kept and owned by _members.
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

        /// <summary>
        /// Same class handle as class_ref, read by the base binding machinery.
        /// </summary>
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
        /// Internal, so instances only arise when GetObject wraps an existing Java constant.
        /// </summary>
        internal PrintImageSettingsResolution (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// ValueOf("Normal") returns the Normal constant; names must match exactly, and anything
        /// else makes Java's valueOf throw IllegalArgumentException.
        /// </summary>
        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution ValueOf (string name)
        {
            IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution;", __args);
                // The wrapper takes ownership of the returned local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Frees the string made by NewString in every case, including when valueOf throws.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
            }
        }

        /// <summary>
        /// Builds a new managed array on each call, in Java's declaration order; changing it has no
        /// effect on the enum.
        /// </summary>
        [global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution[] Values ()
        {
            var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution;", null);
            // GetArray wraps each element and releases the Java array's local reference.
            return (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution));
        }
    }
}
