/*
 * Exposes a Java template-print settings object to .NET through JNI. Each member forwards to a
 * Java method named by its name and JNI signature. Arguments are passed in a stack-allocated
 * JniArgumentValue buffer, and returned Java references are wrapped as managed peers. The shared
 * _members table resolves the Java class and its method IDs. The copy count and printer model are
 * read from Java on every access, since no managed field caches them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
	/// <java-name>com/rendatix/sdk/lmprinter/setting/MWTemplatePrintSettings</java-name>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/MWTemplatePrintSettings", DoNotGenerateAcw=true)]
	public sealed class MWTemplatePrintSettings : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings {
		/// <summary>
		/// Per-type JNI lookup table shared by every member here; methods are looked up by
		/// "name.signature" keys such as "getNumCopies.()I".
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/MWTemplatePrintSettings", typeof (MWTemplatePrintSettings));

		internal static new IntPtr class_ref {
			get {
				// Same Java class handle that ThresholdClass returns, resolved once through
				// _members.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer decides whether this peer takes over
		/// the given reference or leaves it with the caller.
		/// </summary>
		internal MWTemplatePrintSettings (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWTemplatePrintSettings']/constructor[@name='MWTemplatePrintSettings' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.PrinterModel']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", "")]
		public unsafe MWTemplatePrintSettings (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel printerModel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the base constructor bound a Java instance, so
			// creating another one here would leave two Java objects for one peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null model is sent as a null Java reference; whether that is accepted is
				// decided on the Java side.
				__args [0] = new global::Java.Interop.JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				// Order matters here: Start allocates the Java object, SetHandle binds it to this
				// peer and takes over the local reference, and Finish completes construction with
				// the same arguments once this has a handle.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", this, __args);
			} finally {
				// Keeps the managed model reachable until the JNI call has finished using its
				// handle.
				global::System.GC.KeepAlive (printerModel);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWTemplatePrintSettings']/method[@name='getNumCopies' and count(parameter)=0]"
		public unsafe int NumCopies {
			[global::Android.Runtime.Register ("getNumCopies", "()I", "")]
			get {
				const string __id = "getNumCopies.()I";
				try {
					// No arguments are passed (null buffer), and the Java int comes back unchanged
					// as an Int32.
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setNumCopies", "(I)V", "")]
			set {
				const string __id = "setNumCopies.(I)V";
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// The value is passed as a Java int with no managed range check, so any limits
					// on the copy count are enforced only by Java.
					__args [0] = new global::Java.Interop.JniArgumentValue (value);
					_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWTemplatePrintSettings']/method[@name='getPrinterModel' and count(parameter)=0]"
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterModel PrinterModel {
			[global::Android.Runtime.Register ("getPrinterModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "")]
			get {
				const string __id = "getPrinterModel.()Lcom/rendatix/sdk/lmprinter/PrinterModel;";
				try {
					// GetObject takes ownership of the returned local reference and yields the
					// managed peer for it; a null Java result gives null.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='MWTemplatePrintSettings']/method[@name='copyWithPrinterModel' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.PrinterModel']]"
		[global::Android.Runtime.Register ("copyWithPrinterModel", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/MWTemplatePrintSettings;", "")]
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.MWTemplatePrintSettings CopyWithPrinterModel (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel printerModel)
		{
			const string __id = "copyWithPrinterModel.(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/MWTemplatePrintSettings;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				// Invokes the Java method nonvirtually on this instance with the model handle
				// built above.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The Java result is wrapped as its own peer, so callers get a separate settings
				// object and this one is left as it was.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.MWTemplatePrintSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// As in the constructor, keeps printerModel alive until Java has used its handle.
				global::System.GC.KeepAlive (printerModel);
			}
		}

	}
}
