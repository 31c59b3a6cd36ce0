/*
 * Calls two static Java helpers that take a Java class, a JSON string and a string-to-string map,
 * and return either a list or a single Java object. Each method turns its C# arguments into JNI
 * references, invokes the Java method, wraps the returned Java object, and then releases the
 * temporary references in a finally block. GC.KeepAlive holds the managed argument wrappers alive
 * until the native call is done. The public constructor creates a plain Java instance, though
 * neither helper needs one.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Com.Rendatix.Ptouch.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIUtil']"
	[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/JNIUtil", DoNotGenerateAcw=true)]
	public sealed class JNIUtil : global::Java.Lang.Object {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Naming", "CA1707", Justification = "This name is intentional to ensure parity between the Java and C# names.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never), global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never), global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never), global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal JNIUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/ptouch/sdk/JNIUtil", typeof (JNIUtil));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIUtil']/constructor[@name='JNIUtil' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe JNIUtil () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the runtime is attaching this object to an existing Java
			// instance; returning here avoids creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance allocates the Java object for the ()V constructor. GetType() is
			// always JNIUtil because the class is sealed.
			global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// SetHandle takes ownership of the local reference. It must run before
			// FinishCreateInstance, which runs the Java constructor on this object and needs the
			// handle in place.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIUtil']/method[@name='JSONArrayDeserialize' and count(parameter)=3 and parameter[1][@type='java.lang.Class<T>'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.HashMap<T, T>']]"
		[Register ("JSONArrayDeserialize", "(Ljava/lang/Class;Ljava/lang/String;Ljava/util/HashMap;)Ljava/util/ArrayList;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] { "T" })]
		public static unsafe global::System.Collections.IList JSONArrayDeserialize (global::Java.Lang.Class elementClazz, string json, global::System.Collections.Generic.IDictionary<string, string> fieldAlias)
		{
			IntPtr native_json = JNIEnv.NewString (json);
			// Produces a local reference to a Java map holding the dictionary's entries; a null
			// dictionary gives zero, which Java receives as null.
			IntPtr native_fieldAlias = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (fieldAlias);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null class is passed as a zero handle, which is Java null; how that is handled
				// is up to the Java method.
				__args [0] = new JniArgumentValue ((elementClazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) elementClazz).Handle);
				__args [1] = new JniArgumentValue (native_json);
				__args [2] = new JniArgumentValue (native_fieldAlias);
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("JSONArrayDeserialize.(Ljava/lang/Class;Ljava/lang/String;Ljava/util/HashMap;)Ljava/util/ArrayList;", __args);
				// Wraps the returned Java list as a non-generic IList whose items are Java objects
				// of whatever types the Java side created. TransferLocalRef gives the list wrapper
				// ownership of the result reference.
				return global::Android.Runtime.JavaList.FromJniHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_json);
				JNIEnv.DeleteLocalRef (native_fieldAlias);
				// KeepAlive stops the wrappers for elementClazz and fieldAlias from being
				// collected, and releasing their Java references, while their raw handles are
				// still in use by the call.
				GC.KeepAlive (elementClazz);
				GC.KeepAlive (fieldAlias);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIUtil']/method[@name='JSONObjectDeserialize' and count(parameter)=3 and parameter[1][@type='java.lang.Class<T>'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.HashMap<T, T>']]"
		[Register ("JSONObjectDeserialize", "(Ljava/lang/Class;Ljava/lang/String;Ljava/util/HashMap;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] { "T" })]
		public static unsafe global::Java.Lang.Object JSONObjectDeserialize (global::Java.Lang.Class clazz, string json, global::System.Collections.Generic.IDictionary<string, string> fieldAlias)
		{
			IntPtr native_json = JNIEnv.NewString (json);
			IntPtr native_fieldAlias = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (fieldAlias);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((clazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [1] = new JniArgumentValue (native_json);
				__args [2] = new JniArgumentValue (native_fieldAlias);
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("JSONObjectDeserialize.(Ljava/lang/Class;Ljava/lang/String;Ljava/util/HashMap;)Ljava/lang/Object;", __args);
				// The result is typed only as Java.Lang.Object, whatever class clazz names, so
				// callers convert it to the concrete type they expect.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_json);
				JNIEnv.DeleteLocalRef (native_fieldAlias);
				// As in JSONArrayDeserialize, this keeps clazz and fieldAlias reachable until the
				// native call has finished with their handles.
				GC.KeepAlive (clazz);
				GC.KeepAlive (fieldAlias);
			}
		}
	}
}
