/*
 * Presents a Java enum nested in BluetoothPreference as a sealed managed class, the type that the
 * outer class's PowerMode property reads and writes. Seven constants are exposed, each fetched
 * from its Java static field by GetStaticValue on every access. GetPowerSaveMode maps a command
 * number back to a constant and ValueOf maps a constant name, both typed as PowerSaveMode unlike
 * the AuthMode lookups, while Command reports the number a constant carries. Every call goes
 * through the shared _members table.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk;

public partial class BluetoothPreference
{
    [global::Android.Runtime.Register("com/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode", DoNotGenerateAcw = true)]
    public sealed partial class PowerSaveMode : global::Java.Lang.Enum
    {
        /// <summary>
        /// The class name string must match the Java nested class, written with a dollar sign
        /// between outer and inner names, or every member lookup fails.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode", typeof(PowerSaveMode));

        [Register("CONNECTION_MODE")]
        public static PowerSaveMode ConnectionMode => GetStaticValue("CONNECTION_MODE.Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;");

        [Register("ECO_MODE")]
        public static PowerSaveMode EcoMode => GetStaticValue("ECO_MODE.Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;");

        [Register("NOCHANGE")]
        public static PowerSaveMode Nochange => GetStaticValue("NOCHANGE.Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;");

        [Register("PRE_CONNECTION_MODE")]
        public static PowerSaveMode PreConnectionMode => GetStaticValue("PRE_CONNECTION_MODE.Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;");

        [Register("PRE_ECO_MODE")]
        public static PowerSaveMode PreEcoMode => GetStaticValue("PRE_ECO_MODE.Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;");

        [Register("PRE_STANDARD_MODE")]
        public static PowerSaveMode PreStandardMode => GetStaticValue("PRE_STANDARD_MODE.Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;");

        [Register("STANDARD_MODE")]
        public static PowerSaveMode StandardMode => GetStaticValue("STANDARD_MODE.Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;");

        /// <summary>
        /// Reading through JNI each time means no managed copy can go stale; the returned wrapper
        /// owns the local reference and frees it.
        /// </summary>
        private static PowerSaveMode GetStaticValue(string fieldId)
        {
            var reference = _members.StaticFields.GetObjectValue(fieldId);
            return global::Java.Lang.Object.GetObject<PowerSaveMode>(reference.Handle, JniHandleOwnership.TransferLocalRef);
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
        /// Used by the runtime to wrap an existing Java PowerSaveMode reference, for instance one
        /// returned by the lookups below; transfer says whether the wrapper takes over that
        /// reference.
        /// </summary>
        internal PowerSaveMode(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public unsafe int Command
        {
            [Register("getCommand", "()I", "")]
            get
            {
                // Dispatched virtually, so the number comes from whatever getCommand the Java
                // constant's own class provides.
                return _members.InstanceMethods.InvokeAbstractInt32Method("getCommand.()I", this, null);
            }
        }

        [Register("getPowerSaveMode", "(I)Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;", "")]
        public static unsafe PowerSaveMode GetPowerSaveMode(int command)
        {
            // A single stack-allocated argument slot carries command to the static Java method and
            // is discarded when the method returns.
            JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
            arguments[0] = new JniArgumentValue(command);
            var reference = _members.StaticMethods.InvokeObjectMethod("getPowerSaveMode.(I)Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;", arguments);
            return global::Java.Lang.Object.GetObject<PowerSaveMode>(reference.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;", "")]
        public static unsafe PowerSaveMode ValueOf(string name)
        {
            // The name becomes a Java string local reference freed in finally even if valueOf
            // throws, which Java does for a name matching no constant, such as a lowercase
            // "eco_mode".
            IntPtr nativeName = JNIEnv.NewString(name);
            try
            {
                JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
                arguments[0] = new JniArgumentValue(nativeName);
                var reference = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;", arguments);
                return global::Java.Lang.Object.GetObject<PowerSaveMode>(reference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeName);
            }
        }

        [Register("values", "()[Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;", "")]
        public static unsafe PowerSaveMode[] Values()
        {
            // GetArray takes over the array handle and wraps each element as a PowerSaveMode,
            // keeping Java's declaration order.
            var reference = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;", null);
            return (PowerSaveMode[])JNIEnv.GetArray(reference.Handle, JniHandleOwnership.TransferLocalRef, typeof(PowerSaveMode));
        }
    }
}
