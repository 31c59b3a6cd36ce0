using System;
using System.Collections;
using Android.Runtime;

namespace Com.Ralraria.Barcodemanagerservice {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='ScannerStatusListener']"
	[Register ("com/ralraria/barcodemanagerservice/IScannerStatusListener", "", "Com.Ralraria.Barcodemanagerservice.IScannerStatusListenerInvoker")]
	public partial interface IScannerStatusListener : global::Android.OS.IInterface {
	}
}
