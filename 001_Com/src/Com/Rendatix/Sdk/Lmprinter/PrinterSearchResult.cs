/*
 * Wraps a Java search-result object so that managed code can read the channels of the printers
 * that were found. Instances come only from Java, through the internal handle constructor, for
 * example as the return value of a Bluetooth search. Every Java access goes through the static
 * peer-member table, which finds methods by their JNI names.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Sdk.Lmprinter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterSearchResult']"
	/// <summary>プリンター検索の結果。</summary>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/PrinterSearchResult", DoNotGenerateAcw=true)]
	public sealed partial class PrinterSearchResult : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class handle from the shared member table, for code in this assembly
		/// that needs the raw Java class.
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
		/// Wraps an existing Java reference. The transfer argument says whether this wrapper takes
		/// over that reference or leaves it with the caller.
		/// </summary>
		internal PrinterSearchResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Keyed by the JNI class name. The class_ref and threshold properties and Channels all
		/// read this one table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterSearchResult", typeof (global::Com.Rendatix.Sdk.Lmprinter.PrinterSearchResult));

		/// <summary>見つかったプリンターのチャンネル。</summary>
		public unsafe global::System.Collections.Generic.IList<global::Com.Rendatix.Sdk.Lmprinter.Channel>? Channels {
			[Register ("getChannels", "()Ljava/util/ArrayList;", "")]
			get {
				const string __id = "getChannels.()Ljava/util/ArrayList;";

				// Calls getChannels on the Java object each time the property is read, so nothing
				// is cached on the managed side and each read shows the list as Java holds it now.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the list wrapper, which
				// then owns its release.
				return global::Android.Runtime.JavaList<global::Com.Rendatix.Sdk.Lmprinter.Channel>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
