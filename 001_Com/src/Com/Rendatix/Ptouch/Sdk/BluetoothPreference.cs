/*
 * Wraps a Java object through JNI so C# code can read and set its enableSsp and powerMode fields
 * as SSP and PowerSaveMode wrappers. Every member goes through the shared static _members table,
 * which names the Java class and finds fields and methods by "name.signature" strings. Getters
 * take over the local reference JNI hands back, and setters create and release one of their own,
 * so no property call leaves a local reference behind.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk;

[global::Android.Runtime.Register("com/rendatix/ptouch/sdk/BluetoothPreference", DoNotGenerateAcw = true)]
public partial class BluetoothPreference : global::Java.Lang.Object
{
    /// <summary>
    /// One table for the class, shared by all instances; each id string used with it must match the
    /// Java field's name and type signature exactly, or the lookup fails at run time.
    /// </summary>
    private static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/ptouch/sdk/BluetoothPreference", typeof(BluetoothPreference));

    [Register("enableSsp")]
    public SSP EnableSsp
    {
        get
        {
            const string fieldId = "enableSsp.Lcom/rendatix/ptouch/sdk/BluetoothPreference$SSP;";
            var reference = _members.InstanceFields.GetObjectValue(fieldId, this);
            // TransferLocalRef makes the returned wrapper own the local reference and release it,
            // so repeated reads do not pile up references.
            return global::Java.Lang.Object.GetObject<SSP>(reference.Handle, JniHandleOwnership.TransferLocalRef);
        }
        set
        {
            const string fieldId = "enableSsp.Lcom/rendatix/ptouch/sdk/BluetoothPreference$SSP;";
            // The setter makes its own local reference to the value and frees it in finally, so a
            // throwing SetValue still does not grow the local reference table.
            IntPtr nativeValue = JNIEnv.ToLocalJniHandle(value);
            try
            {
                _members.InstanceFields.SetValue(fieldId, this, new JniObjectReference(nativeValue));
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeValue);
            }
        }
    }

    [Register("powerMode")]
    public PowerSaveMode PowerMode
    {
        get
        {
            const string fieldId = "powerMode.Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;";
            var reference = _members.InstanceFields.GetObjectValue(fieldId, this);
            return global::Java.Lang.Object.GetObject<PowerSaveMode>(reference.Handle, JniHandleOwnership.TransferLocalRef);
        }
        set
        {
            const string fieldId = "powerMode.Lcom/rendatix/ptouch/sdk/BluetoothPreference$PowerSaveMode;";
            IntPtr nativeValue = JNIEnv.ToLocalJniHandle(value);
            try
            {
                _members.InstanceFields.SetValue(fieldId, this, new JniObjectReference(nativeValue));
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeValue);
            }
        }
    }

    internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public override JniPeerMembers JniPeerMembers => _members;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override Type ThresholdType => _members.ManagedPeerType;

    /// <summary>
    /// Used by the runtime to wrap a Java instance that already exists; transfer tells it whether
    /// to take over the passed reference.
    /// </summary>
    protected BluetoothPreference(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    [Register(".ctor", "()V", "")]
    public unsafe BluetoothPreference()
        : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        const string constructorId = "()V";
        // A non-zero handle means a Java object is already attached to this wrapper, so the
        // constructor must not create a second one.
        if (Handle != IntPtr.Zero)
        {
            return;
        }

        // Passing GetType() lets a managed subclass get its own Java peer; the three steps must
        // stay in this order because SetHandle binds the object that FinishCreateInstance then
        // completes.
        var reference = _members.InstanceMethods.StartCreateInstance(constructorId, GetType(), null);
        SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
        _members.InstanceMethods.FinishCreateInstance(constructorId, this, null);
    }
}
