/*
 * Binds the Java enum PrintImageSettings$Rotation, giving C# four constant getters and the static
 * ValueOf and Values. The getters and both methods reach Java through the shared _members table,
 * naming each field or method by a name.signature key. Local references returned by Java are
 * passed to GetObject or GetArray with TransferLocalRef, and the string that ValueOf creates is
 * freed in a finally block. No managed cache sits in front of Java, so each constant read or
 * lookup is a JNI call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
    /// <summary>
    /// Maps this type to the Java class; DoNotGenerateAcw keeps the build from generating a Java
    /// wrapper, since the class already exists.
    /// </summary>
    [global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation", DoNotGenerateAcw=true)]
    public sealed class PrintImageSettingsRotation : global::Java.Lang.Enum {
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation", typeof (PrintImageSettingsRotation));

        /// <summary>
        /// The getters appear in string order (Rotate0, Rotate180, Rotate270, Rotate90), which need
        /// not match the Java ordinal order, so ask a value for its ordinal rather than relying on
        /// its position here.
        /// </summary>
        [global::Android.Runtime.Register ("Rotate0")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation Rotate0 {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation> (_members.StaticFields.GetObjectValue ("Rotate0.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register ("Rotate180")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation Rotate180 {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation> (_members.StaticFields.GetObjectValue ("Rotate180.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register ("Rotate270")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation Rotate270 {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation> (_members.StaticFields.GetObjectValue ("Rotate270.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register ("Rotate90")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation Rotate90 {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation> (_members.StaticFields.GetObjectValue ("Rotate90.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>
        /// Internal raw class handle; _members owns it, so it must not be deleted.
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

        /// <summary>
        /// The managed type recorded in _members, paired with the Java class from ThresholdClass
        /// above.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Internal, so only GetObject creates instances, each one around an existing Java
        /// constant, and C# code cannot add rotations.
        /// </summary>
        internal PrintImageSettingsRotation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Exact-name lookup: ValueOf("Rotate90") returns the Rotate90 constant, while "rotate90"
        /// or "90" makes Java's valueOf throw IllegalArgumentException.
        /// </summary>
        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation ValueOf (string name)
        {
            // This local reference is created here and owned until the finally block frees it.
            IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;", __args);
                // Ownership of the result's local reference passes to the wrapper.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Runs whether or not valueOf throws, so no string reference is leaked.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
            }
        }

        /// <summary>
        /// Each call yields a new managed array ordered as Java declares the constants; reordering
        /// or overwriting it leaves the enum unchanged.
        /// </summary>
        [global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation[] Values ()
        {
            var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;", null);
            return (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation));
        }
    }
}
