using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Sdk.Lmprinter.Setting {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/interface[@name='PrintSettings']"
	[Register ("com/rendatix/sdk/lmprinter/setting/PrintSettings", "", "Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettingsInvoker")]
	public partial interface IPrintSettings : IJavaObject, IJavaPeerable {
	}
}
