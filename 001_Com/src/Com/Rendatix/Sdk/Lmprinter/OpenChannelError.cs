/*
 * Exposes a Java error type that describes why opening a channel failed: its code, a suggestion
 * for recovery and a map of user info. Every getter calls the Java object through abstract
 * (interface) dispatch on the shared `_members` table and wraps whatever comes back. The nested
 * ErrorCode wraps the matching Java enum. Its constants are read as Java static fields on each
 * access, `ValueOf` maps a name to a constant, and `Values` returns every constant. Instances come
 * only from wrapping existing Java objects, because the sole constructor takes a JNI reference.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;

namespace Com.Rendatix.Sdk.Lmprinter
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/interface[@name='OpenChannelError']"
    [Register ("com/rendatix/sdk/lmprinter/OpenChannelError", DoNotGenerateAcw=true)]
    public sealed class OpenChannelError : Java.Lang.Object, IError {
        /// <summary>
        /// Caches the JNI class and method lookups for OpenChannelError; the ErrorCode table
        /// further down is separate and is used only by that nested class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/OpenChannelError", typeof (OpenChannelError));

        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// The base Java.Lang.Object reaches this class's Java class and member lookups through
        /// this override.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// The base class uses these two overrides to tell this wrapper's own Java class and
        /// managed type apart from those of another type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The constructor is internal, so outside code never creates one directly; the runtime
        /// builds one around a Java reference, for example inside GetObject.
        /// </summary>
        internal OpenChannelError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        public unsafe Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode Code {
            // Metadata.xml XPath method reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/interface[@name='OpenChannelError']/method[@name='getCode' and count(parameter)=0]"
            [Register ("getCode", "()Lcom/rendatix/sdk/lmprinter/OpenChannelError$ErrorCode;", "")]
            get  {
                const string __id = "getCode.()Lcom/rendatix/sdk/lmprinter/OpenChannelError$ErrorCode;";
                // The Java side declares this as an interface method, so the call always
                // dispatches on the actual Java object.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                // TransferLocalRef lets the wrapper take over and release the returned local
                // reference. The `!` treats the code as never null, though a null Java result
                // would still yield null.
                return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        public unsafe string? ErrorRecoverySuggestion {
            // Metadata.xml XPath method reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/interface[@name='OpenChannelError']/method[@name='getErrorRecoverySuggestion' and count(parameter)=0]"
            [Register ("getErrorRecoverySuggestion", "()Ljava/lang/String;", "")]
            get  {
                const string __id = "getErrorRecoverySuggestion.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                // GetString copies the Java string into a managed string and frees the local
                // reference; a null Java result comes back as null, which is why the property is
                // nullable.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public unsafe IDictionary<Java.Lang.Object, Java.Lang.Object>? ErrorUserInfo {
            // Metadata.xml XPath method reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/interface[@name='OpenChannelError']/method[@name='getErrorUserInfo' and count(parameter)=0]"
            [Register ("getErrorUserInfo", "()Ljava/util/Map;", "")]
            get  {
                const string __id = "getErrorUserInfo.()Ljava/util/Map;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                // The Java map is wrapped as an IDictionary without copying its entries into a
                // managed dictionary; a null Java map gives null.
                return Android.Runtime.JavaDictionary<Java.Lang.Object, Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/interface[@name='OpenChannelError.ErrorCode']"
        [Register ("com/rendatix/sdk/lmprinter/OpenChannelError$ErrorCode", DoNotGenerateAcw=true)]
        public sealed class ErrorCode : global::Java.Lang.Enum {
            /// <summary>
            /// Lookup table for the ErrorCode enum class, kept apart from the outer class's table
            /// because each one is keyed to its own Java class.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/OpenChannelError$ErrorCode", typeof (ErrorCode));

            // Metadata.xml XPath field reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/interface[@name='OpenChannelError.ErrorCode']/field[@name='InsufficientPermissions']"
            [Register ("InsufficientPermissions")]
            public static Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode InsufficientPermissions {
                get {
                    // Each read fetches the Java static field again and wraps it; nothing is
                    // cached here, so callers that read a constant often may want to keep it.
                    return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode>(_members.StaticFields.GetObjectValue("InsufficientPermissions.Lcom/rendatix/sdk/lmprinter/OpenChannelError$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef)!;
                }
            }

            // Metadata.xml XPath field reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/interface[@name='OpenChannelError.ErrorCode']/field[@name='NoError']"
            [Register ("NoError")]
            public static Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode NoError {
                get {
                    return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode>(_members.StaticFields.GetObjectValue("NoError.Lcom/rendatix/sdk/lmprinter/OpenChannelError$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef)!;
                }
            }

            // Metadata.xml XPath field reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/interface[@name='OpenChannelError.ErrorCode']/field[@name='OpenStreamFailure']"
            [Register ("OpenStreamFailure")]
            public static Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode OpenStreamFailure {
                get {
                    return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode>(_members.StaticFields.GetObjectValue("OpenStreamFailure.Lcom/rendatix/sdk/lmprinter/OpenChannelError$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef)!;
                }
            }

            // Metadata.xml XPath field reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/interface[@name='OpenChannelError.ErrorCode']/field[@name='Timeout']"
            [Register ("Timeout")]
            public static Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode Timeout {
                get {
                    return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode>(_members.StaticFields.GetObjectValue("Timeout.Lcom/rendatix/sdk/lmprinter/OpenChannelError$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef)!;
                }
            }

            internal static new IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            internal ErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            public unsafe int ID {
                // Metadata.xml XPath method reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/interface[@name='OpenChannelError.ErrorCode']/method[@name='getID' and count(parameter)=0]"
                [Register ("getID", "()I", "")]
                get  {
                    const string __id = "getID.()I";
                    // Returns the int that the Java constant reports from getID; what each number
                    // means is defined on the Java side.
                    return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
                }
            }

            // Metadata.xml XPath method reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/interface[@name='OpenChannelError.ErrorCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/OpenChannelError$ErrorCode;", "")]
            public static unsafe Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode ValueOf (string name)
            {
                // The name is turned into a Java string whose local reference must be freed; a
                // null name becomes a null Java string.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/OpenChannelError$ErrorCode;";
                    var __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_name);
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                    return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                    // Runs even when valueOf throws, for example when no constant matches the
                    // name, so the string reference is not leaked.
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            // Metadata.xml XPath method reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/interface[@name='OpenChannelError.ErrorCode']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/rendatix/sdk/lmprinter/OpenChannelError$ErrorCode;", "")]
            public static unsafe Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode[] Values ()
            {
                const string __id = "values.()[Lcom/rendatix/sdk/lmprinter/OpenChannelError$ErrorCode;";
                // Java's values() returns a new array holding every constant. GetArray turns it
                // into a managed ErrorCode array and frees the Java array reference.
                return (Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (Com.Rendatix.Sdk.Lmprinter.OpenChannelError.ErrorCode));
            }
        }
    }
}
