/*
 * Wraps the Java class com/rendatix/ptouch/sdk/LabelInfo as a sealed C# peer. It declares none of
 * the Java class's methods or fields, just the plumbing every Java.Lang.Object binding needs: a
 * static member table, its class handle, and a constructor for references the runtime already
 * holds.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Ptouch.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='LabelInfo']"
	[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/LabelInfo", DoNotGenerateAcw=true)]
	public sealed partial class LabelInfo : global::Java.Lang.Object {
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
		/// Internal, so code outside this assembly cannot create a LabelInfo directly. The runtime
		/// calls it to wrap a reference returned from Java, and transfer decides who releases that
		/// reference.
		/// </summary>
		internal LabelInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared by all instances, and built from the JNI class name with slashes.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/LabelInfo", typeof (global::Com.Rendatix.Ptouch.Sdk.LabelInfo));
	}
}
