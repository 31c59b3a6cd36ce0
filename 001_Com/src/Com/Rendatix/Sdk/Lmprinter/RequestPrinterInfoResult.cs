/*
 * Binds the Java result of a printer information request to a managed type that shows no readable
 * members here beyond the binding plumbing. Instances arrive from Java through the internal handle
 * constructor, and the static member table finds this class by its JNI name.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Sdk.Lmprinter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='RequestPrinterInfoResult']"
	/// <summary>プリンターへの情報要求（requestTemplateInfoList など）の結果。</summary>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/RequestPrinterInfoResult", DoNotGenerateAcw=true)]
	public sealed partial class RequestPrinterInfoResult : global::Java.Lang.Object {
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
		/// The transfer argument decides who owns javaReference. With TransferLocalRef, for
		/// example, the wrapper takes the local reference over and releases it itself.
		/// </summary>
		internal RequestPrinterInfoResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Both class_ref and ThresholdClass read the class handle from this table, so the JNI name
		/// here must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/RequestPrinterInfoResult", typeof (global::Com.Rendatix.Sdk.Lmprinter.RequestPrinterInfoResult));
	}
}
