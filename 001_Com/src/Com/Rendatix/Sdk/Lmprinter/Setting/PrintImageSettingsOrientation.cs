/*
 * Gives C# access to the two bound constants of the Java enum PrintImageSettings$Orientation and
 * to its static valueOf and values methods. The getters and both methods resolve their Java
 * targets through the static _members table using name-plus-signature keys. Each Java result
 * arrives as a local reference that GetObject or GetArray takes over, so callers free nothing. The
 * internal constructor is the only way instances are made, and each one wraps an existing Java
 * object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
    /// <summary>
    /// Ties this sealed type to the Java class; DoNotGenerateAcw means no Java wrapper is generated
    /// for it.
    /// </summary>
    [global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation", DoNotGenerateAcw=true)]
    public sealed class PrintImageSettingsOrientation : global::Java.Lang.Enum {
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation", typeof (PrintImageSettingsOrientation));

        /// <summary>
        /// Reads the Java static field on every call instead of caching it, so repeated use costs a
        /// JNI round trip each time.
        /// </summary>
        [global::Android.Runtime.Register ("Landscape")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation Landscape {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation> (_members.StaticFields.GetObjectValue ("Landscape.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register ("Portrait")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation Portrait {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation> (_members.StaticFields.GetObjectValue ("Portrait.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>
        /// Raw JNI class handle that _members keeps owning.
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
        /// Returns the same handle as class_ref, surfaced for the base binding machinery along with
        /// the managed type below.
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
        /// Wraps a handle under the given ownership; it is internal so C# code cannot create
        /// Orientation values that Java lacks.
        /// </summary>
        internal PrintImageSettingsOrientation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// ValueOf("Portrait") returns the Portrait constant; any name not spelled exactly like a
        /// Java constant makes valueOf throw IllegalArgumentException.
        /// </summary>
        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation ValueOf (string name)
        {
            IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
            try {
                // A single stack slot holds the String argument, which is the reason this method
                // is unsafe.
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Frees the string this method created, whether or not valueOf threw.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
            }
        }

        /// <summary>
        /// Returns a fresh managed array on each call, ordered as the Java enum declares its
        /// constants.
        /// </summary>
        [global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation[] Values ()
        {
            var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;", null);
            // GetArray copies the elements into managed wrappers and releases the Java array's
            // local reference.
            return (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation));
        }
    }
}
