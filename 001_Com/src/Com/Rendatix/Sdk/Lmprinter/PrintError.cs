/*
 * Binds the Java class com/rendatix/sdk/lmprinter/PrintError and its nested Java enum ErrorCode.
 * Reading Code calls the Java getter getCode through the instance's member table and wraps the
 * returned enum reference. The ErrorCode static properties read Java enum constants by field name,
 * so callers can compare a Code against them. Both types carry the usual peer plumbing: a static
 * XAPeerMembers table, class handle and managed type for the base, and an internal wrapping
 * constructor.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Sdk.Lmprinter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrintError']"
	/// <summary>印刷（printTemplate など）の結果のエラー情報。</summary>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/PrintError", DoNotGenerateAcw=true)]
	public sealed partial class PrintError : global::Java.Lang.Object {
		internal new static IntPtr class_ref {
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
		/// The runtime uses this to wrap a PrintError handed to C#; transfer says who releases the
		/// reference.
		/// </summary>
		internal PrintError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrintError", typeof (global::Com.Rendatix.Sdk.Lmprinter.PrintError));

		/// <summary>印刷の結果。NoError なら印刷できた。</summary>
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.PrintError.ErrorCode? Code {
			[Register ("getCode", "()Lcom/rendatix/sdk/lmprinter/PrintError$ErrorCode;", "")]
			get {
				// The id is the Java method name, a dot, then its JNI signature. Here () means no
				// parameters and the L...ErrorCode; part means it returns that nested enum.
				// Changing either half breaks the lookup.
				const string __id = "getCode.()Lcom/rendatix/sdk/lmprinter/PrintError$ErrorCode;";

				// Dispatches on the Java object's actual class. The null argument list matches the
				// empty parameter list in the signature, and the call returns a JNI local
				// reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef hands that local reference to GetObject, which takes over
				// releasing it. The declared type is nullable, so callers should check Code for
				// null before comparing it with an ErrorCode constant.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrintError']/nested-class[@name='ErrorCode']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/PrintError$ErrorCode", DoNotGenerateAcw=true)]
		public sealed partial class ErrorCode : global::Java.Lang.Enum {
			internal new static IntPtr class_ref {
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
			/// Wraps a reference to one ErrorCode value, for example the result of getCode above.
			/// </summary>
			internal ErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The $ marks ErrorCode as nested in PrintError in JNI naming; the string must keep
			/// it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrintError$ErrorCode", typeof (global::Com.Rendatix.Sdk.Lmprinter.PrintError.ErrorCode));

			/// <summary>
			/// The Register name equals the Java field name, and the getter builds its field id
			/// from the same name.
			/// </summary>
			[Register ("NoError")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrintError.ErrorCode NoError {
				get {
					// A field id is the field name, a dot, then the field's type descriptor. Here
					// the constant is typed as the enum itself.
					const string __id = "NoError.Lcom/rendatix/sdk/lmprinter/PrintError$ErrorCode;";

					// Reads the static field every time the property is accessed; this class
					// caches nothing.
					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					// The ! only silences the nullable warning and adds no runtime check.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError.ErrorCode> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("PrinterStatusErrorCoverOpen")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrintError.ErrorCode PrinterStatusErrorCoverOpen {
				get {
					// Same pattern with field name PrinterStatusErrorCoverOpen; the Register name,
					// property name and id must stay in step.
					const string __id = "PrinterStatusErrorCoverOpen.Lcom/rendatix/sdk/lmprinter/PrintError$ErrorCode;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError.ErrorCode> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("PrinterStatusErrorPaperEmpty")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrintError.ErrorCode PrinterStatusErrorPaperEmpty {
				get {
					// As above, but reading the PrinterStatusErrorPaperEmpty field; each constant
					// costs one JNI field read per access.
					const string __id = "PrinterStatusErrorPaperEmpty.Lcom/rendatix/sdk/lmprinter/PrintError$ErrorCode;";

					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrintError.ErrorCode> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
		}
	}
}
