/*
 * Bridges the Java listener interface com/rendatix/ptouch/sdk/NetworkDiscoveryListener to .NET in
 * both directions. INetworkDiscoveryListenerInvoker wraps an existing Java listener object, so
 * managed code can call its onPrinterFound through JNI using a cached class reference and method
 * ID. The static n_OnPrinterFound callback handles the other direction: it turns a Java call into
 * a call on the managed listener. INetworkDiscoveryListenerImplementor creates a Java peer whose
 * onPrinterFound raises a plain EventHandler, wrapping the printer in NetworkDiscoveryEventArgs.
 */
using System;
using Android.Runtime;

namespace Com.Rendatix.Ptouch.Sdk {
	[global::Android.Runtime.RegisterAttribute ("com/rendatix/ptouch/sdk/NetworkDiscoveryListener", DoNotGenerateAcw=true)]
	internal class INetworkDiscoveryListenerInvoker : global::Java.Lang.Object, global::Com.Rendatix.Ptouch.Sdk.INetworkDiscoveryListener {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/ptouch/sdk/NetworkDiscoveryListener", typeof (INetworkDiscoveryListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped object. It is created in the
		/// constructor and released in Dispose, and the onPrinterFound method ID is looked up
		/// against it.
		/// </summary>
		IntPtr class_ref;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static INetworkDiscoveryListener? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.INetworkDiscoveryListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle whose Java type does not implement the
		/// listener throws InvalidCastException before the wrapper takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle),
						"com.rendatix.ptouch.sdk.NetworkDiscoveryListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after the delete means a second Dispose does not delete the same
			// global reference twice.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public INetworkDiscoveryListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which dies with the current JNI frame. It
			// is promoted to a global one so later calls can use it, and the local one is freed so
			// local references do not pile up.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onPrinterFound_Lcom_rendatix_ptouch_sdk_NetPrinter_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the marshalling delegate on the first call and stores it in the static field.
		/// Later calls return the same delegate, and the field keeps it reachable.
		/// </summary>
		static Delegate GetOnPrinterFound_Lcom_rendatix_ptouch_sdk_NetPrinter_Handler ()
		{
			if (cb_onPrinterFound_Lcom_rendatix_ptouch_sdk_NetPrinter_ == null)
				cb_onPrinterFound_Lcom_rendatix_ptouch_sdk_NetPrinter_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPrinterFound_Lcom_rendatix_ptouch_sdk_NetPrinter_);
			return cb_onPrinterFound_Lcom_rendatix_ptouch_sdk_NetPrinter_;
		}

		/// <summary>
		/// Entry point that Java calls into. DoNotTransfer leaves both handles owned by the Java
		/// caller, and the ! only silences the nullable warning, so a null printer from Java is
		/// passed on as null.
		/// </summary>
		static void n_OnPrinterFound_Lcom_rendatix_ptouch_sdk_NetPrinter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rendatix.Ptouch.Sdk.INetworkDiscoveryListener __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.INetworkDiscoveryListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Ptouch.Sdk.NetPrinter? p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.NetPrinter> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnPrinterFound (p0!);
		}
#pragma warning restore 0169

		IntPtr id_onPrinterFound_Lcom_rendatix_ptouch_sdk_NetPrinter_;
		public unsafe void OnPrinterFound (global::Com.Rendatix.Ptouch.Sdk.NetPrinter? p0)
		{
			// The method ID is resolved once per instance on the first call and reused afterwards.
			if (id_onPrinterFound_Lcom_rendatix_ptouch_sdk_NetPrinter_ == IntPtr.Zero)
				id_onPrinterFound_Lcom_rendatix_ptouch_sdk_NetPrinter_ = JNIEnv.GetMethodID (class_ref, "onPrinterFound", "(Lcom/rendatix/ptouch/sdk/NetPrinter;)V");
			// One stack-allocated JValue holds the single object argument for CallVoidMethod.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onPrinterFound_Lcom_rendatix_ptouch_sdk_NetPrinter_, __args);
		}
	}

	public class NetworkDiscoveryEventArgs : global::System.EventArgs {
		private global::Com.Rendatix.Ptouch.Sdk.NetPrinter p0;
	
		public NetworkDiscoveryEventArgs (global::Com.Rendatix.Ptouch.Sdk.NetPrinter p0)
		{
			this.p0 = p0;
		}
	
		public global::Com.Rendatix.Ptouch.Sdk.NetPrinter P0 { get { return p0; } }
	}
	
	[global::Android.Runtime.RegisterAttribute ("mono/com/rendatix/ptouch/sdk/NetworkDiscoveryListenerImplementor")]
	internal sealed class INetworkDiscoveryListenerImplementor : global::Java.Lang.Object, global::Com.Rendatix.Ptouch.Sdk.INetworkDiscoveryListener {
		/// <summary>
		/// Object passed to the constructor and later given to Handler as the event sender.
		/// </summary>
		object sender;
	
		public global::System.EventHandler<global::Com.Rendatix.Ptouch.Sdk.NetworkDiscoveryEventArgs> Handler;
	
		/// <summary>
		/// The base call starts with no handle. If one is already attached when the body runs, it
		/// returns at once; otherwise it creates the Java peer through its no-argument constructor.
		/// </summary>
		public unsafe INetworkDiscoveryListenerImplementor (object sender)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;
			var __id = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
			JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
			this.sender = sender;
		}

		public void OnPrinterFound (global::Com.Rendatix.Ptouch.Sdk.NetPrinter? p0)
		{
			// Copying the field to a local makes the null check and the invocation use the same
			// delegate, even if Handler is reassigned in between.
			var handler = Handler;
			if (handler != null)
				handler (sender, new global::Com.Rendatix.Ptouch.Sdk.NetworkDiscoveryEventArgs (p0!));
		}
		/// <summary>
		/// Reports true when no handler is attached to the implementor.
		/// </summary>
		internal static bool __IsEmpty (global::Com.Rendatix.Ptouch.Sdk.INetworkDiscoveryListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
