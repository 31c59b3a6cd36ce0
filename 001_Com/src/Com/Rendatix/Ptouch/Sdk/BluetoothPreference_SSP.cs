/*
 * Mirrors a Java enum nested in BluetoothPreference, the type behind the outer class's EnableSsp
 * property, as a sealed managed class exposing three constants. Constants are read from Java
 * static fields each time they are accessed, GetSsp turns a command number into a constant,
 * ValueOf turns a name into one, and Command gives the number a constant holds. All of them route
 * through the shared _members table and release the JNI local references they obtain.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk;

public partial class BluetoothPreference
{
    [global::Android.Runtime.Register("com/rendatix/ptouch/sdk/BluetoothPreference$SSP", DoNotGenerateAcw = true)]
    public sealed partial class SSP : global::Java.Lang.Enum
    {
        /// <summary>
        /// Static and shared by every SSP wrapper; the class name uses a dollar sign because SSP is
        /// nested inside BluetoothPreference on the Java side.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/ptouch/sdk/BluetoothPreference$SSP", typeof(SSP));

        [Register("DISABLE")]
        public static SSP Disable => GetStaticValue("DISABLE.Lcom/rendatix/ptouch/sdk/BluetoothPreference$SSP;");

        [Register("ENABLE")]
        public static SSP Enable => GetStaticValue("ENABLE.Lcom/rendatix/ptouch/sdk/BluetoothPreference$SSP;");

        [Register("NOCHANGE")]
        public static SSP Nochange => GetStaticValue("NOCHANGE.Lcom/rendatix/ptouch/sdk/BluetoothPreference$SSP;");

        /// <summary>
        /// Each id is the Java field name, a dot, then the field's JNI type signature; a typo in
        /// either part fails only at run time.
        /// </summary>
        private static SSP GetStaticValue(string fieldId)
        {
            var reference = _members.StaticFields.GetObjectValue(fieldId);
            return global::Java.Lang.Object.GetObject<SSP>(reference.Handle, JniHandleOwnership.TransferLocalRef);
        }

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Invoked by the runtime to wrap an existing Java SSP reference; being internal, it leaves
        /// outside code to obtain constants only through the static members.
        /// </summary>
        internal SSP(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public unsafe int Command
        {
            [Register("getCommand", "()I", "")]
            get
            {
                // A virtual JNI call, so a constant with its own getCommand body supplies the
                // value.
                return _members.InstanceMethods.InvokeAbstractInt32Method("getCommand.()I", this, null);
            }
        }

        [Register("getSsp", "(I)Lcom/rendatix/ptouch/sdk/BluetoothPreference$SSP;", "")]
        public static unsafe SSP GetSsp(int command)
        {
            // One argument slot on the stack holds command for the static getSsp call.
            JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
            arguments[0] = new JniArgumentValue(command);
            var reference = _members.StaticMethods.InvokeObjectMethod("getSsp.(I)Lcom/rendatix/ptouch/sdk/BluetoothPreference$SSP;", arguments);
            return global::Java.Lang.Object.GetObject<SSP>(reference.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/BluetoothPreference$SSP;", "")]
        public static unsafe SSP ValueOf(string name)
        {
            // The Java string made from name is a local reference freed in finally; Java's valueOf
            // throws for a name that matches no constant, and that surfaces as an exception here.
            IntPtr nativeName = JNIEnv.NewString(name);
            try
            {
                JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
                arguments[0] = new JniArgumentValue(nativeName);
                var reference = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/BluetoothPreference$SSP;", arguments);
                return global::Java.Lang.Object.GetObject<SSP>(reference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeName);
            }
        }

        [Register("values", "()[Lcom/rendatix/ptouch/sdk/BluetoothPreference$SSP;", "")]
        public static unsafe SSP[] Values()
        {
            var reference = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/rendatix/ptouch/sdk/BluetoothPreference$SSP;", null);
            // GetArray owns the returned array reference and wraps each element as SSP, keeping
            // Java's declaration order.
            return (SSP[])JNIEnv.GetArray(reference.Handle, JniHandleOwnership.TransferLocalRef, typeof(SSP));
        }
    }
}
