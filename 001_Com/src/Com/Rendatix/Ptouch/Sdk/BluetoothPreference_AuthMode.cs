/*
 * Exposes a Java enum nested in BluetoothPreference as a sealed managed class whose constants,
 * lookups and per-constant command number are all fetched through JNI. Each constant property
 * reads its Java static field on every access through GetStaticValue rather than keeping a copy.
 * GetAuthMode turns a command number into a constant and ValueOf turns a name into one, but both
 * return the general Java.Lang.Enum type, so callers must cast to AuthMode. Being protected
 * internal, the type is reachable only from this assembly and from types derived from
 * BluetoothPreference.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk;

public partial class BluetoothPreference
{
    [global::Android.Runtime.Register("com/rendatix/ptouch/sdk/BluetoothPreference$AuthMode", DoNotGenerateAcw = true)]
    protected internal sealed partial class AuthMode : global::Java.Lang.Enum
    {
        /// <summary>
        /// Shared by all AuthMode members; the id strings below are resolved through it by Java
        /// name and JNI signature.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/ptouch/sdk/BluetoothPreference$AuthMode", typeof(AuthMode));

        [Register("AUTH_NO_ENC_NO")]
        public static AuthMode AuthNoEncNo => GetStaticValue("AUTH_NO_ENC_NO.Lcom/rendatix/ptouch/sdk/BluetoothPreference$AuthMode;");

        [Register("AUTH_OFF_ENC_OFF")]
        public static AuthMode AuthOffEncOff => GetStaticValue("AUTH_OFF_ENC_OFF.Lcom/rendatix/ptouch/sdk/BluetoothPreference$AuthMode;");

        [Register("AUTH_ON_ENC_OFF")]
        public static AuthMode AuthOnEncOff => GetStaticValue("AUTH_ON_ENC_OFF.Lcom/rendatix/ptouch/sdk/BluetoothPreference$AuthMode;");

        [Register("AUTH_ON_ENC_ON")]
        public static AuthMode AuthOnEncOn => GetStaticValue("AUTH_ON_ENC_ON.Lcom/rendatix/ptouch/sdk/BluetoothPreference$AuthMode;");

        [Register("NOCHANGE")]
        public static AuthMode Nochange => GetStaticValue("NOCHANGE.Lcom/rendatix/ptouch/sdk/BluetoothPreference$AuthMode;");

        /// <summary>
        /// The field id joins the Java field name and its type signature with a dot; the returned
        /// wrapper owns the local reference, so repeated reads release what they fetch.
        /// </summary>
        private static AuthMode GetStaticValue(string fieldId)
        {
            var reference = _members.StaticFields.GetObjectValue(fieldId);
            return global::Java.Lang.Object.GetObject<AuthMode>(reference.Handle, JniHandleOwnership.TransferLocalRef);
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

        internal AuthMode(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public unsafe int Command
        {
            [Register("getCommand", "()I", "")]
            get
            {
                // The call is dispatched virtually on the Java object, so a constant that supplies
                // its own getCommand answers rather than shared enum code.
                return _members.InstanceMethods.InvokeAbstractInt32Method("getCommand.()I", this, null);
            }
        }

        [Register("getAuthMode", "(I)Ljava/lang/Enum;", "")]
        public static unsafe global::Java.Lang.Enum GetAuthMode(int command)
        {
            // One argument slot on the stack carries the int command; the pointer lives only for
            // this call, which is why the method is unsafe.
            JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
            arguments[0] = new JniArgumentValue(command);
            var reference = _members.StaticMethods.InvokeObjectMethod("getAuthMode.(I)Ljava/lang/Enum;", arguments);
            return global::Java.Lang.Object.GetObject<global::Java.Lang.Enum>(reference.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("valueOf", "(Ljava/lang/String;)Ljava/lang/Enum;", "")]
        public static unsafe global::Java.Lang.Enum ValueOf(string name)
        {
            // NewString makes a Java string local reference that the finally block frees whether
            // or not valueOf succeeds; an unknown name makes Java's valueOf throw, and that
            // exception surfaces here.
            IntPtr nativeName = JNIEnv.NewString(name);
            try
            {
                JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
                arguments[0] = new JniArgumentValue(nativeName);
                var reference = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Ljava/lang/Enum;", arguments);
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Enum>(reference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeName);
            }
        }

        [Register("values", "()[Lcom/rendatix/ptouch/sdk/BluetoothPreference$AuthMode;", "")]
        public static unsafe AuthMode[] Values()
        {
            var reference = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/rendatix/ptouch/sdk/BluetoothPreference$AuthMode;", null);
            // GetArray takes over the Java array reference and builds an AuthMode wrapper for each
            // element, in the order Java's values() lists them.
            return (AuthMode[])JNIEnv.GetArray(reference.Handle, JniHandleOwnership.TransferLocalRef, typeof(AuthMode));
        }
    }
}
