/*
 * Wraps a Java ConnectionObserver object so managed code can call its printer send and receive
 * methods, and so a managed subclass can override them and be called back from Java. Each Java
 * method has a pair of members. A public virtual method packs its arguments into a
 * JniArgumentValue buffer and invokes the Java method by its JNI signature through the shared
 * _members table. A static n_ callback, reached by Java for a managed override, finds the managed
 * peer and calls that virtual method. Byte arrays are copied across in both directions, so writes
 * made by the callee show up in the caller's array.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Rendatix.Ptouch.Sdk.Connection;

namespace Com.Rendatix.Ptouch.Sdk
{
	[Register("com/rendatix/ptouch/sdk/ConnectionObserver", DoNotGenerateAcw = true)]
	public class ConnectionObserver : global::Java.Lang.Object
	{
		/// <summary>
		/// Raw JNI handle of the Java class, read from the same _members table that every call in
		/// this type goes through.
		/// </summary>
		internal static IntPtr class_ref {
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
		/// Wraps an existing Java object handle. The transfer value says whether this peer takes
		/// ownership of the reference or only borrows it.
		/// </summary>
		protected ConnectionObserver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the Java class lookup and the method IDs, keyed by the name-plus-signature
		/// strings used below. It is static, so every instance shares one lookup per method.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/ptouch/sdk/ConnectionObserver", typeof (ConnectionObserver));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='ConnectionObserver']/constructor[@name='ConnectionObserver' and count(parameter)=2 and parameter[1][@type='com.rendatix.ptouch.sdk.connection.ConnectInfoInterface'] and parameter[2][@type='PrinterInfo']]"
		[Register (".ctor", "(Lcom/rendatix/ptouch/sdk/connection/ConnectInfoInterface;Lcom/rendatix/ptouch/sdk/PrinterInfo;)V", "")]
		public unsafe ConnectionObserver (global::Com.Rendatix.Ptouch.Sdk.Connection.IConnectInfoInterface connect, global::Com.Rendatix.Ptouch.Sdk.PrinterInfo info) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the Java side is already constructing this object for a
			// managed subclass, so a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null connect or info is passed to Java as a null reference rather than failing
				// in managed code.
				__args [0] = new JniArgumentValue ((connect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) connect).Handle);
				__args [1] = new JniArgumentValue ((info == null) ? IntPtr.Zero : ((global::Java.Lang.Object) info).Handle);
				// GetType() rather than the base type is passed, so a managed subclass is created
				// as its own Java class and its overrides can be reached from Java.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/ptouch/sdk/connection/ConnectInfoInterface;Lcom/rendatix/ptouch/sdk/PrinterInfo;)V", GetType (), __args);
				// TransferLocalRef makes this peer own the reference: the local reference is
				// turned into one held by the object and the local one is released.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the Java constructor call once the peer handle is set, so callbacks
				// that Java makes during construction can already find this managed object.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/ptouch/sdk/connection/ConnectInfoInterface;Lcom/rendatix/ptouch/sdk/PrinterInfo;)V", this, __args);
			} finally {
				// Only raw handles went into the argument buffer, so both wrappers are kept
				// reachable until the Java constructor has returned.
				GC.KeepAlive (connect);
				GC.KeepAlive (info);
			}
		}

		/// <summary>
		/// Caches the callback delegate. It is built on the first request and reused for every
		/// later registration.
		/// </summary>
		static Delegate cb_isAliveSendAsynchronous;
		/// <summary>
		/// Named in the Register attribute below; the runtime calls it to get the native method it
		/// binds for a managed override of isAliveSendAsynchronous.
		/// </summary>
		static Delegate GetIsAliveSendAsynchronousHandler ()
		{
			if (cb_isAliveSendAsynchronous == null)
				cb_isAliveSendAsynchronous = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAliveSendAsynchronous);
			return cb_isAliveSendAsynchronous;
		}

		static bool n_IsAliveSendAsynchronous (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the Java caller; the lookup returns
			// the managed peer that already exists for that Java object.
			var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.ConnectionObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsAliveSendAsynchronous;
		}

		/// <summary>
		/// Calls Java isAliveSendAsynchronous() with virtual dispatch, so a Java subclass's
		/// implementation runs if the object has one.
		/// </summary>
		public virtual unsafe bool IsAliveSendAsynchronous {
			[Register ("isAliveSendAsynchronous", "()Z", "GetIsAliveSendAsynchronousHandler")]
			get {
				const string __id = "isAliveSendAsynchronous.()Z";
				// No arguments are needed, so null stands in for the argument buffer.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		static Delegate cb_receiveDataToPrinter_IZ;
		static Delegate GetReceiveDataToPrinter_IZHandler ()
		{
			if (cb_receiveDataToPrinter_IZ == null)
				cb_receiveDataToPrinter_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_I) n_ReceiveDataToPrinter_IZ);
			return cb_receiveDataToPrinter_IZ;
		}

		/// <summary>
		/// Java calls this only when a managed subclass overrides ReceiveDataToPrinter; both
		/// primitives arrive already converted and are passed straight through.
		/// </summary>
		static int n_ReceiveDataToPrinter_IZ (IntPtr jnienv, IntPtr native__this, int receive_buff_size, bool isWait)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.ConnectionObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ReceiveDataToPrinter (receive_buff_size, isWait);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='ConnectionObserver']/method[@name='receiveDataToPrinter' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("receiveDataToPrinter", "(IZ)I", "GetReceiveDataToPrinter_IZHandler")]
		public virtual unsafe int ReceiveDataToPrinter (int receive_buff_size, bool isWait)
		{
			// Combined name and JNI signature; _members uses it as the key for the cached method
			// ID.
			const string __id = "receiveDataToPrinter.(IZ)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (receive_buff_size);
			__args [1] = new JniArgumentValue (isWait);
			// Returns Java's int result unchanged; any meaning given to particular values is left
			// to the Java method.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
		}

		static Delegate cb_resetPrinterResultErrorCodeIfCommunicationError;
		static Delegate GetResetPrinterResultErrorCodeIfCommunicationErrorHandler ()
		{
			if (cb_resetPrinterResultErrorCodeIfCommunicationError == null)
				cb_resetPrinterResultErrorCodeIfCommunicationError = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_ResetPrinterResultErrorCodeIfCommunicationError);
			return cb_resetPrinterResultErrorCodeIfCommunicationError;
		}

		static bool n_ResetPrinterResultErrorCodeIfCommunicationError (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.ConnectionObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ResetPrinterResultErrorCodeIfCommunicationError ();
		}

		/// <summary>
		/// Takes no arguments and returns Java's boolean unchanged.
		/// </summary>
		[Register ("resetPrinterResultErrorCodeIfCommunicationError", "()Z", "GetResetPrinterResultErrorCodeIfCommunicationErrorHandler")]
		public virtual unsafe bool ResetPrinterResultErrorCodeIfCommunicationError ()
		{
			const string __id = "resetPrinterResultErrorCodeIfCommunicationError.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		static Delegate cb_sendAsynchronousDataToPrinter_IarrayB;
		static Delegate GetSendAsynchronousDataToPrinter_IarrayBHandler ()
		{
			if (cb_sendAsynchronousDataToPrinter_IarrayB == null)
				cb_sendAsynchronousDataToPrinter_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_SendAsynchronousDataToPrinter_IarrayB);
			return cb_sendAsynchronousDataToPrinter_IarrayB;
		}

		/// <summary>
		/// Receives the Java byte array as a raw reference that still belongs to the Java caller.
		/// </summary>
		static bool n_SendAsynchronousDataToPrinter_IarrayB (IntPtr jnienv, IntPtr native__this, int send_size, IntPtr native_send_data)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.ConnectionObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray makes a managed copy of the Java array, or null when Java passed null.
			var send_data = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_send_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.SendAsynchronousDataToPrinter (send_size, send_data);
			// Writes the override's changes to send_data back into the Java array, so the Java
			// caller sees them; when the array is null there is nothing to copy.
			if (send_data != null)
				JNIEnv.CopyArray (send_data, native_send_data);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='ConnectionObserver']/method[@name='sendAsynchronousDataToPrinter' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("sendAsynchronousDataToPrinter", "(I[B)Z", "GetSendAsynchronousDataToPrinter_IarrayBHandler")]
		public virtual unsafe bool SendAsynchronousDataToPrinter (int send_size, byte[]? send_data)
		{
			const string __id = "sendAsynchronousDataToPrinter.(I[B)Z";
			// Creates a Java copy of the whole managed array. send_size travels as a separate int,
			// so with a 10-byte array and send_size 4 all 10 bytes are copied and Java receives 4.
			IntPtr native_send_data = JNIEnv.NewArray (send_data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (send_size);
				__args [1] = new JniArgumentValue (native_send_data);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// After the call, whatever Java wrote into its copy is copied back into send_data,
				// and then the local reference is freed. Both steps run even if the Java method
				// throws, and both are skipped when send_data is null.
				if (send_data != null) {
					JNIEnv.CopyArray (native_send_data, send_data);
					JNIEnv.DeleteLocalRef (native_send_data);
				}
				// Keeps the managed array reachable until the copy-back is done.
				GC.KeepAlive (send_data);
			}
		}

		static Delegate cb_sendDataReceiveDataToPrinter_IarrayBI;
		static Delegate GetSendDataReceiveDataToPrinter_IarrayBIHandler ()
		{
			if (cb_sendDataReceiveDataToPrinter_IarrayBI == null)
				cb_sendDataReceiveDataToPrinter_IarrayBI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILI_Z) n_SendDataReceiveDataToPrinter_IarrayBI);
			return cb_sendDataReceiveDataToPrinter_IarrayBI;
		}

		/// <summary>
		/// Same copy-in and copy-out as the asynchronous send callback, with receive_size passed
		/// through unchanged.
		/// </summary>
		static bool n_SendDataReceiveDataToPrinter_IarrayBI (IntPtr jnienv, IntPtr native__this, int send_size, IntPtr native_send_data, int receive_size)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.ConnectionObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var send_data = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_send_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.SendDataReceiveDataToPrinter (send_size, send_data, receive_size);
			if (send_data != null)
				JNIEnv.CopyArray (send_data, native_send_data);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='ConnectionObserver']/method[@name='sendDataReceiveDataToPrinter' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='byte[]'] and parameter[3][@type='int']]"
		[Register ("sendDataReceiveDataToPrinter", "(I[BI)Z", "GetSendDataReceiveDataToPrinter_IarrayBIHandler")]
		public virtual unsafe bool SendDataReceiveDataToPrinter (int send_size, byte[]? send_data, int receive_size)
		{
			const string __id = "sendDataReceiveDataToPrinter.(I[BI)Z";
			// Same copy-in and copy-out of send_data as SendAsynchronousDataToPrinter, plus a
			// third int argument.
			IntPtr native_send_data = JNIEnv.NewArray (send_data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (send_size);
				__args [1] = new JniArgumentValue (native_send_data);
				// receive_size is an independent int; nothing here checks it against send_data's
				// length.
				__args [2] = new JniArgumentValue (receive_size);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				if (send_data != null) {
					JNIEnv.CopyArray (native_send_data, send_data);
					JNIEnv.DeleteLocalRef (native_send_data);
				}
				GC.KeepAlive (send_data);
			}
		}

		static Delegate cb_sendDataToPrinter_IarrayB;
		static Delegate GetSendDataToPrinter_IarrayBHandler ()
		{
			if (cb_sendDataToPrinter_IarrayB == null)
				cb_sendDataToPrinter_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_SendDataToPrinter_IarrayB);
			return cb_sendDataToPrinter_IarrayB;
		}

		/// <summary>
		/// Same array round trip as the other byte-array callbacks, so the override's edits reach
		/// the Java caller.
		/// </summary>
		static bool n_SendDataToPrinter_IarrayB (IntPtr jnienv, IntPtr native__this, int send_size, IntPtr native_send_data)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.ConnectionObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var send_data = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_send_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.SendDataToPrinter (send_size, send_data);
			if (send_data != null)
				JNIEnv.CopyArray (send_data, native_send_data);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='ConnectionObserver']/method[@name='sendDataToPrinter' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("sendDataToPrinter", "(I[B)Z", "GetSendDataToPrinter_IarrayBHandler")]
		public virtual unsafe bool SendDataToPrinter (int send_size, byte[]? send_data)
		{
			const string __id = "sendDataToPrinter.(I[B)Z";
			// The Java copy of send_data is copied back and released in the finally block, just as
			// in the other byte-array sends.
			IntPtr native_send_data = JNIEnv.NewArray (send_data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (send_size);
				__args [1] = new JniArgumentValue (native_send_data);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				if (send_data != null) {
					JNIEnv.CopyArray (native_send_data, send_data);
					JNIEnv.DeleteLocalRef (native_send_data);
				}
				GC.KeepAlive (send_data);
			}
		}

		static Delegate cb_sendMessage_I;
		static Delegate GetSendMessage_IHandler ()
		{
			if (cb_sendMessage_I == null)
				cb_sendMessage_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_SendMessage_I);
			return cb_sendMessage_I;
		}

		/// <summary>
		/// The int messageId is passed through without any check on its range.
		/// </summary>
		static bool n_SendMessage_I (IntPtr jnienv, IntPtr native__this, int messageId)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.ConnectionObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SendMessage (messageId);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='ConnectionObserver']/method[@name='sendMessage' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("sendMessage", "(I)Z", "GetSendMessage_IHandler")]
		public virtual unsafe bool SendMessage (int messageId)
		{
			const string __id = "sendMessage.(I)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (messageId);
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		}

		static Delegate cb_sendStringReceiveDataToPrinter_Ljava_lang_String_I;
		static Delegate GetSendStringReceiveDataToPrinter_Ljava_lang_String_IHandler ()
		{
			if (cb_sendStringReceiveDataToPrinter_Ljava_lang_String_I == null)
				cb_sendStringReceiveDataToPrinter_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_Z) n_SendStringReceiveDataToPrinter_Ljava_lang_String_I);
			return cb_sendStringReceiveDataToPrinter_Ljava_lang_String_I;
		}

		static bool n_SendStringReceiveDataToPrinter_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_send_data, int receive_size)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.ConnectionObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the Java string to a managed string; a null Java string arrives as null.
			// Strings are immutable, so unlike the byte-array callbacks nothing is copied back.
			string? send_data = JNIEnv.GetString (native_send_data, JniHandleOwnership.DoNotTransfer);
			return __this.SendStringReceiveDataToPrinter (send_data, receive_size);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='ConnectionObserver']/method[@name='sendStringReceiveDataToPrinter' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("sendStringReceiveDataToPrinter", "(Ljava/lang/String;I)Z", "GetSendStringReceiveDataToPrinter_Ljava_lang_String_IHandler")]
		public virtual unsafe bool SendStringReceiveDataToPrinter (string? send_data, int receive_size)
		{
			const string __id = "sendStringReceiveDataToPrinter.(Ljava/lang/String;I)Z";
			// Creates a local Java string from send_data. The finally block deletes it even if the
			// Java method throws, so repeated calls do not pile up local references.
			IntPtr native_send_data = JNIEnv.NewString (send_data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_send_data);
				__args [1] = new JniArgumentValue (receive_size);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_send_data);
			}
		}

		static Delegate cb_sendStringReceiveStringToPrinter_Ljava_lang_String_;
		static Delegate GetSendStringReceiveStringToPrinter_Ljava_lang_String_Handler ()
		{
			if (cb_sendStringReceiveStringToPrinter_Ljava_lang_String_ == null)
				cb_sendStringReceiveStringToPrinter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SendStringReceiveStringToPrinter_Ljava_lang_String_);
			return cb_sendStringReceiveStringToPrinter_Ljava_lang_String_;
		}

		static bool n_SendStringReceiveStringToPrinter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_send_data)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.ConnectionObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java string is passed to the override as null.
			string? send_data = JNIEnv.GetString (native_send_data, JniHandleOwnership.DoNotTransfer);
			return __this.SendStringReceiveStringToPrinter (send_data);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='ConnectionObserver']/method[@name='sendStringReceiveStringToPrinter' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendStringReceiveStringToPrinter", "(Ljava/lang/String;)Z", "GetSendStringReceiveStringToPrinter_Ljava_lang_String_Handler")]
		public virtual unsafe bool SendStringReceiveStringToPrinter (string? send_data)
		{
			const string __id = "sendStringReceiveStringToPrinter.(Ljava/lang/String;)Z";
			// Converts send_data to a Java string that is deleted in the finally block once the
			// call returns or throws.
			IntPtr native_send_data = JNIEnv.NewString (send_data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_send_data);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_send_data);
			}
		}

		static Delegate cb_sendStringToPrinter_Ljava_lang_String_;
		static Delegate GetSendStringToPrinter_Ljava_lang_String_Handler ()
		{
			if (cb_sendStringToPrinter_Ljava_lang_String_ == null)
				cb_sendStringToPrinter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SendStringToPrinter_Ljava_lang_String_);
			return cb_sendStringToPrinter_Ljava_lang_String_;
		}

		static bool n_SendStringToPrinter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_send_data)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.ConnectionObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java string is passed to the override as null.
			string? send_data = JNIEnv.GetString (native_send_data, JniHandleOwnership.DoNotTransfer);
			return __this.SendStringToPrinter (send_data);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='ConnectionObserver']/method[@name='sendStringToPrinter' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendStringToPrinter", "(Ljava/lang/String;)Z", "GetSendStringToPrinter_Ljava_lang_String_Handler")]
		public virtual unsafe bool SendStringToPrinter (string? send_data)
		{
			const string __id = "sendStringToPrinter.(Ljava/lang/String;)Z";
			// Converts send_data to a Java string that is deleted in the finally block once the
			// call returns or throws.
			IntPtr native_send_data = JNIEnv.NewString (send_data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_send_data);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_send_data);
			}
		}

	}
}
