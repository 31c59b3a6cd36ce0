/*
 * Binds the Java class DevSet to a sealed managed wrapper with no members beyond the binding
 * plumbing. Managed code cannot construct one, because the only constructor is internal and wraps
 * a Java handle. The static member table provides the class handle and the managed type that the
 * threshold properties report.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace JP.CO.Rendatix.Adev.Devicefinder.Lib {
	// Metadata.xml XPath class reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/class[@name='DevSet']"
	[global::Android.Runtime.Register ("jp/co/rendatix/adev/devicefinder/lib/DevSet", DoNotGenerateAcw=true)]
	public sealed partial class DevSet : global::Java.Lang.Object {
		/// <summary>
		/// Returns the Java class handle from this type's member table.
		/// </summary>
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
		/// The runtime uses this to adopt a Java DevSet reference under the ownership rule that
		/// transfer gives.
		/// </summary>
		internal DevSet (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Keyed by the JNI class name that the Register attribute also uses, so both must stay the
		/// same.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("jp/co/rendatix/adev/devicefinder/lib/DevSet", typeof (global::JP.CO.Rendatix.Adev.Devicefinder.Lib.DevSet));
	}
}
