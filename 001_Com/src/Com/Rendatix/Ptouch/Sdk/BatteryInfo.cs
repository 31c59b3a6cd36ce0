/*
 * Exposes a Java battery report to .NET: two int fields for charge and health level plus a health
 * status drawn from a nested Java enum. All of these are read and written through JNI on the live
 * Java object rather than stored in managed fields. The outer class and the nested HealthStatus
 * each keep a static _members table bound to their Java class name. Every property, constructor
 * and static method resolves its target through that table by a name-and-signature string. Java
 * references produced along the way are local references that are released after use or handed
 * over with TransferLocalRef.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk
{
    [global::Android.Runtime.Register("com/rendatix/ptouch/sdk/BatteryInfo", DoNotGenerateAcw=true)]
    public class BatteryInfo : global::Java.Lang.Object
    {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo']/field[@name='batteryChargeLevel']"
        [global::Android.Runtime.Register("batteryChargeLevel")]
        public int BatteryChargeLevel {
            get {
                return _members.InstanceFields.GetInt32Value("batteryChargeLevel.I", this);
            }
            set {
                // The write goes straight to the Java field; no range is checked here, so any int
                // is stored as given.
                _members.InstanceFields.SetValue("batteryChargeLevel.I", this, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo']/field[@name='batteryHealthLevel']"
        [global::Android.Runtime.Register("batteryHealthLevel")]
        public int BatteryHealthLevel {
            get {
                // Same access pattern as the charge level, against the separate batteryHealthLevel
                // int field.
                return _members.InstanceFields.GetInt32Value("batteryHealthLevel.I", this);
            }
            set {
                _members.InstanceFields.SetValue("batteryHealthLevel.I", this, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo']/field[@name='batteryHealthStatus']"
        [global::Android.Runtime.Register("batteryHealthStatus")]
        public global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus? BatteryHealthStatus {
            get {
                // GetObject wraps the Java enum reference in a managed HealthStatus and releases
                // the local reference; a Java null comes back as null, matching the nullable
                // return type.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus>(_members.InstanceFields.GetObjectValue("batteryHealthStatus.Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                // ToLocalJniHandle yields a new local reference to the wrapper's Java object, or
                // IntPtr.Zero for null, which stores a Java null; the finally block frees that
                // reference once the field holds its own.
                global::System.IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue("batteryHealthStatus.Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Handle of the Java class this type is bound to, taken from _members.
        /// </summary>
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

        /// <summary>
        /// The base Java.Lang.Object uses ThresholdClass and ThresholdType to tell whether a call
        /// comes from this exact type or from a managed subclass.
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
        /// Entry point for wrapping a Java BatteryInfo that already exists, such as one returned
        /// from a Java call; it does not create a Java object.
        /// </summary>
        protected BatteryInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo']/constructor[@name='BatteryInfo' and count(parameter)=0]"
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe BatteryInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the base constructor already bound this peer to a Java
            // object, so no new one is made.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
                
            // Null arguments match the empty ()V signature; SetHandle runs between the start and
            // finish calls, so this peer already owns its Java reference when construction
            // completes.
            var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, null);
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo']/constructor[@name='BatteryInfo' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='com.rendatix.ptouch.sdk.BatteryInfo.HealthStatus']]"
        [global::Android.Runtime.Register (".ctor", "(IILcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;)V", "")]
        public unsafe BatteryInfo (int chargeLevel, int healthLevel, global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus? healthStatus) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (chargeLevel);
                __args [1] = new JniArgumentValue (healthLevel);
                // A null healthStatus is passed as IntPtr.Zero, so the Java constructor receives
                // null; the wrapper's own handle is passed without taking a new reference.
                __args [2] = new JniArgumentValue ((healthStatus == null) ? IntPtr.Zero : ((global::Java.Lang.Object) healthStatus).Handle);
                // Positions in __args must follow the signature order: int charge, int health,
                // then the enum reference.
                var __r = _members.InstanceMethods.StartCreateInstance ("(IILcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;)V", ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(IILcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;)V", this, __args);
            } finally {
                // Keeps the healthStatus wrapper reachable until the Java constructor has
                // returned, so the handle placed in __args cannot be released mid-call; no local
                // references are created here, so nothing else needs cleanup.
                global::System.GC.KeepAlive (healthStatus);
            }
        }

        /// <summary>
        /// Bound to the outer Java class name; the nested enum uses its own table with the $ form
        /// of the name.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/BatteryInfo", typeof (BatteryInfo));

        // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo']/class[@name='HealthStatus']"
        [global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/BatteryInfo$HealthStatus", DoNotGenerateAcw=true)]
        public sealed class HealthStatus : global::Java.Lang.Enum
        {
            // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo']/class[@name='HealthStatus']/field[@name='Excellent']"
            [global::Android.Runtime.Register ("Excellent")]
            public static global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus Excellent {
                // Each constant getter reads the Java enum's static field on every call and wraps
                // the result; the constants live in Java, and this nested class adds no managed
                // values of its own.
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus>(_members.StaticFields.GetObjectValue("Excellent.Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo']/class[@name='HealthStatus']/field[@name='Good']"
            [global::Android.Runtime.Register ("Good")]
            public static global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus Good {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus>(_members.StaticFields.GetObjectValue("Good.Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo']/class[@name='HealthStatus']/field[@name='NotInstalled']"
            [global::Android.Runtime.Register ("NotInstalled")]
            public static global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus NotInstalled {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus>(_members.StaticFields.GetObjectValue("NotInstalled.Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo']/class[@name='HealthStatus']/field[@name='ReplaceBattery']"
            [global::Android.Runtime.Register ("ReplaceBattery")]
            public static global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus ReplaceBattery {
                get {
                    // The key names the static field and its JNI type descriptor, where $
                    // separates the nested class from BatteryInfo.
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus>(_members.StaticFields.GetObjectValue("ReplaceBattery.Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo']/class[@name='HealthStatus']/field[@name='ReplaceSoon']"
            [global::Android.Runtime.Register ("ReplaceSoon")]
            public static global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus ReplaceSoon {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus>(_members.StaticFields.GetObjectValue("ReplaceSoon.Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;").Handle, JniHandleOwnership.TransferLocalRef);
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
            /// Internal, so code outside this assembly cannot create constants directly; instances
            /// come from the static getters and lookup methods, which wrap existing Java objects.
            /// </summary>
            internal HealthStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo.HealthStatus']/method[@name='valueFromID' and count(parameter)=1 and parameter[1][@type='int']]"
            [global::Android.Runtime.Register ("valueFromID", "(I)Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;", "")]
            public static unsafe global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus ValueFromID (int id)
            {
                // The id-to-constant mapping lives entirely in the Java static valueFromID;
                // whatever it returns for an id is wrapped here, and a Java null result comes back
                // as null.
                const string __id = "valueFromID.(I)Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (id);
                    // The int goes by value in __args, so no reference needs releasing afterwards.
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo.HealthStatus']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;", "")]
            public static unsafe global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus ValueOf (string name)
            {
                const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;";
                // The name becomes a temporary Java string, freed in finally whether or not the
                // lookup throws.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_name);
                    // Java's enum valueOf needs an exact, case-sensitive match of a constant's
                    // name and throws IllegalArgumentException otherwise; for example
                    // ValueOf("Good") yields the same Java constant that the Good property reads.
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='BatteryInfo.HealthStatus']/method[@name='values' and count(parameter)=0]"
            [global::Android.Runtime.Register ("values", "()[Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;", "")]
            public static unsafe global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus[] Values ()
            {
                const string __id = "values.()[Lcom/rendatix/ptouch/sdk/BatteryInfo$HealthStatus;";
                try {
                    // values() has no parameters, so null is passed for the argument pointer.
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
                    // GetArray converts the returned Java array into a HealthStatus[] of wrappers,
                    // in the declaration order Java's values() uses, and releases the local
                    // reference to the array.
                    return (global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.BatteryInfo.HealthStatus));
                } finally {
                }
            }

            /// <summary>
            /// Bound to the nested Java name with $, which is how JNI names an inner class; the
            /// constant getters and static methods all resolve through it.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/BatteryInfo$HealthStatus", typeof (HealthStatus));
        }
    }
}
