/*
 * Wraps the Java enum com/rendatix/ptouch/sdk/PaperKind as a sealed Java.Lang.Enum peer. It
 * declares no constant accessors, so values become C# objects when the runtime wraps a reference
 * through the internal constructor. The static _members table supplies the class handle and
 * managed type to the base.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Ptouch.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PaperKind']"
	[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/PaperKind", DoNotGenerateAcw=true)]
	public sealed partial class PaperKind : global::Java.Lang.Enum {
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
			// Same handle as class_ref. The base uses it together with ThresholdType when it
			// decides how to invoke Java methods.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal PaperKind (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The string must match the Java enum's JNI name exactly, or lookups through this table do
		/// not reach the right class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/PaperKind", typeof (global::Com.Rendatix.Ptouch.Sdk.PaperKind));
	}
}
