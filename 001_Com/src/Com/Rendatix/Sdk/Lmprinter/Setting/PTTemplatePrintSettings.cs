/*
 * Wraps a Java template print settings class so .NET code can create, copy and read it through
 * JNI. A single static peer-members table caches the Java class and method lookups, and each
 * constructor, property and method call goes through it. Creating an instance builds the Java
 * object first, stores its handle in this wrapper, then finishes initialization. Results coming
 * back from Java are mapped to managed wrappers that take ownership of the returned local
 * reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTTemplatePrintSettings']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PTTemplatePrintSettings", DoNotGenerateAcw=true)]
	public sealed class PTTemplatePrintSettings : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings {
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTTemplatePrintSettings']/constructor[@name='PTTemplatePrintSettings' and count(parameter)=1 and parameter[1][@type='PrinterModel']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", "")]
		public unsafe PTTemplatePrintSettings (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? printerModel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a peer handle is already set, the wrapper already has its Java object, so no
			// second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One argument slot for the constructor signature; a null model is passed to Java
				// as a null reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				// The Java object is allocated first, and its handle must be stored by SetHandle
				// before FinishCreateInstance runs the Java constructor against this wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", this, __args);
			} finally {
				// Only the raw handle of printerModel was passed, so the managed wrapper is kept
				// reachable until the JNI call ends; otherwise it could be collected and its
				// handle released mid-call.
				GC.KeepAlive (printerModel);
			}
		}

		/// <summary>
		/// Shared by every instance, this binds the JNI class name to this managed type and caches
		/// the method IDs that each call below looks up by its signature string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PTTemplatePrintSettings", typeof (PTTemplatePrintSettings));
		internal static new IntPtr class_ref {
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
		/// Used by the runtime to wrap an existing Java object; transfer decides whether this
		/// wrapper takes over the given reference.
		/// </summary>
		internal PTTemplatePrintSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTTemplatePrintSettings']/method[@name='copyWithPrinterModel' and count(parameter)=1 and parameter[1][@type='PrinterModel']]"
		[global::Android.Runtime.Register ("copyWithPrinterModel", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/PTTemplatePrintSettings;", "")]
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PTTemplatePrintSettings? CopyWithPrinterModel (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? printerModel)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null-to-zero handle mapping as the constructor.
				__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				// The class is sealed, so the Java method is invoked non-virtually on this exact
				// class.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copyWithPrinterModel.(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/PTTemplatePrintSettings;", this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper; a null
				// result from Java comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTTemplatePrintSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (printerModel);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTTemplatePrintSettings']/method[@name='getNumCopies' and count(parameter)=0]"
		public unsafe int NumCopies {
			[global::Android.Runtime.Register ("getNumCopies", "()I", "")]
			get {
				const string __id = "getNumCopies.()I";
				
				// Dispatched through the Java object's own method table, so Java's getter decides
				// the value.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
			[global::Android.Runtime.Register ("setNumCopies", "(I)V", "")]
			set {
				const string __id = "setNumCopies.(I)V";
				
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is passed unchanged; any range rule on the copy count is left to the
				// Java setter.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTTemplatePrintSettings']/method[@name='getPrinterModel' and count(parameter)=0]"
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterModel PrinterModel {
			[global::Android.Runtime.Register ("getPrinterModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "")]
			get {
				const string __id = "getPrinterModel.()Lcom/rendatix/sdk/lmprinter/PrinterModel;";
				
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The returned reference is wrapped the same way as in CopyWithPrinterModel, and
				// the nullable warning is suppressed here.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

	}
}
