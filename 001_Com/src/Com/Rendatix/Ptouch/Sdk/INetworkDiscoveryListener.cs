/*
 * Binds a Java callback interface with a single method, onPrinterFound, which receives a
 * NetPrinter. A managed implementation is reached through the handler in the Invoker when Java
 * calls back.
 */
namespace Com.Rendatix.Ptouch.Sdk;

[global::Android.Runtime.Register("com/rendatix/ptouch/sdk/NetworkDiscoveryListener", "", "Com.Rendatix.Ptouch.Sdk.INetworkDiscoveryListenerInvoker")]
public interface INetworkDiscoveryListener : global::Android.Runtime.IJavaObject
{

	[global::Android.Runtime.Register("onPrinterFound", "(Lcom/rendatix/ptouch/sdk/NetPrinter;)V", "GetOnPrinterFound_Lcom_rendatix_ptouch_sdk_NetPrinter_Handler:Com.Rendatix.Ptouch.Sdk.INetworkDiscoveryListenerInvoker, FenriLix.Android")]
	void OnPrinterFound (global::Com.Rendatix.Ptouch.Sdk.NetPrinter p0);
}
