using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='RJTemplatePrintSettings']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/RJTemplatePrintSettings", DoNotGenerateAcw=true)]
	public sealed class RJTemplatePrintSettings : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings {
		/// <summary>
		/// JNI binding for the Java class named in the string. Every member below resolves and
		/// calls its Java method through this shared object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/RJTemplatePrintSettings", typeof (RJTemplatePrintSettings));

		internal static IntPtr class_ref {
			get {
				// Returns the same JNI class handle that ThresholdClass returns.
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
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the passed JNI reference.
		/// </summary>
		internal RJTemplatePrintSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", "")]
		public unsafe RJTemplatePrintSettings (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? printerModel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor ran with a zero handle, so a nonzero handle here means a Java
			// peer is already attached, and creating a second Java object must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null printerModel is sent to the Java constructor as a null reference.
				__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				// Creation runs in two phases. StartCreateInstance allocates the Java object, then
				// SetHandle adopts its local reference, and FinishCreateInstance runs the Java
				// constructor. The handle must be set before the finish call because that call
				// receives this wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", this, __args);
			} finally {
				// Keeps the printerModel wrapper reachable until the JNI call has finished using
				// its handle.
				global::System.GC.KeepAlive (printerModel);
			}
		}

		public unsafe int NumCopies {
			[Register ("getNumCopies", "()I", "")]
			get {
				const string __id = "getNumCopies.()I";
				// Abstract dispatch resolves the Java method on the object's runtime class,
				// whereas PeelLabel and CopyWithPrinterModel call this class's Java implementation
				// directly.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				var __rsval = __rm;
				return __rsval;
			}
			[Register ("setNumCopies", "(I)V", "")]
			set {
				const string __id = "setNumCopies.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The managed side passes the int as a Java int without checking its range.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		public unsafe bool PeelLabel {
			[Register ("getPeelLabel", "()Z", "")]
			get {
				const string __id = "getPeelLabel.()Z";
				// Nonvirtual call of the Java getter declared by this class.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				var __rsval = __rm;
				return __rsval;
			}
			[Register ("setPeelLabel", "(Z)V", "")]
			set {
				const string __id = "setPeelLabel.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? PrinterModel {
			[Register ("getPrinterModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "")]
			get {
				const string __id = "getPrinterModel.()Lcom/rendatix/sdk/lmprinter/PrinterModel;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The wrapper takes ownership of the returned local reference; a null Java result
				// gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Calls the Java method with the given model and wraps the RJTemplatePrintSettings it
		/// returns. The managed side does not build the result object.
		/// </summary>
		[Register ("copyWithPrinterModel", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/RJTemplatePrintSettings;", "")]
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.RJTemplatePrintSettings? CopyWithPrinterModel (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? printerModel)
		{
			const string __id = "copyWithPrinterModel.(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/RJTemplatePrintSettings;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null model is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Same ownership rule as the PrinterModel getter: the local reference is released
				// into the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.RJTemplatePrintSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps printerModel alive until the Java call returns, because only its raw
				// handle was passed.
				global::System.GC.KeepAlive (printerModel);
			}
		}
	}
}
