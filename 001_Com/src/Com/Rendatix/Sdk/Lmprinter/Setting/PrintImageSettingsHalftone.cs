/*
 * Exposes the Java enum PrintImageSettings$Halftone to C# as a sealed Java.Lang.Enum subclass with
 * three constant getters plus ValueOf and Values. All of these go through the static _members
 * table, which finds Java fields and methods by strings of the form name.signature. Results come
 * back as JNI local references, and GetObject or GetArray takes them over through
 * TransferLocalRef. The binding overrides only pass that table, its class handle and its managed
 * type on to the base classes.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
    /// <summary>
    /// Names the Java class this type stands for; it must stay identical to the string passed to
    /// XAPeerMembers below.
    /// </summary>
    [global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone", DoNotGenerateAcw=true)]
    public sealed class PrintImageSettingsHalftone : global::Java.Lang.Enum {
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone", typeof (PrintImageSettingsHalftone));

        /// <summary>
        /// Reads the Java static field anew on every access and wraps it; with TransferLocalRef,
        /// the wrapper frees the field's local reference.
        /// </summary>
        [global::Android.Runtime.Register ("ErrorDiffusion")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone ErrorDiffusion {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone> (_members.StaticFields.GetObjectValue ("ErrorDiffusion.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register ("PatternDither")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone PatternDither {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone> (_members.StaticFields.GetObjectValue ("PatternDither.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>
        /// The Threshold constant is a plain enum value and is unrelated to the ThresholdClass and
        /// ThresholdType binding overrides further down.
        /// </summary>
        [global::Android.Runtime.Register ("Threshold")]
        public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone Threshold {
            get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone> (_members.StaticFields.GetObjectValue ("Threshold.Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the shared member table to the Java.Interop base machinery.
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
        /// Internal, so only the GetObject path builds instances, each wrapping a Java constant
        /// that already exists.
        /// </summary>
        internal PrintImageSettingsHalftone (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// The name must match a Java constant exactly: ValueOf("ErrorDiffusion") returns that
        /// constant, while "errordiffusion" makes Java's valueOf throw IllegalArgumentException.
        /// </summary>
        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone ValueOf (string name)
        {
            IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
            try {
                // One stack slot holds the single String argument; the stackalloc is why the
                // method is unsafe.
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Frees the Java string on both success and failure, since this method created it
                // with NewString.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
            }
        }

        [global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone[] Values ()
        {
            // Passing null is correct here because values takes no arguments.
            var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;", null);
            // Builds a fresh managed array of wrappers, one per Java constant in Java's
            // declaration order, and releases the Java array's local reference.
            return (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone));
        }
    }
}
