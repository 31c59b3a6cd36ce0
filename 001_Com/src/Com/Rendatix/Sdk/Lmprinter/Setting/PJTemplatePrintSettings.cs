/*
 * Binds a Java print-settings class into .NET so managed code can create it from a printer model,
 * read and set its copy count, read its model, and copy it with another model. Every member routes
 * through the shared static `_members` table. That table finds the Java class by its JNI name and
 * dispatches each call by a name-and-signature string. Arguments travel as stack-allocated JNI
 * values, and object arguments are kept alive until the call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting;

[global::Android.Runtime.Register("com/rendatix/sdk/lmprinter/setting/PJTemplatePrintSettings", DoNotGenerateAcw = true)]
public sealed class PJTemplatePrintSettings : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings, global::Java.Interop.IJavaPeerable {
	/// <summary>
	/// Gives the raw JNI class handle from the shared member table; `new` hides the base member of
	/// the same name.
	/// </summary>
	internal static new IntPtr class_ref {
		get => _members.JniPeerType.PeerReference.Handle;
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get => _members.JniPeerType.PeerReference.Handle;
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get => _members.ManagedPeerType;
	}

	/// <summary>
	/// The JNI class name here matches the class's Register attribute, and every signature string
	/// below is resolved against this class.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PJTemplatePrintSettings", typeof (PJTemplatePrintSettings));

	/// <summary>
	/// Used when the runtime wraps a Java object that already exists; `transfer` says whether this
	/// wrapper takes ownership of that reference.
	/// </summary>
	internal PJTemplatePrintSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PJTemplatePrintSettings']/constructor[@name='PJTemplatePrintSettings' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.PrinterModel']]"
	[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", "")]
	public unsafe PJTemplatePrintSettings (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel printerModel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// The base call passed IntPtr.Zero, so a non-zero handle means a Java object is already
		// attached; returning early avoids creating a second one.
		if (Handle != IntPtr.Zero)
			return;

		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null model becomes a null JNI reference instead of throwing on the managed side.
			__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
			// Creation is split into start and finish so that SetHandle can bind the new local
			// reference to this wrapper, taking ownership of it, between the two steps.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", this, __args);
		} finally {
			// Keeps the model wrapper from being collected, which would release its Java handle,
			// while JNI still uses that raw handle.
			global::System.GC.KeepAlive (printerModel);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PJTemplatePrintSettings']/method[@name='getNumCopies' and count(parameter)=0]"
	public unsafe int NumCopies {
		[global::Android.Runtime.Register ("getNumCopies", "()I", "")]
		get {
			const string __id = "getNumCopies.()I";
			// Dispatched virtually to Java's getNumCopies, so an override on the Java side is
			// honored.
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
		}
		[global::Android.Runtime.Register ("setNumCopies", "(I)V", "")]
		set {
			const string __id = "setNumCopies.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The value is passed unchanged, so zero or a negative count reaches Java with no
			// managed range check.
			__args [0] = new JniArgumentValue (value);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PJTemplatePrintSettings']/method[@name='getPrinterModel' and count(parameter)=0]"
	public unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterModel PrinterModel {
		[global::Android.Runtime.Register ("getPrinterModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "")]
		get {
			const string __id = "getPrinterModel.()Lcom/rendatix/sdk/lmprinter/PrinterModel;";
			// Wraps the returned local reference and takes ownership of it; the `!` only silences
			// the nullable warning, so a null from Java still yields null.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PJTemplatePrintSettings']/method[@name='copyWithPrinterModel' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.PrinterModel']]"
	[Register ("copyWithPrinterModel", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/PJTemplatePrintSettings;", "")]
	public unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PJTemplatePrintSettings CopyWithPrinterModel (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel printerModel)
	{
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
			var __id = "copyWithPrinterModel.(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/PJTemplatePrintSettings;";
			// The nonvirtual call runs this class's own copyWithPrinterModel implementation
			// directly.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			// Returns a new wrapper for whatever object Java hands back, not this instance.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PJTemplatePrintSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			global::System.GC.KeepAlive (printerModel);
		}
	}

}
