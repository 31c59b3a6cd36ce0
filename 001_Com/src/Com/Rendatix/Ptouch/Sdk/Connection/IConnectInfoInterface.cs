/*
 * Exposes a Java connection interface from the printer SDK to .NET, so managed code can call a
 * Java object that implements it, or implement it itself. Each member is tied to a Java method by
 * its name and JNI signature. The handler named last in each attribute lets Java calls reach a
 * managed implementation.
 */
namespace Com.Rendatix.Ptouch.Sdk.Connection;

/// <summary>
/// The Java type name links this interface to its Java counterpart. The Invoker type named here
/// wraps a Java reference handed to .NET, so that its calls can go through this interface.
/// </summary>
[global::Android.Runtime.Register("com/rendatix/ptouch/sdk/connection/ConnectInfoInterface", "", "Com.Rendatix.Ptouch.Sdk.Connection.IConnectInfoInterfaceInvoker")]
public interface IConnectInfoInterface : global::Android.Runtime.IJavaObject
{
	bool IsAliveSendAsynchronous {
		// Bound to the Java method isAliveSendAsynchronous with signature ()Z: it takes no
		// arguments and returns a Java boolean.
		[global::Android.Runtime.Register ("isAliveSendAsynchronous", "()Z", "GetIsAliveSendAsynchronousHandler:Com.Rendatix.Ptouch.Sdk.Connection.IConnectInfoInterfaceInvoker, FenriLix.Android")] get;
	}

	int ReceivedSize {
		[global::Android.Runtime.Register ("getReceivedSize", "()I", "GetGetReceivedSizeHandler:Com.Rendatix.Ptouch.Sdk.Connection.IConnectInfoInterfaceInvoker, FenriLix.Android")] get;
	}

	[global::Android.Runtime.Register("close", "()Z", "GetCloseHandler:Com.Rendatix.Ptouch.Sdk.Connection.IConnectInfoInterfaceInvoker, FenriLix.Android")]
	bool Close ();

	[global::Android.Runtime.Register("open", "()Z", "GetOpenHandler:Com.Rendatix.Ptouch.Sdk.Connection.IConnectInfoInterfaceInvoker, FenriLix.Android")]
	bool Open ();

	/// <summary>
	/// The signature ([BIIZ)Z means a Java byte array, two ints and a boolean go in, and a boolean
	/// comes out.
	/// </summary>
	[global::Android.Runtime.Register("receive", "([BIIZ)Z", "GetReceive_arrayBIIZHandler:Com.Rendatix.Ptouch.Sdk.Connection.IConnectInfoInterfaceInvoker, FenriLix.Android")]
	bool Receive (byte[] p0, int p1, int p2, bool p3);

	[global::Android.Runtime.Register("send", "([BII)Z", "GetSend_arrayBIIHandler:Com.Rendatix.Ptouch.Sdk.Connection.IConnectInfoInterfaceInvoker, FenriLix.Android")]
	bool Send (byte[] p0, int p1, int p2);

	[global::Android.Runtime.Register("sendAsynchronous", "([BII)Z", "GetSendAsynchronous_arrayBIIHandler:Com.Rendatix.Ptouch.Sdk.Connection.IConnectInfoInterfaceInvoker, FenriLix.Android")]
	bool SendAsynchronous (byte[] p0, int p1, int p2);

	/// <summary>
	/// Both overloads share the Java name sendReceive and are told apart only by their JNI
	/// signatures, each with its own handler. This one takes a string, a byte array and two ints
	/// and returns a boolean.
	/// </summary>
	[global::Android.Runtime.Register("sendReceive", "(Ljava/lang/String;[BII)Z", "GetSendReceive_Ljava_lang_String_arrayBIIHandler:Com.Rendatix.Ptouch.Sdk.Connection.IConnectInfoInterfaceInvoker, FenriLix.Android")]
	bool SendReceive (string p0, byte[] p1, int p2, int p3);

	[global::Android.Runtime.Register("sendReceive", "(Ljava/lang/String;I)Ljava/lang/String;", "GetSendReceive_Ljava_lang_String_IHandler:Com.Rendatix.Ptouch.Sdk.Connection.IConnectInfoInterfaceInvoker, FenriLix.Android")]
	string SendReceive (string p0, int p1);

	/// <summary>
	/// The signature ()V means a Java void method with no arguments.
	/// </summary>
	[global::Android.Runtime.Register("timeout", "()V", "GetTimeoutHandler:Com.Rendatix.Ptouch.Sdk.Connection.IConnectInfoInterfaceInvoker, FenriLix.Android")]
	void Timeout ();
}
