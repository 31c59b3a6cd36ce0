/*
 * Wraps a Java template print-settings object so managed code can create one for a printer model,
 * read and change its copy count and peel-label flag, read back its printer model, and get a copy
 * bound to another model. Every member forwards to the Java object over JNI through the shared
 * static _members table, which looks up each method by a "name.signature" string. Nothing is
 * cached on the managed side, so each read goes to Java. The public constructor creates a new Java
 * object; the internal one only wraps an existing Java reference, which is how objects returned
 * from Java come back as this type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting
{
	/// <summary>
	/// <para>TD template print settings class. </para>
	/// </summary>
	/// <remarks>
	///   <para>TD template print settings class. </para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/TDTemplatePrintSettings", DoNotGenerateAcw=true)]
	public sealed class TDTemplatePrintSettings : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings {
		/// <summary>
		/// Exposes the JNI class handle held by _members to other code in this assembly that needs
		/// the Java class itself.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the Java.Lang.Object base this class's member table, so base-class JNI calls on
		/// this instance resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is fixed for consistency.")]
		#pragma warning disable CS1591, CS0108
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and which managed
		/// type this wrapper stands for. Both read the same _members table, so they always agree.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is fixed for consistency.")]
		#pragma warning disable CS1591, CS0108
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is fixed for consistency.")]
		#pragma warning disable CS1591, CS0108
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference without creating a Java object. The runtime uses it
		/// when a Java call returns one of these objects, and transfer says whether this wrapper
		/// takes over releasing the reference.
		/// </summary>
		internal TDTemplatePrintSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The only member table for the class; it binds the JNI class name to this managed type,
		/// and every call below resolves its JNI method through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/TDTemplatePrintSettings", typeof (TDTemplatePrintSettings));

		/// <summary>Constructor.</summary>
		/// <param name="printerModel">`PrinterModel`</param>
		[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", "")]
		public unsafe TDTemplatePrintSettings (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel printerModel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached by the time the body runs, construction stops
			// here instead of creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One-slot argument buffer on the stack, matching the single PrinterModel
				// parameter of the Java constructor; it is valid only inside this method.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null printerModel is sent as a null Java reference (IntPtr.Zero) rather than
				// rejected here; Java decides what happens next.
				__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				// These three steps must stay in order: StartCreateInstance produces the Java
				// object, SetHandle binds this wrapper to it and takes over the local reference,
				// and FinishCreateInstance completes construction against the now-bound instance.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", this, __args);
			} finally {
				// Keeps the managed printerModel reachable until the JNI calls finish, so its Java
				// handle is not released while Java still holds the raw pointer.
				global::System.GC.KeepAlive (printerModel);
			}
		}

		/// <summary>
		/// Copy count held by the Java object; reads and writes go straight to getNumCopies and
		/// setNumCopies, so any range check happens in Java. For example, setting 3 places the int
		/// 3 in the single argument slot for setNumCopies(I)V.
		/// </summary>
		public unsafe int NumCopies {
			[global::Android.Runtime.Register ("getNumCopies", "()I", "")]
			get {
				const string __id = "getNumCopies.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}

			[global::Android.Runtime.Register ("setNumCopies", "(I)V", "")]
			set {
				const string __id = "setNumCopies.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Peel-label flag, forwarded to getPeelLabel and setPeelLabel with the JNI boolean type Z.
		/// These use non-virtual invocation, which runs this Java class's own implementation.
		/// </summary>
		public unsafe bool PeelLabel {
			[global::Android.Runtime.Register ("getPeelLabel", "()Z", "")]
			get {
				const string __id = "getPeelLabel.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}

			[global::Android.Runtime.Register ("setPeelLabel", "(Z)V", "")]
			set {
				const string __id = "setPeelLabel.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// <para>Get PrinterModel field. PrinterModel</para>
		/// </summary>
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? PrinterModel {
			[Register ("getPrinterModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "")]
			get {
				const string __id = "getPrinterModel.()Lcom/rendatix/sdk/lmprinter/PrinterModel;";
				// Java returns a local reference. GetObject wraps it as a PrinterModel, takes
				// ownership with TransferLocalRef, and gives null when Java returns null.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Copies the print settings with a new PrinterModel being set.</para>
		/// </summary>
		/// <param name="printerModel">a parameter of type `PrinterModel`</param>
		/// <returns>a value of type `TDTemplatePrintSettings`</returns>
		/// <java-name>copyWithPrinterModel</java-name>
		[Register ("copyWithPrinterModel", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/TDTemplatePrintSettings;", "")]
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.TDTemplatePrintSettings? CopyWithPrinterModel (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? printerModel)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// As in the constructor, a null printerModel becomes a null Java reference.
				__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copyWithPrinterModel.(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/TDTemplatePrintSettings;", this, __args);
				// The caller gets a TDTemplatePrintSettings bound to whatever Java object
				// copyWithPrinterModel returned, or null; the local reference is released by
				// GetObject.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.TDTemplatePrintSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds printerModel alive until Java has finished with its handle.
				global::System.GC.KeepAlive (printerModel);
			}
		}

	}
}
