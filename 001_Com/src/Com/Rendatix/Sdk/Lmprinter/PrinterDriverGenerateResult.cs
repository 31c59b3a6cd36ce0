/*
 * Binds the Java class com/rendatix/sdk/lmprinter/PrinterDriverGenerateResult and exposes its
 * getDriver getter as the Driver property. Reading Driver invokes the Java method through the
 * shared member table and wraps the returned object as a PrinterDriver peer. The other members are
 * the standard peer plumbing: static table, class handle, managed type and an internal wrapping
 * constructor.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Sdk.Lmprinter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterDriverGenerateResult']"
	/// <summary>PrinterDriverGenerator.OpenChannel の結果。</summary>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/PrinterDriverGenerateResult", DoNotGenerateAcw=true)]
	public sealed partial class PrinterDriverGenerateResult : global::Java.Lang.Object {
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
		/// Reached from the runtime when a result object comes back from Java; transfer says
		/// whether the wrapper owns the reference.
		/// </summary>
		internal PrinterDriverGenerateResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterDriverGenerateResult", typeof (global::Com.Rendatix.Sdk.Lmprinter.PrinterDriverGenerateResult));

		/// <summary>開いたチャンネルのドライバー。開けなかったときは null。</summary>
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver? Driver {
			[Register ("getDriver", "()Lcom/rendatix/sdk/lmprinter/PrinterDriver;", "")]
			get {
				// Signature ()L...PrinterDriver; means getDriver takes no arguments and returns a
				// PrinterDriver object.
				const string __id = "getDriver.()Lcom/rendatix/sdk/lmprinter/PrinterDriver;";

				// Each read of Driver makes a new JNI call, so keep the value in a local when it
				// is used repeatedly.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// GetObject takes over the local reference. The declared nullable type means
				// callers must check Driver before using it.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriver> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
