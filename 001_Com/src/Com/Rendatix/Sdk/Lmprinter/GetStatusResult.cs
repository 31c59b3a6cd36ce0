using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Sdk.Lmprinter {
	/// <summary>This class contains information about the printer status and any error(s) that may have occurred when using the <c>getStatus()</c> method for <c>Driver</c> classes.
	/// 	<para>Errors that occur while retrieving the printer status are returned in <c>GetStatusError</c>. They may not provide you with a complete picture of the printer status. Therefore, you should check the value of <c>PrinterStatus</c>.</para>
	/// 	</summary>
	/// <docSince>1.0.0</docSince>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/GetStatusResult", DoNotGenerateAcw=true)]
	public sealed partial class GetStatusResult : global::Java.Lang.Object {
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

		internal GetStatusResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/GetStatusResult", typeof (global::Com.Rendatix.Sdk.Lmprinter.GetStatusResult));
		
		/// <summary>If an error occurred when attempting to retrieve the printer status, this is the resulting error.</summary>
		/// <docSince>1.0.0</docSince>
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.GetStatusError? Error {
			[Register ("getError", "()Lcom/rendatix/sdk/lmprinter/GetStatusError;", "")]
			get {
				const string __id = "getError.()Lcom/rendatix/sdk/lmprinter/GetStatusError;";

				// The error and the status are read in separate Java calls; a present error does
				// not mean the status is absent.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// A null error comes back as null; compare Code with NoError rather than relying
				// on null alone to mean success.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.GetStatusError> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>The printer status that was retrieved.</summary>
		/// <docSince>1.0.0</docSince>
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus? PrinterStatus {
			[Register ("getPrinterStatus", "()Lcom/rendatix/sdk/lmprinter/PrinterStatus;", "")]
			get {
				const string __id = "getPrinterStatus.()Lcom/rendatix/sdk/lmprinter/PrinterStatus;";

				// The status may still be filled after a failed read, so check it together with
				// Error.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The returned local reference is owned by the new wrapper; a null status gives
				// null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
	}
}
