/*
 * Builds a Java object that holds a template object's name, the value to put into it, and a text
 * encoding taken from the nested Encode Java enum. The public constructor turns both strings into
 * Java strings, creates the Java instance in two steps, binds its handle to this wrapper, and then
 * frees the temporary string references. Encode exposes its ShiftJis constant by reading the Java
 * static field on every access, and such a value is passed as the constructor's third argument.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Sdk.Lmprinter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='TemplateObjectReplacer']"
	/// <summary>テンプレート印刷で置き換えるオブジェクトの名前と値。</summary>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/TemplateObjectReplacer", DoNotGenerateAcw=true)]
	public sealed partial class TemplateObjectReplacer : global::Java.Lang.Object {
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

		internal TemplateObjectReplacer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The outer table serves the constructor. Encode keeps its own table under its nested JNI
		/// name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/TemplateObjectReplacer", typeof (global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='TemplateObjectReplacer']/constructor[@name='TemplateObjectReplacer' and count(parameter)=3]"
		/// <summary>テンプレートのオブジェクト objectName の中身を value に置き換える指定を作る。</summary>
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/TemplateObjectReplacer$Encode;)V", "")]
		public unsafe TemplateObjectReplacer (string? objectName, string? value, global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer.Encode? encode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/rendatix/sdk/lmprinter/TemplateObjectReplacer$Encode;)V";

			// If a handle is already attached, the Java object already exists, so the body is
			// skipped to avoid creating a second Java object for one wrapper.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Each string becomes a JNI local reference that this method owns and must delete.
			IntPtr native_objectName = JNIEnv.NewString (objectName);
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_objectName);
				__args [1] = new JniArgumentValue (native_value);
				// A null encode is passed as a zero handle, which Java receives as null.
				__args [2] = new JniArgumentValue ((encode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encode).Handle);
				// StartCreateInstance makes the Java object for this wrapper's runtime type and
				// returns its reference before construction is complete.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Binding the handle between the two creation steps means the wrapper is already
				// attached to its Java object when FinishCreateInstance runs.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes creation with the same constructor key and arguments that were used to
				// start it.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The Java strings were needed only as call arguments, so their local references
				// are freed whether or not creation succeeded.
				JNIEnv.DeleteLocalRef (native_objectName);
				JNIEnv.DeleteLocalRef (native_value);
				// Keeps encode reachable until the Java call has finished, so its handle stays
				// valid for the whole call.
				global::System.GC.KeepAlive (encode);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='TemplateObjectReplacer']/nested-class[@name='Encode']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/TemplateObjectReplacer$Encode", DoNotGenerateAcw=true)]
		public sealed partial class Encode : global::Java.Lang.Enum {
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

			internal Encode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Keyed by the nested JNI name, so ShiftJis is looked up on the Encode class and not
			/// on TemplateObjectReplacer.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/TemplateObjectReplacer$Encode", typeof (global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer.Encode));

			[Register ("ShiftJis")]
			public static global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer.Encode ShiftJis {
				get {
					const string __id = "ShiftJis.Lcom/rendatix/sdk/lmprinter/TemplateObjectReplacer$Encode;";

					// Each read fetches the Java static field again and wraps it. The ! on the
					// next line asserts that the field is not null.
					JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer.Encode> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
		}
	}
}
