using Android.Runtime;
using System;
using Java.Interop;
namespace JP.CO.Rendatix.Adev.Devicefinder.Lib {
	// Metadata.xml XPath interface reference: path="/api/package[@name='jp.co.rendatix.adev.devicefinder.lib']/interface[@name='MyOID']"
	[Register ("jp/co/rendatix/adev/devicefinder/lib/MyOID", "", "JP.CO.Rendatix.Adev.Devicefinder.Lib.IMyOIDInvoker")]
	public partial interface IMyOID : IJavaObject, IJavaPeerable {
	}
}
