/*
 * Searches for paired Bluetooth printers by calling a static Java method and wraps the Java result
 * as a PrinterSearchResult. The class has no public constructor, so the static method is its entry
 * point. That method puts the Android context into a one-slot JNI argument array, invokes the Java
 * method through the cached static-method table, and keeps the context alive until the call
 * returns.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Sdk.Lmprinter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterSearcher']"
	/// <summary>プリンターを探す。</summary>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/PrinterSearcher", DoNotGenerateAcw=true)]
	public sealed partial class PrinterSearcher : global::Java.Lang.Object {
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
		/// The runtime calls this to wrap a Java PrinterSearcher handle. Because it is not public,
		/// managed code cannot create instances itself.
		/// </summary>
		internal PrinterSearcher (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterSearcher", typeof (global::Com.Rendatix.Sdk.Lmprinter.PrinterSearcher));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterSearcher']/method[@name='startBluetoothSearch' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		/// <summary>ペアリング済みの Bluetooth プリンターを探す。</summary>
		[Register ("startBluetoothSearch", "(Landroid/content/Context;)Lcom/rendatix/sdk/lmprinter/PrinterSearchResult;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterSearchResult? StartBluetoothSearch (global::Android.Content.Context? context)
		{
			// The key joins the Java method name with its JNI signature. Both must match the Java
			// class, or the method lookup fails.
			const string __id = "startBluetoothSearch.(Landroid/content/Context;)Lcom/rendatix/sdk/lmprinter/PrinterSearchResult;";
			try {
				// Stack memory is enough because the argument array is needed only for the length
				// of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject wraps the returned reference as a PrinterSearchResult and, with
				// TransferLocalRef, takes over the release of that local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterSearchResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed context wrapper reachable until after the call, so garbage
				// collection cannot release its Java handle while Java is still using it.
				global::System.GC.KeepAlive (context);
			}
		}
	}
}
