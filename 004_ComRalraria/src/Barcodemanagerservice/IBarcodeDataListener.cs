using System;
using System.Collections;
using Android.Runtime;

namespace Com.Ralraria.Barcodemanagerservice {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='BarcodeDataListener']"
	[Register ("com/ralraria/barcodemanagerservice/IBarcodeDataListener", "", "Com.Ralraria.Barcodemanagerservice.IBarcodeDataListenerInvoker")]
	public partial interface IBarcodeDataListener : global::Android.OS.IInterface {
	}
}
