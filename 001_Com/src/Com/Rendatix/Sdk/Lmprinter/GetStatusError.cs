/*
 * Wraps the Java object that reports the outcome of a printer status query, and forwards each
 * property to that object through JNI. The outer class and its nested ErrorCode enum each keep a
 * static _members table, which resolves the Java members named by the "name.signature" id strings.
 * Code returns an ErrorCode wrapper, and its ID exposes the integer held on the Java side.
 * ErrorRecoverySuggestion and ErrorUserInfo convert a Java string and a Java map into C# values.
 * Because the only constructor is internal, instances appear only when Java hands one back.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Sdk.Lmprinter {
	/// <summary>This class contains information about the error that occured while using the <c>getStatus()</c> method for <c>Driver</c> classes.
	/// 	<para>If the <c>code</c> is equal to <c>NoError</c>, the method successfully retrieved the printer's status.
	///  New status and error codes may be added at a later date. Therefore, a default statement must be included at the end of any switch statement that's being checked.
	/// 	</para></summary>
	/// <docSince>1.0.0</docSince>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/GetStatusError", DoNotGenerateAcw=true)]
	public sealed partial class GetStatusError : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Lmprinter.IError {
		/// <summary>
		/// JNI handle of the Java GetStatusError class, read from the static member table without
		/// needing an instance.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the Java.Lang.Object base resolve members of this instance through the shared
		/// GetStatusError table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle the base class uses when choosing how to invoke Java methods; it matches
		/// class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass, taken from the same table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Called by the runtime to wrap an existing Java reference, for example one returned from
		/// a status query.
		/// </summary>
		internal GetStatusError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		
		/// <summary>
		/// Binds the Java class name to this type; Code, ErrorRecoverySuggestion and ErrorUserInfo
		/// all resolve their Java getters through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/GetStatusError", typeof (global::Com.Rendatix.Sdk.Lmprinter.GetStatusError));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='GetStatusError']/nested-class[@name='ErrorCode']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/GetStatusError$ErrorCode", DoNotGenerateAcw=true)]
		public sealed partial class ErrorCode : global::Java.Lang.Enum {

			/// <summary>
			/// ErrorCode has its own member table bound to the nested Java enum
			/// GetStatusError$ErrorCode.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/GetStatusError$ErrorCode", typeof (global::Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode));
			/// <summary>
			/// JNI handle of the nested enum class, separate from the outer class handle.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the base class at ErrorCode's member table for lookups on this instance.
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
			/// Only the runtime creates ErrorCode wrappers, for instance when Code returns the Java
			/// constant.
			/// </summary>
			internal ErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='GetStatusError']/nested-class[@name='ErrorCode']/field[@name='NoError']"
			[Register ("NoError")]
			public static global::Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode NoError {
				// Each read fetches the Java static field again and wraps it; the null-forgiving
				// operator asserts that the constant is set.
				get {
					const string __id = "NoError.Lcom/rendatix/sdk/lmprinter/GetStatusError$ErrorCode;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='GetStatusError']/nested-class[@name='ErrorCode']/field[@name='PrinterNotFound']"
			[Register ("PrinterNotFound")]
			public static global::Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode PrinterNotFound {
				// Same static-field read as NoError, for the PrinterNotFound constant.
				get {
					const string __id = "PrinterNotFound.Lcom/rendatix/sdk/lmprinter/GetStatusError$ErrorCode;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='GetStatusError']/nested-class[@name='ErrorCode']/field[@name='Timeout']"
			[Register ("Timeout")]
			public static global::Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode Timeout {
				// Same static-field read, for the Timeout constant.
				get {
					const string __id = "Timeout.Lcom/rendatix/sdk/lmprinter/GetStatusError$ErrorCode;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			
			/// <summary>
			/// Integer id that the Java enum exposes through getID.
			/// </summary>
			public unsafe int ID {
				[Register ("getID", "()I", "")]
				get {
					const string __id = "getID.()I";

					// A primitive JNI int call, so there is no reference to wrap or release.
					var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
					return __rm;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='GetStatusError']/nested-class[@name='ErrorCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/GetStatusError$ErrorCode;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode? ValueOf (string? name)
			{
				// Converts the name to a JNI string and calls the Java valueOf. For example,
				// "Timeout" gives the Timeout constant, and a name matching no constant makes the
				// Java call throw.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/GetStatusError$ErrorCode;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the name's local reference on every path, including when valueOf
					// throws.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='GetStatusError']/nested-class[@name='ErrorCode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/sdk/lmprinter/GetStatusError$ErrorCode;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode?[]? Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/lmprinter/GetStatusError$ErrorCode;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Converts the Java array of error codes into a managed array, in declaration
					// order as Java's values() returns it.
					return (global::Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode));
				} finally {
				}
			}

		}
		
		/// <summary>The error code.</summary>
		/// <docSince>1.0.0</docSince>
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode? Code {
			[Register ("getCode", "()Lcom/rendatix/sdk/lmprinter/GetStatusError$ErrorCode;", "")]
			get {
				const string __id = "getCode.()Lcom/rendatix/sdk/lmprinter/GetStatusError$ErrorCode;";

				// Calls the Java getter on this object and wraps the returned enum constant,
				// taking its local reference; a null result gives null.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.GetStatusError.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>A localized message containing suggestions on how to recover from the error.
		///  If there are no suggestions, the value of this parameter may be empty.
		/// 	</summary>
		public unsafe string? ErrorRecoverySuggestion {
			[Register ("getErrorRecoverySuggestion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getErrorRecoverySuggestion.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Converts the returned Java string to a C# string and takes the local reference;
				// a null Java string gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>Contains specific info about the error.
		/// 	<para>Currently, the <c>userInfo</c> dictionary may contain 1 or more of the following keys:
		///  	<list type="bullet">
		/// 				<item>
		/// 					<term>'localizedDescription'</term>
		/// 					<description>A description of the error.</description>
		/// 				</item>
		/// 				<item>
		/// 					<term>'localizedFailureReason'</term>
		/// 					<description></description>
		/// 				</item>
		/// 			</list>
		/// 		</para></summary>
		/// <docSince>1.0.0</docSince>
		public unsafe global::System.Collections.Generic.IDictionary<global::Java.Lang.Object, global::Java.Lang.Object>? ErrorUserInfo {
			[Register ("getErrorUserInfo", "()Ljava/util/Map;", "")]
			get {
				const string __id = "getErrorUserInfo.()Ljava/util/Map;";

				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the returned java.util.Map as an IDictionary. Keys and values stay typed
				// as Java.Lang.Object, so callers convert any values they read themselves.
				return global::Android.Runtime.JavaDictionary<global::Java.Lang.Object,global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
	}
}
