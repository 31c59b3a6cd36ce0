/*
 * Wraps a Java object that holds one string field, localName, so .NET code can create it and read
 * or write that field through JNI. Every field access and the constructor go through the static
 * _members table, which is bound to the Java class by name. The getter and setter turn .NET
 * strings into Java strings and back, and each temporary local reference is released once used.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk
{
    [global::Android.Runtime.Register("com/rendatix/ptouch/sdk/BLEPrinter", DoNotGenerateAcw=true)]
    public class BLEPrinter : global::Java.Lang.Object
    {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BLEPrinter']/field[@name='localName']"
        [global::Android.Runtime.Register("localName")]
        public string? LocalName {
            // Reads the Java field as a local reference and converts it to a .NET string;
            // TransferLocalRef lets the conversion release that local reference.
            get {
                return JNIEnv.GetString (_members.InstanceFields.GetObjectValue("localName.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                // Creates a temporary Java string; the finally block deletes this local reference
                // even if the write throws, while the field keeps its own reference to the string.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue("localName.Ljava/lang/String;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        internal static new IntPtr class_ref {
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
        /// Wraps an existing Java object by its handle; transfer tells the base class whether it
        /// now owns that reference.
        /// </summary>
        protected BLEPrinter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BLEPrinter']/constructor[@name='BLEPrinter' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe BLEPrinter (string? localName) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle already set by the base constructor means this peer is bound to a Java
            // object, so creating a second one here is skipped.
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_localName = JNIEnv.NewString (localName);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_localName);
                // Passing the runtime type lets a managed subclass be created as its own Java
                // class; SetHandle runs before FinishCreateInstance, so this peer already owns its
                // Java reference when construction completes.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_localName);
            }
        }

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/BLEPrinter", typeof (BLEPrinter));
    }
}
