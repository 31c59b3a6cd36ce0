/*
 * Binds the Java enum PrintImageSettings$PrintQuality, exposing its Best and Fast constants and
 * the static valueOf and values methods to C#. The two getters, ValueOf and Values call into Java
 * through the shared _members table, using a key made of member name and JNI signature. Java
 * results are wrapped by GetObject or copied by GetArray, and both take over the local references
 * via TransferLocalRef. The overrides near the constructor only hand _members and its class handle
 * to the base classes.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
    /// <summary>
    /// The JNI class name here and the one in XAPeerMembers below must name the same Java class.
    /// </summary>
    [global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality", DoNotGenerateAcw=true)]
    public sealed class PrintImageSettingsPrintQuality : global::Java.Lang.Enum {
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality", typeof (PrintImageSettingsPrintQuality));

        /// <summary>
        /// Fetched from Java on every read, with TransferLocalRef letting the wrapper free the
        /// field's local reference.
        /// </summary>
        [global::Android.Runtime.Register ("Best")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality Best {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality> (_members.StaticFields.GetObjectValue ("Best.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register ("Fast")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality Fast {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality> (_members.StaticFields.GetObjectValue ("Fast.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>
        /// Internal handle owned by _members; callers must not release it.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Exposes the shared member table to the base binding code.
        /// </summary>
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
        /// GetObject uses this to wrap an existing Java constant; because it is internal, C# code
        /// cannot create new qualities.
        /// </summary>
        internal PrintImageSettingsPrintQuality (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Case-sensitive: ValueOf("Best") returns the Best constant, while "best" makes Java throw
        /// IllegalArgumentException.
        /// </summary>
        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality ValueOf (string name)
        {
            // A Java string local reference is created here and freed in the finally block.
            IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Runs even when valueOf throws, so the string reference is not leaked.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
            }
        }

        /// <summary>
        /// Returns a new managed array per call, ordered as the Java enum declares its constants,
        /// not necessarily as the properties appear here.
        /// </summary>
        [global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality[] Values ()
        {
            // null is the empty argument list, since values takes no arguments.
            var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;", null);
            return (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality));
        }
    }
}
