/*
 * Binds a Java class that has a no-argument constructor and one static lookup, which turns a
 * PrinterInfo.Model value into a Java string returned as a C# string. All JNI access goes through
 * one static members table. The constructor creates the Java peer only when no handle is set yet,
 * and the static method keeps its argument alive until the Java call returns.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk {
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1711:Identifiers should not have incorrect suffix", Justification = "Has to match Java member name")]
	[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/PrinterModelSpecImpl", DoNotGenerateAcw=true)]
	public class PrinterModelSpecImpl : global::Java.Lang.Object {

		/// <summary>
		/// Members table for this Java class; the constructor and GetPrintSpecStaticSpec resolve
		/// their JNI members through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterModelSpecImpl", typeof (global::Com.Rendatix.Ptouch.Sdk.PrinterModelSpecImpl));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object from a raw handle without running the Java constructor.
		/// </summary>
		protected PrinterModelSpecImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterModelSpecImpl']/constructor[@name='PrinterModelSpecImpl' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PrinterModelSpecImpl () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java peer exists, so returning here avoids
			// creating a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			try {
				// Passing the runtime type lets a C# subclass get an instance of its own Java
				// class. The handle is set between StartCreateInstance and FinishCreateInstance,
				// so the object is bound before construction finishes.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterModelSpecImpl']/method[@name='getPrintSpecStaticSpec' and count(parameter)=1 and parameter[1][@type='com.rendatix.ptouch.sdk.PrinterInfo.Model']]"
		[Register ("getPrintSpecStaticSpec", "(Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;)Ljava/lang/String;", "")]
		public static unsafe string GetPrintSpecStaticSpec (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model model)
		{
			const string __id = "getPrintSpecStaticSpec.(Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null model is passed to Java as a null reference, not rejected on the C# side.
				__args [0] = new JniArgumentValue ((model == null) ? IntPtr.Zero : ((global::Java.Lang.Object) model).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetString takes over the returned local reference and converts it to a managed
				// string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps model reachable until the Java call has returned, so its handle stays
				// valid while Java uses it.
				global::System.GC.KeepAlive (model);
			}
		}

	}
}
