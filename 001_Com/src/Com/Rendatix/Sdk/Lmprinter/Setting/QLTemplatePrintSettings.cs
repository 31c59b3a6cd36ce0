/*
 * Lets managed code create and use a Java template-print settings object bound to a printer model:
 * read and set the copy count, read the model back, and copy the settings with another model.
 * Every member forwards to the Java peer through the shared _members table, so no setting value is
 * stored on the managed side. The public constructor creates the Java object and attaches its
 * handle before the Java constructor finishes.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/QLTemplatePrintSettings", DoNotGenerateAcw=true)]
	public sealed class QLTemplatePrintSettings : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings {
		/// <summary>
		/// One table per type, resolving the Java class and its methods by the JNI signature
		/// strings used below; every member of this class goes through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/QLTemplatePrintSettings", typeof (QLTemplatePrintSettings));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference.
		/// </summary>
		internal QLTemplatePrintSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='QLTemplatePrintSettings']/constructor[@name='QLTemplatePrintSettings' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.PrinterModel']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", "")]
		public unsafe QLTemplatePrintSettings (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? printerModel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when the object already has a Java peer, so no second Java instance is
			// created for it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One argument slot on the stack; a null model is passed as a null Java reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				// Allocates the Java object for this runtime type; the handle must be set on this
				// wrapper before FinishCreateInstance runs the Java constructor against it.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", this, __args);
			} finally {
				// Keeps the managed model wrapper reachable until the Java call returns, so its
				// handle stays valid during the call.
				global::System.GC.KeepAlive (printerModel);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='QLTemplatePrintSettings']/method[@name='getNumCopies' and count(parameter)=0]"
		public unsafe int NumCopies {
			[global::Android.Runtime.Register ("getNumCopies", "()I", "")]
			get {
				const string __id = "getNumCopies.()I";
				// No arguments, so null is passed instead of an argument array; the Java getter's
				// int comes back unchanged.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
			[global::Android.Runtime.Register ("setNumCopies", "(I)V", "")]
			set {
				const string __id = "setNumCopies.(I)V";
				// The value goes to Java as the single int argument with no range check here, so
				// any limit is up to the Java setter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='QLTemplatePrintSettings']/method[@name='getPrinterModel' and count(parameter)=0]"
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterModel PrinterModel {
			[global::Android.Runtime.Register ("getPrinterModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "")]
			get {
				const string __id = "getPrinterModel.()Lcom/rendatix/sdk/lmprinter/PrinterModel;";
				// Wraps the returned Java reference as a managed PrinterModel, and the wrapper
				// takes ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='QLTemplatePrintSettings']/method[@name='copyWithPrinterModel' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.PrinterModel']]"
		[global::Android.Runtime.Register ("copyWithPrinterModel", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/QLTemplatePrintSettings;", "")]
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.QLTemplatePrintSettings CopyWithPrinterModel (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? printerModel)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				// Calls the Java method declared on this class directly rather than through
				// virtual lookup, passing the new model or a null reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copyWithPrinterModel.(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/QLTemplatePrintSettings;", this, __args);
				// The returned Java object is wrapped as a QLTemplatePrintSettings that owns the
				// local reference from the call.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.QLTemplatePrintSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds the model wrapper alive through the Java call, the same way the
				// constructor does.
				global::System.GC.KeepAlive (printerModel);
			}
		}

	}
}
#pragma warning restore 1591
