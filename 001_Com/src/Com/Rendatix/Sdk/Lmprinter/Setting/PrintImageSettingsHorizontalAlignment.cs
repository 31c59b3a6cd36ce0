/*
 * Binds the Java enum PrintImageSettings$HorizontalAlignment so C# can use its three constants and
 * the enum's static valueOf and values. Each getter and method builds a lookup key from name and
 * JNI signature, resolves it through the shared _members table, and turns the Java result into a
 * managed wrapper. Local references created along the way are either transferred to GetObject or
 * GetArray or freed in a finally block. No managed state is kept besides _members, so every
 * constant read or lookup reaches into Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
    /// <summary>
    /// DoNotGenerateAcw is set because the Java class already exists; the build only maps to it and
    /// emits no Java code for this type.
    /// </summary>
    [global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment", DoNotGenerateAcw=true)]
    public sealed class PrintImageSettingsHorizontalAlignment : global::Java.Lang.Enum {
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment", typeof (PrintImageSettingsHorizontalAlignment));

        /// <summary>
        /// Fetches the static field through JNI on each access rather than caching it, so hoist it
        /// out of loops.
        /// </summary>
        [global::Android.Runtime.Register ("Center")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment Center {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment> (_members.StaticFields.GetObjectValue ("Center.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register ("Left")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment Left {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment> (_members.StaticFields.GetObjectValue ("Left.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register ("Right")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment Right {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment> (_members.StaticFields.GetObjectValue ("Right.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>
        /// Internal raw class handle that _members owns; never delete it.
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
        /// ThresholdClass and ThresholdType both come from _members, so the base binding sees the
        /// Java class and the managed type consistently.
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
        /// Only reachable through GetObject, which wraps an existing Java constant; C# code cannot
        /// add constants.
        /// </summary>
        internal PrintImageSettingsHorizontalAlignment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Matching is exact: ValueOf("Center") returns the Center constant, but "center" makes
        /// Java's valueOf throw IllegalArgumentException.
        /// </summary>
        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment ValueOf (string name)
        {
            // Creates a Java string local reference that the finally block must release.
            IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Runs even if valueOf throws, so a mistyped name does not leak the string
                // reference.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
            }
        }

        /// <summary>
        /// Each call returns a new array in Java's declaration order; rearranging it does not
        /// affect the enum or later calls.
        /// </summary>
        [global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment[] Values ()
        {
            var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;", null);
            // GetArray wraps each element and frees the Java array's local reference after the
            // copy.
            return (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment));
        }
    }
}
